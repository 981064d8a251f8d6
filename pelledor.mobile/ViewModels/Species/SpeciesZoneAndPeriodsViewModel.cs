/*
 * Init only sets the page title; no species data is copied onto the view model.
 */
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;
using pelledor.mobile.Resources;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesZoneAndPeriodsViewModel : BaseViewModel
    {
        public void Init(common.MobileTables.Species species)
        {
            Title = Strings.SpeciesZonesAndPeriods_Title;
        }
    }
}
