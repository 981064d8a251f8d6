 /*
  * Contract for a place record that holds most of its details as free text. This covers names and
  * about text in two languages, web and social links, contact and address fields, and descriptive
  * strings about hunting, fishing, access and prices. Two flags record memberships, and six Guids
  * tie the place to its type, subtype, country, province, region and package type.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IPlaces 
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string AboutUsFr { get; set; }
        string AboutUsEn { get; set; }
        string Website { get; set; }
        string Twitter { get; set; }
        string Accomodation { get; set; }
        string OutfitterSiteId { get; set; }
        string HuntTypes { get; set; }
        /// <summary>
        /// The coordinates are a single string here, unlike the separate double Latitude and
        /// Longitude on zones.
        /// </summary>
        string GpsCoordinate { get; set; }
        string FishSpecies { get; set; }
        string HuntSpecies { get; set; }
        string WaterPlace { get; set; }
        string Localization { get; set; }
        string Access { get; set; }
        string Facebook { get; set; }
        string DistanceFrom { get; set; }
        string OpenPeriod { get; set; }
        /// <summary>
        /// RegionString is text held beside the RegionId Guid below, and the contract does not
        /// relate the two.
        /// </summary>
        string RegionString { get; set; }
        string Tarification { get; set; }
        string Contact { get; set; }
        string Email { get; set; }
        string PackageList { get; set; }
        string MainPhoneNumber { get; set; }
        string SecondaryPhoneNumber { get; set; }
        string AmenitiesAndServices { get; set; }
        string Fax { get; set; }
        string AddressLineOne { get; set; }
        string AddressLineTwo { get; set; }
        string City { get; set; }
        string PostalCode { get; set; }
        string TarificationDetails { get; set; }
        bool IsFdcpMember { get; set; }
        bool IsFpqMember { get; set; }
        string AcceptedVenisons { get; set; }

        Guid PlacesTypeId { get; set; }
        Guid CountryId { get; set; }
        Guid ProvinceId { get; set; }
        Guid SubPlacesTypeId { get; set; }
        Guid RegionId { get; set; }
        Guid PackagesTypeId { get; set; }

    }
}
