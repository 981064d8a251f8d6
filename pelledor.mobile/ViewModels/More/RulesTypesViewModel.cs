/*
 * Builds the list of rules types for the general regulations screen and opens the matching page
 * when one is chosen. The constructor fills Items once, synchronously, from the data service. Each
 * row carries its RulesTypes object as its only parameter. On selection the rules table is queried
 * for that type: one match skips the list and opens its details directly, while any other count
 * opens the rules list page for the type.
 */
using System.Linq;
using System.Windows.Input;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using Xamarin.Forms;
using pelledor.mobile.Models;
using pelledor.mobile.Views.More.Rules;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Rules = pelledor.common.MobileTables.Rules;

namespace pelledor.mobile.ViewModels.More
{
    public class RulesTypesViewModel : BaseViewModel
    {
        private readonly IDataService _dataService;
        private readonly IPageService _pageService;
        private SimpleViewCellModel _selectedItem;
        private ObservableCollection<SimpleViewCellModel> _items;
        private readonly IDatabaseTable<Rules> _rulesDataTable;

        public RulesTypesViewModel(DatabaseContext context,
            IDataService dataService,
            IPageService pageService)
        {
            _dataService = dataService;
            _pageService = pageService;
            _rulesDataTable = context.GetTable<Rules>();
            Items = new ObservableCollection<SimpleViewCellModel>();

            // Types are shown in ascending order of their order field.
            var rulesTypes = dataService.GetRulesTypeList().OrderBy(x => x.order);
            foreach (var rulesType in rulesTypes)
                Items.Add(new SimpleViewCellModel
                {
                    Text = rulesType.NameFr,
                    PageType = typeof(Views.More.Rules.Rules),
                    Params = new object[]{ rulesType }
                });

            Title = "Réglementation Générale";

            SelectItemCommand = new Command<SimpleViewCellModel>(async x => await SelectItem(x));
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

        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(SimpleViewCellModel item)
        {
            if (item == null)
                return;

            // Params[0] holds the RulesTypes set in the constructor. Its Id filters the rules
            // table, and the whole result is loaded so it can be counted.
            var rules = (await _rulesDataTable.table.Where(x => x.RulesTypeId == (item.Params[0] as RulesTypes).Id).ToEnumerableAsync()).ToList();
            // For example, a type with exactly one rule goes straight to RulesDetails with that
            // rule, while zero or three rules open the list page instead.
            if (rules.Count() == 1)
                await _pageService.PushPageAsync(typeof(RulesDetails), rules.First());
            else 
                await _pageService.PushPageAsync(item.PageType, item.Params);

            SelectedItem = null;
        }
    }
}
