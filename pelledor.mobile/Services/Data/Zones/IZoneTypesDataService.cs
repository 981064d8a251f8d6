/*
 * Declares one parameterless query returning a sequence of ZoneTypes.
 */
using pelledor.common.MobileTables;
using System.Collections.Generic;

namespace pelledor.mobile.Services.Data.Zones
{
    public interface IZoneTypesDataService
    {
        IEnumerable<ZoneTypes> GetZoneTypes();
    }
}
