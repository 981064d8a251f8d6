/*
 * Drives the Places and Services tabs and the planner through a loaded RunningApp, and queries
 * IPlacesDataService directly for the ordering, paging and filter rules behind the lists.
 * Navigation goes through Tap, which executes a list's command with an item and waits for the page
 * it opens. After commands that push or pop on their own, the tests call WaitForPageAsync instead.
 * The internal helpers Tab, Tap, WaitUntil and Output are also used by MoreTests. To read the
 * arguments a generic page push receives, the planner test swaps IPageService for the recording
 * PageCalls proxy.
 */
using System.Reflection;
using System.Windows.Input;
using Autofac;
using pelledor.mobile.Enums;
using pelledor.mobile.Extensions.Syvania;
using pelledor.mobile.Models;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Startup;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.ViewModels.Planner;
using pelledor.mobile.Views;
using pelledor.mobile.Views.Places;
using pelledor.mobile.Views.Services;
using Xamarin.Forms;
using Xunit;
using MapView = Xamarin.Forms.GoogleMaps.Map;
using Place = pelledor.common.MobileTables.Places;
using PlacesPage = pelledor.mobile.Views.Places.Places;
using PlaceType = pelledor.common.MobileTables.PlacesTypes;

namespace pelledor.Tests
{
    public class PlacesTests
    {
        /// <summary>
        /// Place names the lists are expected to show, compared against NameFr through Names.
        /// </summary>
        private const string LacBrule = "Pourvoirie du Lac-Brûlé", RiviereNoire = "Pourvoirie de la Rivière-Noire";
        private const string GrandsPins = "Réserve faunique des Grands-Pins", BaieClaire = "Réserve faunique de la Baie-Claire";
        private const string Castors = "Zec des Castors", Montagnes = "Zec des Montagnes";

        [Fact]
        public async Task The_outfitters_entry_opens_the_FPQ_member_and_non_member_outfitters()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<PlacesTypes>(app).ViewModel;
            // The menu order matters: other tests open the map by index 0, outfitters by index 1
            // and free territory as the last entry.
            Assert.Equal(new[] { "Recherche sur la carte", "Pourvoiries", "Réserves fauniques", "Zecs", "Territoire libre" }, types.Items.Select(x => x.Text));

            var outfitters = (await Tap<OutfittersTypes>(app, types.SelectItemCommand, types.Items[1])).ViewModel;
            Assert.Equal("Pourvoiries", outfitters.Title);
            // The first outfitters entry lists only members and the second only non-members.
            var members = (await Tap<PlacesPage>(app, outfitters.SelectItemCommand, outfitters.Items[0])).ViewModel;
            Assert.Equal(new[] { LacBrule }, Names(members.Items));
            Assert.Equal("Pourvoiries non membres de la FPQ", outfitters.Items[1].Text);
            var others = (await Tap<PlacesPage>(app, outfitters.SelectItemCommand, outfitters.Items[1])).ViewModel;
            Assert.Equal(new[] { RiviereNoire }, Names(others.Items));
        }

