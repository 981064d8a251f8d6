/*
 * Shows one species' rules for a single zone or district chosen from a list. Init stores the
 * species and loads its zones ordered by Order. The first zone's IsDistrict picks the title and
 * placeholder; the placeholder is inserted first and selected, and Find runs. Find asks the base
 * class to filter on ZoneId, ordered by WeaponName, then sets EmptyText. EmptyText stays blank
 * only while a placeholder is selected and nothing matches.
 */
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Models.Species.SpeciesZoneRules;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Species.ZoneRules;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using pelledor.mobile.Enums;
using pelledor.common.DTOs;

namespace pelledor.mobile.ViewModels.Species.ZoneRules
{
    public class SpeciesZoneRulesViewModel : BaseZonesListViewModel<FilterModel>
    {
        private string _emptyText;
        private readonly IZoneDataService _zoneDataService;

        private Zones _selectedZone;
        private ObservableCollection<Zones> _zones;

        public string EmptyText
        {
            get => _emptyText;
            set => SetValue(ref _emptyText, value);
        }

        public ObservableCollection<Zones> Zones
        {
            get => _zones;
            set => SetValue(ref _zones, value);
        }

        public Zones SelectedZone
        {
            get => _selectedZone;
            set => SetValue(ref _selectedZone, value);
        }

        public SpeciesZoneRulesViewModel(ISpeciesDataService speciesDataService, IZoneDataService zoneDataService) : base(speciesDataService)
        {
            _zoneDataService = zoneDataService;
        }

        public void Init(pelledor.common.MobileTables.Species species)
        {
            CurrentSpecies = species;

            FullName = species.FullName;
            Zones = new ObservableCollection<Zones>(_zoneDataService.GetZones(species.Id)
                .OrderBy(x => x.Order));
            // A species with no zones gets the zone title and an empty list. The first zone's
            // IsDistrict decides the title and placeholder for the whole list, so the species is
            // assumed to be all districts or all zones.
            if (Zones.FirstOrDefault()?.IsDistrict == true)
            {
                Title = Resources.Strings.SpeciesDistrictRules_Title;
                // The placeholder has default field values, so its Id is the type's default. Find
                // matches rules against that Id until a real entry is chosen.
                Zones.Insert(0, new Zones { NameFr = "Choisissez un district" });
            }
            else
            {
                Title = Resources.Strings.SpeciesZoneRules_Title;
                Zones.Insert(0, new Zones { NameFr = "Choisissez une zone" });
            }
            // Assigning the field directly skips the SelectedZone setter for this first selection.
            _selectedZone = Zones.First();
            Find();
        }

        protected override void Find()
        {
            Find(x => x.ZoneId == SelectedZone.Id, x => x.WeaponName);

            // && binds tighter than ||, so this reads as (empty and zone placeholder) or (empty
            // and district placeholder). Example: a district species with its placeholder selected
            // and no rules gives ""; a chosen district with no rules gives the no-result text.
            if (IsEmpty && _selectedZone.NameFr == "Choisissez une zone" || IsEmpty && _selectedZone.NameFr == "Choisissez un district")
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
