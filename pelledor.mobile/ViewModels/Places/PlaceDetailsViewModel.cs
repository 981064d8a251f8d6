/*
 * Loads one place into bindable display values: its title comes from its place type, its region,
 * its distance from the device, its photos and its accepted-game icons. Init must run first; it
 * fills every property, reads the static App.CurrentLocation for the distance and builds the four
 * tap commands. The commands hand the phone numbers, website or coordinates to the platform
 * launcher, browser or map helper, so the page itself does no navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using MoreLinq;
using Plugin.Settings;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Enums;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Interfaces;
using EnumExtensions = pelledor.mobile.Enums.EnumExtensions;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlaceDetailsViewModel : BaseNavigationViewModel
    {
        private readonly ICrossSaveAndLoad _crossSaveAndLoad;

        private readonly IPlacesDataService _placesDataService;
        /// <summary>
        /// Queried once per Init to look up the place type whose French name becomes the page
        /// title.
        /// </summary>
        private readonly IDatabaseTable<PlacesTypes> _placesTypeDataTable;
        private pelledor.common.MobileTables.Places _place;
        private string _distance;
        private IList<string> _images;
        private IList<string> _acceptedVenisonsImages;
        private string _name;
        private string _region;
        private string _aboutUs;
        private string _phone;
        private string _secondPhone;
        private string _website;
        private string _address;

        public ICommand TapPhoneNumberCommand { get; set; }
        public ICommand TapSecondPhoneNumberCommand { get; set; }
        public ICommand TapWebsiteCommand { get; set; }
        public ICommand TapAddressCommand { get; set; }

        public string Name
        {
            get => _name;
            set => SetValue(ref _name, value);
        }

        public string AboutUs
        {
            get => _aboutUs;
            set => SetValue(ref _aboutUs, value);
        }

        public String Region
        {
            get => _region;
            set => SetValue(ref _region, value);
        }

        public IList<string> Images
        {
            get => _images;
            set => SetValue(ref _images, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetValue(ref _distance, value);
        }

        public string Phone
        {
            get => _phone;
            set => SetValue(ref _phone, value);
        }

        public string SecondPhone
        {
            get => _secondPhone;
            set => SetValue(ref _secondPhone, value);
        }

        public string Website
        {
            get => _website;
            set => SetValue(ref _website, value);
        }

        public IList<string> AcceptedVenisonsImages
        {
            get => _acceptedVenisonsImages;
            set => SetValue(ref _acceptedVenisonsImages, value);
        }

        public string Address
        {
            get => _address;
            set => SetValue(ref _address, value);
        }

        /// <summary>
        /// Starts true and only Init turns it off, for places whose sub place type is the blood-dog
        /// service.
        /// </summary>
        public bool ViewOnMapButtonVisible
        {
            get => _viewOnMapButtonVisible;
            set => SetValue(ref _viewOnMapButtonVisible, value);
        }

        private bool _viewOnMapButtonVisible = true;

        public PlaceDetailsViewModel(DatabaseContext context, IPageService pageService, IPlacesDataService placesDataService, ICrossSaveAndLoad crossSaveAndLoad) : base(pageService)
        {
            _placesDataService = placesDataService;
            _placesTypeDataTable = context.GetTable<PlacesTypes>();
            _crossSaveAndLoad = crossSaveAndLoad;
            // Starts as an empty list so Init can append icon names to it without a null check.
            AcceptedVenisonsImages = new List<string>();
        }

        /// <summary>
        /// Sends the place name and street address along with the raw coordinate string, so the map
        /// app has a label even when the coordinates are empty.
        /// </summary>
        public async Task TapAddress(string geoCoordinates)
        {
            await ExternalAppUriHelper.LaunchMapAppAsync(Name, Address, geoCoordinates);
        }

        public void Init(pelledor.common.MobileTables.Places place)
        {
            _place = place;

            // Blocks the calling thread until the query on the place types table completes; the
            // filter matches on the place type id, so at most the first row is used.
            var placeTypes = AsyncHelpers.RunSync(() => _placesTypeDataTable.table.CreateQuery().Where(x => x.Id == _place.PlacesTypeId).ToListAsync());

            // Example: if the place type row exists with NameFr "Pourvoirie", that is the title;
            // if no row matches, the place's own name is used instead.
            if (placeTypes.Count != 0)
                Title = placeTypes[0].NameFr;
            else
                Title = place.NameFr;

            // Sub place types come from the data service rather than the database table, and the
            // first one whose id matches is used; null means the place has no known subtype.
            var subPlaceType = _placesDataService.GetSubPlacesTypes().FirstOrDefault(x => x.Id == place.SubPlacesTypeId);

            if (subPlaceType != null)
            {
                // The DisplayAttribute name on the BloodDogs enum value is compared to the
                // subtype's French name, so the two texts must match exactly for the map button to
                // be hidden.
                var serviceDisplayName = ServicesTypesEnum.BloodDogs.GetAttribute<DisplayAttribute>();

                if (serviceDisplayName != null)
                {
                    if (serviceDisplayName?.Name == subPlaceType.NameFr)
                    {
                        ViewOnMapButtonVisible = false;
                    }
                }
            }

            Name = place.NameFr;
            AboutUs = place.AboutUsFr;
            Phone = place.MainPhoneNumber;
            SecondPhone = place.SecondaryPhoneNumber;
            Website = place.Website;
            Address = place.AddressLineOne;
            // Region stays null when no region matches; SingleOrDefault throws if two regions
            // share the id.
            Region = _placesDataService.GetRegions().SingleOrDefault(x => x.Id == place.RegionId)?.NameFr;


            // GpsCoordinate is expected as "latitude,longitude" with a dot decimal separator; a
            // value without a comma leaves the longitude at 0.
            if (!string.IsNullOrEmpty(place.GpsCoordinate))
            {
                double latitude = 0;
                double longitude = 0;

                double.TryParse(place.GpsCoordinate.Split(',')[0], NumberStyles.Number, CultureInfo.InvariantCulture, out latitude);
                double.TryParse(place.GpsCoordinate.Split(',').ElementAtOrDefault(1), NumberStyles.Number, CultureInfo.InvariantCulture, out longitude);

                // Both parts must be non-zero, so a failed parse or a single-number string skips
                // the distance and leaves Distance at its previous value.
                if (longitude != 0 && latitude != 0)
                {
                    var placeLocation = new Location(latitude, longitude);
                    // Uses the device position cached in App.CurrentLocation and not a fresh GPS
                    // read, so the distance is only as current as that cached value.
                    var distance = Xamarin.Essentials.Location.CalculateDistance(App.CurrentLocation.Latitude, App.CurrentLocation.Longitude, placeLocation, DistanceUnits.Kilometers);
                    // The distance is written back onto the place object and shown in Distance;
                    // 12.6 km rounds to "13 kms" because Convert.ToInt32 rounds to nearest.
                    Distance = place.DistanceFrom = $"{Convert.ToInt32(distance)} kms";
                }
                
            }

            // Image rows are turned into their relative URLs, in the order the data service
            // returns them.
            var pictures = _placesDataService.GetImage(place.Id).ToList();
            Images = new List<string>(pictures.Select(x => x.ImageRelativeUrl));

            // Preloading is started without awaiting, so Init returns before the images are
            // cached.
            _crossSaveAndLoad.Preload(Images).FireAndForget();
            // Matching is a lower-cased substring test, so one text can turn on several icons; a
            // value naming all three adds all three icons in the fixed order below.
            if (!string.IsNullOrEmpty(place.AcceptedVenisons))
            {
                if (place.AcceptedVenisons.ToLower().Contains("orignal"))
                {
                    AcceptedVenisonsImages.Add("icon_venison_orignal.png");
                }

                if (place.AcceptedVenisons.ToLower().Contains("chevreuil"))
                {
                    AcceptedVenisonsImages.Add("icon_venison_chevreuil.png");
                }

                if (place.AcceptedVenisons.ToLower().Contains("ours"))
                {
                    AcceptedVenisonsImages.Add("icon_venison_ours.png");
                }
            }

            // These lambdas read the backing fields when they run, so a later change to Phone,
            // SecondPhone or Website is what gets dialled or opened; TapAddressCommand keeps the
            // coordinate string of the place passed to Init.
            TapPhoneNumberCommand = new Command(async () => await Launcher.OpenAsync(new Uri("tel:" + _phone)));
            TapSecondPhoneNumberCommand = new Command(async () => await Launcher.OpenAsync(new Uri("tel:" + _secondPhone)));
            TapWebsiteCommand = new Command(async () => await Browser.OpenAsync(_website));
            TapAddressCommand = new Command(async () => await TapAddress(place.GpsCoordinate));
        }
    }
}
