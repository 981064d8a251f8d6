/*
 * Place types page. Tapping an ad opens the tap's parameter as an address in the system browser,
 * and a tapped list item goes to the view model's select command.
 */
using System;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelledor.mobile.Views.Places
{
    public partial class PlacesTypes : ViewPage<PlacesTypesViewModel>
    {
        public PlacesTypes()
        {
            InitializeComponent();
        }

        public void OnAdsTapped(object sender, EventArgs e)
        {
            var param = ((TappedEventArgs)e).Parameter;
            // A parameter that is not an absolute address makes the Uri constructor throw.
            Browser.OpenAsync(new Uri(param.ToString()));
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
