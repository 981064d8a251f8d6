/*
 * Identification page for one species, which goes to the view model's Init after the XAML is
 * loaded.
 */
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesIdentification : ViewPage<SpeciesIdentificationViewModel>
    {
        public SpeciesIdentification(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }
    }
}
