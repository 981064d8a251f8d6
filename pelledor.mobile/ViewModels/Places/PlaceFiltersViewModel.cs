/*
 * Edits the place list filters in a modal page. Init loads the region, species and distance
 * pickers, each list of regions and species headed by the model's "all" entry, and restores the
 * picker selections from the incoming FilterModel. It also subscribes to "SelectPosition", so a
 * position picked in the map modal updates SelectedPosition and CurrentLocation. Applying builds a
 * new FilterModel and broadcasts it as "FilterPlaces" before closing; going back closes without
 * broadcasting.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autofac;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Models;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Views.Places;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceFiltersViewModel : BaseViewModel
    {
        private readonly IDataService _dataService;
        private readonly IPageService _pageService;
        private readonly ISpeciesDataService _speciesDataService;
        private string _currentLocation;
        private bool _fpqMembers;
        private FilterModel _model;
        private ObservableCollection<common.MobileTables.PlacesTypes> _placeTypes;
        private string _placeTypesText;
        private ObservableCollection<ProximityModel> _proximities;
        private ObservableCollection<Regions> _regions;
        private common.MobileTables.PlacesTypes _selectedPlaceType;
        private PositionModel _selectedPosition;
        private ProximityModel _selectedProximity;
        private Regions _selectedRegion;
        private common.MobileTables.Species _selectedSpecie;
        private ObservableCollection<common.MobileTables.Species> _species;

        public PlaceFiltersViewModel(ISpeciesDataService speciesDataService, IDataService dataService, IPageService pageService)
        {
            _speciesDataService = speciesDataService;
            _dataService = dataService;
            _pageService = pageService;
        }

        public ICommand FilterCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }
        public ICommand OpenMapCommand { get; private set; }
        public ICommand GoBackCommand { get; private set; }

        public ObservableCollection<ProximityModel> Proximities
        {
            get => _proximities;
            set => SetValue(ref _proximities, value);
        }

        public FilterModel Model
        {
            get => _model;
            set => SetValue(ref _model, value);
        }

        public ObservableCollection<common.MobileTables.PlacesTypes> PlaceTypes
        {
            get => _placeTypes;
            set => SetValue(ref _placeTypes, value);
        }

        public ObservableCollection<common.MobileTables.Species> Species
        {
            get => _species;
            set => SetValue(ref _species, value);
        }

        public ObservableCollection<Regions> Regions
        {
            get => _regions;
            set => SetValue(ref _regions, value);
        }


        public common.MobileTables.PlacesTypes SelectedPlaceType
        {
            get => _selectedPlaceType;
            set => SetValue(ref _selectedPlaceType, value);
        }

        public Regions SelectedRegion
        {
            get => _selectedRegion;
            set => SetValue(ref _selectedRegion, value);
        }

        public PositionModel SelectedPosition
        {
            get => _selectedPosition;
            set => SetValue(ref _selectedPosition, value);
        }

        public common.MobileTables.Species SelectedSpecie
        {
            get => _selectedSpecie;
            set => SetValue(ref _selectedSpecie, value);
        }

        public bool FpqMembers
        {
            get => _fpqMembers;
            set => SetValue(ref _fpqMembers, value);
        }

        public string CurrentLocation
        {
            get => _currentLocation;
            set => SetValue(ref _currentLocation, value);
        }

        public string PlaceTypesText
        {
            get => _placeTypesText;
            set => SetValue(ref _placeTypesText, value);
        }

        public ProximityModel SelectedProximity
        {
            get => _selectedProximity;
            set => SetValue(ref _selectedProximity, value);
        }

        /// <summary>
        /// The model must not be null here, because its AllRegions and AllSpecies entries are read
        /// right away; pickers are filled before InitPickerWithSelectedValues runs, which looks
        /// items up in those lists.
        /// </summary>
        public void Init(FilterModel model)
        {
            Model = model;

            // The map modal sends this message only when it confirms a position while online; the
            // handler copies the returned locality, which may be null, into the location label.
            MessagingCenter.Subscribe(this, "SelectPosition", (PositionModel mapmodel) =>
            {
                SelectedPosition = mapmodel;
                CurrentLocation = SelectedPosition.Locality;
            });

            Regions = new ObservableCollection<Regions>(_dataService.GetRegionsList());
            // The "all" entry goes at index 0 so it is the first choice and can be matched by id
            // when restoring a selection.
            Regions.Insert(0, Model.AllRegions);

            Species = new ObservableCollection<common.MobileTables.Species>(_speciesDataService.GetSpecies());
            Species.Insert(0, Model.AllSpecies);

            Proximities = ProximityModel.GetProximityList();

            InitPickerWithSelectedValues();
            SetupLabelAndTitle();

            // Commands are created only in Init, so they are null until Init has run.
            FilterCommand = new Command(ApplyFilters);
            ResetCommand = new Command(ResetFilters);
            GoBackCommand = new Command(() => _pageService.PopModalAsync(false));
            // The current SelectedPosition is passed to the map page; when it is null, the map
            // view model starts from App.CurrentLocation.
            OpenMapCommand = new Command(() => _pageService.PushModalAsync(new PlaceFiltersMap(SelectedPosition)));
        }

        public void ApplyFilters()
        {
            // Place type and FPQ membership come from the incoming model, as this page does not
            // edit them, while region, species, position, locality and distance come from the
            // picker selections.
            MessagingCenter.Send(new FilterModel()
            {
                PlaceType = Model.PlaceType,
                FpqMember = Model.FpqMember,
                Region = SelectedRegion,
                Specie = SelectedSpecie,
                Position = SelectedPosition,
                Locality = CurrentLocation,
                Proximity = SelectedProximity
            }, "FilterPlaces");

            // The close is not awaited, so ApplyFilters returns before the modal is gone.
            _pageService.PopModalAsync(false);
        }

        public void ResetFilters()
        {
            // Reset keeps the place type and FPQ membership; region and species go back to their
            // "all" entries and the distance is cleared.
            Model = new FilterModel
            {
                PlaceType = Model.PlaceType,
                FpqMember = Model.FpqMember
            };

            // Cleared here because InitPickerWithSelectedValues only sets a proximity when the
            // model has one and would otherwise keep the old choice.
            SelectedProximity = null;
            InitPickerWithSelectedValues();
        }

        private void SetupLabelAndTitle()
        {
            Title = Strings.Filters;
            PlaceTypesText = Strings.PlaceTypes;
        }

        private void InitPickerWithSelectedValues()
        {
            if (Model != null)
            {
                if (Model.Region != null)
                {
                    // First throws if the model's region id is not in the list, so a restored
                    // region must be one of the loaded regions or the "all" entry.
                    SelectedRegion = Regions.First(x => x.Id == Model.Region.Id);
                }

                if (Model.Specie != null)
                {
                    SelectedSpecie = Species.First(x => x.Id == Model.Specie.Id);
                }

                if (Model.Proximity != null)
                {
                    // Distances are matched by value rather than by reference, since the list is
                    // created fresh on each Init.
                    SelectedProximity = Proximities.First(p => p.Distance == Model.Proximity.Distance);
                }

                if (Model.Position != null)
                {
                    SelectedPosition = Model.Position;
                    // Position and locality are restored together, so the label shows the locality
                    // that was saved with that position.
                    CurrentLocation = Model.Locality;
                }
                return;
            }

            // Only reached when no model exists; the label then falls back to the locality of the
            // cached device placemark, if any.
            if (App.CurrentPlacemark != null)
                CurrentLocation = App.CurrentPlacemark.Locality;
        }
    }
}
