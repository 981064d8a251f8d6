// Stands in for the Azure Mobile Apps client's sync table: a table kept in the local store.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public interface IMobileServiceSyncTable<T>
    {
        Task PullAsync(string queryId, IMobileServiceTableQuery<T> query, PullOptions pullOptions);

        Task InsertAsync(T instance);

        Task UpdateAsync(T instance);

        Task DeleteAsync(T instance);

        Task<T> LookupAsync(string id);

        IMobileServiceTableQuery<T> CreateQuery();

        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);

        Task<List<T>> ToListAsync();

        Task<IEnumerable<T>> ToEnumerableAsync();
    }
}
