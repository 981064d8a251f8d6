/*
 * Backs a list of navigation entries titled "Plus". Each SimpleViewCellModel carries a page type
 * and parameters, and selecting one pushes that page with those parameters and then clears
 * SelectedItem. The constructor starts MoreItems as an empty collection and builds
 * SelectItemCommand.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using pelledor.mobile.Models;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species;
using pelledor.mobile.Views.Species.ZoneRules;
using pelledor.mobile.Resources;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels.Species
{
    public class ZoneAndDisctrictsViewModel : BaseViewModel
    {
        private readonly IDataService _dataService;
        private readonly IPageService _pageService;
        private SimpleViewCellModel _selectedItem;
        private ObservableCollection<SimpleViewCellModel> _moreItems;

        public ZoneAndDisctrictsViewModel(IDataService dataService, IPageService pageService)
        {
            _dataService = dataService;
            _pageService = pageService;

            MoreItems = new ObservableCollection<SimpleViewCellModel>();
            Title = "Plus";

            // The command wraps SelectItem in an async lambda and does not return its task to
            // whoever executes it.
            SelectItemCommand = new Command<SimpleViewCellModel>(async x => await SelectItem(x));
        }

        public ObservableCollection<SimpleViewCellModel> MoreItems
        {
            get => _moreItems;
            set => SetValue(ref _moreItems, value);
        }

        public SimpleViewCellModel SelectedItem
        {
            get => _selectedItem;
            set => SetValue(ref _selectedItem, value);
        }

        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(SimpleViewCellModel item)
        {
            // A null item returns before navigating and leaves SelectedItem as it is.
            if (item == null)
            {
                return;
            }

            // The page type and parameter values come straight from the item. SelectedItem is
            // cleared only after the push completes.
            await _pageService.PushPageAsync(item.PageType, item.Params);
            SelectedItem = null;
        }
    }
}
