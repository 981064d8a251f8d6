/*
 * Declares read-only subspecies lookups: all subspecies, those belonging to one species, or one by
 * its own id.
 */
using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data.Species
{
    public interface ISubSpeciesDataService
    {
        IEnumerable<SubSpecies> GetSubSpecies();
        IEnumerable<SubSpecies> GetSubSpeciesBySpeciesId(Guid speciesId);
        SubSpecies GetSubSpecies(Guid subSpeciesId);
    }
}
