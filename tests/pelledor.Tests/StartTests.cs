/*
 * Checks the start path: a fresh app shows Login, while an app that has loaded its data opens on
 * the species types tab with the first-launch flag cleared.
 */
using pelledor.mobile.Helpers;
using pelledor.mobile.Views;
using pelledor.mobile.Views.Session;
using pelledor.mobile.Views.Species;
using Xunit;

namespace pelledor.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task The_first_launch_shows_Login_and_loading_data_leads_to_Main()
        {
            await using var app = await RunningApp.StartAsync();
            Assert.IsType<Login>(app.CurrentPage);

            await using var loaded = await RunningApp.StartLoadedAsync();
            Assert.IsType<SpeciesTypes>(loaded.CurrentPage);
            Assert.False(Settings.IsFirstLaunch);
        }
    }
}
