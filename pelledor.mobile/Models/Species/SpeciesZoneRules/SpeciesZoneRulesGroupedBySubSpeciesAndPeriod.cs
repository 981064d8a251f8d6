using System;

namespace pelledor.mobile.Models.Species.SpeciesZoneRules
{
    /// <summary>
    /// One row of the species data service's zone rules query; each property is named after a
    /// column of that query. Limits are text because a missing limit reads "Aucune".
    /// </summary>
    public class SpeciesZoneRulesGroupedBySubSpeciesAndPeriod
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Guid SubSpeciesId { get; set; }
        public string SubSpecies { get; set; }
        public string DaylyLimit { get; set; }
        public string Notes { get; set; }
        public string PossessionLimit { get; set; }
        public Guid HuntingWeaponId { get; set; }
        public string WeaponName { get; set; }
        public Guid ZoneId { get; set; }
        public string ZoneAbbr { get; set; }
        public string ZoneCode { get; set; }
        public int Order { get; set; }
        public Guid ZoneTypeId { get; set; }
        public string ZoneType { get; set; }
    }
}
