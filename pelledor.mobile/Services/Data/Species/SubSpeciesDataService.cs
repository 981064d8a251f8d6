/*
 * Reads sub-species rows from the local database: all of them, one by id, or those of one species,
 * with each query run through AsyncHelpers.RunSync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Data.Species
{
    public class SubSpeciesDataService : ISubSpeciesDataService
    {
        private readonly IDatabaseTable<SubSpecies> _subSpeciesDataTable;

        public SubSpeciesDataService(DatabaseContext context)
        {
            _subSpeciesDataTable = context.GetTable<SubSpecies>();
        }

        public IEnumerable<SubSpecies> GetSubSpecies()
        {
            return AsyncHelpers.RunSync<List<SubSpecies>>(() => _subSpeciesDataTable.table.ToListAsync());
        }

        public SubSpecies GetSubSpecies(Guid subSpeciesId)
        {
            var request = _subSpeciesDataTable.table.Where(x => x.Id == subSpeciesId);
            // Returns null when no sub-species has this id.
            return AsyncHelpers.RunSync<List<SubSpecies>>(async () => await request.ToListAsync()).FirstOrDefault();
        }

        public IEnumerable<SubSpecies> GetSubSpeciesBySpeciesId(Guid speciesId)
        {
            // Species_Id is text, so it is parsed with Guid.Parse before the comparison. A value
            // that is not a valid Guid makes Guid.Parse throw a FormatException.
            var request = _subSpeciesDataTable.table.Where(x => Guid.Parse(x.Species_Id) == speciesId);
            return AsyncHelpers.RunSync<List<SubSpecies>>(async () => await request.ToListAsync());
        }
    }
}
