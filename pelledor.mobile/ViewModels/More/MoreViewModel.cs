/*
 * Builds the More menu, where each entry pairs a localized label with the page type to open. It
 * also loads this page's ads and offers a command that opens a blog in the system browser. The
 * settings entry is created first but appended only when the credentials service reports a
 * username, so signed-out users never see it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Plugin.Settings;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Enums;
using pelledor.mobile.Helpers;
using pelledor.mobile.Models;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Advertising;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.More.Rules;
using pelledor.mobile.Views.More.Settings;
using pelledor.mobile.Views.More.Sun;
using pelledor.mobile.Views.More.Video;
using pelledor.mobile.Views.ZoneAndDistricts;


namespace pelledor.mobile.ViewModels.More
{
    public class MoreViewModel : BaseNavigationViewModel
    {
        public MoreViewModel(
            IPageService pageService,
            IAdvertisingService advertisingService,
            ICredentialsService credentialsService
            ) : base(pageService)
        {
            // Built here but added to Items only after the fixed entries, so when present it is
            // always the last item.
            var settings = new SimpleViewCellModel
            {
                Text = Strings.Settings,
                PageType = typeof(Views.More.Settings.Settings)
            };

            Items = new ObservableCollection<SimpleViewCellModel>
            {
                new SimpleViewCellModel
                {
                    // Only this entry sets RequireLocationPermission; the other entries leave it
                    // at its default.
                    Text = Strings.Sunrise_Sunset_Title,
                    PageType = typeof(Sun),
                    RequireLocationPermission = true
                },
                new SimpleViewCellModel
                {
                    Text = Strings.Zones_Dirstricts_Title,
                    PageType = typeof(ZoneAndDistricts)
                },
                new SimpleViewCellModel
                {
                    Text = Strings.General_Regulations_Title,
                    PageType = typeof(RulesType)
                },
                new SimpleViewCellModel
                {
                    Text = "Vidéos",
                    PageType = typeof(Views.More.Video.Videos)
                },
                new SimpleViewCellModel
                {
                    Text = Strings.Contact_Title,
                    PageType = typeof(Views.More.Contact)
                }
            };

            // A null or empty username counts as signed out and leaves the settings entry out.
            if (!string.IsNullOrEmpty(credentialsService.Username))
            {
                Items.Add(settings);

            }


            // "More" is the page key passed to the advertising service; its result is copied into
            // a new observable collection for binding.
            Ads = new ObservableCollection<Ads>(advertisingService.GetAdsForPage("More"));
            Title=Strings.More_Title;
        }

        private ObservableCollection<Ads> _ads;
        public ObservableCollection<Ads> Ads
        {
            get { return _ads;}
            set { SetValue(ref _ads, value); }
        }

        /// <summary>
        /// Each read of this property creates a new Command that wraps the same browser call.
        /// </summary>
        public ICommand OpenServiceButtonLinkCommand =>
            new Command(async () => await OpenValvoviaBlog());

        private async Task OpenValvoviaBlog()
        {
            await Browser.OpenAsync(new Uri("https://blog.example/blogue/"));
        }
    }
}
