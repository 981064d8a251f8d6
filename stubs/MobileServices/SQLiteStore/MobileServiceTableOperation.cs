// Stands in for the Azure Mobile Apps SQLite store's queue of local writes: one queued write.
namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    internal class MobileServiceTableOperation
    {
        public long Sequence { get; set; }

        public string TableName { get; set; }

        public string ItemId { get; set; }

        /// <summary>
        /// insert, update or delete.
        /// </summary>
        public string Kind { get; set; }

        /// <summary>
        /// The row as JSON; null for a delete.
        /// </summary>
        public string Item { get; set; }
    }
}
