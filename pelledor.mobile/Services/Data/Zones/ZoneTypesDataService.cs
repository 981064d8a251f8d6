/*
 * Returns every zone type from the local table, sorted by French name, and blocks until the query
 * completes.
 */
using System.Collections.Generic;
using pelledor.common.MobileTables;
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Data.Zones
{
    public class ZoneTypesDataService : IZoneTypesDataService
    {
        private readonly IDatabaseTable<ZoneTypes> _dataTable;

        public ZoneTypesDataService(DatabaseContext context)
        {
            _dataTable = context.GetTable<ZoneTypes>();
        }

        public IEnumerable<ZoneTypes> GetZoneTypes()
        {
            var request = _dataTable.table.OrderBy(x => x.NameFr);

            // RunSync holds the calling thread until the list is built, and callers receive it
            // already sorted.
            return AsyncHelpers.RunSync(() => request.ToListAsync());
        }
    }
}
