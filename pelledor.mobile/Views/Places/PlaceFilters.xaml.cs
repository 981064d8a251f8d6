using pelledor.mobile.Models.Places;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Places
{
    public partial class PlaceFilters : ViewPage<PlaceFiltersViewModel>
    {
        public PlaceFilters(FilterModel filterModel)
        {
            // Init runs first: it sets the commands without raising a change, so the bindings must
            // find them already set.
            ViewModel.Init(filterModel);
            InitializeComponent();
        }
    }
}
