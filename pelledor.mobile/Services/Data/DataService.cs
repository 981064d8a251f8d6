/*
 * Reads the app's reference tables (species-zone rules, rule types, recipes, place types, videos,
 * regions) from local sync tables that the DatabaseContext hands out. Each read blocks on the
 * async query through AsyncHelpers.RunSync, so callers get plain lists. Listing places is passed
 * to the places data service, while a single place is looked up directly in the Places table. An
 * HttpClient for the remote API is built lazily against the base address and carries the
 * credentials service's access token when that token is valid.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Extensions;
using IdentityModel.Client;

namespace pelledor.mobile.Services.Data
{
    public class DataService : IDataService
    {
        /// <summary>
        /// The other endpoint constants are absolute addresses, but the token path is relative, so
        /// it only resolves against this base address.
        /// </summary>
        public const string BASE_URL = "https://api.hunting-data.example";
        public const string GET_TOKEN_URL = "/token";
        public const string GET_DATA_URL = "https://api.hunting-data.example/api/data/getdata";
        public const string GET_VERSION_URL = "https://api.hunting-data.example/api/data/getversion";
        public const string POST_REGISTER_URL = "https://api.hunting-data.example/api/account/register";

        
        private readonly ICredentialsService _credentialsService;
        private readonly IDatabaseTable<PlacesTypes> _placeTypesDataTable;
        private readonly IDatabaseTable<Recipes> _recipesDataTable;
        private readonly IDatabaseTable<Regions> _regionsDataTable;
        private readonly IDatabaseTable<Videos> _videosDataTable;
        private readonly IPlacesDataService _placesDataService;
        private readonly IDatabaseTable<SpeciesZoneRules> _speciesZoneRulesDataTable;
        /// <summary>
        /// Stays null until EnsureHttpClientIsReady creates it, which is why the field is not
        /// readonly.
        /// </summary>
        private HttpClient _httpClient;

        private readonly IDatabaseTable<Places> _placesDataTable;
        private readonly IDatabaseTable<RulesTypes> _rulesTypesDataTable;


        /// <summary>
        /// Every table handle is fetched once here and reused by the query methods, so building the
        /// service does not touch the network.
        /// </summary>
        public DataService(DatabaseContext context, IPlacesDataService placesDataService, ICredentialsService credentialsService)
        {
            _recipesDataTable = context.GetTable<Recipes>();
            _placesDataTable = context.GetTable<Places>();
            _placeTypesDataTable = context.GetTable<PlacesTypes>();
            _speciesZoneRulesDataTable = context.GetTable<SpeciesZoneRules>();
            _regionsDataTable = context.GetTable<Regions>();
            _videosDataTable = context.GetTable<Videos>();
            _placesDataService = placesDataService;
            _rulesTypesDataTable = context.GetTable<RulesTypes>();

            _credentialsService = credentialsService;
        }

        public IList<SpeciesZoneRules> GetSpeciesZoneRulesList()
        {
            // The query has no filter, so every stored row is loaded, and RunSync holds the
            // calling thread until the load finishes.
            var request = _speciesZoneRulesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IList<RulesTypes> GetRulesTypeList()
        {
            var request = _rulesTypesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IList<Recipes> GetRecipesList()
        {
            var request = _recipesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IList<Places> GetPlacesList(bool withPictures = false)
        {
           // The list comes entirely from the places data service; the local Places table is used
           // here only by PlaceDetails.
           return _placesDataService.GetPlaces().ToList();
        }
        
        public IList<PlacesTypes> GetPlaceTypesList()
        {
            var request = _placeTypesDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IList<Videos> GetVideosList()
        {
            var request = _videosDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public IList<Regions> GetRegionsList()
        {
            var request = _regionsDataTable.table.CreateQuery();
            return AsyncHelpers.RunSync(() => request.LoadAllAsync());
        }

        public Places PlaceDetails(Guid id)
        {
            // The id filter is part of the query sent to the local store, so at most the matching
            // rows are read.
            var request = _placesDataTable.table.Where(x => x.Id == id);

            // FirstOrDefault gives null when no place has this id, and callers must handle that.
            return AsyncHelpers.RunSync(() => request.ToListAsync()).FirstOrDefault();
        }
        
        private void EnsureHttpClientIsReady()
        {
            // The token check runs only when the client is first created. A token that becomes
            // valid later is not added to an existing client.
            if (_httpClient == null)
            {
                _httpClient = new HttpClient {BaseAddress = new Uri(BASE_URL)};

                // When the token is not valid, the client is still created, just without a bearer
                // header.
                if(_credentialsService.TokenValid())
                {
                    _httpClient.SetBearerToken(_credentialsService.AccessToken);
                }
            }
        }
    }
}
