// Stands in for the Azure Mobile Apps SQLite store's table definition.
namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    public static class MobileServiceSQLiteStoreExtensions
    {
        /// <summary>
        /// Declares the table for T; InitializeAsync creates it.
        /// </summary>
        public static void DefineTable<T>(this MobileServiceSQLiteStore store)
        {
            store.DefineTable(typeof(T));
        }
    }
}
