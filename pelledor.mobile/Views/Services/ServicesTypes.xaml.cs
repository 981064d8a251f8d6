/*
 * Shows service types with an ad carousel that advances by itself and opens a tapped ad's link in
 * the browser.
 */
using System;
using pelledor.mobile.ViewModels.Services;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace pelledor.mobile.Views.Services
{
    public partial class ServicesTypes : ViewPage<ServicesTypesViewModel>
    {
        public ServicesTypes()
        {
            InitializeComponent();

            // The timer starts only if ads exist at construction. Every 5 seconds it steps and
            // wraps, so with 3 ads position 2 becomes 0, and returning true keeps it repeating.
            if (ViewModel.Ads.Count > 0) {
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                {
                    AdsCarousel.Position = (AdsCarousel.Position + 1) % ViewModel.Ads.Count;
                    return true;
                });
            }
        }
        
		public void OnAdsTapped(object sender, EventArgs e)
        {
            // The tap's parameter is converted to text and parsed as a Uri.
            var param = ((TappedEventArgs)e).Parameter;
            Browser.OpenAsync(new Uri(param.ToString()));
        }
    }
}
