/*
 * Details page for one zone record, which goes to the view model's Init once the XAML has been
 * loaded.
 */
using pelledor.mobile.ViewModels.ZonesAndDistricts;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.ZoneAndDistricts
{
    public partial class ZonesDetails : ViewPage<ZonesDetailsViewModel>
    {
        public ZonesDetails(pelledor.common.MobileTables.Zones zone)
        {
            InitializeComponent();
            ViewModel.Init(zone);
        }
    }
}
