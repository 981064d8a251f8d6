/*
 * Link row that joins one accommodation type to one place by their Guid ids.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class PlaceAccomodationTypes : Entity, IPlaceAccomodationTypes
    {
        public Guid AccommodationTypeId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
