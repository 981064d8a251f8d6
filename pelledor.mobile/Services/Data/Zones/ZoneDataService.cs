/*
 * Resolves hunting zones: all zones sorted by French name, one zone by id, and the zones or rules
 * that apply to a species or to a weapon and species pair. Species-to-zone mapping goes through
 * the species-zone rules service, and weapon filtering goes through the hunting-weapon link
 * service to get rule ids first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data.HuntingWeapons;
using MoreLinq;

namespace pelledor.mobile.Services.Data.Zones
{
    public class ZoneDataService : IZoneDataService
    {
        private readonly IDatabaseTable<common.MobileTables.Zones> _dataTable;
        private readonly IHuntingWeaponSpeciesZoneRulesDataService _huntingWeaponSpeciesZoneRulesDataService;
        private readonly ISpeciesZoneRulesDataService _speciesZoneRulesDataService;

        public ZoneDataService(IHuntingWeaponSpeciesZoneRulesDataService huntingWeaponSpeciesZoneRulesDataService,
            ISpeciesZoneRulesDataService speciesZoneRulesDataService, DatabaseContext context)
        {
            _dataTable = context.GetTable<common.MobileTables.Zones>();
            _huntingWeaponSpeciesZoneRulesDataService = huntingWeaponSpeciesZoneRulesDataService;
            _speciesZoneRulesDataService = speciesZoneRulesDataService;
        }

        /// <summary>
        /// This is an iterator, so nothing is queried until the result is enumerated. DistinctBy
        /// keeps the first rule for each zone, so species rules in zones Z1, Z1, Z2 yield Z1 then
        /// Z2.
        /// </summary>
        public IEnumerable<common.MobileTables.Zones> GetZones(Guid speciesId)
        {
            var speciesZoneRules = _speciesZoneRulesDataService.GetBySpeciesId(speciesId).DistinctBy(x => x.Zone_Id);
            // With no rules for the species, the sequence is empty and the zones table is never
            // read.
            if (speciesZoneRules.Any())
            {
                // All zones are loaded once into an array so that each lookup in the loop searches
                // memory instead of running a query.
                var allZones = GetZones().ToArray();
                foreach (var zoneId in speciesZoneRules.Select(x => x.Zone_Id))
                {
                        // If a rule points at a zone id that is missing from the zones table,
                        // FirstOrDefault places a null in the output.
                        yield return allZones.FirstOrDefault(x => x.Id == zoneId);
                }
            }
        }

        public IEnumerable<SpeciesZoneRules> GetSpeciesZones(Guid speciesId)
        {
            return _speciesZoneRulesDataService.GetBySpeciesId(speciesId);
        }

        public common.MobileTables.Zones GetZone(Guid id)
        {
            var request = _dataTable.table
                .Where(x => x.Id == id);

            return AsyncHelpers.RunSync(() => request.ToListAsync()).FirstOrDefault();
        }

        public IEnumerable<SpeciesZoneRules> GetZonesForWeaponAndSpecies(Guid weaponId, Guid speciesId)
        {
            // An empty weapon id returns an empty list right away, without calling either service.
            if (weaponId != Guid.Empty)
            {
                var speciesZoneRuleIds = _huntingWeaponSpeciesZoneRulesDataService.GetWithHuntingWeaponId(weaponId)
                    .Select(x => x.SpeciesZoneRulesId).ToArray();
                // Keeps only the rules that are both linked to the weapon and belong to the
                // species.
                return _speciesZoneRulesDataService.GetById(speciesZoneRuleIds, speciesId);
            }

            return new List<SpeciesZoneRules>();
        }

        public IEnumerable<common.MobileTables.Zones> GetZones()
        {
            // The sort by French name is part of the query, so zones come back already in that
            // order.
            var request = _dataTable.table.OrderBy(x => x.NameFr);

            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }
    }
}
