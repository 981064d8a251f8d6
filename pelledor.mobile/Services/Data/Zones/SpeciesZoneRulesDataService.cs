/*
 * Queries the local SpeciesZoneRules table by rule id, by a set of ids, by zone, by species or by
 * weapon. Each query blocks through RunSync and returns a materialized list, or an in-memory
 * filter over one. Weapon lookups first ask the hunting-weapon link service for the rule ids tied
 * to that weapon, and only then read the rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data.HuntingWeapons;

namespace pelledor.mobile.Services.Data.Zones
{
    public class SpeciesZoneRulesDataService: ISpeciesZoneRulesDataService
    {
        private readonly IDatabaseTable<SpeciesZoneRules> _dataTable;
        private readonly IHuntingWeaponSpeciesZoneRulesDataService _huntingWeaponSpeciesZoneRulesDataService;

        public SpeciesZoneRulesDataService(DatabaseContext context, 
            IHuntingWeaponSpeciesZoneRulesDataService huntingWeaponSpeciesZoneRulesDataService)
        {
            _dataTable = context.GetTable<SpeciesZoneRules>();
            _huntingWeaponSpeciesZoneRulesDataService = huntingWeaponSpeciesZoneRulesDataService;
        }

        /// <summary>
        /// Returns a sequence rather than a single rule; it is empty when no rule has this id.
        /// </summary>
        public IEnumerable<SpeciesZoneRules> GetById(Guid id)
        {
            return AsyncHelpers.RunSync(() => 
                _dataTable.table
                    .Where(x => x.Id == id)
                    .ToListAsync());
        }

        /// <summary>
        /// Membership in ids is part of the local query here, unlike the species overload below,
        /// which tests it in memory.
        /// </summary>
        public IEnumerable<SpeciesZoneRules> GetById(Guid[] ids)
        {
            return AsyncHelpers.RunSync(() =>
                _dataTable.table
                    .Where(x => ids.Contains(x.Id))
                    .ToListAsync());
        }

        public IEnumerable<SpeciesZoneRules> GetByZoneId(Guid zoneId)
        {
            return AsyncHelpers.RunSync(() =>
                _dataTable.table
                    .Where(x => x.Zone_Id == zoneId)
                    .ToListAsync());
        }

        public IEnumerable<SpeciesZoneRules> GetBySpeciesId(Guid speciesId)
        {
            return AsyncHelpers.RunSync(() =>
                _dataTable.table
                    .Where(x => x.Species_Id == speciesId)
                    .ToListAsync());
        }


        public IEnumerable<SpeciesZoneRules> GetByWeaponId(Guid weaponId)
        {
            // ToArray makes the link service run once, so the Contains test below does not repeat
            // that lookup for each rule.
            var weaponSpeciesZoneRuleIds = _huntingWeaponSpeciesZoneRulesDataService.GetWithHuntingWeaponId(weaponId)
                .Select(x => x.SpeciesZoneRulesId)
                .ToArray();

            // The whole rules table is loaded and then filtered in memory, so the cost follows the
            // table size rather than the number of linked ids.
            return AsyncHelpers.RunSync(() => _dataTable.table.ToListAsync())
                .Where(x => weaponSpeciesZoneRuleIds.Contains(x.Id));
        }

        /// <summary>
        /// Only the species filter goes into the query; the id test runs in memory over that
        /// species' rows. For example, ids {A, B} with species S whose rules are {A, C} yields only
        /// A.
        /// </summary>
        public IEnumerable<SpeciesZoneRules> GetById(Guid[] ids, Guid speciesId)
        {
            var request = _dataTable.table
                .Where(x => x.Species_Id == speciesId);

            return AsyncHelpers.RunSync(() => request.ToListAsync())
                .Where(x => ids.Contains(x.Id));
        }
    }
}
