/*
 * Builds the species landing page and may ask the user once about the newsletter. Init adds one
 * navigation item per species type, sorted by French name, then loads the species huntable right
 * now and this page's ads. When OnAppearing runs online with the provider's newsletter flag unset,
 * it posts work to the main thread. That work reads the user's record from the users API and shows
 * an accept/refuse alert if the user hasn't accepted. An acceptance is saved through the API, and
 * afterwards Settings.AskedPermissionForNewsletter is set.
 */
using System.Collections.ObjectModel;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species;
using System;
using Valvovia.Shared.ApiClient;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.Plugins;
using pelledor.mobile.Services.Authentication;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net;
using Valvovia.Shared.Dtos;
using Valvovia.Shared;
using Valvovia.Shared.Constants;
using Xamarin.Forms;
using pelledor.mobile.Services.Advertising;
using MoreLinq;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesTypesViewModel : BaseNavigationViewModel
    {
        private readonly ISpeciesDataService _speciesDataService;
        private readonly UsersApiClient _usersApiClient;
        private readonly ISettingsProvider _settingsProvider;
        private readonly ICredentialsService _credentialsService;
        private readonly ICrossNetwork _networkService;
        private readonly IAdvertisingService _advertisingService;

        private ObservableCollection<Ads> _ads;
        public ObservableCollection<Ads> Ads
        {
            get => _ads;
            set => SetValue(ref _ads, value);
        }

        ObservableCollection<common.MobileTables.Species> _currentlyHuntableSpecies;
        public ObservableCollection<common.MobileTables.Species> CurrentlyHuntableSpecies
        {
            get => _currentlyHuntableSpecies;
            set => SetValue(ref _currentlyHuntableSpecies, value);
        }

        public SpeciesTypesViewModel(IPageService pageService, ISpeciesDataService speciesDataService, ICredentialsService credentialsService,
                                     ICrossNetwork networkService, ISettingsProvider settingsProvider, IAdvertisingService advertisingService) : base(pageService)
        {
            _settingsProvider = settingsProvider;
            _credentialsService = credentialsService;
            _networkService = networkService;
            _speciesDataService = speciesDataService;
            _advertisingService = advertisingService;
            var authUrl = AuthenticationService.AUTHORITY_URL;
            var endPoint = AuthenticationService.USER_API_ENDPOINT;
            // The client is created once per view model with fixed client, tenant and provider
            // values. The same tenant string is used again when the user record is saved.
            _usersApiClient = new UsersApiClient(new Uri(endPoint), new Uri(authUrl), Clients.ZONE_CHASSE, "CLIENT_SECRET_PLACEHOLDER", "valvovia");
        }

        public void Init()
        {
            // Each type becomes one item that targets the Views.Species.Species page. Its object
            // array holds a FilterModel whose Type is that type.
            foreach (var type in _speciesDataService.GetTypes().OrderBy(x => x.NameFr))
            {
                AddItems(type.NameFr, "", typeof(Views.Species.Species),
                         new object[] { new FilterModel { Type = type } }, false);
            }

            // DateTime.Now is local time, so the huntable set follows the device clock and time
            // zone.
            CurrentlyHuntableSpecies = new ObservableCollection<common.MobileTables.Species>(_speciesDataService.GetHuntableSpecies(DateTime.Now));

            // Ads are looked up by the literal page key "SpeciesTypes".
            Ads = new ObservableCollection<Ads>(_advertisingService.GetAdsForPage("SpeciesTypes"));

            Title = Strings.Species;
        }

        public void OnAppearing()
        {
            // Offline, nothing is queued, so the question waits for a later appearance.
            if (_networkService.IsOnline())
            {
                if (!_settingsProvider.AskedPermissionForNewsletter)
                {
                    // The work is posted to the main thread because it shows an alert. OnAppearing
                    // returns without waiting for the request or the answer.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // A request that fails or times out leaves the flag unset, so the prompt is
                        // retried next time, as on a non-OK status.
                        try
                        {
                            var username = _credentialsService.Username;
                            var response = await _usersApiClient.GetInformations(username, ProvidersName.ZONE_CHASSE);
                            // Round-tripping response.Data through JSON converts whatever object
                            // the client returned into a UserDto. This conversion runs before the
                            // status check.
                            var data = JsonConvert.DeserializeObject<UserDto>(JsonConvert.SerializeObject(response.Data));
                            if (response.Status != HttpStatusCode.OK) return;

                            // The comparison with true sends both false and, for a nullable value,
                            // null to the prompt.
                            if (data.AcceptNewsletter == true)
                            {
                                Settings.AskedPermissionForNewsletter = true;
                            }
                            else
                            {
                                // DisplayAlert returns true for the Strings.Accept button and
                                // false for Strings.Refuse.
                                var answer = await Application.Current.MainPage.DisplayAlert(Strings.Newsletter, Strings.NewsletterPopupQuestion, Strings.Accept, Strings.Refuse);

                                if (answer == true)
                                {
                                    data.AcceptNewsletter = true;
                                    data.AcceptedNewsletterOn = DateTime.UtcNow;
                                    // The edit sends back the whole UserDto read above, with only
                                    // the two newsletter fields changed. It is wrapped with the
                                    // same provider key and tenant that the client uses.
                                    var user = new ProviderDto<UserDto> { UserName = username, Key = ProvidersName.ZONE_CHASSE, Tenant = "valvovia", Infos = data };
                                    await _usersApiClient.EditUser(username, user);
                                }

                                // The flag is set after either answer, so a refusal is not asked
                                // again. If EditUser throws one of the caught exceptions, this
                                // line is skipped and the prompt returns next time.
                                Settings.AskedPermissionForNewsletter = true;
                            }
                        }
                        catch (HttpRequestException)
                        {
                        }
                        catch (TaskCanceledException)
                        {
                        }
                    });
                }
            }

        }
    }
}
