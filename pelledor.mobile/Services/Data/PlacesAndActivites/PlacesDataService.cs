/*
 * Reads places and their lookup data from mobile service tables and shapes them for a map and for
 * a paged list. The map path turns each place with coordinates into a pin coloured by its place
 * type. The list path narrows one place query through the filter model, the search text and
 * region-ordered paging, then adds distance text, a main image and the region name to each
 * returned place. Most reads block on async table calls through AsyncHelpers.RunSync. The static
 * colour map and the tables fetched once in the constructor are shared by every call.
 */
namespace pelledor.mobile.Services.Data.PlacesAndActivites
{
    using System.ComponentModel.DataAnnotations;
    using System.Threading.Tasks;

    using Xamarin.Forms.GoogleMaps;
    using common.MobileTables;
    using Enums;
    using Extensions;
    using Helpers;
    using HuntingWeapons;

    using Interfaces;

    using Microsoft.WindowsAzure.MobileServices;

    using Models.Places;

    using Zones;

    using Xamarin.Forms;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using Image;
    using System.Globalization;

    public class PlacesDataService : IPlacesDataService
    {
        /// <summary>
        /// The _places types data table
        /// </summary>
        private readonly IDatabaseTable<PlacesTypes> _placesTypesDataTable;

        /// <summary>
        ///     The places
        /// </summary>
        private readonly IDatabaseTable<Places> _placesDataTable;

        /// <summary>
        ///     The _subplaces types data table
        /// </summary>
        private readonly IDatabaseTable<SubPlacesTypes> _subPlacesTypesDataTable;

        /// <summary>
        ///     The _regions data table
        /// </summary>
        private readonly IDatabaseTable<Regions> _regionsDataTable;

        /// <summary>
        ///     The _places image
        /// </summary>
        private readonly IDatabaseTable<PlaceImages> _placesImageDataTable;

        /// <summary>
        ///     The _species speciesPlace data table
        /// </summary>
        private readonly IDatabaseTable<SpeciesPlaces> _speciesPlacesDataTable;

        /// <summary>
        ///     The _species zone rules data table
        /// </summary>
        private readonly IDatabaseTable<SpeciesZoneRules> _speciesZoneRulesDataTable;
        private readonly IZoneDataService _zoneDataService;
        private readonly ICrossGeoLocService _geoLocService;
        private readonly IZonePlacesDataService _zonePlacesDataService;
        private readonly IDatabaseTable<ActivityPlaces> _activitiesPlaces;
        private readonly IHuntingWeaponSpeciesZoneRulesDataService _huntingWeaponSpeciesZoneRulesDataService;
        private readonly IImageService _imageService;

        /// <summary>
        /// Pin colour for each place type id. The map method indexes it directly, so a place whose
        /// type id is not a key here makes the dictionary throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<Guid, Color> PlaceTypeColors = new Dictionary<Guid, Color>
        {
            {
                Guid.Parse("61620d94-1e67-4cea-a4b4-927a2981224c"),
                Color.Blue
            },
            {
                Guid.Parse("2636e5b8-6f0a-429e-b2ee-1589b3b58bfc"),
                Color.OrangeRed
            },
            {
                Guid.Parse("b85107db-52a7-48a6-b0f8-75b1e9db11a8"),
                Color.Green
            }
        };

        /// <summary>
        /// Stores the injected services and fetches each table handle from the context once, so
        /// that every method below reuses the same handles.
        /// </summary>
        public PlacesDataService(DatabaseContext context, IZoneDataService zoneDataService, ICrossGeoLocService geoLocService, IZonePlacesDataService zonePlacesDataService, IHuntingWeaponSpeciesZoneRulesDataService huntingWeaponSpeciesZoneRulesDataService, IImageService imageService)
        {
            this._zoneDataService = zoneDataService;
            this._geoLocService = geoLocService;
            this._zonePlacesDataService = zonePlacesDataService;
            this._huntingWeaponSpeciesZoneRulesDataService = huntingWeaponSpeciesZoneRulesDataService;
            this._imageService = imageService;
            this._placesDataTable = context.GetTable<Places>();
            this._placesImageDataTable = context.GetTable<PlaceImages>();
            this._speciesPlacesDataTable = context.GetTable<SpeciesPlaces>();
            this._activitiesPlaces = context.GetTable<ActivityPlaces>();
            this._speciesZoneRulesDataTable = context.GetTable<SpeciesZoneRules>();
            this._subPlacesTypesDataTable = context.GetTable<SubPlacesTypes>();
            this._regionsDataTable = context.GetTable<Regions>();
            this._placesTypesDataTable = context.GetTable<PlacesTypes>();
        }

