/*
 * Drives the species screens of the running app end to end against servers started in this
 * process. Each test starts its own app and walks from the species types tab through a type's
 * species list to a species' details menu, executing the commands a tap would run. It then checks
 * the view models of the pages those commands push. TapAsync and OpenDetailsAsync chain these
 * taps, so every detail test begins on the details page of one species. HuntableOn recomputes from
 * the sample JSON files which species should show as in season today. Settings is static and
 * shared across the app.
 */
using System.Text.Json;
using System.Windows.Input;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.ViewModels;
using pelledor.mobile.Views;
using pelledor.mobile.Views.Recipes;
using pelledor.mobile.Views.Species;
using pelledor.mobile.Views.Species.ZoneRules;
using Valvovia.Shared.ApiClient;
using Valvovia.Shared.Constants;
using Valvovia.Shared.Dtos;
using Xamarin.Forms;
using Xunit;

namespace pelledor.Tests
{
    /// <summary>
    /// The species jobs, driven from the species types tab as taps would drive them.
    /// </summary>
    public class SpeciesTests
    {
        [Fact]
        public async Task The_species_types_tab_lists_the_types_today_s_huntable_species_and_its_ads_and_asks_for_the_newsletter()
        {
            // A signed-in user who has not subscribed yet; the app answers the alert with accept.
            await using var app = await RunningApp.StartAsync();
            // The client takes two base addresses; both are the one test server's base address.
            var users = new UsersApiClient(new Uri(app.Servers.Url), new Uri(app.Servers.Url), Clients.ZONE_CHASSE, "secret");
            var infos = new UserDto { Email = "luc@example.com", FirstName = "Luc" };
            await users.CreateUser(new UserRegisterDto<UserDto> { UserName = "luc@example.com", Password = "Perdrix1!", Provider = new ProviderDto<UserDto> { Infos = infos, Key = ProvidersName.ZONE_CHASSE } });
            // The saved token's username matches the account just created, so the newsletter
            // answer asserted below is written to that account.
            RunningApp.Resolve<ICredentialsService>().SaveToken(new AccessTokenDto { Username = "luc@example.com", Token = "token", RefreshToken = "refresh", IdentityToken = "id", Expiration = "12/31/2030 11:00:00" });
            // Setting LoadData as the page starts the data load; WaitForPageAsync returns the
            // types tab once it appears.
            RunningApp.Resolve<IPageService>().SetPage(new LoadData());
            var types = (await app.WaitForPageAsync<SpeciesTypes>()).ViewModel;

            Assert.Equal(new[] { "Gros gibier", "Oiseaux migrateurs", "Petit gibier" }, types.Items.Select(x => x.Text));
            // The expected names are rebuilt from the same sample files at the current UTC date,
            // so the assertion holds whatever day the test runs; both sides are sorted with the
            // default comparer.
            Assert.Equal(HuntableOn(DateTime.UtcNow), types.CurrentlyHuntableSpecies.Select(x => x.NameFr).OrderBy(x => x));
            Assert.Equal(new[] { "https://www.example.org/pub/armurier", "https://www.example.org/pub/vetements" }, types.Ads.Select(x => x.Url).OrderBy(x => x));
            // Despite its name, ImageRelativeUrl holds the full address: the server's base address
            // followed by the image path.
            Assert.Contains(types.Ads, x => x.ImageRelativeUrl == app.Servers.Url + "/images/pub-armurier.png");

            // The newsletter prompt runs after the tab appears, so the flag is polled; the
            // accepted alert must then reach the users API as AcceptNewsletter true.
            await PlacesTests.WaitUntil(() => Settings.AskedPermissionForNewsletter);
            Assert.Equal(true, (await users.GetInformations("luc@example.com", ProvidersName.ZONE_CHASSE)).Data["AcceptNewsletter"]);

            // A users API that cannot be reached leaves the question for a later appearance.
            Settings.AskedPermissionForNewsletter = false;
            // The app reads this variable to find the users API; pointing it at a loopback address
            // with nothing behind it makes the call fail, and with the flag reset OnAppearing asks
            // again.
            Environment.SetEnvironmentVariable("PELLEDOR_USER_API_URL", "http://127.0.0.1:9");
            RunningApp.Resolve<mobile.ViewModels.Species.SpeciesTypesViewModel>().OnAppearing();
            // A fixed one-second wait, because a failed call leaves nothing behind to await; the
            // flag must still be false afterwards.
            await Task.Delay(1000);
            Assert.False(Settings.AskedPermissionForNewsletter);
        }

