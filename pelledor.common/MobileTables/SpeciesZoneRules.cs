/*
 * The season and limits for one species and subspecies in one zone. It holds start and end dates,
 * possession and daily limits that may be null, a quota type and notes. Each related row is held
 * both as a Guid id and as a navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesZoneRules : Entity, ISpeciesZoneRules
    {
        public string Notes { get; set; }
        public int? PossessionLimit { get; set; }
        public int? DaylyLimit { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Guid QuotaType_Id { get; set; }
        public Guid Species_Id { get; set; }
        public Guid SubSpecies_Id { get; set; }
        public Guid Zone_Id { get; set; }
        public virtual QuotaTypes QuotaType { get; set; }
        public virtual Species Species { get; set; }
        public virtual SubSpecies SubSpecies { get; set; }
        public virtual Zones Zone { get; set; }

        /// <summary>
        /// Assigns only the Zone navigation property; Zone_Id is not updated by this call.
        /// </summary>
        public void SetZone(Zones zone) => Zone = zone;
    }
}
