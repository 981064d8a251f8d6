/*
 * Declares species data access: lookups for species, species types, subspecies zone rules, hunting
 * tips, images and species-specific rules are synchronous, while notes are read, saved and removed
 * through tasks. GetSpecies comes in three overloads: all species, one species by id, or a
 * FilterModel query.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelledor.common.DTOs;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Species;

namespace pelledor.mobile.Services.Data.Species
{
    public interface ISpeciesDataService
    {
        /// <summary>
        /// Takes a Guid, so it overloads rather than hides object.GetType(), and a call with no
        /// argument still reaches the runtime type method.
        /// </summary>
        SpeciesTypes GetType(Guid id);
        IEnumerable<SpeciesTypes> GetTypes();
        IEnumerable<common.MobileTables.Species> GetSpecies();
        common.MobileTables.Species GetSpecies(Guid speciesId);
        IEnumerable<common.MobileTables.Species> GetSpecies(FilterModel filter);
        IEnumerable<Guid> GetSpeciesIds(Guid zoneId);
        IEnumerable<common.MobileTables.Species> GetHuntableSpecies(DateTime date);
        IEnumerable<HuntTips> GetHuntingTips(Guid speciesId);
        IEnumerable<SpeciesImages> GetImages(Guid speciesId);
        Task<IEnumerable<NoteDTO>> GetNotes(Guid? speciesId = null);
        Task<NoteDTO> SaveNote(NoteDTO note);
        Task RemoveNote(Guid noteId);
        IEnumerable<pelledor.mobile.Models.Species.SpeciesZoneRules.SpeciesZoneRulesGroupedBySubSpeciesAndPeriod> GetZoneRulesGroupedBySubSpeciesAndPeriod(Guid speciesId);
        IEnumerable<SpeciesSpecificRules> GetSpeciesSpecificRules(Guid speciesId);
    }
}
