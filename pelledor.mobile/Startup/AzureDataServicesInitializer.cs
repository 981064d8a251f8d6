/*
 * Starts the data layer: on first launch the bundled database is restored before Initialize, and
 * SyncWithRemote later pushes and pulls through the same context.
 */
using System.Threading.Tasks;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Plugins;

namespace pelledor.mobile.Startup
{
    public class AzureDataServicesInitializer
    {
        private readonly IDatabaseContext _context;
        private readonly ISettingsProvider _settingsProvider;
      
        public AzureDataServicesInitializer(IDatabaseContext context, ISettingsProvider settingsProvider)
        {
            _context = context;
            _settingsProvider = settingsProvider;
        }

        public async Task InitializeAllServicesAsync()
        {
            // Refresh local SQLite Database on first launch
            if (_settingsProvider.IsFirstLaunch)
            {
                // Reset must come before Initialize because it clears the client, so Initialize
                // rebuilds on the fresh copy instead of returning early.
                _context.ResetDatabase();
            }

            await _context.Initialize();
        }

        public async Task SyncWithRemote()
        {
            await _context.Sync();
        }
       
    }
}
