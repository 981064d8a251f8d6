using Autofac;
using Xamarin.Forms;
using pelledor.mobile.ViewModels.ZonesAndDistricts;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.ZoneAndDistricts
{
    public partial class ZoneAndDistricts : ViewPage<ZoneAndDistrictsViewModel>
    {
        public ZoneAndDistricts()
        {
            InitializeComponent();

            // The map has its own view model, which puts the zone and district pins on it.
            Startup.AppContainer.Container.Resolve<ZoneAndDistrictsMapViewModel>().Init(MyMap);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
