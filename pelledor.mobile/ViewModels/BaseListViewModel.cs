/*
 * Provides a paged, searchable list for view models to build on. A derived class supplies a loader
 * that takes the filter, the search text and a zero-based page number, and returns that page's
 * items. The search command runs Find, which restarts at page 0 and replaces Items. The load-more
 * command runs LoadMore, which appends the next page until a page comes back empty. Page and
 * ShouldLoadMoreItems are the state the two share, so a search normally runs before load-more.
 * Selecting an item pushes the target view with that item and then clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using pelledor.mobile.Interfaces;
using pelledor.mobile.Services.Interfaces;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels
{
    public class BaseListViewModel<TItems, TFilter> : BaseViewModel where TItems : class, new() where TFilter : IFilterModel
    {
        private readonly Func<TFilter, string, int, IEnumerable<TItems>> _loadData;
        private readonly Type _targetViewType;
        private bool _isEmpty;
        private ObservableCollection<TItems> _items;
        private TItems _selectedItem;
        private string _searchText = "";
        private TFilter _filterModel;
        protected readonly IPageService _pageService;
        /// <summary>
        /// Find sets this back to true, and LoadMore sets it false after an empty page, so
        /// load-more stops asking for pages once the data runs out.
        /// </summary>
        protected bool ShouldLoadMoreItems = true;

        public int Page { get; set; }                
        public bool IsEmpty { get => _isEmpty; set => SetValue(ref _isEmpty, value); }
        public ObservableCollection<TItems> Items { get => _items; set => SetValue(ref _items, value); }
        public TItems SelectedItem { get => _selectedItem; set => SetValue(ref _selectedItem, value); }
        public string SearchText { get => _searchText; set => SetValue(ref _searchText, value); }
        public TFilter FilterModel { get => _filterModel; set => SetValue(ref _filterModel, value); }

        public ICommand SelectItemCommand { get; set; }
        public ICommand LoadMoreCommand { get; set; }
        public ICommand SearchCommand { get; set; }

        public BaseListViewModel(IPageService pageService, Type targetViewType, Expression<Func<TFilter, string, int, IEnumerable<TItems>>> loadDataExpression = null)
        {
            Items = new ObservableCollection<TItems>();
            _pageService = pageService;
            _targetViewType = targetViewType;
            // Without a loader expression, _loadData stays null and both Find and LoadMore throw
            // ArgumentNullException when run.
            if(loadDataExpression != null)
            {
                _loadData = loadDataExpression.Compile();
            }
            SetCommands();
        }

        protected virtual void Find()
        {
            Items.Clear();
            if (_loadData == null) throw new ArgumentNullException(nameof(_loadData));

            ShouldLoadMoreItems = true;
            Items = new ObservableCollection<TItems>(_loadData(FilterModel, _searchText, Page = 0));
            IsEmpty = !Items.Any();
            Page++;
        }

        protected void LoadMore()
        {
            if (_loadData == null) throw new ArgumentNullException(nameof(_loadData));
            if (!ShouldLoadMoreItems) return;
            var items = _loadData(FilterModel, SearchText, Page).ToList();
            if (!items.Any())
            {
                ShouldLoadMoreItems = false;
                return;
            }

            // Items is rebuilt from the old items plus the new ones rather than added to in place.
            // For example, with 20 items shown and a 20-item page returned, Items becomes a new
            // 40-item collection and Page goes from 1 to 2.
            Items = new ObservableCollection<TItems>(Items.Concat(items));
            Page++;
        }
        public async Task SelectItem(TItems target)
        {
            if (target == null) return;

            await _pageService.PushPageAsync(_targetViewType, target);
            SelectedItem = null;
        }

        private void SetCommands()
        {
            SelectItemCommand = new Command<TItems>(async (item) => await SelectItem(item));
            SearchCommand = new Command(Find);
            LoadMoreCommand = new Command(LoadMore);
        }
    }
}