        /// <summary>
        /// Loads the places of the requested types that have a non-empty coordinate string, and
        /// builds one pin per place with the place itself as the pin's binding context.
        /// </summary>
        public async Task<IEnumerable<PlacesMapModel>> GetAllPlacesByPlaceTypesForMap(IEnumerable<Guid> placeTypesIds)
        {
            // An empty id list returns at once, without querying the table.
            if (!placeTypesIds.Any())
            {
                return Enumerable.Empty<PlacesMapModel>();
            }

            //Get all the places by placetypes
            var places = await this._placesDataTable.table.CreateQuery().Where(x => placeTypesIds.Contains(x.PlacesTypeId)).Where(x => x.GpsCoordinate != "" && x.GpsCoordinate != null).ToListAsync();
            // The pins are collected into a concrete list, so the caller gets a finished list
            // rather than a deferred query.
            var list = new List<PlacesMapModel>();
            foreach (var place in places.ToList())
            {
                //Create the pin for the map
                var placesMap = new PlacesMapModel
                {
                    Pin = new Pin
                    {
                        Label = place.NameFr,
                        Tag = place.PlacesTypeId,
                        Address = ((!string.IsNullOrEmpty(place.AddressLineOne) ? place.AddressLineOne + ", " : string.Empty).Trim()
                                  + (!string.IsNullOrEmpty(place.City) ? place.City + ", " : string.Empty).Trim()
                                  + (!string.IsNullOrEmpty(place.PostalCode) ? place.PostalCode + ", " : string.Empty).Trim()
                                  + (!string.IsNullOrEmpty(place.MainPhoneNumber) ? place.MainPhoneNumber : string.Empty)).Trim(),
                        Icon = BitmapDescriptorFactory.DefaultMarker(PlaceTypeColors[place.PlacesTypeId]),
                        BindingContext = place
                    },
                    GpsCoords = place.GpsCoordinate
                };

                //Convert the placelocation to a position
                var coordinates = placesMap.GpsCoords.Split(',');
                // The coordinate string is "first,second", passed to Position in that order with
                // the invariant culture. The proximity filter reads the same string as latitude
                // then longitude.
                placesMap.Pin.Position = new Position(Convert.ToDouble(coordinates[0], CultureInfo.InvariantCulture),
                                                        Convert.ToDouble(coordinates.ElementAtOrDefault(1), CultureInfo.InvariantCulture));
                list.Add(placesMap);
            }

            return list;
        }

