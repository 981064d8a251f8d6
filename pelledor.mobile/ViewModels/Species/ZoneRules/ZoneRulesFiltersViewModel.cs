/*
 * Edits the sort, weapon and zone filters for a species' zone rules on a modal page and hands them
 * back by message. Init creates the Filter and Reset commands and copies an earlier FilterModel's
 * choices when one is given. It then loads every hunting weapon and the species' district zones.
 * ApplyFilters sends the current choices under "Filter" and closes the modal; ResetFilters sends
 * an empty FilterModel instead. Weapon toggles arrive by name through TriggerWeaponChanged, which
 * edits SelectedHuntingWeapons.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using pelledor.mobile.Enums;
using pelledor.mobile.Extensions;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Models.Species.SpeciesZoneRules;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.common.DTOs;

namespace pelledor.mobile.ViewModels.Species.ZoneRules
{
    public class ZoneRulesFiltersViewModel : BaseViewModel
    {
        private readonly IPageService _pageService;
        private readonly IHuntingWeaponDataService _weaponDataService;
        private readonly IZoneDataService _zoneDataService;
        private SpeciesZoneRulesSort _selectedSort;
        private ZoneDTO _selectedZone;
        private bool _sortedByWeapon;
        private bool _sortedByZone;
        /// <summary>
        /// Starts empty, but Init may swap in the list from the incoming model. After that swap,
        /// toggles edit that same list instance, so they also change the FilterModel it came from.
        /// </summary>
        private List<HuntingWeapons> _selectedHuntingWeapons = new List<HuntingWeapons>();

        private ObservableCollection<HuntingWeapons> _weapons = new ObservableCollection<HuntingWeapons>();

        private ObservableCollection<Zones> _zones = new ObservableCollection<Zones>();

        public ZoneRulesFiltersViewModel(IPageService pageService, IZoneDataService zoneDataService,
            IHuntingWeaponDataService weaponDataService)
        {
            _pageService = pageService;
            _zoneDataService = zoneDataService;
            _weaponDataService = weaponDataService;
        }

        /// <summary>
        /// Both commands are assigned in Init, not the constructor, so they are null until Init
        /// runs.
        /// </summary>
        public ICommand FilterCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }

        public bool SortedByWeapon
        {
            get => _sortedByWeapon;
            set => SetValue(ref _sortedByWeapon, value);
        }

        public bool SortedByZone { get => _sortedByZone; set => SetValue(ref _sortedByZone, value); }

        public ObservableCollection<HuntingWeapons> Weapons
        {
            get => _weapons;
            set => SetValue(ref _weapons, value);
        }

        public ObservableCollection<Zones> Zones
        {
            get => _zones;
            set => SetValue(ref _zones, value);
        }

        public List<HuntingWeapons> SelectedHuntingWeapons { get => _selectedHuntingWeapons; set => SetValue(ref _selectedHuntingWeapons, value); }

        public ZoneDTO SelectedZone
        {
            get => _selectedZone;
            set => SetValue(ref _selectedZone, value);
        }

        public SpeciesZoneRulesSort SelectedSort
        {
            get => _selectedSort;
            set
            {
                // Setting the sort also updates the two flags: Weapon makes only SortedByWeapon
                // true, Zone makes only SortedByZone true, and any other value leaves both false.
                SetValue(ref _selectedSort, value);

                SortedByWeapon = _selectedSort == SpeciesZoneRulesSort.Weapon;
                SortedByZone = _selectedSort == SpeciesZoneRulesSort.Zone;
            }
        }

        public void Init(FilterModel model, common.MobileTables.Species currentSpecies)
        {
            Title = Strings.SpeciesZoneRules_Title;

            FilterCommand = new Command(ApplyFilters);
            ResetCommand = new Command(ResetFilters);

            // The command properties are plain auto-properties that don't go through SetValue. The
            // change is therefore raised here by hand.
            OnPropertyChanged(nameof(FilterCommand));
            OnPropertyChanged(nameof(ResetCommand));

            // With no model, the current choices are kept; on first use those are the empty weapon
            // list, the null zone and the default sort.
            if (model != null)
            {
                SelectedSort = model.Sort;
                SelectedHuntingWeapons = model.HuntingWeaponDto;
                SelectedZone = model.ZoneDto;
            }

            Weapons = new ObservableCollection<HuntingWeapons>(_weaponDataService.GetHuntingWeapons());
            // Only district entries are offered. A species with no districts gets an empty Zones
            // list.
            Zones = new ObservableCollection<Zones>(_zoneDataService.GetZones(currentSpecies.Id).Where(x => x.IsDistrict));
        }

        public void ApplyFilters()
        {
            // The FilterModel is built from the choices at call time. HuntingWeaponDto is the same
            // list instance that TriggerWeaponChanged edits, not a copy.
            MessagingCenter.Send(new FilterModel
            {
                Sort = _selectedSort,
                HuntingWeaponDto = SelectedHuntingWeapons,
                ZoneDto = SelectedZone
            }, "Filter");
            // PopModalAsync isn't awaited, so ApplyFilters returns before the modal has closed.
            _pageService.PopModalAsync(false);
        }

        public void ResetFilters()
        {
            // A fresh FilterModel carries only its default values for sort, weapons and zone.
            MessagingCenter.Send(new FilterModel(), "Filter");
            _pageService.PopModalAsync(false);
        }

        public void TriggerWeaponChanged(string name, bool isActive)
        {
            // Weapons are matched by NameFr. If two weapons share a French name, the first match
            // in each list is used.
            var selectedInstance = SelectedHuntingWeapons.FirstOrDefault(x => x.NameFr == name);
            var newInstance = _weapons.FirstOrDefault(x => x.NameFr == name);
            // Example: switching on a weapon named "Arc" adds its entry from Weapons. Switching it
            // off removes the instance already selected. Switching on a name that is already
            // selected adds it a second time, and switching off a name that isn't selected does
            // nothing.
            EditList(isActive, SelectedHuntingWeapons, selectedInstance, newInstance);
        }

        /// <summary>
        /// Removal uses the instance found in the list, so it goes by the list's equality
        /// comparison, not by name.
        /// </summary>
        private void EditList(bool isActive, System.Collections.IList list, object selectedInstance, object newInstance)
        {
            if (selectedInstance != null && !isActive)
            {
                list.Remove(selectedInstance);
            }
            else if (isActive)
            {
                list.Add(newInstance);
            }
        }
    }
}
