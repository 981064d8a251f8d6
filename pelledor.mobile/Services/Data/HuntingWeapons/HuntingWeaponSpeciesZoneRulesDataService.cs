/*
 * Loads, synchronously, the link rows between one hunting weapon and the species zone rules.
 */
using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Data.HuntingWeapons
{
    public class HuntingWeaponSpeciesZoneRulesDataService : IHuntingWeaponSpeciesZoneRulesDataService
    {
        private readonly IDatabaseTable<HuntingWeaponSpeciesZoneRules> _dataTable;

        public HuntingWeaponSpeciesZoneRulesDataService(DatabaseContext context)
        {
            _dataTable = context.GetTable<HuntingWeaponSpeciesZoneRules>();
        }

        public IEnumerable<HuntingWeaponSpeciesZoneRules> GetWithHuntingWeaponId(Guid huntingWeaponId)
        {
            // The table query applies the filter, so only matching rows are loaded. A weapon with
            // no links gives an empty result.
            var request = _dataTable.table.Where(x => x.HuntingWeaponId == huntingWeaponId);
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }
    }
}