        /// <summary>
        /// Narrows one places query filter by filter, applies the text search, takes one page
        /// through PaginateResults, and then fills in the display fields. A null model skips every
        /// filter but the search.
        /// </summary>
        public IEnumerable<Places> GetPlaces(FilterModel model, string searchQuery = "", int page = 1)
        {
            var result = _placesDataTable.table.CreateQuery();

            if (model != null)
            {
                #region Filter

                if (model.ServiceType != ServicesTypesEnum.NONE)
                {
                    // This step overwrites SubPlaceType and PlaceType on the caller's model, so
                    // the same model object carries those values after the call.
                    var serviceDisplayName = model.ServiceType.GetAttribute<DisplayAttribute>();
                    // Matches the enum's Display name against the French sub-type names; when no
                    // sub-type matches, there are no places of that service.
                    model.SubPlaceType = GetSubPlacesTypes().SingleOrDefault(s => s.NameFr == serviceDisplayName?.Name);
                    if (model.SubPlaceType == null) return Enumerable.Empty<Places>();
                    // The new place type holds only an id parsed from the sub-type's string. Its
                    // NameFr stays null, so the membership filter below never applies when a
                    // service type is chosen.
                    model.PlaceType = new PlacesTypes() { Id = Guid.Parse(model.SubPlaceType.PlacesTypeId) };
                }

                if (model.PlaceType != null && (model.PlaceType.Id != Guid.Empty))
                {
                    result = result.Where(x => x.PlacesTypeId == model.PlaceType.Id);

                    // The check is case-sensitive, so the membership filter applies only to place
                    // types whose French name contains "Pourvoirie" exactly.
                    if (!string.IsNullOrEmpty(model.PlaceType.NameFr) && model.PlaceType.NameFr.Contains("Pourvoirie"))
                    {
                        result = result.Where(x => x.IsFpqMember == model.FpqMember);
                    }

                    if (model.ServiceType != ServicesTypesEnum.NONE)
                    {
                        result = result.Where(x => x.SubPlacesTypeId == model.SubPlaceType.Id);
                    }
                }

                if (model.Region != null && (model.Region.Id != Guid.Empty))
                {
                    result = result.Where(x => x.RegionId == model.Region.Id);
                }

                // Filter by specieId
                if (model.Specie != null && (model.Specie.Id != Guid.Empty))
                {
                    var request = _speciesPlacesDataTable.table.Where(x => x.SpeciesId == model.Specie.Id);

                    // Blocks until the species links for the chosen species are loaded, then keeps
                    // only the places they point to.
                    var speciesPlaces = AsyncHelpers.RunSync(() => request.ToListAsync());
                    var speciesPlaceIds = speciesPlaces.Select(x => x.PlaceId);
                    result = result.Where(x => speciesPlaceIds.Contains(x.Id));
                }

                //Filter by date
                if (model.Date.HasValue)
                {
                    // Both bounds are strict, so a rule whose start or end equals the chosen date
                    // does not open its zone.
                    var speciesZoneIdsRequest = _speciesZoneRulesDataTable.table
                        .Where(x => x.Start < model.Date && x.End > model.Date)
                        .Select(x => x.Zone_Id);


                    var zoneIds = AsyncHelpers.RunSync(() => speciesZoneIdsRequest.LoadAllAsync()).Distinct();
                    var placeIds = _zonePlacesDataService.GetByZoneIds(zoneIds.ToArray()).Select(x => x.PlaceId);

                    // With no zone open on that date, no place is kept.
                    result = result.Where(x => placeIds.Contains(x.Id));
                }

                if (model.HuntingWeapon != null && (model.HuntingWeapon.Id != Guid.Empty))
                {
                    // The chain runs from the weapon to its species zone rule ids, then to those
                    // rules' zone ids, and then to the places linked to those zones.
                    var speciesZoneRulesIds = _huntingWeaponSpeciesZoneRulesDataService.GetWithHuntingWeaponId(model.HuntingWeapon.Id).Select(x => x.SpeciesZoneRulesId);

                    var zoneIdsRequest = _speciesZoneRulesDataTable.table
                        .Where(x => speciesZoneRulesIds.Contains(x.Id))
                        .Select(x => x.Zone_Id);

                    var zoneIds = AsyncHelpers.RunSync(() => zoneIdsRequest.LoadAllAsync()).Distinct();
                    // Only zone ids that the zone service also returns are kept before their
                    // places are looked up.
                    var zones = _zoneDataService.GetZones().Where(x => zoneIds.Contains(x.Id)).ToList();
                    var placeIds = _zonePlacesDataService.GetByZoneIds(zones.Select(x => x.Id).ToArray()).Select(x => x.PlaceId);
                    result = result.Where(x => placeIds.Contains(x.Id));
                }

                if (model.Activity != null && (model.Activity.Id != Guid.Empty))
                {
                    // Selects the place ids linked to the chosen activity, and keeps only those
                    // places.
                    var request = _activitiesPlaces.table.Where(x => x.Activity_Id == model.Activity.Id).Select(x => x.Place_Id);

                    var placesIds = AsyncHelpers.RunSync(() => request.ToListAsync());
                    result = result.Where(x => placesIds.Contains(x.Id));
                }

                // Filter on proximity
                if (model.Proximity != null && model.Proximity.Distance > 0 && model.Position != null)
                {
                    var idsToKeep = new List<Guid>();
                    // The query is run here with the filters applied so far, before the search and
                    // paging, and each place's distance is checked in memory.
                    foreach (var place in AsyncHelpers.RunSync(() => result.ToListAsync()))
                    {
                        if (!string.IsNullOrEmpty(place.GpsCoordinate))
                        {
                            double lat;
                            double lon;
                            // The first comma-separated part is read as latitude and the second
                            // as longitude, using the invariant culture. A failed parse leaves 0,
                            // and a zero in either coordinate drops the place.
                            double.TryParse(place.GpsCoordinate.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat);
                            double.TryParse(place.GpsCoordinate.Split(',').ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out lon);
                            // The distance is divided by 1000 and rounded before the strict
                            // comparison. With Distance 5, a raw 4600 rounds to 5 and is dropped,
                            // while 4400 rounds to 4 and is kept. Math.Round rounds halves to
                            // even, so 2500 gives 2.
                            if (lat != 0 && lon != 0 && Convert.ToInt32(System.Math.Round(_geoLocService.CalculateDistanceFromTwoLocation(lat, lon, model.Position.Latitude, model.Position.Longitude) / 1000)) < model.Proximity.Distance)
                            {
                                idsToKeep.Add(place.Id);
                            }
                        }
                    }

                    // The in-memory decision is turned back into a query filter on the kept ids.
                    result = result.Where(x => idsToKeep.Contains(x.Id));
                }

                #endregion
            }

            #region Search

            // An empty query string skips the search. Otherwise it is lower-cased and matched as a
            // substring of the lower-cased French name, city or region string.
            if (searchQuery != string.Empty)
            {
                searchQuery = searchQuery.ToLower();
                result = result.Where(x => x.NameFr.ToLower().Contains(searchQuery) || x.City.ToLower().Contains(searchQuery) || x.RegionString.ToLower().Contains(searchQuery));
            }

            #endregion

            var places = PaginateResults(result, page);
            // The images for the whole page are loaded in one query rather than one per place.
            var images = GetImage(places.Select(x => x.Id).ToArray());
            var regions = GetRegions().ToList();

            foreach (var place in places)
            {
                //Set item distance from current position
                if (!string.IsNullOrEmpty(place.GpsCoordinate))
                {
                    double lat;
                    double lon;
                    double.TryParse(place.GpsCoordinate.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat);
                    double.TryParse(place.GpsCoordinate.Split(',').ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out lon);
                    if (lat != 0 && lon != 0)
                    {
                        // A place with no coordinates, or a zero coordinate, keeps whatever
                        // DistanceFrom it already had. Otherwise the distance from the current
                        // position is divided by 1000, rounded, and followed by the French suffix.
                        place.DistanceFrom = Math.Round(_geoLocService.CalculateDistanceFromCurrentLocation(lat, lon) / 1000) + " km de votre position";
                    }
                }

                // Starts from the regular placeholder and replaces it with the first image found
                // for the place, if any.
                place.MainImage = new PlaceImages { ImageRelativeUrl = _imageService.GetPlaceholderPath(PlaceholderType.Regular) };
                var image = images.FirstOrDefault(x => x.Place_Id == place.Id);
                if (image != null)
                {
                    place.MainImage = image;
                }

                // Set region
                place.RegionString = regions.SingleOrDefault(x => x.Id == place.RegionId)?.NameFr;
            }

            return places;
        }

