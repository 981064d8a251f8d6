// Stands in for the Azure Mobile Apps client's pull options.
namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public class PullOptions
    {
        /// <summary>
        /// Rows asked of the backend per page.
        /// </summary>
        public int MaxPageSize { get; set; }
    }
}