        [Fact]
        public async Task The_places_list_pages_searches_and_applies_the_filters_and_map_position_chosen_in_PlaceFilters()
        {
            // Set before the app starts; after a map pick, the filters page is expected to report
            // this locality.
            Environment.SetEnvironmentVariable("DEVICE_LOCALITY", "Saint-Félicien");
            try
            {
                await using var app = await RunningApp.StartLoadedAsync();
                var types = Tab<PlacesTypes>(app).ViewModel;
                var list = (await Tap<PlacesPage>(app, types.SelectItemCommand, types.Items.Single(x => x.Text == "Zecs"))).ViewModel;
                Assert.Equal("Zecs", list.Title);
                // Zecs are not listed alphabetically here; they come in the order GetPlaces gives,
                // by region name first.
                Assert.Equal(new[] { Montagnes, Castors }, Names(list.Items));
                // Both places fit in one page of 25, so loading more must neither add nor repeat
                // any.
                list.LoadMoreCommand.Execute(null);
                Assert.Equal(new[] { Montagnes, Castors }, Names(list.Items));

                // Search ignores case, so the upper-case text still finds the zec; searching with
                // empty text brings both back.
                list.SearchText = "CASTORS";
                list.SearchCommand.Execute(null);
                Assert.Equal(new[] { Castors }, Names(list.Items));
                list.SearchText = "";
                list.SearchCommand.Execute(null);
                Assert.Equal(2, list.Items.Count);

                // OpenFiltersCommand listens for the filter; its generic modal push is left to the test.
                list.OpenFiltersCommand.Execute(null);
                // The list's FilterModel is handed to the filters page, and the list is then
                // expected to reflect the choices made there.
                await RunningApp.Resolve<IPageService>().PushModalAsync(new PlaceFilters(list.FilterModel));
                var filters = (await app.WaitForPageAsync<PlaceFilters>()).ViewModel;
                filters.OpenMapCommand.Execute(null);
                var picker = await app.WaitForPageAsync<PlaceFiltersMap>();
                // Moving the picker map sets the position that OK sends back. The locality shown
                // afterwards still comes from DEVICE_LOCALITY, not from these coordinates, and the
                // latitude is compared to six decimals.
                picker.FindByName<MapView>("MyMap").MoveToRegion(Xamarin.Forms.GoogleMaps.MapSpan.FromCenterAndRadius(
                    new Xamarin.Forms.GoogleMaps.Position(48.80, -72.50), Xamarin.Forms.GoogleMaps.Distance.FromMiles(10)));
                picker.ViewModel.OkCommand.Execute(null);
                await app.WaitForPageAsync<PlaceFilters>();
                Assert.Equal("Saint-Félicien", filters.CurrentLocation);
                Assert.Equal(48.80, filters.SelectedPosition.Latitude, 6);

                // With a 10 km radius around the picked point, only one zec is expected to remain.
                filters.SelectedProximity = filters.Proximities.Single(x => x.Distance == 10);
                filters.FilterCommand.Execute(null);
                await app.WaitForPageAsync<PlacesPage>();
                Assert.Equal(new[] { Castors }, Names(list.Items));

                // Reopened, the filters show the choices; a reset brings every picker back to "all".
                list.OpenFiltersCommand.Execute(null);
                await RunningApp.Resolve<IPageService>().PushModalAsync(new PlaceFilters(list.FilterModel));
                var again = (await app.WaitForPageAsync<PlaceFilters>()).ViewModel;
                // The reopened filters read back the proximity chosen before.
                Assert.Equal(10, again.SelectedProximity.Distance);
                (again.SelectedRegion, again.SelectedSpecie) = (again.Regions[1], again.Species[1]);
                // Region and species were first moved off their defaults so the reset is seen to
                // change them; the "all" entries carry Guid.Empty, and no proximity is null.
                again.ResetCommand.Execute(null);
                Assert.Equal((Guid.Empty, Guid.Empty, null), (again.SelectedRegion.Id, again.SelectedSpecie.Id, again.SelectedProximity));
                again.FilterCommand.Execute(null);
                await app.WaitForPageAsync<PlacesPage>();
                // With every filter cleared, the list shows both zecs again in their usual order.
                Assert.Equal(new[] { Montagnes, Castors }, Names(list.Items));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_LOCALITY", null);
            }
        }

        [Fact]
        public async Task A_tapped_place_shows_its_details_and_every_section()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<PlacesTypes>(app).ViewModel;
            var outfitters = (await Tap<OutfittersTypes>(app, types.SelectItemCommand, types.Items[1])).ViewModel;
            var list = (await Tap<PlacesPage>(app, outfitters.SelectItemCommand, outfitters.Items[0])).ViewModel;
            var page = await Tap<PlaceDetails>(app, list.SelectItemCommand, list.Items[0]);

            var details = page.ViewModel;
            // The title is the place type's name, and the distance is shown as text with the unit
            // "kms".
            Assert.Equal(("Pourvoiries", LacBrule, "Mauricie", "156 kms"), (details.Title, details.Name, details.Region, details.Distance));
            // Image URLs point at the stub image host, whose route answers any name; they are
            // sorted because their order is not checked.
            Assert.Equal(new[] { app.Servers.Url + "/images/lac-brule-chalet.png", app.Servers.Url + "/images/lac-brule-lac.png" }, details.Images.OrderBy(x => x));
            Assert.Equal(new[] { "icon_venison_orignal.png", "icon_venison_ours.png" }, details.AcceptedVenisonsImages);
            Assert.True(details.ViewOnMapButtonVisible);
            // The details page is expected to save an image into the data folder in the
            // background, so the test polls for the file.
            await WaitUntil(() => File.Exists(Path.Combine(app.DataFolder, "lac-brule-lac.png")));

