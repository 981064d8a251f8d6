/*
 * Declares batch lookups of ZonePlaces records from arrays of place ids or zone ids.
 */
using pelledor.common.MobileTables;
using System;
using System.Collections.Generic;

namespace pelledor.mobile.Services.Data.Zones
{
    public interface IZonePlacesDataService
    {
        IEnumerable<ZonePlaces> GetByPlaceIds(Guid[] placeIds);
        IEnumerable<ZonePlaces> GetByZoneIds(Guid[] zoneIds);
    }
}
