/*
 * Gear regulations page for one species; the species goes to the view model's Init once the XAML
 * is loaded.
 */
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesGearRegulations : ViewPage<SpeciesGearRegulationsViewModel>
    {
        public SpeciesGearRegulations(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }
    }
}
