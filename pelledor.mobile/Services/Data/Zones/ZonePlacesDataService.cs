/*
 * Reads the zone-to-place link table in either direction, taking a set of zone ids or a set of
 * place ids and blocking until the local query returns every matching link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Data.Zones
{
    public class ZonePlacesDataService : IZonePlacesDataService
    {

        private readonly IDatabaseTable<ZonePlaces> _dataTable;

        public ZonePlacesDataService(DatabaseContext context)
        {
            _dataTable = context.GetTable<ZonePlaces>();
        }

        public IEnumerable<ZonePlaces> GetByZoneIds(Guid[] zoneIds)
        {
            // A zone linked to several places yields one row per link, so the result can hold more
            // rows than there are ids.
            var request = _dataTable.table
                .Where(x => zoneIds.Contains(x.ZoneId));
            return AsyncHelpers.RunSync(() => request.ToListAsync());
        }

        public IEnumerable<ZonePlaces> GetByPlaceIds(Guid[] placeIds)
        {
            // The same approach as GetByZoneIds but keyed on places; ids with no links add nothing
            // to the result.
            var request = _dataTable.table
                .Where(x => placeIds.Contains(x.PlaceId));
            return AsyncHelpers.RunSync(() => request.ToListAsync());
        }
    }
}
