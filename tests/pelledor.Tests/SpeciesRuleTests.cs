/*
 * Checks the species data rules on the sample data once it has been synced to the local store:
 * which species can be hunted on a date, filtering, zone rules, ads and notes. Each test starts
 * the app with StartLoadedAsync, which waits for Main, so the store is filled before any query
 * runs. It then resolves the app's data services and view models from the container and compares
 * French names, abbreviations and titles.
 */
using pelledor.common.DTOs;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Services.Advertising;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.ViewModels.Species.ZoneRules;
using Xunit;

namespace pelledor.Tests
{
    /// <summary>
    /// The rules the species jobs rest on, through the app's own services over the synced sample data.
    /// </summary>
    public class SpeciesRuleTests
    {
        [Fact]
        public async Task Huntable_species_on_a_date_count_both_season_bounds_once_each()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var species = RunningApp.Resolve<ISpeciesDataService>();
            // The names are sorted, so only the set of species matters, not the order the service
            // returns.
            IEnumerable<string> Huntable(DateTime date) => species.GetHuntableSpecies(date).Select(x => x.NameFr).OrderBy(x => x);

            // Opening day of the deer; the grouse and the goose are open in two zones.
            Assert.Equal(new[] { "Bernache du Canada", "Cerf de Virginie", "Gélinotte huppée", "Lièvre d'Amérique", "Orignal" }, Huntable(new DateTime(2026, 10, 1)));
            // Closing day of the bear in zone 29.
            Assert.Equal(new[] { "Ours noir" }, Huntable(new DateTime(2026, 7, 15)));
            // August 1 lies between seasons, so no species is open.
            Assert.Empty(Huntable(new DateTime(2026, 8, 1)));
        }

        [Fact]
        public async Task The_species_filter_narrows_by_type_zone_weapon_and_date_together_and_all_entries_keep_everything()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var species = RunningApp.Resolve<ISpeciesDataService>();
            var zones = RunningApp.Resolve<IZoneDataService>().GetZones();
            var weapons = RunningApp.Resolve<IHuntingWeaponDataService>().GetHuntingWeapons();
            IEnumerable<string> Find(FilterModel filter) => species.GetSpecies(filter).Select(x => x.NameFr);
            var all = new[] { "Bernache du Canada", "Cerf de Virginie", "Gélinotte huppée", "Lièvre d'Amérique", "Orignal", "Ours noir" };

            // Find does not sort, so this exact order is the service's own order. A null filter
            // returns all six species.
            Assert.Equal(all, Find(null));
            // The "all" entries and DateTime.MinValue each act as no filter, so the full list
            // comes back.
            var allEntries = new FilterModel();
            allEntries.Type = allEntries.AllTypes;
            allEntries.Zone = allEntries.AllZones;
            allEntries.HuntingWeapon = allEntries.AllWeapons;
            allEntries.Date = DateTime.MinValue;
            Assert.Equal(all, Find(allEntries));

