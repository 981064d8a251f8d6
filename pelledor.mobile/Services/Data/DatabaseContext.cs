/*
 * Sets up a mobile service client and a SQLite offline store, defines a local table for each
 * Entity subclass, and syncs by pushing local changes and then pulling each table. GetTable, and
 * so every pull, throws until Initialize has set the client. ResetDatabase clears the client and
 * copies the bundled database into place, so the next Initialize starts over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using SQLite;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.FileAccess;

namespace pelledor.mobile.Services.Data
{
    public class DatabaseContext : IDatabaseContext
    {
        private readonly IFileAccess _fileAccess;

        public DatabaseContext(IFileAccess fileAccess)
        {
            _fileAccess = fileAccess;
        }

        private MobileServiceClient _client;
        private MobileServiceSQLiteStore _store;

        public SQLiteConnection Connection
        {
            // Each read opens its own connection, which the caller must dispose; with
            // storeDateTimeAsTicks false, DateTime values are stored as text rather than ticks.
            get { return new SQLiteConnection(Constants.LocalDatabase, storeDateTimeAsTicks: false); }
        }

        public void ResetDatabase()
        {
            // The next Initialize sets up a new client and store on the bundled copy.
            _client = null;
            SwitchToOriginDatabase();
        }

        public async Task Initialize()
        {
            if (_client != null)
            {
                return;
            }

            InitServiceClient();
            InitSQLiteStore();

            var entityTypesInAssembly = GetEntityTypes();

            // Register entities type in SQLLite Store
            foreach (var type in entityTypesInAssembly)
            {
                // DefineTable<T> needs a compile-time type, so reflection closes it over each
                // entity type; every table must be defined before the sync context is initialized
                // below.
                typeof(MobileServiceSQLiteStoreExtensions)
                    .GetMethod("DefineTable", new[] { typeof(MobileServiceSQLiteStore) })
                    .MakeGenericMethod(type)
                    .Invoke(null, new object[] { _store });
            }

            await _client.SyncContext.InitializeAsync(_store);
        }

        public async Task Sync()
        {
            // Pushing first sends pending local edits before the pulls refresh each table.
            await PushToRemote();
            await GetRemoteData();
        }

        public void InitServiceClient()
        {
            _client = new MobileServiceClient(
                Environment.GetEnvironmentVariable("PELLEDOR_BACKEND_URL") ?? "https://app-backend.example",
                new HttpClientHandler()
            );
        }

        public void InitSQLiteStore()
        {
            _store = new MobileServiceSQLiteStore("localstore.db");
        }

        private IEnumerable<Type> GetEntityTypes()
        {
            // Scans only the assembly that declares Entity; IsSubclassOf leaves out Entity itself
            // but takes every descendant, abstract ones included.
            return typeof(Entity).Assembly.GetTypes()
                        .Where(t =>
                            t.IsSubclassOf(typeof(Entity)));
        }

        public void SwitchToOriginDatabase()
        {
            if (File.Exists(Constants.LocalDatabase))
            {
                File.Delete(Constants.LocalDatabase);
            }
            
            _fileAccess.CopyFileFromResources("localstore_origin.db", Constants.LocalDatabase);
        }

        private async Task PushToRemote()
        {
            try
            {
                // A push failure is caught here and not rethrown, so Sync still goes on to pull.
                await _client.SyncContext.PushAsync();
            }
            catch (MobileServicePushFailedException pushEx)
            {
                if (pushEx.PushResult != null)
                {
                    foreach (var error in pushEx.PushResult.Errors)
                    {
                    }
                }
            }
        }

        private async Task GetRemoteData()
        {
            var entityTypes = GetEntityTypes();
            
            foreach(var type in entityTypes)
            {
                // GetTable<T> and PullAsync are reached by reflection because the entity type is
                // only known at run time; the returned object is the table for that entity.
                object table = typeof(DatabaseContext).GetMethod("GetTable", Type.EmptyTypes)
                   .MakeGenericMethod(type).Invoke(this, null);
                
                try
                {
                    // A TimeoutException from the pull is logged and skipped, so later tables
                    // still pull; other exceptions propagate out of Sync.
                    await (Task)table.GetType().GetMethod("PullAsync").Invoke(table, null);
                }
                catch (TimeoutException e)
                {
                    Console.WriteLine("PullAsync [" + type.Name + "] TimeoutException: " + e.Message);
                }
            }
        }

        public IDatabaseTable<T> GetTable<T>() where T : Entity
        {
            if (_client == null)
            {
                throw new NullReferenceException("DatabaseContext, AzureMobileServiceClient can't be NULL");
            }

            return new DatabaseTable<T>(_client);
        }
    }
}
