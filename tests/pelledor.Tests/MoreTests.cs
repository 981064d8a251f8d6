/*
 * Drives each entry of the More tab through a loaded RunningApp and checks what the opened page's
 * view model shows, using the Tab, Tap, WaitUntil and Output helpers imported statically from
 * PlacesTests. Each test starts its own app with await using, so the app is disposed when the test
 * ends. Device behaviour is steered through process-wide environment variables. They are set
 * before the step that needs them and cleared in finally blocks, so a failing assertion cannot
 * leak them into later tests. The view model shows local clock times while the expectations are
 * written in UTC, so times are compared through AssertLocalTime.
 */
using pelledor.mobile.Models;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.More;
using pelledor.mobile.Views.More.Rules;
using pelledor.mobile.Views.More.Sun;
using pelledor.mobile.Views.More.Video;
using pelledor.mobile.Views.Species;
using pelledor.mobile.Views.ZoneAndDistricts;
using Xamarin.Forms;
using Xunit;
using static pelledor.Tests.PlacesTests;
using MapView = Xamarin.Forms.GoogleMaps.Map;

namespace pelledor.Tests
{
    public class MoreTests
    {
        [Fact]
        public async Task The_more_menu_lists_its_pages_and_opens_sunrise_only_with_the_location_permission()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var more = Tab<More>(app).ViewModel;
            // The menu order matters: the tests below pick entries by index, from Items[0] for
            // sunrise through Items[4] for contact.
            Assert.Equal(new[] { "Lever et coucher du soleil", "Zones et districts", "Réglementation générale", "Vidéos", "Nous joindre" }, more.Items.Select(x => x.Text));

            // With DEVICE_PERMISSIONS set to denied, the test expects the sunrise entry to leave
            // the app on SpeciesTypes rather than open Sun.
            Environment.SetEnvironmentVariable("DEVICE_PERMISSIONS", "denied");
            try
            {
                await more.SelectItem(more.Items[0]);
                Assert.IsType<SpeciesTypes>(app.CurrentPage);
            }
            finally
            {
                // Cleared even when the assertion fails, because the variable is process-wide and
                // would otherwise reach later steps and tests.
                Environment.SetEnvironmentVariable("DEVICE_PERMISSIONS", null);
            }
            // With the permission no longer denied, the same entry must now open Sun, and Tap
            // waits for that page.
            await Tap<Sun>(app, more.SelectItemCommand, more.Items[0]);
        }

        [Fact]
        public async Task Sunrise_and_sunset_are_computed_for_the_device_position_and_then_for_a_picked_one()
        {
            // Set before the app starts; the Sun page is then expected to report this locality as
            // its current position.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", "46.8139,-71.2080");
            Environment.SetEnvironmentVariable("DEVICE_LOCALITY", "Québec");
            try
            {
                await using var app = await RunningApp.StartLoadedAsync();
                var more = Tab<More>(app).ViewModel;
                var sun = (await Tap<Sun>(app, more.SelectItemCommand, more.Items[0])).ViewModel;
                Assert.Equal("Québec", sun.CurrentPosition);

                // Expected: NOAA's sunrise and sunset, in UTC.
                sun.Date = new DateTime(2026, 6, 21);
                // Setting Date recomputes both times. The sunset falls after midnight UTC, on June
                // 22. AssertLocalTime keeps only the local time of day, so in a UTC-4 zone it
                // expects about 20:42:45 on the page.
                AssertLocalTime(new DateTime(2026, 6, 21, 8, 50, 38, DateTimeKind.Utc), sun.SunriseTime);
                AssertLocalTime(new DateTime(2026, 6, 22, 0, 42, 45, DateTimeKind.Utc), sun.SunsetTime);
                // Hunting hours are checked as offsets parsed from the displayed strings: they
                // start exactly 30 minutes before sunrise and end 30 minutes after sunset.
                Assert.Equal(TimeSpan.FromMinutes(30), TimeSpan.Parse(sun.SunriseTime) - TimeSpan.Parse(sun.HuntStartTime));
                Assert.Equal(TimeSpan.FromMinutes(30), TimeSpan.Parse(sun.HuntEndTime) - TimeSpan.Parse(sun.SunsetTime));

                // A point picked on the map arrives as PlaceFiltersMap's OK sends it: Sept-Îles, further east, sees the sun earlier.
                MessagingCenter.Send(new PositionModel { Latitude = 50.2, Longitude = -66.38, Locality = "Sept-Îles" }, "SelectPosition");
                // The message alone updates the Sun view model's position; no map page is opened
                // for it.
                Assert.Equal("Sept-Îles", sun.CurrentPosition);
                // 08:15:15 UTC against 08:50:38 for the first position, 35 minutes 23 seconds
                // earlier.
                AssertLocalTime(new DateTime(2026, 6, 21, 8, 15, 15, DateTimeKind.Utc), sun.SunriseTime);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
                Environment.SetEnvironmentVariable("DEVICE_LOCALITY", null);
            }
        }

        [Fact]
        public async Task Zones_and_districts_show_on_the_map_in_their_lists_and_a_zone_with_its_image()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var more = Tab<More>(app).ViewModel;
            var page = await Tap<ZoneAndDistricts>(app, more.SelectItemCommand, more.Items[1]);

