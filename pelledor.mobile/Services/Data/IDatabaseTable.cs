/*
 * Gives typed access to one offline sync table of the Azure Mobile Apps client, for an Entity
 * type.
 */
using Microsoft.WindowsAzure.MobileServices.Sync;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data
{
    public interface IDatabaseTable<T> where T : Entity
    {
        IMobileServiceSyncTable<T> table { get; }
    }
}
