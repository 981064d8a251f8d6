 /*
  * Contract for a link row that joins an outfitter type to a place.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IOutfitterTypePlaces
    {
        Guid OutfitterTypeId { get; set; }
        Guid PlaceId { get; set; }
    }
}
