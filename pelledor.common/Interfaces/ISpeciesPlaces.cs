 /*
  * Contract for a link row that joins a species to a place.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface ISpeciesPlaces
    {
        Guid SpeciesId { get; set; }
        Guid PlaceId { get; set; }
    }
}
