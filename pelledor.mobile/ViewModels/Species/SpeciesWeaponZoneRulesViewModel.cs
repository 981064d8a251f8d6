/*
 * Shows a species' zone rules filtered by one hunting weapon picked from a list. Init stores the
 * species, loads every hunting weapon, inserts a "Choisissez votre arme" placeholder at the top,
 * selects it and runs Find. Find asks the base class to filter rules on HuntingWeaponId and order
 * them by Order, then sets EmptyText. EmptyText stays blank only while the placeholder is selected
 * and nothing matches.
 */
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Models.Species.SpeciesZoneRules;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Extensions;
using pelledor.mobile.Views.Species.ZoneRules;
using System.Collections.ObjectModel;
using pelledor.common.DTOs;
using Xamarin.Forms;
using pelledor.mobile.Resources;

namespace pelledor.mobile.ViewModels.Species
{
    public class SpeciesWeaponZoneRulesViewModel : BaseZonesListViewModel<FilterModel>
    {
        private readonly IHuntingWeaponDataService _huntingWeaponDataService;

        private HuntingWeapons _selectedWeapon;

        private ObservableCollection<HuntingWeapons> _huntingWeapons;

        private string _emptyText;

        public string EmptyText
        {
            get => _emptyText;
            set => SetValue(ref _emptyText, value);
        }

        public ObservableCollection<HuntingWeapons> Weapons
        {
            get => _huntingWeapons;
            set => SetValue(ref _huntingWeapons, value);
        }

        public HuntingWeapons SelectedWeapon
        {
            get => _selectedWeapon;
            set => SetValue(ref _selectedWeapon, value);
        }

        public SpeciesWeaponZoneRulesViewModel(ISpeciesDataService speciesDataService, IHuntingWeaponDataService huntingWeaponDataService)
            : base(speciesDataService)
        {
            _huntingWeaponDataService = huntingWeaponDataService;
            Title = Strings.SpeciesWeaponRules_Title;
        }

        public void Init(common.MobileTables.Species species)
        {
            CurrentSpecies = species;

            FullName = species.FullName;
            Weapons = new ObservableCollection<HuntingWeapons>(_huntingWeaponDataService.GetHuntingWeapons());
            // The placeholder keeps default field values, so its Id is the type's default. Find
            // matches rules against that Id while the placeholder is selected.
            Weapons.Insert(0, new HuntingWeapons { NameFr = "Choisissez votre arme" });
            // Assigning the field directly skips the SelectedWeapon setter for this first
            // selection.
            _selectedWeapon = Weapons.First();

            Find();
        }

        protected override void Find()
        {
            Find(x => x.HuntingWeaponId == SelectedWeapon.Id, x => x.Order);

            // The placeholder is recognised by its name, so a real weapon with the same NameFr
            // would also get a blank message. Example: placeholder selected with no rules gives
            // ""; a real weapon with no rules gives the no-result text. When results exist, the
            // no-result text is set anyway.
            if(IsEmpty && _selectedWeapon.NameFr == "Choisissez votre arme")
            {
                EmptyText = "";
            }
            else
            {
                EmptyText = "Aucun résultat pour les critères sélectionnés";
            }
        }
    }
}
