/*
 * Lets the user pick a position on a map. The page centers the map on the view model's coordinates
 * and drops a pin there. As the visible region changes, it moves the pin to the region's center
 * and writes that center back to the view model's Latitude and Longitude.
 */
using Autofac;
using Xamarin.Forms;
using pelledor.mobile.XLabs.Ioc;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.Interfaces;
using Xamarin.Forms.GoogleMaps;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Models;

namespace pelledor.mobile.Views.Places
{
    public partial class PlaceFiltersMap : ContentPage, IPage
    {
        public PlaceFiltersMap(PositionModel model)
        {
            // The view model is set as binding context before InitializeComponent, so XAML
            // bindings resolve against it from the start.
            ViewModel = new PlaceFiltersMapViewModel(Startup.AppContainer.Container.Resolve<IPageService>(), Startup.AppContainer.Container.Resolve<ICrossNetwork>(), model);
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // A 10-mile radius around the stored coordinates sets the initial zoom.
            MyMap.MoveToRegion(MapSpan.FromCenterAndRadius(
                    new Position(
                                       ViewModel.Latitude,
                                       ViewModel.Longitude), Distance.FromMiles(10)));

            var pin = new Pin
            {
                Position = new Position(ViewModel.Latitude, ViewModel.Longitude),
                Label = ""
            };

            // Each appearance replaces the pin, so only the current one shows.
            MyMap.Pins.Clear();
            MyMap.Pins.Add(pin);

            MyMap.PropertyChanged += (sender, e) =>
            {
                var map = (Xamarin.Forms.GoogleMaps.Map)sender;

                // Property changes that arrive while VisibleRegion is still null are ignored, so
                // the pin and coordinates are left untouched.
                if(map.VisibleRegion!=null)
                {
                    pin.Position = map.VisibleRegion.Center;

                    ViewModel.Latitude = map.VisibleRegion.Center.Latitude;
                    ViewModel.Longitude = map.VisibleRegion.Center.Longitude;
                }
            };

            base.OnAppearing();
        }

        public PlaceFiltersMapViewModel ViewModel
        {
            get { return (BindingContext as PlaceFiltersMapViewModel); }
            set { BindingContext = value; }
        }
    }
}