            var map = page.FindByName<MapView>("MyMap");
            // Labels are sorted before comparing because the pin order is not what is checked;
            // districts are expected in green and every zone in white.
            Assert.Equal(new[] { "District E", "District F", "Zone 27", "Zone 28", "Zone 29" }, map.Pins.Select(x => x.Label).OrderBy(x => x));
            Assert.Equal(new[] { Color.Green, Color.Green }, map.Pins.Where(x => x.Label.StartsWith("District")).Select(x => x.Icon.Color));
            Assert.All(map.Pins.Where(x => x.Label.StartsWith("Zone")), x => Assert.Equal(Color.White, x.Icon.Color));
            // Compared as a tuple of doubles, so the visible centre must equal these coordinates
            // exactly.
            Assert.Equal((50.4, -66.9), (map.VisibleRegion.Center.Latitude, map.VisibleRegion.Center.Longitude));

            var menu = page.ViewModel;
            // The zones and districts menu lists zones first and districts second.
            var zones = (await Tap<Zones>(app, menu.SelectItemCommand, menu.Items[0])).ViewModel;
            Assert.Equal(new[] { "Zone 27", "Zone 28", "Zone 29" }, zones.Items.Select(x => x.NameFr));
            var districts = (await Tap<Districts>(app, menu.SelectItemCommand, menu.Items[1])).ViewModel;
            Assert.Equal(new[] { "District E", "District F" }, districts.Items.Select(x => x.NameFr));

            // Built as the zones list's push builds it.
            var details = new ZonesDetails(zones.Items[0]).ViewModel;
            Assert.Equal("Zone 27", details.Title);
            // The image only becomes a FileImageSource once its file is in the data folder, so the
            // test polls until then.
            await WaitUntil(() => details.Image is FileImageSource);
            // The file is named after the zone, sits under the app's DataFolder and must really
            // exist on disk.
            Assert.Equal(Path.Combine(app.DataFolder, "zone-27.png"), ((FileImageSource)details.Image).File);
            Assert.True(File.Exists(((FileImageSource)details.Image).File));
        }

        [Fact]
        public async Task General_regulations_open_a_lone_rule_directly_and_list_several_rules_by_order()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var more = Tab<More>(app).ViewModel;
            var types = (await Tap<RulesType>(app, more.SelectItemCommand, more.Items[2])).ViewModel;
            Assert.Equal(new[] { "Nouveautés", "Permis et certificats", "Sécurité" }, types.Items.Select(x => x.Text));

            // The news type holds one rule, so tapping it is expected to go straight to
            // RulesDetails, with the custom news layout turned on.
            var news = (await Tap<RulesDetails>(app, types.SelectItemCommand, types.Items[0])).ViewModel;
            Assert.Equal(("Nouveautés", "Nouveautés de la saison", true), (news.Title, news.RulesName, news.DisplayCustomLayoutForNouveautes));
            Assert.Single(news.UrlTitles);

            // Popping returns to the rule types list, so the next Tap runs from there.
            await RunningApp.Resolve<IPageService>().PopAsync();
            // The safety type holds several rules, so it opens the Rules list, whose items are
            // expected in this order.
            var safety = (await Tap<Rules>(app, types.SelectItemCommand, types.Items[2])).ViewModel;
            Assert.Equal(new[] { "Dossard orangé", "Transport des armes" }, safety.Items.Select(x => x.Text));
            var vest = (await Tap<RulesDetails>(app, safety.SelectItemCommand, safety.Items[0])).ViewModel;
            Assert.Equal(("Sécurité", "Dossard orangé", false), (vest.Title, vest.RulesName, vest.DisplayCustomLayoutForNouveautes));
            Assert.Equal("Le dossard orangé fluorescent est obligatoire pour la chasse à l'arme à feu.", vest.Description);
        }

        [Fact]
        public async Task A_video_plays_the_widest_file_of_its_host_config()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var more = Tab<More>(app).ViewModel;
            var videos = (await Tap<Videos>(app, more.SelectItemCommand, more.Items[3])).ViewModel;
            // Sorted before comparing because the list's own order is not what this test checks.
            Assert.Equal(new[] { "Dépecer un cerf", "Sécurité à la chasse" }, videos.Items.Select(x => x.Text).OrderBy(x => x));

            var video = (await Tap<Video>(app, videos.SelectItemCommand, videos.Items.Single(x => x.Text == "Sécurité à la chasse"))).ViewModel;
            Assert.Equal("Sécurité à la chasse", video.Title);
            // The video stub replaces the {server} placeholder with its own base address, so the
            // chosen file's URL starts with app.Servers.Url. The expected file is the 1280 one.
            Assert.Equal(app.Servers.Url + "/video/1001/1280.mp4", video.Source.Uri);
        }

        [Fact]
        public async Task Contact_writes_to_the_support_address()
        {
            await using var app = await RunningApp.StartLoadedAsync();
            var more = Tab<More>(app).ViewModel;
            var contact = (await Tap<Contact>(app, more.SelectItemCommand, more.Items[4])).ViewModel;
            Assert.Contains("open mailto:support@contact.example", Output(() => contact.TapEmailCommand.Execute(null)));
        }

        /// <summary>
        /// Converts the UTC expectation to the machine's local time of day, dropping the date, and
        /// accepts a shown time within two minutes either way. For example, 08:50:38 UTC in a UTC-4
        /// zone gives 04:50:38, so anything from 04:48:38 to 04:52:38 passes.
        /// </summary>
        private static void AssertLocalTime(DateTime utc, string shown)
        {
            var expected = TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.Local).TimeOfDay;
            Assert.InRange(TimeSpan.Parse(shown), expected - TimeSpan.FromMinutes(2), expected + TimeSpan.FromMinutes(2));
        }
    }
}