            Assert.Equal(new[] { "Gélinotte huppée", "Lièvre d'Amérique" }, Find(new FilterModel { Type = species.GetTypes().Single(x => x.NameFr == "Petit gibier") }));
            Assert.Equal(new[] { "Bernache du Canada" }, Find(new FilterModel { Zone = zones.Single(x => x.NameFr == "District E") }));
            Assert.Equal(new[] { "Cerf de Virginie", "Orignal" }, Find(new FilterModel { HuntingWeapon = weapons.Single(x => x.NameFr == "Arbalète") }));
            Assert.Equal(new[] { "Ours noir" }, Find(new FilterModel { Date = new DateTime(2026, 7, 15) }));
            // Criteria combine: a species must match the zone and the weapon together. Zone 28 by
            // crossbow leaves only the deer.
            Assert.Equal(new[] { "Cerf de Virginie" }, Find(new FilterModel
            {
                Zone = zones.Single(x => x.NameFr == "Zone 28"),
                HuntingWeapon = weapons.Single(x => x.NameFr == "Arbalète"),
            }));
            // Big game, by bow, on September 5 leaves only the moose.
            Assert.Equal(new[] { "Orignal" }, Find(new FilterModel
            {
                Type = species.GetTypes().Single(x => x.NameFr == "Gros gibier"),
                HuntingWeapon = weapons.Single(x => x.NameFr == "Arc"),
                Date = new DateTime(2026, 9, 5),
            }));
        }

        [Fact]
        public async Task Zone_rules_join_a_species_seasons_with_their_weapons_zones_and_sub_species_and_districts_get_their_own_titles()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var species = RunningApp.Resolve<ISpeciesDataService>();
            var all = species.GetSpecies().ToList();

            // The hare: one season in two zones, by firearm in both and by bow in zone 27, no sub-species, no limits.
            var hare = species.GetZoneRulesGroupedBySubSpeciesAndPeriod(all.Single(x => x.NameFr == "Lièvre d'Amérique").Id).ToList();
            Assert.Equal(new[] { "Z27 Arc", "Z27 Arme à feu", "Z29 Arme à feu" }, hare.Select(x => $"{x.ZoneAbbr} {x.WeaponName}").OrderBy(x => x));
            // Every hare row has no sub-species, "Aucune" for both limits, the same season dates
            // and a hunting-zone type.
            Assert.All(hare, x => Assert.Equal(("", "Aucune", "Aucune", new DateTime(2026, 9, 1), new DateTime(2027, 3, 31), "Zone de chasse"),
                (x.SubSpecies, x.DaylyLimit, x.PossessionLimit, x.StartDate, x.EndDate, x.ZoneType)));
            // A season's weapons come from its own links, not from the species' weapon list.
            using (var store = RunningApp.Resolve<DatabaseContext>().Connection)
                store.Execute("DELETE FROM HuntingWeaponSpecies");
            // Still three rows after the species-weapon links are gone.
            Assert.Equal(3, species.GetZoneRulesGroupedBySubSpeciesAndPeriod(all.Single(x => x.NameFr == "Lièvre d'Amérique").Id).Count());

            var moose = species.GetZoneRulesGroupedBySubSpeciesAndPeriod(all.Single(x => x.NameFr == "Orignal").Id).ToList();
            // Five moose rows across three sub-species values, the empty one included. Only the
            // adult male rows carry the note.
            Assert.Equal(5, moose.Count);
            Assert.Equal(new[] { "", "Mâle adulte", "Veau" }, moose.Select(x => x.SubSpecies).Distinct().OrderBy(x => x));
            Assert.All(moose.Where(x => x.SubSpecies == "Mâle adulte"), x => Assert.Equal("Mâle adulte seulement.", x.Notes));

            // The goose is hunted by district; a weapon it has no season for says so.
            var goose = all.Single(x => x.NameFr == "Bernache du Canada");
            var byDistrict = RunningApp.Resolve<SpeciesZoneRulesViewModel>();
            byDistrict.Init(goose);
            Assert.Equal("Règles par district", byDistrict.Title);
            // The list opens with a prompt entry, so index 2 is District F.
            Assert.Equal(new[] { "Choisissez un district", "District E", "District F" }, byDistrict.Zones.Select(x => x.NameFr));
            byDistrict.SelectedZone = byDistrict.Zones[2];
            byDistrict.SearchCommand.Execute(null);
            // District F gives a single group whose weapons are bow and firearm.
            Assert.Equal(new[] { "Arc", "Arme à feu" }, byDistrict.Items.Single().Select(x => x.WeaponName));

            var byWeapon = RunningApp.Resolve<SpeciesWeaponZoneRulesViewModel>();
            byWeapon.Init(goose);
            byWeapon.SelectedWeapon = byWeapon.Weapons.Single(x => x.NameFr == "Arbalète");
            byWeapon.SearchCommand.Execute(null);
            // The goose has no crossbow season, so the search is empty and shows the no-result
            // text.
            Assert.True(byWeapon.IsEmpty);
            Assert.Equal("Aucun résultat pour les critères sélectionnés", byWeapon.EmptyText);

            // A species with no season anywhere lists no zone.
            var noZone = RunningApp.Resolve<SpeciesZoneRulesViewModel>();
            noZone.Init(new pelledor.common.MobileTables.Species { Id = Guid.NewGuid() });
            // With no season anywhere, only the prompt is listed, the title falls back to zones,
            // and the view is empty.
            Assert.Equal(("Règles par zone", "Choisissez une zone", true), (noZone.Title, noZone.Zones.Single().NameFr, noZone.IsEmpty));
        }

        [Fact]
        public async Task The_ads_of_a_page_are_those_linked_to_it_and_an_unknown_page_has_none()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var ads = RunningApp.Resolve<IAdvertisingService>();

            // Sorted, because the two linked ads may come back in any order.
            Assert.Equal(new[] { "https://www.example.org/pub/pourvoirie", "https://www.example.org/pub/vetements" }, ads.GetAdsForPage("More").Select(x => x.Url).OrderBy(x => x));
            Assert.Empty(ads.GetAdsForPage("Unknown"));
        }

        [Fact]
        public async Task Notes_are_kept_in_one_file_newest_first_replaced_by_id_and_read_by_species()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var species = RunningApp.Resolve<ISpeciesDataService>();
            Guid moose = Guid.NewGuid(), bear = Guid.NewGuid();
            Assert.Empty(await species.GetNotes());

            // The returned note keeps the Id that SaveNote gave it. Saving it again after renaming
            // it replaces the note rather than adding a new one.
            var first = await species.SaveNote(new NoteDTO { Title = "Affût", SpeciesId = moose, Date = new DateTime(2026, 9, 1) });
            await species.SaveNote(new NoteDTO { Title = "Appât", SpeciesId = bear, Date = new DateTime(2026, 6, 1) });
            await species.SaveNote(new NoteDTO { Title = "Rut", SpeciesId = moose, Date = new DateTime(2026, 9, 20) });
            first.Title = "Affût du matin";
            await species.SaveNote(first);
            Assert.True(File.Exists(Path.Combine(app.DataFolder, "notes.json")));

            // Newest first: Rut on September 20 comes before the renamed note from September 1,
            // and the old title is gone.
            Assert.Equal(new[] { "Rut", "Affût du matin" }, (await species.GetNotes(moose)).Select(x => x.Title));
            await species.RemoveNote(first.Id);
            // Guid.Empty reads every species. After the removal this leaves Rut (September 20) and
            // then Appât (June 1).
            Assert.Equal(new[] { "Rut", "Appât" }, (await species.GetNotes(Guid.Empty)).Select(x => x.Title));
        }
    }
}
