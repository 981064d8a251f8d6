/*
 * Lists the zones not flagged as districts, sorted by Order, and loads them once in the
 * constructor. Selecting a zone pushes the zone details page with that zone, then clears the
 * selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.ZoneAndDistricts;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace pelledor.mobile.ViewModels.ZonesAndDistricts
{
    public class ZonesViewModel : BaseViewModel
    {
        readonly IZoneDataService _zoneDataService;
        readonly IPageService _pageService;
        private ObservableCollection<common.MobileTables.Zones> _items;
        private common.MobileTables.Zones _selectedItem;

        public ZonesViewModel(IZoneDataService zoneDataService, IPageService pageService)
        {
            _zoneDataService = zoneDataService;
            _pageService = pageService;
            // DistrictsViewModel applies the opposite IsDistrict filter, so each zone from
            // GetZones appears in exactly one of the two lists.
            Items = new ObservableCollection<common.MobileTables.Zones>(zoneDataService.GetZones().Where(x => !x.IsDistrict).OrderBy(x => x.Order));
            Title = Strings.Zones;
            SelectItemCommand = new Command<common.MobileTables.Zones>(async (x) => await SelectItem(x));
        }

        public ObservableCollection<common.MobileTables.Zones> Items
        {
            get => _items;
            set => SetValue(ref _items, value);
        }

        public common.MobileTables.Zones SelectedItem
        {
            get => _selectedItem;
            set => SetValue(ref _selectedItem, value);
        }
        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(common.MobileTables.Zones item)
        {
            if (item == null)
            {
                return;
            }

            // Zones and districts both open the same ZonesDetails page, which receives the
            // selected zone object as its parameter.
            await _pageService.PushPageAsync<ZonesDetails>(item);
            SelectedItem = null;
        }
    }
}
