/*
 * Reads species reference data from the local database tables supplied by DatabaseContext, and
 * keeps the user's species notes as JSON in notes.json through the save-and-load service. Most
 * queries build a table request and run it through AsyncHelpers.RunSync, so callers get plain
 * results instead of tasks. The filtered GetSpecies narrows the full species list step by step,
 * using GetHuntableSpecies, GetSpeciesIds and the zone-rules service. The note methods follow one
 * pattern: load the whole list, change it in memory, then write it all back with SaveNotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MoreLinq;
using Newtonsoft.Json;
using pelledor.common.DTOs;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Models.Species.SpeciesZoneRules;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Zones;

namespace pelledor.mobile.Services.Data.Species
{
    public class SpeciesDataService : ISpeciesDataService
    {
        private readonly IDatabaseTable<HuntTips> _huntTipsDataTable;
        private readonly IDatabaseTable<SpeciesSpecificRules> _specificRulesDataTable;
        private readonly ICrossSaveAndLoad _saveAndLoadService;
        private readonly IDatabaseTable<pelledor.common.MobileTables.Species> _speciesDataTable;
        private readonly IDatabaseTable<SpeciesTypes> _speciesTypeDataTable;
        private readonly DatabaseContext _context;
        private readonly ISpeciesZoneRulesDataService _speciesZoneRulesDataService;
        private readonly IHuntingWeaponSpeciesZoneRulesDataService _huntingWeaponSpeciesZoneRulesDataService;
        private readonly IDatabaseTable<SpeciesZoneRules> _zoneRulesDataTable;
        private readonly IDatabaseTable<SpeciesImages> _speciesImagesDataTable;

        /// <summary>
        /// Every table comes from the same context. The context itself is also kept for the raw SQL
        /// query in GetZoneRulesGroupedBySubSpeciesAndPeriod.
        /// </summary>
        public SpeciesDataService(
            DatabaseContext context, 
            ISpeciesZoneRulesDataService speciesZoneRulesDataService,
            ICrossSaveAndLoad saveAndLoadService,
            IHuntingWeaponSpeciesZoneRulesDataService huntingWeaponSpeciesZoneRulesDataService)
        {
            _speciesDataTable = context.GetTable<pelledor.common.MobileTables.Species>();
            _speciesTypeDataTable = context.GetTable<SpeciesTypes>();
            _huntTipsDataTable = context.GetTable<HuntTips>();
            _zoneRulesDataTable = context.GetTable<SpeciesZoneRules>();
            _speciesImagesDataTable = context.GetTable<SpeciesImages>();
            _specificRulesDataTable = context.GetTable<SpeciesSpecificRules>();
            _context = context;
            _speciesZoneRulesDataService = speciesZoneRulesDataService;
            _saveAndLoadService = saveAndLoadService;
            _huntingWeaponSpeciesZoneRulesDataService = huntingWeaponSpeciesZoneRulesDataService;
        }

        /// <summary>
        /// The matches are loaded into a list first. FirstOrDefault then returns null when no type
        /// has this id.
        /// </summary>
        public SpeciesTypes GetType(Guid id)
        {
            return AsyncHelpers.RunSync<List<SpeciesTypes>>(async () => 
                await _speciesTypeDataTable.table
                    .Where(x => x.Id == id)
                    .ToListAsync()).FirstOrDefault();
        }

        /// <summary>
        /// Types come back sorted by NameFr.
        /// </summary>
        public IEnumerable<SpeciesTypes> GetTypes()
        {
            return AsyncHelpers.RunSync(async () => await _speciesTypeDataTable.table
                .OrderBy(x => x.NameFr)
                .ToEnumerableAsync());
        }

        /// <summary>
        /// Returns every species row, unfiltered and unsorted.
        /// </summary>
        public IEnumerable<pelledor.common.MobileTables.Species> GetSpecies()
        {
            var request = _speciesDataTable.table;
            return AsyncHelpers.RunSync<List<pelledor.common.MobileTables.Species>>(async () => await request.ToListAsync());
        }
        
     
        public pelledor.common.MobileTables.Species GetSpecies(Guid speciesId)
        {
            var request = _speciesDataTable.table.Where(x => x.Id == speciesId);
            return AsyncHelpers.RunSync<List<pelledor.common.MobileTables.Species>>(async () => await request.ToListAsync()).FirstOrDefault();
        }

        /// <summary>
        /// Each active filter narrows the previous result, so the filters combine as AND: a species
        /// must have the type, be huntable on the date, have a rule for the weapon and have a rule
        /// in the zone. A filter part that is null or holds Guid.Empty is skipped. With a null
        /// filter or any mix of filters, the result is sorted by NameFr.
        /// </summary>
        public IEnumerable<pelledor.common.MobileTables.Species> GetSpecies(FilterModel filter)
        {
            var species = AsyncHelpers.RunSync(async () => await _speciesDataTable.table.ToEnumerableAsync());

            if (filter == null)
            {
                return species.OrderBy(x => x.NameFr);
            }

            if (filter.Type!= null && filter.Type.Id != Guid.Empty)
            {
                species = species.Where(x => x.SpeciesTypeId == filter.Type.Id);
            }

            // A date equal to DateTime.MinValue counts as no date filter.
            if (filter.Date != null && filter.Date.HasValue && filter.Date > DateTime.MinValue)
            {       
                // The huntable list is loaded once here, and each species is then matched against
                // it by Id.
                var huntableSpecies = GetHuntableSpecies(filter.Date.Value);
                species = species.Where(x => huntableSpecies.Any(y => y.Id == x.Id));

            }
                
            if (filter.HuntingWeapon != null && filter.HuntingWeapon.Id != Guid.Empty)
            {
                // Species ids are taken from the zone rules linked to the weapon, so a species
                // with no rule for that weapon is dropped.
                var speciesZoneRules = _speciesZoneRulesDataService.GetByWeaponId(filter.HuntingWeapon.Id);
                var speciesIds = speciesZoneRules.Select(x => x.Species_Id);
                species = species.Where(x => speciesIds.Contains(x.Id));
            }

            if (filter.Zone != null && filter.Zone.Id != Guid.Empty)
            {
                // Keeps only species that have at least one zone rule in the chosen zone.
                var speciesIds = GetSpeciesIds(filter.Zone.Id);
                species = species.Where(x => speciesIds.Contains(x.Id));
            }


            return species.OrderBy(x => x.NameFr);
        }

        /// <summary>
        /// Returns one id per matching rule, so an id can repeat; the caller above only tests
        /// membership.
        /// </summary>
        public IEnumerable<Guid> GetSpeciesIds(Guid zoneId)
        {
            var rules = _speciesZoneRulesDataService.GetByZoneId(zoneId);
            return rules.Select(x => x.Species_Id);
        }
        
        /// <summary>
        /// A species is huntable when any of its zone rules has Start &lt;= date &lt;= End, with
        /// both ends inclusive. For example, two open rules for one species in different zones give
        /// two ids. Distinct and DistinctBy reduce these to a single species.
        /// </summary>
        public IEnumerable<pelledor.common.MobileTables.Species> GetHuntableSpecies(DateTime date)
        {
            // Rules without a species id are skipped before the date test.
            var zoneRequest = _zoneRulesDataTable
                .table.Where(x => x.Species_Id != null)
                .Where(z => z.Start <= date && date <= z.End)
                .Select<Guid>(x => x.Species_Id);
            
            var speciesIds = AsyncHelpers.RunSync<List<Guid>>(async () => 
                    await zoneRequest.LoadAllAsync())
                .Distinct();
            
            var request = _speciesDataTable.table.Where(x => speciesIds.Contains(x.Id));
            return  AsyncHelpers.RunSync(async () => await request.LoadAllAsync()).DistinctBy(x => x.Id);
        }

        /// <summary>
        /// Newest tips come first, ordered by Published.
        /// </summary>
        public IEnumerable<HuntTips> GetHuntingTips(Guid speciesId)
        {
            var request = _huntTipsDataTable.table.Where(x => x.SpeciesId == speciesId).OrderByDescending(x => x.Published);
            return AsyncHelpers.RunSync<IEnumerable<HuntTips>>(async () => await request.ToEnumerableAsync());
        }

        public IEnumerable<SpeciesImages> GetImages(Guid speciesId)
        {
            var request = _speciesImagesDataTable.table.Where(x => x.Species_Id == speciesId);
            return AsyncHelpers.RunSync<List<SpeciesImages>>(async () => await request.LoadAllAsync());
        }

        /// <summary>
        /// Returns an empty list when the loaded text is null or empty. Otherwise it returns all
        /// notes, or only those for speciesId when an id other than Guid.Empty is given, newest
        /// Date first.
        /// </summary>
        public async Task<IEnumerable<NoteDTO>> GetNotes(Guid? speciesId = null)
        {
            var json = await _saveAndLoadService.LoadText("notes.json");

            if (String.IsNullOrEmpty(json))
            {
                return new List<NoteDTO>();
            }

            List<NoteDTO> notes = JsonConvert.DeserializeObject<List<NoteDTO>>(json);

            if (speciesId.HasValue && speciesId.Value != Guid.Empty)
            {
                notes = notes.Where(x => x.SpeciesId == speciesId).ToList();
            }

            return notes.OrderByDescending(x => x.Date);
        }

        /// <summary>
        /// Works as an upsert by Id: a note with the same Id is replaced in place, otherwise the
        /// note is appended. The whole list is then written back.
        /// </summary>
        public async Task<NoteDTO> SaveNote(NoteDTO note)
        {
            // GetNotes is called without a species id, so the notes of every species stay in the
            // saved file.
            var notes = (await GetNotes()).ToList();
            int index = notes.FindIndex(x => x.Id == note.Id);

            if (index > -1)
            {
                notes[index] = note;
            }
            else
            {
                notes.Add(note);
            }

            await SaveNotes(notes);

            return note;
        }

        /// <summary>
        /// The file is rewritten even when no note has this Id. In that case only the order can
        /// change, since GetNotes returns the list sorted by Date.
        /// </summary>
        public async Task RemoveNote(Guid noteId)
        {
            var notes = (await GetNotes()).ToList();
            var note = notes.FirstOrDefault(x => x.Id == noteId);

            if (note != null)
            {
                notes.Remove(note);
            }

            await SaveNotes(notes);
        }

        /// <summary>
        /// Replaces the entire contents of notes.json with the serialized list.
        /// </summary>
        public async Task SaveNotes(List<NoteDTO> notes)
        {
            await _saveAndLoadService.SaveText("notes.json", JsonConvert.SerializeObject(notes));
        }

        /// <summary>
        /// Returns one row per distinct combination of period, sub-species, limits, notes, weapon
        /// and zone for the species, with the columns mapped onto
        /// SpeciesZoneRulesGroupedBySubSpeciesAndPeriod by their aliases.
        /// </summary>
        public IEnumerable<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod> GetZoneRulesGroupedBySubSpeciesAndPeriod(Guid speciesId)
        {
            // Start and End are converted from Unix seconds into date text. Missing daily and
            // possession limits show as 'Aucune', and a missing sub-species name shows as an empty
            // string.
            string query = "" +
                       "\r\nSELECT DISTINCT" +
                       "\r\n    datetime(SpeciesZoneRules.Start, 'unixepoch') AS 'StartDate'," +
                       "\r\n    datetime(SpeciesZoneRules.[End], 'unixepoch') AS 'EndDate'," +
                       "\r\n    SpeciesZoneRules.SubSpecies_id AS 'SubSpeciesId'," +
                       "\r\n    coalesce(SubSpecies.NameFr,'') AS 'SubSpecies'," +
                       "\r\n    coalesce(SpeciesZoneRules.DaylyLimit, 'Aucune') AS 'DaylyLimit'," +
                       "\r\n    SpeciesZoneRules.Notes As 'Notes'," +
                       "\r\n    coalesce(SpeciesZoneRules.PossessionLimit, 'Aucune') AS 'PossessionLimit'," +
                       "\r\n    HuntingWeaponSpeciesZoneRules.HuntingWeaponId AS 'HuntingWeaponId'," +
                       "\r\n    HuntingWeapons.NameFr As 'WeaponName'," +
                       "\r\n    Zones.id AS 'ZoneId'," +
                       "\r\n    Zones.Abbr AS 'ZoneAbbr'," +
                       "\r\n    Zones.Code AS 'ZoneCode',";
            // Order is quoted because it is an SQL keyword.
            query += "Zones.\"Order\" As 'Order',";
            // Only SubSpecies is outer-joined, so rules without a sub-species still appear. The
            // comma joins with the WHERE conditions act as inner joins, so rules lacking a weapon
            // link, zone or zone type are dropped.
            query += "" +
                 "\r\n    ZoneTypes.id AS 'ZoneTypeId'," +
                 "\r\n    ZoneTypes.NameFr AS 'ZoneType'" +
                 "\r\nFROM" +
                 "\r\n    SpeciesZoneRules" +
                 "\r\nLEFT OUTER JOIN SubSpecies ON SpeciesZoneRules.SubSpecies_id = SubSpecies.id," +
                 "\r\n HuntingWeaponSpeciesZoneRules," +
                 "\r\n HuntingWeapons," +
                 "\r\n Zones," +
                 "\r\n ZoneTypes" +
                 "\r\nWHERE" +
                 "\r\n    HuntingWeaponSpeciesZoneRules.SpeciesZoneRulesId = SpeciesZoneRules.id" +
                 "\r\nAND HuntingWeapons.Id = HuntingWeaponSpeciesZoneRules.HuntingWeaponId" +
                 "\r\nAND SpeciesZoneRules.Zone_id = Zones.id" +
                 "\r\nAND ZoneTypes.id = Zones.ZoneTypeId" +
                 "\r\nAND SpeciesZoneRules.Species_Id = ?";

            // The single ? placeholder is bound to the species id in its string form.
            return _context.Connection.Query<SpeciesZoneRulesGroupedBySubSpeciesAndPeriod>(query, speciesId.ToString());
        }
        
        /// <summary>
        /// Newest rules come first, ordered by CreatedAt.
        /// </summary>
        public IEnumerable<SpeciesSpecificRules> GetSpeciesSpecificRules(Guid speciesId)
        {
            var request = _specificRulesDataTable.table.Where(x => x.Species_id == speciesId).OrderByDescending(x => x.CreatedAt);
            return AsyncHelpers.RunSync<IEnumerable<SpeciesSpecificRules>>(async () => await request.ToEnumerableAsync());
        }
    }
}
