 /*
  * Contract for a link row that joins a zone to a place.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IZonePlaces
    {
        Guid ZoneId { get; set; }

        Guid PlaceId { get; set; }
    }
}
