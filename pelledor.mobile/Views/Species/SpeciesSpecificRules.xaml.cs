/*
 * List of the specific rules of one species: the species and its rules go together to the view
 * model, and tapping a rule runs the rule selection command.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesSpecificRules : ViewPage<SpeciesSpecificRulesViewModel>
    {
        public SpeciesSpecificRules(common.MobileTables.Species species, IEnumerable<common.MobileTables.SpeciesSpecificRules> specificRules)
        {
            InitializeComponent();
            ViewModel.Init(species, specificRules);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectSpecificRuleCommand.Execute(e.Item);
        }
    }
}
