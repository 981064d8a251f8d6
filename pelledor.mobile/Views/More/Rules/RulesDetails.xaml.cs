/*
 * Shows one rule, passing it to the view model once the XAML is loaded.
 */
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.More.Rules
{
    public partial class RulesDetails : ViewPage<RulesDetailsViewModel>
    {
        public RulesDetails(pelledor.common.MobileTables.Rules rules)
        {
            InitializeComponent();
            ViewModel.Init(rules);
        }
    }
}
