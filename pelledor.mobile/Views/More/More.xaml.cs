/*
 * Code-behind of the More page. Tapping an ad opens the tap's parameter as an address in the
 * system browser, and tapping a list item runs the view model's select command with that item.
 */
using System;
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelledor.mobile.Views.More
{
    public partial class More : ViewPage<MoreViewModel>
    {
        public More()
        {
            InitializeComponent();
        }

        public void OnAdsTapped(object sender, EventArgs e)
        {
            // The parameter must be an absolute address, since the Uri constructor throws on
            // anything else.
            var param = ((TappedEventArgs)e).Parameter;
            Browser.OpenAsync(new Uri(param.ToString()));
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
