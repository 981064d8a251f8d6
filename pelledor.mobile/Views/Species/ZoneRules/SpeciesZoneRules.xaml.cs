/*
 * Zone tab of SpeciesZonesAndPeriods: the view model takes the species, and each picker change
 * reruns its search.
 */
using System;
using pelledor.mobile.ViewModels.Species.ZoneRules;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species.ZoneRules
{
    public partial class SpeciesZoneRules : ViewPage<SpeciesZoneRulesViewModel>
    {
        public SpeciesZoneRules(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }

        /// <summary>
        /// Choosing a zone reruns the search at once.
        /// </summary>
        private void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Execute runs only when CanExecute, with the same null parameter, allows it;
            // otherwise the selection change does nothing.
            if (ViewModel.SearchCommand.CanExecute(null))
            {
                ViewModel.SearchCommand.Execute(null);
            }
        }
    }
}
