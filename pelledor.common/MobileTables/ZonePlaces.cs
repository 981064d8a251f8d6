/*
 * Link row that joins one zone to one place by their Guid ids.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class ZonePlaces : Entity, IZonePlaces
    {
        public Guid ZoneId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
