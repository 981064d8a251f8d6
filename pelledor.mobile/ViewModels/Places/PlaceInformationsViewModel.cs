/*
 * Fills a read-only summary of one place: name, formatted address, phone numbers, raw GPS text and
 * region name, plus commands that open the phone dialer. Init writes the values straight to the
 * backing fields and must run before the commands exist. The address is left empty for places of
 * the blood-dog sub place type, found by matching the BloodDogs display name to a sub place type's
 * French name.
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Enums;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.PlacesAndActivites;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceInformationsViewModel : BaseViewModel
    {
        private readonly IDataService _dataService;
        private readonly IPlacesDataService _placeDataService;
        private string _GPSCoords;
        private string _name;
        private string _phone;
        private string _region;
        private string _formattedAddress;
        private string _secondaryPhoneNumber;

        public ICommand TapPhoneNumberCommand { get; set; }
        public ICommand TapSecondaryPhoneNumberCommand { get; set; }
        public ICommand TapAddressCommand { get; set; }

        public PlaceInformationsViewModel(IDataService dataService, IPlacesDataService placeDataService)
        {
            _dataService = dataService;
            _placeDataService = placeDataService;
        }

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string FormattedAddress
        {
            get => _formattedAddress;
            set => SetValue(ref _formattedAddress, value);
        }

        public string Phone
        {
            get => _phone;
            set => SetValue(ref _phone, value);
        }

        public string SecondaryPhoneNumber
        {
            get => _secondaryPhoneNumber;
            set => SetValue(ref _secondaryPhoneNumber, value);
        }

        public string GPSCoords
        {
            get => _GPSCoords;
            set => SetValue(ref _GPSCoords, value);
        }

        public string Region
        {
            get => _region;
            set => SetValue(ref _region, value);
        }

        public void Init(pelledor.common.MobileTables.Places place)
        {
            var serviceDisplayName = ServicesTypesEnum.BloodDogs.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>();
            // Null when no sub place type has that French name; SingleOrDefault throws if more
            // than one does.
            var bloodDogsSubPlaceTypeId = _placeDataService.GetSubPlacesTypes().SingleOrDefault((x) => x.NameFr == serviceDisplayName?.Name)?.Id;
            _name = place.NameFr;

            // When the blood-dog id was not found, this comparison cannot match a real subtype id,
            // so the address is built for every place.
            if (place.SubPlacesTypeId != bloodDogsSubPlaceTypeId)
            {
                // Example: line one "12 Rue A", line two "Suite 3", city "Québec" and postal code
                // "G1A 1A1" give "12 Rue A (Suite 3), Québec, G1A 1A1"; the postal code is only
                // added when it is not empty.
                var address = !string.IsNullOrEmpty(place.AddressLineTwo) ? $"{place.AddressLineOne} ({place.AddressLineTwo})" : place.AddressLineOne;
                _formattedAddress = $"{address}, {place.City}";

                if (!string.IsNullOrEmpty(place.PostalCode))
                {
                    _formattedAddress = $"{_formattedAddress}, {place.PostalCode}";
                }
            }

            _phone = place.MainPhoneNumber;
            _secondaryPhoneNumber = place.SecondaryPhoneNumber;
            _GPSCoords = place.GpsCoordinate;

            // Region stays null when no region matches the id; SingleOrDefault throws if two
            // regions share it.
            var region = _dataService.GetRegionsList().SingleOrDefault(x => x.Id == place.RegionId);
            if (region != null)
            {
                _region = region.NameFr;
            }

            // The lambdas read the fields when tapped, so they dial the numbers stored by Init.
            TapPhoneNumberCommand = new Command(() => ExternalAppUriHelper.LaunchPhoneDialer(_phone));
            TapSecondaryPhoneNumberCommand = new Command(() => ExternalAppUriHelper.LaunchPhoneDialer(_secondaryPhoneNumber));
        }
    }
}
