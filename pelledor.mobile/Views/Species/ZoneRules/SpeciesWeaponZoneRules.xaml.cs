/*
 * Weapon tab of SpeciesZonesAndPeriods: the species goes to the view model, and each picker change
 * reruns its search.
 */
using System;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species.ZoneRules
{
    public partial class SpeciesWeaponZoneRules : ViewPage<SpeciesWeaponZoneRulesViewModel>
    {
        public SpeciesWeaponZoneRules(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }

        /// <summary>
        /// Choosing a weapon reruns the search at once.
        /// </summary>
        private void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The same null parameter goes to CanExecute and Execute; when the command cannot run,
            // the change is ignored.
            if (ViewModel.SearchCommand.CanExecute(null))
            {
                ViewModel.SearchCommand.Execute(null);
            }
        }
    }
}
