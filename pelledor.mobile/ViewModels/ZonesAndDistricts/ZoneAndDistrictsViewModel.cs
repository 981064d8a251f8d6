/*
 * Shows a two-row menu, one row for the zones page and one for the districts page. Choosing a row
 * pushes that row's page type with its parameters. A separate command opens a fixed external map
 * address in the system browser. The selection is reset to null after each navigation.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using pelledor.mobile.Models;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.ZoneAndDistricts;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels.ZonesAndDistricts
{
    public class ZoneAndDistrictsViewModel : BaseViewModel
    {
        readonly IDataService _dataService;
        readonly IPageService _pageService;
        private ObservableCollection<SimpleViewCellModel> _items;
        private SimpleViewCellModel _selectedItem;
        public ZoneAndDistrictsViewModel(IDataService dataService, IPageService pageService)
        {
            _dataService = dataService;
            _pageService = pageService;
            // Neither row sets Params, an image, or the location flag, so each page is pushed with
            // whatever Params holds by default.
            Items = new ObservableCollection<SimpleViewCellModel>
                            {
                                new SimpleViewCellModel
                                {
                                    Text = Strings.Zones,
                                    PageType = typeof(Views.ZoneAndDistricts.Zones),
                                },

                                new SimpleViewCellModel
                                {
                                    Text = Strings.Districts,
                                    PageType = typeof(Districts),
                                }
                            };
            Title = Strings.Zones_Dirstricts_Title;
            SelectItemCommand = new Command<SimpleViewCellModel>(async (x) => await SelectItem(x));
        }

        public ObservableCollection<SimpleViewCellModel> Items
        {
            get => _items;
            set => SetValue(ref _items, value);
        }

        public SimpleViewCellModel SelectedItem
        {
            get => _selectedItem;
            set => SetValue(ref _selectedItem, value);
        }

        /// <summary>
        /// The expression-bodied getter creates a new Command on every read. SelectItemCommand, by
        /// contrast, is built once in the constructor.
        /// </summary>
        public ICommand OpenForetOuverteButtonLinkCommand => new Command(async () => await OpenForetOuverteLink());

        private async Task OpenForetOuverteLink()
        {
            // Any exception from opening the browser is not caught here and surfaces through the
            // command's async lambda.
            await Browser.OpenAsync(new Uri("https://www.foretouverte.gouv.qc.ca/?context=_chasse&zoom=6&center=-73,50.5&invisiblelayers=*&visiblelayers=hoverFeatureId,5d7a10cd6ffbbf709a33e93bd511e6ab,3017d862d5defbc724b8e4ad5d928e61,c9b990a0ef307210d15c272c14094dfd,f35facadb5c232cc432b90bb6bef7c91"));
        }

        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(SimpleViewCellModel item)
        {
            if (item == null)
            {
                return;
            }

            // SelectedItem is cleared only after the push finishes. A null item returns early
            // above without touching it.
            await _pageService.PushPageAsync(item.PageType, item.Params);
            SelectedItem = null;
        }
    }
}