        [Fact]
        public async Task The_species_list_of_a_type_is_searched_and_narrowed_by_the_filter_page()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = (await app.WaitForPageAsync<SpeciesTypes>()).ViewModel;
            var list = (await TapAsync<Species>(app, types, "Gros gibier")).ViewModel;
            Assert.Equal(new[] { "Cerf de Virginie", "Orignal", "Ours noir" }, list.Items.Select(x => x.NameFr));
            Assert.All(list.Items, x => Assert.Equal("Gros gibier", x.SpeciesType.NameFr));

            // Search ignores case: the upper-case text still matches exactly one species.
            list.SearchText = "OURS";
            list.SearchCommand.Execute(null);
            Assert.Equal(new[] { "Ours noir" }, list.Items.Select(x => x.NameFr));

            // The search is cleared first, so the results after filtering depend only on the
            // filter page.
            list.SearchText = "";
            list.OpenFiltersCommand.Execute(null);
            // The filter page is built from the list's FilterModel and pushed directly; that
            // shared model is how FilterCommand refills the list and how a reopened page remembers
            // the chosen zone.
            var filterPage = new SpeciesFilter(list.FilterModel);
            await RunningApp.Resolve<IPageService>().PushModalAsync(filterPage);
            var filter = filterPage.ViewModel;
            Assert.Equal("Gros gibier", filter.SelectedType.NameFr);
            // The all-zones entry comes first, followed by the zones of the selected type.
            Assert.Equal(new[] { "Toutes les zones", "Zone 27", "Zone 28", "Zone 29" }, filter.Zones.Select(x => x.NameFr));
            filter.SelectedZone = filter.Zones.Single(x => x.NameFr == "Zone 28");
            filter.FilterCommand.Execute(null);

            // The species without a rule in the chosen zone drops out of the list.
            Assert.Equal(new[] { "Cerf de Virginie", "Ours noir" }, list.Items.Select(x => x.NameFr));

            // Reopened, the page shows that zone; reset keeps only the type.
            list.OpenFiltersCommand.Execute(null);
            filterPage = new SpeciesFilter(list.FilterModel);
            await RunningApp.Resolve<IPageService>().PushModalAsync(filterPage);
            Assert.Equal("Zone 28", filterPage.ViewModel.SelectedZone.NameFr);
            // Reset returns the zone to all zones but keeps the type, so filtering again restores
            // the type's full list.
            filterPage.ViewModel.ResetCommand.Execute(null);
            filterPage.ViewModel.FilterCommand.Execute(null);
            Assert.Equal(new[] { "Cerf de Virginie", "Orignal", "Ours noir" }, list.Items.Select(x => x.NameFr));
        }

        [Fact]
        public async Task The_species_details_menu_offers_the_species_pages_by_zone_or_by_district()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var details = (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel;
            Assert.Equal("Orignal (Élan d'Amérique)", details.FullName);
            Assert.Equal("Gros gibier", details.SpeciesName);
            Assert.Equal("Alces alces", details.BinomialName);
            // Images are absolute addresses, kept in the order of the species' image names.
            Assert.Equal(new[] { "orignal", "orignal-male", "orignal-femelle" }.Select(x => $"{app.Servers.Url}/images/{x}.png"), details.Images);
            // Menu texts are compared exactly, including the two leading spaces of the
            // hunting-tips entry; TapAsync later has to match that text.
            Assert.Equal(new[] { "Zones et périodes", "Réglementation sur les engins", "Réglementation spécifiques", "Identification", "Habitat et répartitions", "  Conseils de chasse", "Recettes" },
                details.Items.Select(x => x.Text));

            // Back to the root, so that OpenDetailsAsync can start again from the types tab.
            await RunningApp.Resolve<IPageService>().PopToRootAsync();
            var goose = (await OpenDetailsAsync(app, "Oiseaux migrateurs", "Bernache du Canada")).ViewModel;
            Assert.Equal("Districts et périodes", goose.Items[0].Text);
            Assert.DoesNotContain(goose.Items, x => x.Text == "Réglementation spécifiques");
            // A species without images gives null rather than an empty list.
            Assert.Null(goose.Images);
        }

