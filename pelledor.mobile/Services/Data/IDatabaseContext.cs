/*
 * Contract for the local database's lifecycle: initializing it, syncing it and resetting it.
 */
using System.Threading.Tasks;

namespace pelledor.mobile.Services.Data
{
    public interface IDatabaseContext
    {
        void ResetDatabase();
        Task Initialize();
        Task Sync();
    }
}
