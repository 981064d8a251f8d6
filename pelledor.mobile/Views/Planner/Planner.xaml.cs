/*
 * Planner page whose view model starts from a new default FilterModel once the XAML is loaded.
 */
using pelledor.mobile.Models.Places;
using pelledor.mobile.ViewModels.Planner;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Planner
{
    public partial class Planner : ViewPage<PlannerViewModel>
    {
        public Planner()
        {
            InitializeComponent();
            ViewModel.Init(new FilterModel());
        }
    }
}
