/*
 * Drives the places map. The constructor builds a street map centred on the app's current
 * location, SetPlacesTypes fills the checklist of place types, and SetPins reloads pins for the
 * ticked types. Tapping a pin's info window opens the details page of the place bound to that pin.
 * SetPlacesTypes must run before SetPins or FilterPlaceTypesCommand, because the selected ids are
 * read from PlacesTypes. FilterPinsVisibilityBasedOnPlaceTypes only hides or shows pins already on
 * the map.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MoreLinq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Places;
using Map = Xamarin.Forms.GoogleMaps.Map;
using MapType = Xamarin.Forms.GoogleMaps.MapType;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlacesMapViewModel : BaseViewModel
    {
        private IPlacesDataService _placesDataService;
        private ObservableCollection<PlacesMapFilters> _placeTypes;
        private double _latitude;
        private double _longitude;
        private readonly IPageService _pageService;

        public PlacesMapViewModel(IPlacesDataService placesDataService,
            IPageService pageService)
        {
            // MapInit runs before the services are stored, but the info-window handler reads
            // _pageService only when a pin is tapped.
            MapInit();
            _placesDataService = placesDataService;
            _pageService = pageService;
        }

        public ICommand FilterPlaceTypesCommand
        {
            get
            {
                return new Command(async () => await SetPins());
            }
        }
        public ObservableCollection<PlacesMapFilters> PlacesTypes
        {
            get { return _placeTypes;}
            set { SetValue(ref _placeTypes, value); }
        }

        public double Latitude
        {
            get { return _latitude; }
            set { SetValue(ref _latitude, value); }
        }

        public double Longitude
        {
            get { return _longitude; }
            set { SetValue(ref _longitude, value); }
        }

        public Map Map { get; private set; }

        private void MapInit()
        {
            Map = new Map
            {
                MapType = MapType.Street,
                HasZoomEnabled = true,
                MyLocationEnabled = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Map.InfoWindowClicked += (sender, e) =>
            {

                var place = e.Pin.BindingContext as pelledor.common.MobileTables.Places;

                // The push is posted to the main thread with BeginInvokeOnMainThread, so it runs
                // after the handler has returned.
                Device.BeginInvokeOnMainThread(() =>
                {
                    _pageService.PushAsync(new PlaceDetails(place));
                });
            };

            // The starting region is a 10-mile radius around the current location; the true
            // argument requests an animated move.
            Map.MoveToRegion(MapSpan.FromCenterAndRadius(
                new Position(App.CurrentLocation.Latitude,
                    App.CurrentLocation.Longitude),
                Distance.FromMiles(10)), true);

            // Set once here from the same location used to centre the map.
            Latitude = App.CurrentLocation.Latitude;
            Longitude = App.CurrentLocation.Longitude;
        }


        public async Task SetPlacesTypes()
        {
            var placesTypes =
                await _placesDataService.GetPlacesTypesWithoutServicesAndPrivateLands();

            // Every type starts ticked, so the first SetPins shows all of them. The colour is
            // looked up by type Id, and the dictionary indexer throws KeyNotFoundException for an
            // Id it lacks.
            PlacesTypes = new ObservableCollection<PlacesMapFilters>(
                placesTypes.Select(x => new PlacesMapFilters
                {
                    PlaceType = x,
                    Checked = true,
                    Color = PlacesDataService.PlaceTypeColors[x.Id]
                }));
        }

        /// <summary>
        /// Replaces the pins shown with those of the current selection.
        /// </summary>
        public async Task SetPins()
        {
            var model = await _placesDataService.GetAllPlacesByPlaceTypesForMap(GetSelectedPlaceTypesIds());

            // Each model supplies a ready-built Pin; an empty selection leaves no pins.
            Map.Pins.Clear();
            foreach (var placesMapModel in model)
            {
                Map.Pins.Add(placesMapModel.Pin);
            }
        }

        public void FilterPinsVisibilityBasedOnPlaceTypes(Guid placeTypeId)
        {
            Map.Pins.Where(x => (Guid) x.Tag == placeTypeId)
                .ToList();

            // Pins match when their Tag's string form equals the id's, and each match has
            // IsVisible flipped. A visible pin with that tag is hidden on the first call and shown
            // again on the second.
            Map.Pins.Where(x => x.Tag.ToString() == placeTypeId.ToString()).ForEach(pin =>
            {
                pin.IsVisible = !pin.IsVisible;
            });
        }

        private IEnumerable<Guid> GetSelectedPlaceTypesIds()
        {
            // The query is lazy, so the Checked flags are read only when the data service
            // enumerates the ids.
            return PlacesTypes.Where(x => x.Checked)
                .Select(x => x.PlaceType.Id);
        }
    }

    /// <summary>
    /// One row of the map filter list, holding the place type, whether it is ticked and the colour
    /// drawn for it.
    /// </summary>
    public class PlacesMapFilters
    {
        public common.MobileTables.PlacesTypes PlaceType { get; set; }
        public bool Checked { get; set; }
        public Color Color { get; set; }
    }
}
