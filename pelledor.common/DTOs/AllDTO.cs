/*
 * Gathers all the lookup and content collections into one object, one list per kind of record, so
 * a whole data set can be passed or serialized as a single unit. The constructor fills each of the
 * twenty-five lists with an empty list. A consumer can therefore add to or enumerate any of them
 * without a null check, and a collection that no one fills still comes out as empty rather than
 * null.
 */
using System.Collections.Generic;

namespace pelledor.common.DTOs
{
    public class AllDTO
    {
        public List<SpeciesDTO> Species { get; set; }
        public List<PlaceDTO> Places { get; set; }
        public List<SpeciesPlacesDTO> SpeciesPlaces { get; set; }
        public List<AccommodationTypeDTO> AccommodationTypes { get; set; }
        public List<ActivityDTO> Activities { get; set; }
        public List<CountryDTO> Countries { get; set; }
        public List<SpeciesImageDTO> SpeciesImages { get; set; }
        public List<PlacesImageDTO> PlacesImages { get; set; }
        public List<OutfitterTypeDTO> OutfitterTypes { get; set; }
        public List<PackagesTypeDTO> PackagesTypes { get; set; }
        public List<PlacesTypeDTO> PlacesTypes { get; set; }
        public List<ProvinceDTO> Provinces { get; set; }
        public List<RegionDTO> Regions { get; set; }
        public List<SpeciesTypeDTO> SpeciesTypes { get; set; }
        public List<SubPlacesTypeDTO> SubPlacesTypes { get; set; }
        public List<ZoneDTO> Zones { get; set; }
        public List<ZoneTypeDTO> ZoneTypes { get; set; }
        public List<SpeciesZoneRulesDTO> SpeciesZoneRules { get; set; }
        public List<RecipeDTO> Recipes { get; set; }
        public List<HuntingWeaponDto> HuntingWeapons { get; set; }
        public List<RulesDTO> Rules { get; set; }
        public List<RulesTypeDTO> RulesTypes { get; set; }
        public List<UrlTitleDTO> UrlTitles { get; set; }
        public List<HuntTipsDTO> HuntTips { get; set; }
        /// <summary>
        /// Each entry pairs one weapon id with one species zone rule id, so this many-to-many link
        /// travels as flat id rows rather than nested objects.
        /// </summary>
        public List<HuntingWeaponSpeciesZoneRulesDto> HuntingWeaponSpeciesZoneRules { get; set; }

        /// <summary>
        /// No property has an initializer, so this constructor is the only place the lists get
        /// created; a list left out here would stay null.
        /// </summary>
        public AllDTO()
        {
            Rules = new List<RulesDTO>();
            RulesTypes = new List<RulesTypeDTO>();
            UrlTitles = new List<UrlTitleDTO>();
            HuntTips = new List<HuntTipsDTO>();
            Species = new List<SpeciesDTO>();
            Places = new List<PlaceDTO>();
            SpeciesPlaces = new List<SpeciesPlacesDTO>();
            AccommodationTypes = new List<AccommodationTypeDTO>();
            Activities = new List<ActivityDTO>();
            Countries = new List<CountryDTO>();
            SpeciesImages = new List<SpeciesImageDTO>();
            PlacesImages = new List<PlacesImageDTO>();
            OutfitterTypes = new List<OutfitterTypeDTO>();
            PackagesTypes = new List<PackagesTypeDTO>();
            PlacesTypes = new List<PlacesTypeDTO>();
            Provinces = new List<ProvinceDTO>();
            Regions = new List<RegionDTO>();
            SpeciesTypes = new List<SpeciesTypeDTO>();
            SubPlacesTypes = new List<SubPlacesTypeDTO>();
            Zones = new List<ZoneDTO>();
            ZoneTypes = new List<ZoneTypeDTO>();
            SpeciesZoneRules = new List<SpeciesZoneRulesDTO>();
            Recipes = new List<RecipeDTO>();
            HuntingWeapons = new List<HuntingWeaponDto>();
            HuntingWeaponSpeciesZoneRules = new List<HuntingWeaponSpeciesZoneRulesDto>();
        }
    }
}
