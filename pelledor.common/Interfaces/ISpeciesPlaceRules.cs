/*
 * Contract for dated rules of a species at a place, where both ids are strings rather than Guids.
 */
namespace pelledor.common.Interfaces
{
    using System;
    public interface ISpeciesPlaceRules
    {
        DateTime Start { get; set; }

        DateTime End { get; set; }

        string Place_Id { get; set; }
        string Species_Id { get; set; }

    }
}
