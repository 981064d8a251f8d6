/*
 * Runs the startup data load and then replaces the current page with the main page. It checks
 * connectivity once, initializes all data services, and syncs with the remote store only if the
 * device was online at that check. It then tries to store the last known location and its first
 * placemark in application-wide state, ignoring any failure in those steps. Finally it marks the
 * first launch as done.
 */
using System.Threading.Tasks;
using pelledor.mobile.Helpers;
using pelledor.mobile.Interfaces;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Startup;
using pelledor.mobile.Views;
using Xamarin.Essentials;
using System;
using System.Linq;

namespace pelledor.mobile.ViewModels
{
    public class LoadDataViewModel : BaseViewModel
    {
        private readonly AzureDataServicesInitializer _azureDataServicesInitializer;
        private readonly ICrossNetwork _networkService;
        private readonly IPageService _pageService;
        private readonly ICrossSaveAndLoad _saveAndLoadService;

        public LoadDataViewModel(IPageService pageService, ICrossNetwork networkService, ICrossSaveAndLoad saveAndLoadService, AzureDataServicesInitializer azureDataServicesInitializer)
        {
            _networkService = networkService;
            _saveAndLoadService = saveAndLoadService;
            _azureDataServicesInitializer = azureDataServicesInitializer;
            _pageService = pageService;
        }

        public async Task FetchData()
        {
            // Connectivity is sampled before initialization starts, so a change in connection
            // during initialization does not affect whether the sync runs.
            var isOnline = _networkService.IsOnline();
            await _azureDataServicesInitializer.InitializeAllServicesAsync();
            if (isOnline) await _azureDataServicesInitializer.SyncWithRemote();

            try
            {
                var location = await Geolocation.GetLastKnownLocationAsync();

                // A null last-known location leaves App.CurrentLocation unchanged.
                if (location != null)
                {
                    App.CurrentLocation = new Location
                    {
                        Latitude = location.Latitude,
                        Longitude = location.Longitude
                    };
                }
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (FeatureNotEnabledException)
            {
            }
            catch (PermissionException)
            {
            }
            catch (Exception)
            {
            }

            try
            {
                // This uses whatever App.CurrentLocation holds at this point, including a value
                // set before this call. Any exception thrown here is caught below, and
                // App.CurrentPlacemark then keeps its previous value.
                var placemarks = await Geocoding.GetPlacemarksAsync(App.CurrentLocation.Latitude, App.CurrentLocation.Longitude);

                App.CurrentPlacemark = placemarks?.FirstOrDefault();
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (Exception)
            {

            }           

            Settings.IsFirstLaunch = false;

            _pageService.SetPage(new Main());
        }
    }
}
