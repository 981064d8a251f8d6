/*
 * Filter page that gives its FilterModel to the view model, which the ViewPage base has already
 * resolved and bound.
 */
using pelledor.mobile.Models.Species;
using pelledor.mobile.ViewModels.Species.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesFilter : ViewPage<SpeciesFilterViewModel>
    {
        public SpeciesFilter(FilterModel filterModel)
        {
            InitializeComponent();
            ViewModel.Init(filterModel);
        }
    }
}
