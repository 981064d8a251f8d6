/*
 * Holds the notes for one species' zones-and-periods page. The constructor sets the title, and
 * Init copies the species' Notes and FullName as they are.
 */
using pelledor.common.MobileTables;
using pelledor.mobile.Resources;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesZoneAndPeriodsNoteViewModel : BaseViewModel
    {
        string _notes;
        public string Notes { get => _notes; set => SetValue(ref _notes, value); }
        string _fullName;
        public string FullName { get => _fullName; set => SetValue(ref _fullName, value); }

        public SpeciesZoneAndPeriodsNoteViewModel()
        {
            Title = Strings.SpeciesZonesAndPeriodsNote_Title;
        }

        public void Init(common.MobileTables.Species species)
        {
            Notes = species.Notes;
            FullName = species.FullName;
        }
    }
}
