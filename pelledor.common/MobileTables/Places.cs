/*
 * Stored place row holding most of PlaceDTO's descriptive string and flag fields, plus a MainImage
 * object. Unlike PlaceDTO, every reference id here is a non-nullable Guid. The id lists are
 * absent, and those relations appear instead as separate link rows such as ActivityPlaces,
 * ZonePlaces, SpeciesPlaces, OutfitterTypePlaces and PlaceAccomodationTypes.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Places : Entity, IPlaces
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
        public string AcceptedVenisons { get; set; }
        /// <summary>
        /// These ids cannot be null, so moving values from PlaceDTO's nullable ids needs a value
        /// chosen for each one that is missing.
        /// </summary>
        public Guid PlacesTypeId { get; set; }
        public Guid CountryId { get; set; }
        public Guid ProvinceId { get; set; }
        public Guid SubPlacesTypeId { get; set; }
        public Guid RegionId { get; set; }
        public Guid PackagesTypeId { get; set; }
        /// <summary>
        /// Held as a full PlaceImages object, not an id; no image id column appears on this row.
        /// </summary>
        public PlaceImages MainImage { get; set; }
    }
}
