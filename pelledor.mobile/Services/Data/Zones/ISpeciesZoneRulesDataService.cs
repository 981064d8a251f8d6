/*
 * Declares queries returning SpeciesZoneRules sequences by rule ids, by ids narrowed to one
 * species, or by zone, weapon or species id.
 */
using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data.Zones
{
    public interface ISpeciesZoneRulesDataService
    {
        /// <summary>
        /// Even a single id yields a sequence rather than one record.
        /// </summary>
        IEnumerable<SpeciesZoneRules> GetById(Guid id);
        IEnumerable<SpeciesZoneRules> GetById(Guid[] ids);
        IEnumerable<SpeciesZoneRules> GetById(Guid[] ids, Guid speciesId);
        IEnumerable<SpeciesZoneRules> GetByZoneId(Guid zoneId);
        IEnumerable<SpeciesZoneRules> GetByWeaponId(Guid weaponId);

        IEnumerable<SpeciesZoneRules> GetBySpeciesId(Guid speciesId);
    }
}