            // Each section is a named element on the page, and Section reads its BindingContext as
            // that section's view model.
            Assert.Equal("Chalets en bois rond au bord d'un lac privé.", Section<PlaceAboutViewModel>(page, "AboutSection").About);
            Assert.Equal("100, chemin du Lac-Brûlé, La Tuque, G9X 1A1", Section<PlaceInformationsViewModel>(page, "InformationsSection").FormattedAddress);
            var activities = Section<PlaceActivitiesViewModel>(page, "ActivitiesSection");
            Assert.Equal(("Chasse, Pêche", "Motoneige, Pêche blanche"), (activities.SummerActivities, activities.WinterActivities));
            var lodging = Section<PlaceAccommodationsServicesViewModel>(page, "AccommodationsServicesSection");
            // Accommodation types come as one comma-separated string; splitting and sorting
            // compares only the set.
            Assert.Equal(new[] { "Auberge", "Chalets" }, lodging.AccommodationType.Split(", ").OrderBy(x => x));
            Assert.Equal("Chalets équipés pour 4 à 8 personnes.", lodging.AccommodationInformation);
            var hunt = Section<PlaceSpeciesHuntTypesViewModel>(page, "SpeciesHuntTypesSection");
            Assert.Equal(("Orignal, ours noir, gélinotte", "Affût, approche"), (hunt.Species, hunt.HuntTypes));
            Assert.Equal(new[] { "Le chalet", "Le lac" }, RunningApp.Resolve<IPlacesDataService>().GetImage(list.Items[0].Id).Select(x => x.LabelFr).OrderBy(x => x));

