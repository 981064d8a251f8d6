 /*
  * Contract for a link row that gives a place an accommodation type.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IPlaceAccomodationTypes
    {
        Guid PlaceId { get; set; }
        Guid AccommodationTypeId { get; set; }
    }
}
