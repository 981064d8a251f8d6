/*
 * Declares zone lookups: all zones, zones for a species, one zone by id, and SpeciesZoneRules for
 * a species or a weapon and species pair.
 */
using pelledor.common.MobileTables;
using System;
using System.Collections.Generic;

namespace pelledor.mobile.Services.Data.Zones
{
    public interface IZoneDataService
    {
        IEnumerable<common.MobileTables.Zones> GetZones();
        IEnumerable<common.MobileTables.Zones> GetZones(Guid speciesId);
        IEnumerable<SpeciesZoneRules> GetSpeciesZones(Guid speciesId);
        IEnumerable<SpeciesZoneRules> GetZonesForWeaponAndSpecies(Guid weaponId, Guid speciesId);
        common.MobileTables.Zones GetZone(Guid id);
    }
}