            // A position without its second part gives no distance, in the list as in the details,
            // and the map app searches for the address.
            using (var store = RunningApp.Resolve<DatabaseContext>().Connection)
                store.Execute("UPDATE Places SET GpsCoordinate = ? WHERE NameFr = ?", "46.8", LacBrule);
            // A new PlacesPage reloads the list, so the changed coordinate is read rather than the
            // items loaded earlier.
            var place = new PlacesPage(list.Title, list.FilterModel).ViewModel.Items.Single(x => x.NameFr == LacBrule);
            var noPosition = new PlaceDetails(place).ViewModel;
            Assert.Equal((null, null), (place.DistanceFrom, noPosition.Distance));
            // With no usable position, the address tap is expected to open a geo URI at 0,0 whose
            // query is the address, starting with its street number.
            Assert.StartsWith("open geo:0,0?q=100", Output(() => noPosition.TapAddressCommand.Execute(null)));
        }

        [Fact]
        public async Task A_tapped_blood_dog_handler_shows_its_details_without_map_button_nor_address()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<ServicesTypes>(app).ViewModel;
            var services = (await Tap<Services>(app, types.SelectItemCommand, types.Items.Single(x => x.Text == "Conducteurs de chiens de sang"))).ViewModel;
            // The handler type must hold exactly one service, since Single throws otherwise.
            var page = await Tap<PlaceDetails>(app, services.SelectItemCommand, services.Items.Single());
            Assert.False(page.ViewModel.ViewOnMapButtonVisible);
            var informations = Section<PlaceInformationsViewModel>(page, "InformationsSection");
            // A handler has no formatted address, only a name and a phone.
            Assert.Equal(("Jean Tremblay, conducteur", null, "418-555-0142"), (informations.Name, informations.FormattedAddress, informations.Phone));
        }

        [Fact]
        public async Task The_places_map_pins_places_by_type_hides_a_type_unchecked_and_opens_a_pin()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<PlacesTypes>(app).ViewModel;
            var page = await Tap<PlacesMap>(app, types.SelectItemCommand, types.Items[0]);
            var map = page.ViewModel;
            // Pins arrive asynchronously; six are expected for the three place types.
            await WaitUntil(() => map.Map.Pins.Count == 6);

            Assert.Equal(new[] { "Pourvoiries", "Réserves fauniques", "Zecs" }, map.PlacesTypes.Select(x => x.PlaceType.NameFr).OrderBy(x => x));
            var zecs = map.PlacesTypes.Single(x => x.PlaceType.NameFr == "Zecs").PlaceType.Id;
            // Each pin's Tag holds the Id of its place type, which is how the zec pins are found.
            var zecPins = map.Map.Pins.Where(x => (Guid)x.Tag == zecs).ToList();
            Assert.Equal(new[] { Castors, Montagnes }, zecPins.Select(x => x.Label).OrderBy(x => x));
            Assert.All(zecPins, x => Assert.Equal(Color.Green, x.Icon.Color));

            // The zec checkbox is found by CustomId among the page's logical descendants.
            // Unchecking it is expected to hide the zec pins through IsVisible while they stay in
            // Pins.
            Descendants(page).OfType<ExtendedCheckbox>().Single(x => x.CustomId == zecs).IsChecked = false;
            Assert.Equal(new[] { Castors, Montagnes }, map.Map.Pins.Where(x => !x.IsVisible).Select(x => x.Label).OrderBy(x => x));

            // Clicking a pin's info window is expected to open that place's details.
            map.Map.SendInfoWindowClicked(map.Map.Pins.Single(x => x.Label == GrandsPins));
            Assert.Equal(GrandsPins, (await app.WaitForPageAsync<PlaceDetails>()).ViewModel.Name);

            // Back on the map, the pins are those of the selection, once each.
            await RunningApp.Resolve<IPageService>().PopAsync();
            await app.WaitForPageAsync<PlacesMap>();
            // Coming back, all six pins must be visible again, with no pin added a second time.
            await WaitUntil(() => map.Map.Pins.Count == 6 && map.Map.Pins.All(x => x.IsVisible));
        }

        [Fact]
        public async Task Free_territory_opens_the_public_lands_site()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<PlacesTypes>(app).ViewModel;
            var freeTerritory = (await Tap<FreeTerritory>(app, types.SelectItemCommand, types.Items.Last())).ViewModel;
            Assert.Contains("open https://www.foretouverte.gouv.qc.ca/", Output(() => freeTerritory.OpenForetOuverteButtonLinkCommand.Execute(null)));
        }

        [Fact]
        public async Task The_planner_sends_its_choices_to_the_places_list_which_shows_the_matching_places()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            // The proxy records every IPageService call instead of navigating. Because it is
            // registered in a child lifetime scope, the PlannerViewModel resolved from that scope
            // receives it, while the app's own container is left as it was.
            var pages = DispatchProxy.Create<IPageService, PageCalls>();
            using var scope = AppContainer.Container.BeginLifetimeScope(b => b.RegisterInstance(pages));
            var planner = scope.Resolve<PlannerViewModel>();
            planner.Init(new FilterModel());
            planner.SelectedSpecies = planner.Species.Single(x => x.NameFr == "Orignal");
            planner.SelectedHuntingWeapon = planner.Weapons.Single(x => x.NameFr == "Arbalète");
            planner.SelectedDate = new DateTime(2026, 9, 10, 0, 0, 0, DateTimeKind.Utc);

            planner.FilterCommand.Execute(null);
            // Exactly one call is expected, the generic push of PlacesPage. Its first argument is
            // an object array: the title, then the FilterModel, as the PlacesPage built below uses
            // them.
            var push = ((PageCalls)pages).Calls.Single();
            Assert.Equal(typeof(PlacesPage), push.Method.GetGenericArguments().Single());
            var args = (object[])push.Args[0];
            var filter = (FilterModel)args[1];
            Assert.Equal(("Orignal", "Arbalète", planner.SelectedDate), (filter.Specie.NameFr, filter.HuntingWeapon.NameFr, filter.Date));

            var places = new PlacesPage((string)args[0], filter).ViewModel;
            Assert.Equal("Planificateur", places.Title);
            // Only a reserve and an outfitter match the chosen species, weapon and date, in the
            // order GetPlaces gives.
            Assert.Equal(new[] { GrandsPins, LacBrule }, Names(places.Items));

            // A reset brings every picker back to "all", and the search to every place.
            (planner.SelectedPlaceType, planner.SelectedActivity, planner.SelectedProximity) = (planner.PlacesTypes[1], planner.Activities[1], planner.Proximities[0]);
            // The place type, activity and proximity were first moved off their defaults, so the
            // reset is seen to change them.
            planner.ResetCommand.Execute(null);
            // The four Ids collapsing to a single Guid.Empty after Distinct shows that all four
            // pickers sit on their "all" entries.
            Assert.Equal(new[] { Guid.Empty }, new[] { planner.SelectedSpecies.Id, planner.SelectedHuntingWeapon.Id, planner.SelectedPlaceType.Id, planner.SelectedActivity.Id }.Distinct());
            Assert.Equal((null, null), (planner.SelectedDate, planner.SelectedProximity));
            planner.FilterCommand.Execute(null);
            // The last recorded call is the push made after the reset; its filter must give the
            // same places as GetPlaces with no filter, page 0.
            var reset = (FilterModel)((object[])((PageCalls)pages).Calls.Last().Args[0])[1];
            Assert.Equal(Names(RunningApp.Resolve<IPlacesDataService>().GetPlaces(null, "", 0)), Names(new PlacesPage("", reset).ViewModel.Items));

            // A saved filter brings back its position with its locality.
            var saved = new PositionModel { Latitude = 47.1, Longitude = -71.3, Locality = "Québec" };
            // Init with a filter holding a position is expected to bring back both the position
            // and its locality.
            planner.Init(new FilterModel { Position = saved, Locality = "Québec" });
            Assert.Equal((saved, "Québec"), (planner.SelectedPosition, planner.CurrentLocation));
        }

        [Fact]
        public async Task A_service_type_lists_its_services_region_by_region()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var types = Tab<ServicesTypes>(app).ViewModel;
            Assert.Equal(4, types.Items.Count);
            var page = await Tap<Services>(app, types.SelectItemCommand, types.Items.Single(x => x.Text == "Points de vente de permis"));
            var services = page.ViewModel;
            Assert.Equal("Acheter un permis en ligne", services.ServiceButtonText);
            Assert.Equal(new[] { "Dépanneur du Lac" }, Names(services.Items));

            // Changing the region refilters at once: a region with no sales point leaves the list
            // empty, and Capitale-Nationale brings the one point back.
            services.SelectedRegion = services.Regions.Single(x => x.NameFr == "Mauricie");
            Assert.True(services.IsEmpty);
            services.SelectedRegion = services.Regions.Single(x => x.NameFr == "Capitale-Nationale");
            Assert.Equal(new[] { "Dépanneur du Lac" }, Names(services.Items));
        }

        [Fact]
        public async Task Places_come_by_region_name_then_city_then_name_25_a_page()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var places = RunningApp.Resolve<IPlacesDataService>();
            // All ten places fit on page 0 at 25 a page, so page 1 is empty.
            Assert.Equal(new[]
            {
                "Boucherie Gagnon", "Dépanneur du Lac", Montagnes, GrandsPins, BaieClaire,
                LacBrule, "Station Boréale", "Jean Tremblay, conducteur", RiviereNoire, Castors
            }, Names(places.GetPlaces(null, "", 0)));
            Assert.Empty(places.GetPlaces(null, "", 1));
        }

        [Fact]
        public async Task The_place_filters_keep_places_of_the_species_open_zones_weapon_service_and_membership()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var places = RunningApp.Resolve<IPlacesDataService>();
            string[] Find(FilterModel filter) => Names(places.GetPlaces(filter, "", 0));
            var outfitters = places.GetPlacesTypes().Single(x => x.NameFr == "Pourvoiries");

            // Each filter is tried alone; the GUIDs are Ids of a species and of a weapon in the
            // test data.
            Assert.Equal(new[] { Montagnes }, Find(new FilterModel { Specie = new common.MobileTables.Species { Id = Guid.Parse("3f2211ee-fa03-528f-9859-f7b8158cd985") } }));
            // A date strictly inside a season of any species keeps the places of that season's zones.
            Assert.Equal(new[] { BaieClaire, RiviereNoire, Castors }, Find(new FilterModel { Date = new DateTime(2026, 5, 20, 0, 0, 0, DateTimeKind.Utc) }));
            // Five days earlier, May 15, no place is expected.
            Assert.Empty(Find(new FilterModel { Date = new DateTime(2026, 5, 15, 0, 0, 0, DateTimeKind.Utc) }));
            Assert.Equal(new[] { Montagnes, GrandsPins, LacBrule }, Find(new FilterModel { HuntingWeapon = new common.MobileTables.HuntingWeapons { Id = Guid.Parse("6a31a92f-0f02-5d6a-82df-5f4179abfe53") } }));
            Assert.Equal(new[] { "Jean Tremblay, conducteur" }, Find(new FilterModel { ServiceType = ServicesTypesEnum.BloodDogs }));
            // With the outfitters type, FpqMember true keeps only members and the default false
            // keeps only non-members.
            Assert.Equal(new[] { LacBrule }, Find(new FilterModel { PlaceType = outfitters, FpqMember = true }));
            Assert.Equal(new[] { RiviereNoire }, Find(new FilterModel { PlaceType = outfitters }));
            // Membership counts only for a type known by its outfitters name.
            Assert.Equal(new[] { LacBrule, RiviereNoire }, Find(new FilterModel { PlaceType = new PlaceType { Id = outfitters.Id }, FpqMember = true }));
        }

        [Fact]
        public async Task Proximity_keeps_places_whose_distance_rounded_to_the_km_is_below_the_radius()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var geo = RunningApp.Resolve<ICrossGeoLocService>();
            // Distance in metres from the filter point to the reserve checked below, expected to
            // be about 56 km.
            var metres = geo.CalculateDistanceFromTwoLocation(46.813, -71.208, 47.301, -71.384);
            Assert.InRange(metres, 55000, 57000);

            var places = RunningApp.Resolve<IPlacesDataService>();
            var reserves = places.GetPlacesTypes().Single(x => x.NameFr == "Réserves fauniques");
            string[] Near(int km) => Names(places.GetPlaces(new FilterModel
            {
                PlaceType = reserves,
                Position = new PositionModel { Latitude = 46.813, Longitude = -71.208 },
                Proximity = new ProximityModel { Distance = km }
            }, "", 0));
            // For example, 56 300 m rounds to 56. A radius of 56 must then exclude the reserve and
            // a radius of 57 include it, so a place is kept only when its rounded distance is
            // strictly below the radius.
            var rounded = (int)Math.Round(metres / 1000);
            Assert.Empty(Near(rounded));
            Assert.Equal(new[] { GrandsPins }, Near(rounded + 1));
        }

        /// <summary>
        /// Projects places to their French names, the form every list assertion compares.
        /// </summary>
        private static string[] Names(IEnumerable<Place> places) => places.Select(x => x.NameFr).ToArray();

        /// <summary>
        /// The current page's parent is the Main page; Single throws unless exactly one of its
        /// child pages is of type T.
        /// </summary>
        internal static T Tab<T>(RunningApp app) where T : Page =>
            ((Main)app.CurrentPage.Parent).Children.OfType<T>().Single();

        /// <summary>
        /// Taps an item as its list does and waits for the page it opens.
        /// </summary>
        internal static async Task<T> Tap<T>(RunningApp app, ICommand command, object item) where T : Page
        {
            // Executes the command as a tap would, then waits for a page of type T to become
            // current.
            command.Execute(item);
            return await app.WaitForPageAsync<T>();
        }

        /// <summary>
        /// Waits up to ten seconds; a check that throws (e.g. on a file being written) counts as not yet.
        /// </summary>
        internal static async Task WaitUntil(Func<bool> condition)
        {
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    if (condition())
                        return;
                }
                catch (Exception)
                {
                }
                await Task.Delay(100);
            }
            // One last check after the loop turns a timeout into a failed assertion; a check that
            // still throws at this point surfaces its exception instead of having it swallowed.
            Assert.True(condition());
        }

        /// <summary>
        /// What the device stand-ins print while the action runs ("open uri" for the browser and launcher).
        /// </summary>
        internal static string Output(Action action)
        {
            // The current writer is kept so that finally restores it even when the action throws;
            // otherwise later console output would keep going to this StringWriter.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// The cast throws if the named section binds to another view model type.
        /// </summary>
        private static T Section<T>(Page page, string name) => (T)page.FindByName<BindableObject>(name).BindingContext;

        /// <summary>
        /// Walks the logical tree depth-first, listing each child before its own descendants; the
        /// starting element itself is not included.
        /// </summary>
        private static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(x => Descendants(x).Prepend(x));

        /// <summary>
        /// An IPageService that only records its calls, to read what a generic push was given.
        /// </summary>
        public class PageCalls : DispatchProxy
        {
            /// <summary>
            /// Each call's MethodInfo and argument array, in call order; for a generic method the
            /// MethodInfo carries the type arguments, which the planner test reads.
            /// </summary>
            public List<(MethodInfo Method, object[] Args)> Calls { get; } = new List<(MethodInfo, object[])>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // Every call returns a completed Task, so awaited pushes finish at once and no
                // page is shown.
                Calls.Add((targetMethod, args));
                return Task.CompletedTask;
            }
        }
    }
}
