/*
 * Lists a species' specific rules and opens the detail page for the one the user picks. The
 * constructor stores the page service and builds SelectSpecificRuleCommand, which forwards the
 * chosen rule to SelectSpecificRule. Init sets the full name and replaces SpecificRules with a
 * copy of the given sequence. After the detail page is pushed, SelectedSpecificRule is set back to
 * null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Threading.Tasks;
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesSpecificRulesViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Starts as an empty collection, so SpecificRules reads as an empty list rather than null
        /// before Init runs.
        /// </summary>
        ObservableCollection<common.MobileTables.SpeciesSpecificRules> _specificRules = new ObservableCollection<common.MobileTables.SpeciesSpecificRules>();
        public ObservableCollection<common.MobileTables.SpeciesSpecificRules> SpecificRules
        {
            get => _specificRules;
            set => SetValue(ref _specificRules, value);
        }

        private readonly IPageService _pageService;

        public ICommand SelectSpecificRuleCommand { get; set; }

        private common.MobileTables.SpeciesSpecificRules _selectedSpecificRule;
        public common.MobileTables.SpeciesSpecificRules SelectedSpecificRule
        {
            get => _selectedSpecificRule;
            set => SetValue(ref _selectedSpecificRule, value);
        }
        private string _fullName;
        public string FullName
        {
            get => _fullName;
            set => SetValue(ref _fullName, value);
        }


        #endregion

        public SpeciesSpecificRulesViewModel(IPageService pageService)
        {
            _pageService = pageService;

            SetCommands();
        }

        public void Init(common.MobileTables.Species species, IEnumerable<common.MobileTables.SpeciesSpecificRules> specificRules)
        {
            FullName = species.FullName;
            // Init builds a new collection instead of adding to the old one. Calling Init again
            // therefore drops the previous rules.
            SpecificRules = new ObservableCollection<common.MobileTables.SpeciesSpecificRules>(specificRules);
        }

        public async Task SelectSpecificRule(common.MobileTables.SpeciesSpecificRules rule)
        {
            // A null argument returns without navigating or touching the selection.
            if (rule == null) return;

            await _pageService.PushPageAsync<SpeciesSpecificRule>(rule);
            // The selection is cleared only after the push has completed.
            SelectedSpecificRule = null;
        }

        private void SetCommands()
        {
            // The command runs the async lambda but does not hand the resulting task back to
            // whoever executes the command.
            SelectSpecificRuleCommand = new Command<common.MobileTables.SpeciesSpecificRules>(async rule => await SelectSpecificRule(rule));
        }
    }
}
