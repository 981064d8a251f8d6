// Stands in for the Azure Mobile Apps client's sync context: opens the local store and pushes the
// queued local writes to the backend.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public class MobileServiceSyncContext
    {
        private readonly MobileServiceClient _client;

        internal MobileServiceSyncContext(MobileServiceClient client)
        {
            _client = client;
        }

        internal MobileServiceSQLiteStore Store { get; private set; }

        public Task InitializeAsync(MobileServiceSQLiteStore store)
        {
            store.Initialize();
            Store = store;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the queued writes in order and drops each one the backend accepts. The ones that
        /// fail stay queued and are listed by the MobileServicePushFailedException thrown at the end.
        /// </summary>
        public async Task PushAsync()
        {
            var errors = new List<MobileServiceTableOperationError>();
            foreach (var operation in Store.ReadOperations())
            {
                try
                {
                    switch (operation.Kind)
                    {
                        case "insert":
                            await _client.SendAsync(HttpMethod.Post, "tables/" + operation.TableName, operation.Item);
                            break;
                        case "update":
                            await _client.SendAsync(new HttpMethod("PATCH"), "tables/" + operation.TableName + "/" + operation.ItemId, operation.Item);
                            break;
                        case "delete":
                            await _client.SendAsync(HttpMethod.Delete, "tables/" + operation.TableName + "/" + operation.ItemId, null);
                            break;
                    }

                    Store.RemoveOperation(operation.Sequence);
                }
                catch (HttpRequestException e)
                {
                    errors.Add(new MobileServiceTableOperationError(operation.Kind, operation.TableName, operation.ItemId, e.Message));
                }
            }

            if (errors.Count > 0)
            {
                throw new MobileServicePushFailedException(new MobileServicePushCompletionResult(errors));
            }
        }
    }
}
