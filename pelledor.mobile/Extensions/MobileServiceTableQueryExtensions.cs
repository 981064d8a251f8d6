using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

namespace pelledor.mobile.Extensions
{
    public static class MobileServiceTableQueryExtensions
    {
        /// <summary>
        /// Reads every row of the query, one page of pageSize rows at a time, until a page comes
        /// back short.
        /// </summary>
        public static async Task<List<T>> LoadAllAsync<T>(this IMobileServiceTableQuery<T> query, int pageSize = 1000)
        {
            var results = new List<T>();

            while (true)
            {
                var page = await query.Skip(results.Count).Take(pageSize).ToListAsync();
                results.AddRange(page);

                if (page.Count < pageSize)
                {
                    return results;
                }
            }
        }
    }
}
