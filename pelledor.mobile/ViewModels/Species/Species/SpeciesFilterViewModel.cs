/*
 * Backs the modal filter page for the species list. Init takes the current FilterModel and creates
 * the commands. It then loads weapons, species types and non-district zones for the pickers, heads
 * each list with the model's "all" entry and selects the entries matching the model. ApplyFilters
 * sends the chosen values as a new FilterModel over MessagingCenter under "Filter" and closes the
 * modal, and SpeciesViewModel's subscription takes it from there. ResetFilters starts a new model
 * that keeps only the type, then reselects.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Species;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Interfaces;

namespace pelledor.mobile.ViewModels.Species.Species
{
	public class SpeciesFilterViewModel : BaseViewModel
	{
		private readonly IHuntingWeaponDataService _huntingWeaponDataService;
		private readonly IPageService _pageService;
		private readonly ISpeciesDataService _speciesDataService;
		private readonly IZoneDataService _zoneDataService;

		private DateTime? _selectedDate;

		private HuntingWeapons _selectedHuntingWeapon;
		private SpeciesTypes _selectedType;
		private common.MobileTables.Zones _selectedZone;

		private ObservableCollection<SpeciesTypes> _types;
		private ObservableCollection<HuntingWeapons> _weapons;
		private ObservableCollection<common.MobileTables.Zones> _zones;

		private FilterModel _model;

		public SpeciesFilterViewModel(IHuntingWeaponDataService huntingWeaponDataService, ISpeciesDataService speciesDataService,
			IZoneDataService zoneDataService, IPageService pageService)
		{
			_huntingWeaponDataService = huntingWeaponDataService;
			_speciesDataService = speciesDataService;
			_zoneDataService = zoneDataService;
			_pageService = pageService;
			Title = Strings.Species;
		}

		public ICommand FilterCommand { get; private set; }
		public ICommand ResetCommand { get; private set; }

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

		public ObservableCollection<SpeciesTypes> Types
		{
			get => _types;
			set => SetValue(ref _types, value);
		}

		public ObservableCollection<common.MobileTables.Zones> Zones
		{
			get => _zones;
			set => SetValue(ref _zones, value);
		}

		public SpeciesTypes SelectedType
		{
			get => _selectedType;
			set => SetValue(ref _selectedType, value);
		}

		public HuntingWeapons SelectedHuntingWeapon
		{
			get => _selectedHuntingWeapon;
			set => SetValue(ref _selectedHuntingWeapon, value);
		}

		public DateTime? SelectedDate
		{
			get => _selectedDate;
			set => SetValue(ref _selectedDate, value);
		}

		public common.MobileTables.Zones SelectedZone
		{
			get => _selectedZone;
			set => SetValue(ref _selectedZone, value);
		}

		public void Init(FilterModel model)
		{
			Model = model;
			SetCommands();

			Weapons = new ObservableCollection<HuntingWeapons>(
				_huntingWeaponDataService.GetHuntingWeapons().OrderBy(x => x.NameFr));
			// The "all" entries are taken from the model, so each picker's first item is the
			// object the FilterModel supplies.
			Weapons.Insert(0, Model.AllWeapons);

			Types = new ObservableCollection<SpeciesTypes>(_speciesDataService.GetTypes().OrderBy(x => x.NameFr));
			Types.Insert(0, Model.AllTypes);

			Zones =
				new ObservableCollection<common.MobileTables.Zones>(_zoneDataService.GetZones().Where(x => !x.IsDistrict).OrderBy(x => x.Order));
			Zones.Insert(0, Model.AllZones);

			InitPickerWithSelectedValues();
		}

		public void ApplyFilters()
		{
			// The message carries a fresh FilterModel built from the picker selections, not Model
			// itself. The subscriber replaces its filter with it and reruns its search.
			MessagingCenter.Send(new FilterModel
			{
				HuntingWeapon = SelectedHuntingWeapon, Date = SelectedDate, Type = SelectedType, Zone = SelectedZone
			}, "Filter");

			_pageService.PopModalAsync(false);
		}

		public void ResetFilters()
		{
			// The new model keeps only the type, so its date, weapon and zone are null. Because
			// InitPickerWithSelectedValues assigns weapon and zone only when the model holds one,
			// those pickers keep their current selection while the date becomes null.
			Model = new FilterModel {Type = Model.Type};
			InitPickerWithSelectedValues();
		}

		/// <summary>
		/// Commands are created here rather than in the constructor, so the property-changed calls
		/// let views already bound to this instance pick them up.
		/// </summary>
		private void SetCommands()
		{
			FilterCommand = new Command(ApplyFilters);
			OnPropertyChanged(nameof(FilterCommand));

			ResetCommand = new Command(ResetFilters);
			OnPropertyChanged(nameof(ResetCommand));
		}

		private void InitPickerWithSelectedValues()
		{
			if (Model != null)
			{
				SelectedDate = Model.Date;
				if (Model.HuntingWeapon != null)
				{
					// Matching by Id selects the instance held in the Weapons list, not the
					// model's own object. First throws if no loaded weapon has that Id.
					SelectedHuntingWeapon = Weapons.First(x => x.Id == Model.HuntingWeapon.Id);
				}

				if (Model.Zone != null)
				{
					// The model's zone must be among the loaded non-district zones or the AllZones
					// entry, or First throws.
					SelectedZone = Zones.First(x => x.Id == Model.Zone.Id);
				}

				if (Model.Type != null)
				{
					// The AllTypes entry at the head of Types can also match here, because it is
					// in the list.
					SelectedType = Types.First(x => x.Id == Model.Type.Id);
				}
			}
		}
	}
}
