/*
 * Carries the descriptive fields of a place, mostly as free-form strings. It also holds the ids of
 * the place's type, location and package, and lists of ids for its related activities, species,
 * images, zones, outfitter types and accommodation types. Only PlacesTypeId is a required Guid.
 * The other single references are nullable, so a place may have no province, country, subtype,
 * region or package.
 */
using System;
using System.Collections.Generic;

namespace pelledor.common.DTOs
{
    public class PlaceDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string AboutUsFr { get; set; }
        public string AboutUsEn { get; set; }
        public string Website { get; set; }
        public string Twitter { get; set; }
        public string Accomodation { get; set; }
        public string OutfitterSiteId { get; set; }
        public string HuntTypes { get; set; }
        public string GpsCoordinate { get; set; }
        public string FishSpecies { get; set; }
        public string HuntSpecies { get; set; }
        public string WaterPlace { get; set; }
        public string Localization { get; set; }
        public string Access { get; set; }
        public string Facebook { get; set; }
        public string DistanceFrom { get; set; }
        public string OpenPeriod { get; set; }
        public string RegionString { get; set; }
        public string Tarification { get; set; }
        public string Contact { get; set; }
        public string Email { get; set; }
        public string PackageList { get; set; }
        public string MainPhoneNumber { get; set; }
        public string SecondaryPhoneNumber { get; set; }
        public string AmenitiesAndServices { get; set; }
        public string Fax { get; set; }
        public string AddressLineOne { get; set; }
        public string AddressLineTwo { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string TarificationDetails { get; set; }
        public bool IsFdcpMember { get; set; }
        public bool IsFpqMember { get; set; }
        public string ImageUrl { get; set; }
        public string AcceptedVenisons { get; set; }
        public Guid PlacesTypeId { get; set; }
        /// <summary>
        /// Null here means no province is linked; the same holds for CountryId, SubPlacesTypeId,
        /// RegionId and PackagesTypeId below.
        /// </summary>
        public Guid? ProvinceId { get; set; }
        public Guid? CountryId { get; set; }
        public Guid? SubPlacesTypeId { get; set; }
        public Guid? RegionId { get; set; }
        public Guid? PackagesTypeId { get; set; }
        /// <summary>
        /// These lists hold ids only, not the related objects, so each many-to-many link is carried
        /// as a flat list of Guids.
        /// </summary>
        public List<Guid> ActivitieIds { get; set; }
        public List<Guid> SpeciesIds { get; set; }
        public List<Guid> ImageIds { get; set; }
        public List<Guid> ZoneIds { get; set; }
        public List<Guid> OutfitterTypeIds { get; set; }
        public List<Guid> AccommodationTypeIds { get; set; }
        /// <summary>
        /// Unlike ImageIds, this list holds strings rather than Guids.
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// Every list starts empty so callers can add ids directly, while the scalar fields keep
        /// their default values.
        /// </summary>
        public PlaceDTO()
        {
            ActivitieIds = new List<Guid>();
            SpeciesIds = new List<Guid>();
            ImageIds = new List<Guid>();
            ZoneIds = new List<Guid>();
            OutfitterTypeIds = new List<Guid>();
            AccommodationTypeIds = new List<Guid>();
            Images = new List<string>();
        }
    }
}
