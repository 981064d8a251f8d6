/*
 * Contract for a species' season dates and optional limits in one zone, with the ids of its quota
 * type, species, subspecies and zone.
 */
namespace pelledor.common.Interfaces
{
    using System;
    public interface ISpeciesZoneRules
    {
        string Notes { get; set; }

        int? PossessionLimit { get; set; }

        int? DaylyLimit { get; set; }

        DateTime Start { get; set; }

        DateTime End { get; set; }

        Guid QuotaType_Id { get; set; }

        Guid Species_Id { get; set; }
        
        /// <summary>
        /// SubSpecies_Id has no counterpart in SpeciesZoneRulesDTO.
        /// </summary>
        Guid SubSpecies_Id { get; set; }

        Guid Zone_Id { get; set; }

    }
}