        /// <summary>
        /// Returns every image row linked to the one place, loaded synchronously.
        /// </summary>
        public IEnumerable<PlaceImages> GetImage(Guid placeId)
        {
            var request = _placesImageDataTable.table.Where(x => x.Place_Id == placeId);
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        /// <summary>
        /// A place counts as a service when its type id equals the id of the place type whose
        /// French name matches the Display name of PlacesTypesEnum.Services. The method returns
        /// false when no type has that name, and SingleOrDefault throws if more than one does.
        /// </summary>
        public bool IsPlaceAService(Places place)
        {
            var servicesDisplayName = PlacesTypesEnum.Services.GetAttribute<DisplayAttribute>();
            var placeTypeId = place.PlacesTypeId;
            var service = GetPlacesTypes().SingleOrDefault(x => x.NameFr == servicesDisplayName?.Name);

            if (service == null)
            {
                return false;
            }

            return service.Id == placeTypeId;
        }

        public IEnumerable<PlaceImages> GetImage(Guid[] placeIds)
        {
            // An empty id array returns an empty list without querying. Duplicate ids are removed
            // before they go into the query.
            if (!placeIds.Any())
            {
                return new List<PlaceImages>();
            }

            var ids = placeIds.Distinct();
            var request = _placesImageDataTable.table.Where(x => ids.Contains(x.Place_Id));
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IEnumerable<SubPlacesTypes> GetSubPlacesTypes()
        {
            var request = _subPlacesTypesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        /// <summary>
        /// Regions are ordered by French name. That order also sets the order of the regions within
        /// the paged place list.
        /// </summary>
        public IEnumerable<Regions> GetRegions()
        {
            var regionRequest = _regionsDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => regionRequest.OrderBy(x => x.NameFr).LoadAllAsync());
        }

        public IEnumerable<PlacesTypes> GetPlacesTypes()
        {
            var placesTypesRequest = _placesTypesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => placesTypesRequest.LoadAllAsync());
        }

        /// <summary>
        /// Leaves out place types whose lower-cased French name contains "service" or "terre", and
        /// awaits the load instead of blocking.
        /// </summary>
        public async Task<IEnumerable<PlacesTypes>> GetPlacesTypesWithoutServicesAndPrivateLands()
        {
            var placesTypesRequest = _placesTypesDataTable.table.CreateQuery().Where(x => !x.NameFr.ToLower().Contains("service") && !x.NameFr.ToLower().Contains("terre"));
            return await placesTypesRequest.LoadAllAsync();
        }

        /// <summary>
        /// This method takes the parameter the page and the IQuery and returns 25 items 
        /// </summary>
        /// <param name="query">The query to be iterate through</param>
        /// <param name="page">Page number to display</param>
        /// <returns>Returns a collection of places by page of 25</returns>
        private IEnumerable<Places> PaginateResults(IMobileServiceTableQuery<Places> query, int page)
        {
            var placesLst = new List<Places>();
            query.Query.ToList().Any();

            var regions = GetRegions().ToList();

            var count = 0;

            foreach (var region in regions)
            {
                // The region filter and the sort are added to the query that is passed in, so the
                // region's places arrive already filtered, searched and sorted.
                var regionPlaces = AsyncHelpers.RunSync(() => query.Where(x => x.RegionId == region.Id).OrderBy(x => x.City).ThenBy(x => x.NameFr).ToListAsync());
                if (regionPlaces == null)
                {
                    break;
                }

                // A region is counted and skipped whole only when all its rows come before the
                // page, that is when the running count with this region's size stays within
                // 25*page.
                if (count + regionPlaces.Count <= (25 * page))
                {
                    count += regionPlaces.Count;
                    continue;
                }

                // Appends only a slice of the region's places that are already sorted by city and
                // then name. Skip is page*25 minus the places already counted in earlier regions
                // (none once the page has started), and Take tops the page up to 25. Example: page
                // 1, with 10 places before this region, skips 15.
                placesLst = placesLst.Concat(regionPlaces.Skip((page * 25) - count).Take(25 - placesLst.Count)).ToList();
                // The whole region size is added even when only part of it was taken, which keeps
                // the skip for later regions at zero or below.
                count += regionPlaces.Count;
                // The loop stops once the page holds 25 places, so regions after it are never
                // queried.
                if (placesLst.Count == 25)
                {
                    break;
                }
            }

            return placesLst;
        }
    }
}
