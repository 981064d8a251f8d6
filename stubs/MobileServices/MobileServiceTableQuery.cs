// Stands in for the Azure Mobile Apps client's table query: the rows are read from the local store
// when the query runs and the expressions are applied to them in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Microsoft.WindowsAzure.MobileServices
{
    internal class MobileServiceTableQuery<T> : IMobileServiceTableQuery<T>
    {
        private readonly IEnumerable<T> _rows;

        /// <summary>
        /// rows is deferred: it reads the table each time it is enumerated.
        /// </summary>
        public MobileServiceTableQuery(IEnumerable<T> rows)
        {
            _rows = rows;
        }

        public IQueryable<T> Query => _rows.AsQueryable();

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var test = predicate.Compile();
            return new MobileServiceTableQuery<T>(_rows.Where(row => Matches(test, row)));
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            return new MobileServiceTableQuery<T>(_rows.OrderBy(keySelector.Compile()));
        }

        public IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            return new MobileServiceTableQuery<T>(_rows.OrderByDescending(keySelector.Compile()));
        }

        public IMobileServiceTableQuery<T> ThenBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            return new MobileServiceTableQuery<T>(((IOrderedEnumerable<T>)_rows).ThenBy(keySelector.Compile()));
        }

        public IMobileServiceTableQuery<TResult> Select<TResult>(Expression<Func<T, TResult>> selector)
        {
            return new MobileServiceTableQuery<TResult>(_rows.Select(selector.Compile()));
        }

        public IMobileServiceTableQuery<T> Skip(int count)
        {
            return new MobileServiceTableQuery<T>(_rows.Skip(count));
        }

        public IMobileServiceTableQuery<T> Take(int count)
        {
            return new MobileServiceTableQuery<T>(_rows.Take(count));
        }

        public Task<List<T>> ToListAsync()
        {
            return Task.FromResult(_rows.ToList());
        }

        public Task<IEnumerable<T>> ToEnumerableAsync()
        {
            return Task.FromResult<IEnumerable<T>>(_rows.ToList());
        }

        /// <summary>
        /// A predicate that throws, e.g. on a null column, is no match, as NULL is in SQL.
        /// </summary>
        private static bool Matches(Func<T, bool> test, T row)
        {
            try
            {
                return test(row);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
