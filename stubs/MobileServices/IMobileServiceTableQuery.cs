// Stands in for the Azure Mobile Apps client's table query: the LINQ-like members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Microsoft.WindowsAzure.MobileServices
{
    /// <summary>
    /// The library's interface also has ThenByDescending, IncludeTotalCount and WithParameters,
    /// which this stub lacks.
    /// </summary>
    public interface IMobileServiceTableQuery<T>
    {
        IQueryable<T> Query { get; }

        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> ThenBy<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<TResult> Select<TResult>(Expression<Func<T, TResult>> selector);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        Task<List<T>> ToListAsync();

        Task<IEnumerable<T>> ToEnumerableAsync();
    }
}
