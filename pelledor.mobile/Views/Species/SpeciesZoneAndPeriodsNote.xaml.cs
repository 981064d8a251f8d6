/*
 * Notes tab of SpeciesZonesAndPeriods for one species, which goes to the view model's Init after
 * the XAML loads.
 */
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesZoneAndPeriodsNote : ViewPage<SpeciesZoneAndPeriodsNoteViewModel>
    {
        public SpeciesZoneAndPeriodsNote(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }
    }
}