        [Fact]
        public async Task Zones_and_periods_show_a_species_rules_by_zone_by_weapon_and_its_notes()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var page = await TapAsync<SpeciesZonesAndPeriods>(app, (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel, "Zones et périodes");

            // The tabbed page holds three children: rules by zone, rules by weapon, then the
            // notes.
            var byZone = ((SpeciesZoneRules)page.Children[0]).ViewModel;
            Assert.Equal("Règles par zone", byZone.Title);
            // The first entry is a prompt, not a zone. Before a zone is chosen, the list is empty
            // and its empty text is blank, so Zones[1] is the first real zone.
            Assert.Equal(new[] { "Choisissez une zone", "Zone 27", "Zone 29" }, byZone.Zones.Select(x => x.NameFr));
            Assert.True(byZone.IsEmpty);
            Assert.Equal("", byZone.EmptyText);
            byZone.SelectedZone = byZone.Zones[1];
            byZone.SearchCommand.Execute(null);
            // The first group has an empty title, which gives ": Arme à feu"; ordinal sorting puts
            // it first.
            Assert.Equal(new[] { ": Arme à feu", "Mâle adulte: Arbalète, Arc" }, Groups(byZone, x => x.WeaponName));
            var rule = byZone.Items.Single(x => x.Title == "Mâle adulte")[0];
            // A tuple checks all five fields of the single adult-male rule in one assertion;
            // DaylyLimit is a string.
            Assert.Equal((new DateTime(2026, 9, 5), new DateTime(2026, 9, 20), "1", "Z27", "Zone de chasse"), (rule.StartDate, rule.EndDate, rule.DaylyLimit, rule.ZoneAbbr, rule.ZoneType));

            var byWeapon = ((SpeciesWeaponZoneRules)page.Children[1]).ViewModel;
            byWeapon.SelectedWeapon = byWeapon.Weapons.Single(x => x.NameFr == "Arc");
            byWeapon.SearchCommand.Execute(null);
            // Grouped by weapon, each group lists zone abbreviations instead of weapons.
            Assert.Equal(new[] { "Mâle adulte: Z27", "Veau: Z29" }, Groups(byWeapon, x => x.ZoneAbbr));

            var notes = ((SpeciesZoneAndPeriodsNote)page.Children[2]).ViewModel;
            Assert.Equal("Le permis d'orignal est valide pour une seule zone.", notes.Notes);
        }

        [Fact]
        public async Task Gear_regulations_join_the_legal_texts_of_the_species_weapons()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var gear = (await TapAsync<SpeciesGearRegulations>(app, (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel, "Réglementation sur les engins")).ViewModel;
            Assert.Equal("Orignal (Élan d'Amérique)", gear.FullName);
            // Legality joins each weapon's name and legal text as "name: text", separated by a
            // comma with no space.
            Assert.Equal("Arme à feu: carabine de calibre .270 ou plus, ou fusil de calibre 12 avec balle unique.,Arc: tension d'au moins 18 kg et flèche à pointe de chasse d'au moins 2,2 cm.", gear.Legality);
        }

        [Fact]
        public async Task Specific_rules_list_the_newest_first_and_a_rule_shows_its_legal_text()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var rules = (await TapAsync<SpeciesSpecificRules>(app, (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel, "Réglementation spécifiques")).ViewModel;
            Assert.Equal(new[] { "Dossard orangé", "Transport de l'orignal" }, rules.SpecificRules.Select(x => x.Title));

            // The rule page is built directly from an item of the list, without a tap.
            var rule = new SpeciesSpecificRule(rules.SpecificRules[1]).ViewModel;
            Assert.Equal("Transport de l'orignal", rule.Title);
            Assert.Equal("Le coupon de transport doit rester fixé à la bête jusqu'à l'enregistrement.", rule.LegalFr);
        }

