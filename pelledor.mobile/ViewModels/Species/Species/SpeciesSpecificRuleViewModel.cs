/*
 * Holds one species-specific rule for display: Init copies its title and French legal text, and it
 * does not set SpecificRule.
 */
using pelledor.common.MobileTables;

namespace pelledor.mobile.ViewModels.Species.Species
{
	public class SpeciesSpecificRuleViewModel : BaseViewModel
	{
		private string _legalFr;
		private SpeciesSpecificRules _specificRule;

		public string LegalFr
		{
			get => _legalFr;
			set => SetValue(ref _legalFr, value);
		}

		public SpeciesSpecificRules SpecificRule
		{
			get => _specificRule;
			set => SetValue(ref _specificRule, value);
		}

		public void Init(SpeciesSpecificRules specificRule)
		{
			Title = specificRule.Title;
			LegalFr = specificRule.LegalFr;
		}
	}
}
