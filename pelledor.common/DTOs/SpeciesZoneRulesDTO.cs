/*
 * Carries the season dates and optional limits for a species in one zone, along with the zone
 * object once SetZone attaches it.
 */
namespace pelledor.common.DTOs
{
    using System;

    public class SpeciesZoneRulesDTO 
    {
        public Guid Id { get; set; }
        
        public string Notes { get; set; }

        public int? PossessionLimit { get; set; }

        public int? DaylyLimit { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public Guid SpeciesId { get; set; }

        public Guid QuotaTypeId { get; set; }

        public Guid ZoneId { get; set; }

        /// <summary>
        /// Because of the private setter, only SetZone can attach the zone, and nothing checks it
        /// against ZoneId.
        /// </summary>
        public ZoneDTO Zone { get; private set; }

        public void SetZone(ZoneDTO dto)
        {
            // Stores the reference as given, including null.
            this.Zone = dto;
        }

    }

}
