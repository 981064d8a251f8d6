/*
 * Habitat page for one species, which is passed to the already bound view model after the XAML is
 * loaded.
 */
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesHabitat : ViewPage<SpeciesHabitatViewModel>
    {
        public SpeciesHabitat(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }
    }
}
