/*
 * Reads hunting weapon data from the local sync tables: either every weapon, or the per-species
 * weapon rows filtered by species id. Each query runs to completion synchronously, so callers get
 * fully loaded lists.
 */
using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Data.HuntingWeapons
{
    public class HuntingWeaponDataService : IHuntingWeaponDataService
    {
        private readonly IDatabaseTable<common.MobileTables.HuntingWeapons> _huntingWeaponsDataTable;
        private readonly IDatabaseTable<HuntingWeaponSpecies> _huntingWeaponSpeciesDataTable;

        public HuntingWeaponDataService(DatabaseContext context)
        {
            _huntingWeaponsDataTable = context.GetTable<common.MobileTables.HuntingWeapons>();
            _huntingWeaponSpeciesDataTable = context.GetTable<HuntingWeaponSpecies>();
        }

        public IEnumerable<common.MobileTables.HuntingWeapons> GetHuntingWeapons()
        {
            // A query with no filter loads every row of the weapons table.
            var request = _huntingWeaponsDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IEnumerable<HuntingWeaponSpecies> GetHuntingWeapons(Guid speciesId)
        {
            // Only rows whose Species_id equals the id are loaded. An unknown id gives an empty
            // list.
            var request = _huntingWeaponSpeciesDataTable.table.Where(x => x.Species_id == speciesId);
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }
    }
}
