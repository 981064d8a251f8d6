using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.mobile.Helpers;
using pelledor.mobile.Startup;

namespace pelledor.mobile
{
    /// <summary>
    /// The Forms application. The platform passes its AppSetup, from which the container is built
    /// before the first page is created.
    /// </summary>
    public class App : Application
    {
        public const string APP_NAME = "pelledor";

        /// <summary>
        /// Read before any position is known, so it starts on Québec City until LoadData finds
        /// the device's last known location.
        /// </summary>
        public static Location CurrentLocation { get; set; } = new Location(46.8139, -71.2080);

        /// <summary>
        /// Null until LoadData geocodes the current location.
        /// </summary>
        public static Placemark CurrentPlacemark { get; set; }

        public App(AppSetup setup)
        {
            AppContainer.Container = setup.CreateContainer();

            // The sign-in page shows until a first launch completes; afterwards the app starts on
            // the loading page.
            if (Settings.IsFirstLaunch)
            {
                MainPage = new NavigationPage(new Views.Session.Login());
            }
            else
            {
                MainPage = new NavigationPage(new Views.LoadData());
            }
        }
    }
}
