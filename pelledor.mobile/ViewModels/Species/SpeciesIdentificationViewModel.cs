/*
 * Holds the identification text for one species. Init copies the full name and the French
 * description and presentation fields as they are, with no HTML stripping and no title set.
 */
using pelledor.common.MobileTables;
namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesIdentificationViewModel : BaseViewModel
    {
        private string _description;
        private string _fullName;
        private string _presentation;

        public string FullName { get => _fullName; set => SetValue(ref _fullName, value); }

        public string Presentation { get => _presentation; set => SetValue(ref _presentation, value); }

        public string Description { get => _description; set => SetValue(ref _description, value); }

        public void Init(common.MobileTables.Species species)
        {
            FullName = species.FullName;
            Description = species.DescriptionFr;
            Presentation = species.PresentationFr;
        }
    }
}
