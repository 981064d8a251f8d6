/*
 * Lists the rules of one rules type and opens the details page for a chosen rule. Init must run
 * before the list is shown: it sets the title from the type, replaces Items and fills it from the
 * rules table. Selecting a row pushes the page and parameters stored on that row, then clears the
 * selection.
 */
using System;
using System.Linq;
using System.Windows.Input;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Interfaces;
using Xamarin.Forms;
using pelledor.mobile.Helpers;
using pelledor.mobile.Models;
using System.Collections.ObjectModel;
using pelledor.mobile.Views.More.Rules;
using System.Threading.Tasks;
using Rules = pelledor.common.MobileTables.Rules;

namespace pelledor.mobile.ViewModels.More
{
    public class RulesViewModel : BaseViewModel
    {
        private readonly IDataService _dataService;
        private readonly IPageService _pageService;
        private readonly IDatabaseTable<Rules> _rulesDataTable;
        private ObservableCollection<SimpleViewCellModel> _items;
        private SimpleViewCellModel _selectedItem;

        public RulesViewModel(DatabaseContext context,
            IDataService dataService,
            IPageService pageService)
        {
            _rulesDataTable = context.GetTable<Rules>();
            _dataService = dataService;
            _pageService = pageService;
            Items = new ObservableCollection<SimpleViewCellModel>();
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

        public void Init(RulesTypes rulesType)
        {
			Title = rulesType.NameFr;
            // A fresh collection is assigned, so a second call to Init replaces the rows rather
            // than adding to them.
            Items = new ObservableCollection<SimpleViewCellModel>();

            var request = _rulesDataTable.table.Where(x => x.RulesTypeId == rulesType.Id).OrderBy(x => x.order);
            // The query runs synchronously, so Init blocks its caller until the rows are loaded.
            var rules = AsyncHelpers.RunSync(() => request.ToEnumerableAsync());
            var type = typeof(RulesDetails);
            // One rule, matched by a fixed Guid, is left out. The rest keep the order given by
            // their order field.
            foreach (var rule in rules.Where(x => x.Id != new Guid("4c89d609-fdaf-4ec4-a404-cefff2b23b5d")))
            {
				Items.Add(new SimpleViewCellModel
				{
					Text = rule.NameFr,
					PageType = type,
					Params = new object[]{rule}
				});
            }
		}

		public async Task SelectItem(SimpleViewCellModel item)
		{
			if (item == null)
				return;

			// Each row's PageType is RulesDetails and its Params hold just that rule.
			await _pageService.PushPageAsync(item.PageType, item.Params);
			SelectedItem = null;
		}
	}
}
