/*
 * Zone list page needing no arguments; a tapped list item goes as the parameter of the view
 * model's selection command.
 */
using Xamarin.Forms;
using pelledor.mobile.ViewModels.ZonesAndDistricts;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.ZoneAndDistricts
{
    public partial class Zones : ViewPage<ZonesViewModel>
    {
        public Zones()
        {
            InitializeComponent();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
