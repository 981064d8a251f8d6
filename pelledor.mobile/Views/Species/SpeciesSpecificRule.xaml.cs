/*
 * Page for a single species-specific rule, which goes to the view model's Init once
 * InitializeComponent has built the page.
 */
using pelledor.mobile.ViewModels.Species.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesSpecificRule : ViewPage<SpeciesSpecificRuleViewModel>
    {
        public SpeciesSpecificRule(common.MobileTables.SpeciesSpecificRules specificRule)
        {
            InitializeComponent();
            ViewModel.Init(specificRule);
        }
    }
}
