/*
 * Contract for place queries: map entries for chosen place types, and filtered, searched and paged
 * place lists. It also covers a place's images and the lookup lists of sub place types, regions
 * and place types.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Places;

namespace pelledor.mobile.Services.Data.PlacesAndActivites
{
    public interface IPlacesDataService
    {
        /// <summary>
        /// Takes the ids of the chosen place types and returns map models, not Places rows.
        /// </summary>
        Task<IEnumerable<PlacesMapModel>> GetAllPlacesByPlaceTypesForMap(IEnumerable<Guid> placeTypesIds);
        /// <summary>
        /// Called with no argument, the places are not filtered and the search is empty.
        /// </summary>
        IEnumerable<Places> GetPlaces(FilterModel model = null, string searchQuery = "", int page = 1);
        IEnumerable<PlaceImages> GetImage(Guid placeId);
        IEnumerable<SubPlacesTypes> GetSubPlacesTypes();
        IEnumerable<Regions> GetRegions();
        IEnumerable<PlacesTypes> GetPlacesTypes();
        Task<IEnumerable<PlacesTypes>> GetPlacesTypesWithoutServicesAndPrivateLands();
    }
}
