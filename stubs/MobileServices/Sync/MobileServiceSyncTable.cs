// Stands in for the Azure Mobile Apps client's sync table: reads and writes the local store,
// queues local writes for push and pulls the backend's rows into the store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Newtonsoft.Json;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    internal class MobileServiceSyncTable<T> : IMobileServiceSyncTable<T>
    {
        private readonly MobileServiceClient _client;

        public MobileServiceSyncTable(MobileServiceClient client)
        {
            _client = client;
        }

        private MobileServiceSQLiteStore Store => _client.SyncContext.Store;

        /// <summary>
        /// Fetches every page of the backend's table, deleted rows included, until a short page,
        /// and writes each row to the store; a row marked deleted is removed. The whole table is
        /// pulled each time: queryId and query are not used.
        /// </summary>
        public async Task PullAsync(string queryId, IMobileServiceTableQuery<T> query, PullOptions pullOptions)
        {
            var top = pullOptions.MaxPageSize;
            for (var skip = 0; ; skip += top)
            {
                var json = await _client.SendAsync(HttpMethod.Get, "tables/" + typeof(T).Name + "?$skip=" + skip + "&$top=" + top + "&__includeDeleted=true", null);
                var rows = JsonConvert.DeserializeObject<List<T>>(json);
                Store.Merge(rows);
                if (rows.Count < top)
                {
                    break;
                }
            }
        }

        public Task InsertAsync(T instance)
        {
            Store.Write("INSERT", instance);
            Store.Enqueue("insert", typeof(T).Name, MobileServiceSQLiteStore.IdOf(instance), JsonConvert.SerializeObject(instance));
            return Task.CompletedTask;
        }

        public Task UpdateAsync(T instance)
        {
            Store.Write("INSERT OR REPLACE", instance);
            Store.Enqueue("update", typeof(T).Name, MobileServiceSQLiteStore.IdOf(instance), JsonConvert.SerializeObject(instance));
            return Task.CompletedTask;
        }

        public Task DeleteAsync(T instance)
        {
            Store.Delete(instance);
            Store.Enqueue("delete", typeof(T).Name, MobileServiceSQLiteStore.IdOf(instance), null);
            return Task.CompletedTask;
        }

        public Task<T> LookupAsync(string id)
        {
            return Task.FromResult(Store.Read<T>().FirstOrDefault(row => string.Equals(MobileServiceSQLiteStore.IdOf(row), id, StringComparison.OrdinalIgnoreCase)));
        }

        public IMobileServiceTableQuery<T> CreateQuery()
        {
            return new MobileServiceTableQuery<T>(Rows());
        }

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            return CreateQuery().Where(predicate);
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            return CreateQuery().OrderBy(keySelector);
        }

        public Task<List<T>> ToListAsync()
        {
            return CreateQuery().ToListAsync();
        }

        public Task<IEnumerable<T>> ToEnumerableAsync()
        {
            return CreateQuery().ToEnumerableAsync();
        }

        /// <summary>
        /// Deferred: the table is read when a query runs, not when it is built.
        /// </summary>
        private IEnumerable<T> Rows()
        {
            foreach (var row in Store.Read<T>())
            {
                yield return row;
            }
        }
    }
}
