/*
 * Page for one hunting tip: the HuntTips record goes to the view model's Init right after the XAML
 * is built.
 */
using pelledor.common.MobileTables;
using pelledor.mobile.ViewModels.Species.HuntingTips;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesHuntingTipDetails : ViewPage<HuntingTipDetailsViewModel>
    {
        public SpeciesHuntingTipDetails(HuntTips huntTip)
        {
            InitializeComponent();
            ViewModel.Init(huntTip);
        }
    }
}