        [Fact]
        public async Task Identification_shows_the_description_and_presentation()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var identification = (await TapAsync<SpeciesIdentification>(app, (await OpenDetailsAsync(app, "Gros gibier", "Ours noir")).ViewModel, "Identification")).ViewModel;
            Assert.Equal("Ours noir", identification.FullName);
            Assert.Equal("Omnivore solitaire, le seul ours de la forêt québécoise.", identification.Description);
            Assert.Equal("Pelage noir, museau brun pâle, pas de bosse à l'épaule.", identification.Presentation);
        }

        [Fact]
        public async Task Habitat_shows_the_distribution_and_habitat_as_plain_text()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var habitat = (await TapAsync<SpeciesHabitat>(app, (await OpenDetailsAsync(app, "Petit gibier", "Gélinotte huppée")).ViewModel, "Habitat et répartitions")).ViewModel;
            Assert.Equal("Gélinotte huppée (Perdrix)", habitat.FullName);
            Assert.Equal("Sud et centre du Québec.", habitat.Distribution);
            Assert.Equal("Forêts de feuillus et mixtes, bords de chemins forestiers.", habitat.Habitat);
        }

        [Fact]
        public async Task Hunting_tips_list_the_newest_first_and_a_tip_shows_its_text_and_links()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var tips = (await TapAsync<SpeciesHuntingTips>(app, (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel, "  Conseils de chasse")).ViewModel;
            Assert.Equal(new[] { "Caller l'orignal en période de rut", "Préparer son affût" }, tips.Tips.Select(x => x.Title));

            // The tip page is built directly from the first tip; SubTitle combines the author with
            // the day/month/year date.
            var tip = new SpeciesHuntingTipDetails(tips.Tips[0]).ViewModel;
            Assert.Equal("Marc Tremblay, le 20/08/2026", tip.SubTitle);
            Assert.Equal("Commencez par des appels de femelle doux dès le lever du jour, puis attendez vingt minutes.", tip.Description);
            // Each link is checked as its title followed by its address.
            Assert.Equal(new[] { "Écouter des appels d'orignal https://www.example.org/conseils/appels-orignal" }, tip.UrlTitles.Select(x => $"{x.Title} {x.Url}"));
        }

        [Fact]
        public async Task Recipes_list_the_species_recipes_and_a_tap_opens_the_recipe()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var recipes = (await TapAsync<SpeciesRecipes>(app, (await OpenDetailsAsync(app, "Gros gibier", "Orignal")).ViewModel, "Recettes")).ViewModel;
            // Names are sorted here because the list's own order is not asserted.
            Assert.Equal(new[] { "Filet d'orignal au poivre", "Ragoût d'orignal aux champignons" }, recipes.Items.Select(x => x.NameFr).OrderBy(x => x));

            // Unlike the detail pages built directly above, the recipe page is reached through
            // SelectItemCommand, and the test waits for it to be pushed.
            recipes.SelectItemCommand.Execute(recipes.Items.Single(x => x.NameFr == "Filet d'orignal au poivre"));
            var recipe = (await app.WaitForPageAsync<RecipesDetails>()).ViewModel;
            Assert.Equal("Filet d'orignal au poivre", recipe.Title);
            Assert.Equal("Un classique de camp de chasse.", recipe.Introduction);
            Assert.Equal("Chef Gagnon", recipe.Author);
            // Ingredients are joined with a bullet before each line and no separator between
            // lines.
            Assert.Equal("• 600 g de viande• 1 oignon• 250 ml de bouillon• Sel & poivre", recipe.Ingredients);
            Assert.Equal(new[] { app.Servers.Url + "/images/rec-orignal-filet-plat.png" }, recipe.Images);
        }

        /// <summary>
        /// Taps the menu entry with this text and waits for the page it pushes.
        /// </summary>
        internal static async Task<T> TapAsync<T>(RunningApp app, BaseNavigationViewModel menu, string text) where T : Page
        {
            // Single throws when no menu item, or more than one, has exactly this text.
            return await PlacesTests.Tap<T>(app, menu.SelectItemCommand, menu.Items.Single(x => x.Text == text));
        }

        /// <summary>
        /// From the species types tab: taps the type, then the species in the list.
        /// </summary>
        internal static async Task<SpeciesDetails> OpenDetailsAsync(RunningApp app, string type, string species)
        {
            // Each call starts from the types tab, so a second open in the same test needs
            // PopToRootAsync first.
            var list = (await TapAsync<Species>(app, (await app.WaitForPageAsync<SpeciesTypes>()).ViewModel, type)).ViewModel;
            list.SelectItemCommand.Execute(list.Items.Single(x => x.NameFr == species));
            return await app.WaitForPageAsync<SpeciesDetails>();
        }

        private static IEnumerable<string> Groups<TFilter>(BaseZonesListViewModel<TFilter> rules, Func<mobile.Models.Species.SpeciesZoneRules.SpeciesZoneRulesGroupedBySubSpeciesAndPeriod, string> row)
            where TFilter : mobile.Interfaces.IFilterModel
        {
            // Each group becomes "title: row, row", sorted ordinally, so assertions do not depend
            // on group order and an empty title sorts first.
            return rules.Items.Select(x => $"{x.Title}: {string.Join(", ", x.Select(row))}").OrderBy(x => x, StringComparer.Ordinal);
        }

        /// <summary>
        /// The species of the sample data with a season (bounds included) on that date, by name.
        /// </summary>
        internal static IEnumerable<string> HuntableOn(DateTime date)
        {
            var data = Path.Combine(AppContext.BaseDirectory, "data");
            var rules = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "SpeciesZoneRules.json"))).RootElement.EnumerateArray();
            var species = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "Species.json"))).RootElement.EnumerateArray();
            // Bounds are inclusive. The query is lazy and runs again for each species checked
            // below, and a species with several matching rules still appears once.
            var ids = rules.Where(x => x.GetProperty("Start").GetDateTime() <= date && date <= x.GetProperty("End").GetDateTime()).Select(x => x.GetProperty("Species_Id").GetString());
            return species.Where(x => ids.Contains(x.GetProperty("Id").GetString())).Select(x => x.GetProperty("NameFr").GetString()).OrderBy(x => x);
        }
    }
}
