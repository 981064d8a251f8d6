/*
 * Lists services of one type. The title, service type and a button's text and link are passed to
 * the view model. The list loads more items when its last row appears, and a picker change runs
 * SearchCommand when it can execute.
 */
using System;
using pelledor.mobile.Enums;
using pelledor.mobile.ViewModels.Services;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;

namespace pelledor.mobile.Views.Services
{
    public partial class Services : ViewPage<ServicesViewModel>
    {
        /// <summary>
        /// Unlike the other constructor, this one calls neither InitializeComponent nor Init.
        /// </summary>
        public Services()
        {
        }
        public Services(string title, ServicesTypesEnum serviceType, string serviceButtonText, string serviceButtonLink)
        {
            InitializeComponent();
            ViewModel.Init(title, serviceType, serviceButtonText, serviceButtonLink);
        }

        private void PlacesListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (sender is ListView listView && listView.ItemsSource is System.Collections.IList items)
            {
                // Reaching the final row of ItemsSource requests the next batch when
                // LoadMoreCommand is present and executable.
                if (e.Item == items[items.Count - 1] && ViewModel.LoadMoreCommand != null)
                {
                    if (ViewModel.LoadMoreCommand.CanExecute(null))
                    {
                        ViewModel.LoadMoreCommand.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// Any change of the picker's selected index starts a search.
        /// </summary>
        private void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ViewModel.SearchCommand.CanExecute(null))
            {
                ViewModel.SearchCommand.Execute(null);
            }
        }
    }
}
