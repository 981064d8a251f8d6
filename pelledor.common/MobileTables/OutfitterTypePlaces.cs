/*
 * Link row that joins one outfitter type to one place by their Guid ids.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class OutfitterTypePlaces : Entity, IOutfitterTypePlaces
    {
        public Guid OutfitterTypeId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
