/*
 * Wraps the MobileServiceClient offline sync table for one entity type T, giving a pull from the
 * server plus local create, read, update and delete. The `table` property is captured once in the
 * constructor, while the item methods ask the client for the sync table again on each call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Microsoft.WindowsAzure.MobileServices;

namespace pelledor.mobile.Services.Data
{
    public class DatabaseTable<T> : IDatabaseTable<T> where T : Entity
    {
        readonly MobileServiceClient client;

        public DatabaseTable(MobileServiceClient client)
        {
            this.client = client;

            table = client.GetSyncTable<T>();
        }

        public IMobileServiceSyncTable<T> table { get; }

        public async Task PullAsync()
        {
            // The query id built from the type name gives each entity type its own incremental
            // pull position. MaxPageSize caps each page at 999 records.
            await table.PullAsync("sync_" + typeof(T).Name, client.GetSyncTable<T>().CreateQuery(), new PullOptions { MaxPageSize = 999 });
        }

        public async Task<T> CreateItemAsync(T item)
        {
            // Returns the same instance it was given, after the insert has been written to the
            // local store.
            await this.client.GetSyncTable<T>().InsertAsync(item);
            return item;
        }

        public async Task DeleteItemAsync(T item)
        {
            await this.client.GetSyncTable<T>().DeleteAsync(item);
        }

        public async Task<ICollection<T>> ReadAllItemsAsync()
        {
            return await this.client.GetSyncTable<T>().CreateQuery().LoadAllAsync(1000);
        }

        public async Task<T> ReadItemAsync(string id)
        {
            return await this.client.GetSyncTable<T>().LookupAsync(id);
        }

        public async Task<T> UpdateItemAsync(T item)
        {
            await this.client.GetSyncTable<T>().UpdateAsync(item);
            // Like CreateItemAsync, this hands back the caller's own object rather than a reloaded
            // copy.
            return item;
        }
    }
}
