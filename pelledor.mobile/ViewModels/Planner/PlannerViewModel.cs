/*
 * Drives the planner screen. It fills picker lists, each headed by an "all" entry with an empty
 * Id, restores selections from an incoming FilterModel, and on filter pushes the places page with
 * a new FilterModel built from the current selections. The position can come from the filter
 * passed to Init, from the device location, or from a PositionModel that the map page sends
 * through MessagingCenter under "SelectPosition". Init must run before anything else, because it
 * creates the commands and fills the lists that InitPickerWithSelectedValues searches.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autofac;
using pelledor.common.DTOs;
using pelledor.common.MobileTables;
using pelledor.mobile.Interfaces;
using pelledor.mobile.Models;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Places;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels.Planner
{
    public class PlannerViewModel : BaseViewModel
    {
        readonly ISpeciesDataService _speciesDataService;
        readonly IHuntingWeaponDataService _huntingWeaponDataService;
        readonly IPageService         _pageService;
        readonly IDataService         _dataService;
        readonly IDatabaseTable<Activities> _activitiesDataTable;


        DateTime?       _selectedDate;
        HuntingWeapons _selectedHuntingWeapon;
        common.MobileTables.Species _selectedSpecies;
        SpeciesTypeDTO  _selectedType;
        Activities     _selectedActivity;
        common.MobileTables.PlacesTypes _selectedPlaceType;
        ProximityModel  _selectedProximity;


        ObservableCollection<HuntingWeapons>    _weapons;
        ObservableCollection<common.MobileTables.Species>            _species;
        ObservableCollection<Activities>        _activities;
        ObservableCollection<common.MobileTables.PlacesTypes>        _placesTypes;
        ObservableCollection<ProximityModel>    _proximities;

        PositionModel _selectedPosition;
        string         _currentLocation;
        FilterModel    _model;


        /// <summary>
        /// Only stores dependencies and the activities table, and sets Title. The lists, commands
        /// and selections stay null until Init.
        /// </summary>
        public PlannerViewModel(DatabaseContext         context,
                                 ISpeciesDataService      speciesDataService,
                                 IHuntingWeaponDataService huntingWeaponDataService,
                                 IPageService             pageService,
                                 IDataService             dataService)
        {
            _activitiesDataTable = context.GetTable<Activities>();
            _speciesDataService  = speciesDataService;
            _huntingWeaponDataService = huntingWeaponDataService;
            _pageService         = pageService;
            _dataService          = dataService;

            Title                 = "Planificateur";
        }

        /// <summary>
        /// These stay null until Init calls SetCommands, which raises PropertyChanged for each so
        /// that bound controls pick up the new instances.
        /// </summary>
        public ICommand OpenMapCommand   { get; private set; }
        public ICommand FilterCommand    { get; private set; }
        public ICommand ResetCommand     { get; private set; }

        public FilterModel Model
        {
            get => _model;
            set => SetValue(ref _model, value);
        }

        public ObservableCollection<HuntingWeapons> Weapons
        {
            get => _weapons;
            set => SetValue(ref _weapons, value);
        }

        public ObservableCollection<common.MobileTables.Species> Species
        {
            get => _species;
            set => SetValue(ref _species, value);
        }

        public ObservableCollection<Activities> Activities
        {
            get => _activities;
            set => SetValue(ref _activities, value);
        }

        public ObservableCollection<ProximityModel> Proximities
        {
            get => _proximities;
            set => SetValue(ref _proximities, value);
        }

        public ObservableCollection<common.MobileTables.PlacesTypes> PlacesTypes
        {
            get => _placesTypes;
            set => SetValue(ref _placesTypes, value);
        }

        public SpeciesTypeDTO SelectedType
        {
            get => _selectedType;
            set => SetValue(ref _selectedType, value);
        }

        public HuntingWeapons SelectedHuntingWeapon
        {
            get => _selectedHuntingWeapon;
            set => SetValue(ref _selectedHuntingWeapon, value);
        }

        public common.MobileTables.Species SelectedSpecies
        {
            get => _selectedSpecies;
            set => SetValue(ref _selectedSpecies, value);
        }

        public Activities SelectedActivity
        {
            get => _selectedActivity;
            set => SetValue(ref _selectedActivity, value);
        }

        /// <summary>
        /// A null date means none was chosen, and it is copied as is into the filter built by
        /// ApplyFilters.
        /// </summary>
        public DateTime? SelectedDate
        {
            get => _selectedDate;
            set => SetValue(ref _selectedDate, value);
        }

        public common.MobileTables.PlacesTypes SelectedPlaceType
        {
            get => _selectedPlaceType;
            set => SetValue(ref _selectedPlaceType, value);
        }

        public ProximityModel SelectedProximity
        {
            get => _selectedProximity;
            set => SetValue(ref _selectedProximity, value);
        }

        public void Init(FilterModel model)
        {
            Model = model;

            // The handler replaces SelectedPosition with the position chosen on the map and shows
            // that position's Locality as the current location.
            MessagingCenter.Subscribe<PositionModel>(this, "SelectPosition", (mapmodel) =>
            {
                SelectedPosition = mapmodel;
                CurrentLocation  = SelectedPosition.Locality;
            });

            // Starts from the device placemark's locality. InitPickerWithSelectedValues overwrites
            // it when the incoming filter carries a position.
            CurrentLocation = App.CurrentPlacemark?.Locality;

            SetCommands();

            Weapons  = new ObservableCollection<HuntingWeapons>(_huntingWeaponDataService.GetHuntingWeapons());
            // The "all" entry goes at index 0 with Guid.Empty. ResetFilters picks it by index, and
            // InitPickerWithSelectedValues can match it by Id.
            Weapons.Insert(0, new HuntingWeapons { Id = Guid.Empty, NameFr = "Tous les engins" , NameEn = "All weapons"});

            Species = new ObservableCollection<common.MobileTables.Species>(_speciesDataService.GetSpecies());
            Species.Insert(0, new common.MobileTables.Species() { Id = Guid.Empty, NameFr = "Toutes les espèces", NameEn = "All species" });

            // Loads every activity synchronously on the calling thread. Unlike the other lists,
            // this one is read straight from the table rather than through a data service.
            var activities = Helpers.AsyncHelpers.RunSync(() => _activitiesDataTable.table.ToListAsync());
            Activities = new ObservableCollection<Activities>(activities);
            Activities.Insert(0, new Activities() { Id = Guid.Empty, NameFr = "Toutes les activitiés", NameEn = "All activities" });

            PlacesTypes = new ObservableCollection<common.MobileTables.PlacesTypes>(_dataService.GetPlaceTypesList());
            PlacesTypes.Insert(0, new common.MobileTables.PlacesTypes() { Id = Guid.Empty, NameFr = "Tous les types de lieux", NameEn = "All places" });

            // Proximities get no "all" entry, so a null SelectedProximity stands for no distance
            // limit.
            Proximities = ProximityModel.GetProximityList();

            // Must follow the list loading above, because each lookup uses First, which throws
            // InvalidOperationException when a filter value's Id is not in its list.
            InitPickerWithSelectedValues();

            // Runs after InitPickerWithSelectedValues; the current device location is used only
            // when Model brings no position of its own.
            if (Model?.Position == null)
                SelectedPosition = new PositionModel { Longitude = App.CurrentLocation.Longitude, Latitude = App.CurrentLocation.Latitude };
        }

        /// <summary>
        /// Opens the map modally at the current selection without awaiting the push. The chosen
        /// position returns through the "SelectPosition" message subscribed in Init.
        /// </summary>
        void OpenMap()
        {
            _pageService.PushModalAsync(new PlaceFiltersMap(SelectedPosition));
        }

        public string CurrentLocation
        {
            get => _currentLocation;
            set => SetValue(ref _currentLocation, value);
        }

        public PositionModel SelectedPosition
        {
            get => _selectedPosition;
            set => SetValue(ref _selectedPosition, value);
        }

        /// <summary>
        /// Reads the Selected properties at call time. A null selection leaves that field of the
        /// filter null, while an "all" entry is passed through with its empty Id.
        /// </summary>
        public void ApplyFilters()
        {
            var filter = new FilterModel
                         {
                             PlaceType       = SelectedPlaceType,
                             Specie          = SelectedSpecies,
                             Position        = SelectedPosition,
                             Locality        = CurrentLocation,
                             Date            = SelectedDate,
                             HuntingWeapon   = SelectedHuntingWeapon,
                             Activity        = SelectedActivity,
                             Proximity        = SelectedProximity
                         };

            // The places page gets the filter through its (title, filter) constructor.
            _pageService.PushPageAsync<Views.Places.Places>(Title, filter);
        }

        /// <summary>
        /// Model is replaced with a filter holding the "all" entries, which InitPickerWithSelectedValues
        /// selects by their empty Id; the date and the distance are cleared.
        /// </summary>
        public void ResetFilters()
        {
            // Index 0 is the "all" entry inserted in Init, so Init must have run first. Specie and
            // Position are left null, so those pickers keep their current selection during the
            // refresh.
            Model = new FilterModel { PlaceType = PlacesTypes[0], HuntingWeapon = Weapons[0], Activity = Activities[0] };
            SelectedProximity = null;
            InitPickerWithSelectedValues();
        }

        void SetCommands()
        {
            FilterCommand = new Command(ApplyFilters);
            OnPropertyChanged(nameof(FilterCommand));

            ResetCommand = new Command(ResetFilters);
            OnPropertyChanged(nameof(ResetCommand));

            OpenMapCommand = new Command(OpenMap);
            OnPropertyChanged(nameof(OpenMapCommand));
        }

        /// <summary>
        /// Maps each filter value to the item in its list by Id, so the picker is handed the same
        /// instance it displays. Fields that are null in the filter leave the current selection
        /// untouched, except the date, which is always copied.
        /// </summary>
        void InitPickerWithSelectedValues()
        {
            if (Model != null)
            {
                SelectedDate = Model.Date;

                if (Model.Specie != null)
                {
                    SelectedSpecies = Species.First(x => x.Id == Model.Specie.Id);
                }

                if (Model.PlaceType != null)
                {
                    SelectedPlaceType = PlacesTypes.First(x => x.Id == Model.PlaceType.Id);
                }

                if (Model.HuntingWeapon != null)
                {
                    SelectedHuntingWeapon = Weapons.First(x => x.Id == Model.HuntingWeapon.Id);
                }

                // Locality is taken from the filter only together with a position, so a filter
                // without a position keeps the device locality.
                if (Model.Position != null)
                {
                    SelectedPosition = Model.Position;
                    CurrentLocation = Model.Locality;
                }
                if (Model.Proximity != null)
                {
                    // Proximity is matched by Distance rather than by Id. For example, a filter
                    // distance of 50 selects the entry whose Distance is 50.
                    SelectedProximity = Proximities.First(p => p.Distance == Model.Proximity.Distance);
                }

                if (Model.Activity != null)
                {
                    SelectedActivity = Activities.First(x => x.Id == Model.Activity.Id);
                }
            }
            else
            {
                // Without a filter, only the location text is refreshed from the device placemark,
                // and it stays unchanged when no placemark is known.
                if (App.CurrentPlacemark != null) CurrentLocation = App.CurrentPlacemark.Locality;
            }
        }
    }
}
