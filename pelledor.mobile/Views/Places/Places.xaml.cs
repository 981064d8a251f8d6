/*
 * Lists places with incremental loading. The view model is initialized with a title and a filter.
 * When the list shows its last item, the page runs LoadMoreCommand if that command can execute.
 */
using Xamarin.Forms;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;
using pelledor.mobile.Models.Places;

namespace pelledor.mobile.Views.Places
{
    public partial class Places : ViewPage<PlacesViewModel>
    {
        /// <summary>
        /// Without arguments, the page starts with an empty title and a default filter.
        /// </summary>
        public Places() : this(string.Empty, new FilterModel())
        {
        }

        public Places(string title, FilterModel filterModel)
        {
            InitializeComponent();
            ViewModel.Init(title, filterModel);
        }

        private void PlacesListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (sender is ListView listView && listView.ItemsSource is System.Collections.IList items)
            {
                // Only the last element of ItemsSource triggers loading, so earlier rows scrolling
                // into view do nothing.
                if (e.Item == items[items.Count - 1] && ViewModel.LoadMoreCommand != null)
                {
                    if (ViewModel.LoadMoreCommand.CanExecute(null))
                    {
                        ViewModel.LoadMoreCommand.Execute(null);
                    }
                }
            }
        }
    }
}
