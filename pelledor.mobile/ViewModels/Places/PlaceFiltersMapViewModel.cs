/*
 * Backs a modal map picker. It starts at a given position or at the device's cached location. On
 * confirm it reverse-geocodes the chosen coordinates into a locality and broadcasts the result as
 * a "SelectPosition" message, which the filter screen subscribes to, then closes the modal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.mobile.Models;
using pelledor.mobile.Services.Interfaces;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceFiltersMapViewModel : BaseViewModel
    {
        private double _latitude;
        private double _longitude;
        private string _locality;
        private readonly IPageService _pageService;
        private readonly ICrossNetwork _networkService;

        public double Latitude
        {
            get => _latitude;
            set => SetValue(ref _latitude, value);
        }

        public double Longitude
        {
            get => _longitude;
            set => SetValue(ref _longitude, value);
        }

        public string Locality
        {
            get => _locality;
            set => SetValue(ref _locality, value);
        }

        public ICommand OkCommand { get; private set; }

        public PlaceFiltersMapViewModel(IPageService pageService, ICrossNetwork networkService, PositionModel model)
        {
            _pageService = pageService;
            _networkService = networkService;

            // With no incoming position the picker opens on App.CurrentLocation; the fields are
            // set directly because nothing is bound yet.
            if (model != null)
            {
                _latitude = model.Latitude;
                _longitude = model.Longitude;
            }
            else
            {
                _latitude = App.CurrentLocation.Latitude;
                _longitude = App.CurrentLocation.Longitude;
            }

            OkCommand = new Command(async () => await Ok());
        }

        private async Task Ok()
        {
            // When offline the modal closes without sending a message, so the filter screen keeps
            // its previous position.
            if (!_networkService.IsOnline())
            {
                await _pageService.PopModalAsync(false);
                return;
            }
            var model = new PositionModel()
            {
                Latitude = Latitude,
                Longitude = Longitude
            };

            try
            {
                var placemarks = await Geocoding.GetPlacemarksAsync(Latitude, Longitude);
                // Only the first placemark's locality is kept; if geocoding throws, Locality stays
                // null but the coordinates are still sent.
                model.Locality = placemarks?.FirstOrDefault()?.Locality;
            }
            catch (FeatureNotSupportedException)
            {
                //do nothing
            }
            catch (Exception)
            {
                //do nothing
            }

            // Sent on every online confirm, even when no locality was found, so subscribers must
            // accept a null Locality.
            MessagingCenter.Send(model, "SelectPosition");
            await _pageService.PopModalAsync(false);
        }
    }
}
