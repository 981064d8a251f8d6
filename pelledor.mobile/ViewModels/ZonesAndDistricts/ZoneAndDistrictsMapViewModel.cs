/*
 * Fills a map with one pin per distinct zone code. Each pin is labelled "District " or "Zone "
 * plus the code, and is green for districts and white for zones. Each pin carries its zone as
 * binding context, and the info-window handler reads that back to open the zone details page. If a
 * zone with code "29" exists, the map is centred on it with a 500 km radius and the handler is
 * attached. Otherwise the pins still appear, but tapping their info windows opens nothing from
 * here.
 */
using Plugin.Settings;
using pelledor.common.MobileTables;
using pelledor.mobile.Controls.Map;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.ZoneAndDistricts;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using MoreLinq;
using System.Linq;
using System.Collections.Generic;

namespace pelledor.mobile.ViewModels.ZonesAndDistricts
{
    public class ZoneAndDistrictsMapViewModel : BaseViewModel
    {
        private readonly IPageService _pageService;
        private readonly IZoneDataService _zoneDataService;

        public ZoneAndDistrictsMapViewModel(IZoneDataService zoneDataService, IPageService pageService)
        {
            _zoneDataService = zoneDataService;
            _pageService = pageService;
            Title = "Map";
        }

        public void Init(CustomMap map)
        {
            var zonesAndDistricts = _zoneDataService
                .GetZones()
                .DistinctBy(x => x.Code)
                .ToList();

            foreach (var item in zonesAndDistricts)
            {

                var name = item.IsDistrict ? "District " : "Zone ";

                var icon = item.IsDistrict
                    ? BitmapDescriptorFactory.DefaultMarker(Color.Green)
                    : BitmapDescriptorFactory.DefaultMarker(Color.White);
                var pin = new CustomPin
                {
                    Pin = new Pin
                    {
                        Type = PinType.Place,
                        Position = new Position(item.Latitude, item.Longitude),
                        Label = name + item.Code,
                        Icon = icon
                    }
                };
                pin.Pin.BindingContext = item;
                map.CustomPins = new List<CustomPin>() { pin };
                map.Pins.Add(pin.Pin);
            }

            // SingleOrDefault would throw if more than one zone matched, but DistinctBy above
            // leaves at most one zone per code.
            var quebec = zonesAndDistricts.SingleOrDefault(x => x.Code == "29");
            if (quebec != null)
            {
                map.InfoWindowClicked += OnInfoWindowClicked;
                map.MoveToRegion(MapSpan.FromCenterAndRadius(
                    new Position(quebec.Latitude, quebec.Longitude), Distance.FromKilometers(500)));
            }
        }

        private async void OnInfoWindowClicked(object sender, InfoWindowClickedEventArgs e)
        {
            // The cast relies on the BindingContext that Init set on each pin to its zone.
            var selectedItem = (common.MobileTables.Zones)e.Pin.BindingContext;
            await _pageService.PushPageAsync<ZonesDetails>(selectedItem);
        }
    }
}
