/*
 * Exposes one place's French name, hunted species and hunt types as bindable strings. Init copies
 * them directly from the place record and sets a fixed title.
 */
using pelledor.common.MobileTables;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceSpeciesHuntTypesViewModel:BaseViewModel
    {
        private string _name;
        private string _hunttypes;
        private string _species;

        public void Init(pelledor.common.MobileTables.Places place)
        {
            // The title is a literal string rather than a localized resource.
            Title = "Espèces et types";
            Name = place.NameFr;
            // Species and hunt types are shown as the single strings the record stores, without
            // splitting or parsing.
            Species = place.HuntSpecies;
            HuntTypes = place.HuntTypes;
        }

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string Species
        {
            get => _species;
            set => SetValue(ref _species, value);
        }

        public string HuntTypes
        {
            get => _hunttypes;
            set => SetValue(ref _hunttypes, value);
        }
    }
}
