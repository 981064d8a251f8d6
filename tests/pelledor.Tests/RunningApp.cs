using Android.App;
using Autofac;
using pelledor.mobile.Droid;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Startup;
using pelledor.mobile.Views;
using Xamarin.Forms;

namespace pelledor.Tests
{
    /// <summary>
    /// The app started as the program starts it: the servers on the sample data, the settings
    /// pointing at them, a fresh data folder, and MainActivity run through the Android stand-in.
    /// </summary>
    public sealed class RunningApp : IAsyncDisposable
    {
        private static readonly string[] Addresses = { "PELLEDOR_BACKEND_URL", "PELLEDOR_AUTHORITY_URL", "PELLEDOR_USER_API_URL", "PELLEDOR_VIMEO_URL" };

        public TestServers Servers { get; private set; }
        public MainActivity Activity { get; private set; }
        /// <summary>
        /// The app's data folder (the phone's Personal folder).
        /// </summary>
        public string DataFolder { get; private set; }

        public Page CurrentPage => Activity.CurrentPage;

        public static async Task<RunningApp> StartAsync(string user = null)
        {
            var home = Directory.CreateTempSubdirectory("pelledor").FullName;
            Environment.SetEnvironmentVariable("HOME", home);
            var app = new RunningApp { DataFolder = Directory.CreateDirectory(Path.Combine(home, "Documents")).FullName };
            app.Servers = await TestServers.StartAsync(user);
            foreach (var name in Addresses)
            {
                Environment.SetEnvironmentVariable(name, app.Servers.Url);
            }

            app.Activity = new MainActivity();
            var instrumentation = new Instrumentation();
            instrumentation.CallActivityOnCreate(app.Activity, null);
            instrumentation.CallActivityOnStart(app.Activity);
            instrumentation.CallActivityOnResume(app.Activity);
            return app;
        }

        /// <summary>
        /// Starts the app and goes past Login to LoadData, as skipping sign-in does, then waits
        /// for Main. The newsletter question counts as asked: its request, sent when the species
        /// types tab appears, would otherwise outlive a short test and its stopped servers.
        /// </summary>
        public static async Task<RunningApp> StartLoadedAsync(string user = null)
        {
            var app = await StartAsync(user);
            Settings.AskedPermissionForNewsletter = true;
            Resolve<IPageService>().SetPage(new LoadData());
            await app.WaitForPageAsync<Main>();
            return app;
        }

        public static T Resolve<T>() => AppContainer.Container.Resolve<T>();

        /// <summary>
        /// Waits until a page of type T is among the pages shown.
        /// </summary>
        public async Task<T> WaitForPageAsync<T>() where T : Page
        {
            for (var i = 0; i < 300; i++)
            {
                for (Page page = CurrentPage; page != null; page = page.Parent as Page)
                {
                    if (page is T found)
                        return found;
                }
                await Task.Delay(100);
            }
            throw new TimeoutException($"{typeof(T).Name} was not shown; {CurrentPage?.GetType().Name} is.");
        }

        public async ValueTask DisposeAsync()
        {
            await Servers.DisposeAsync();
        }
    }
}
