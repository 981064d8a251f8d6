// Stands in for the Azure Mobile Apps client: the backend address, its HTTP client and the sync context.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Sync;

namespace Microsoft.WindowsAzure.MobileServices
{
    public class MobileServiceClient
    {
        private readonly string _url;
        private readonly HttpClient _httpClient;

        public MobileServiceClient(string url, HttpMessageHandler handler)
        {
            _url = url.TrimEnd('/');
            _httpClient = new HttpClient(handler);
            SyncContext = new MobileServiceSyncContext(this);
        }

        public MobileServiceSyncContext SyncContext { get; }

        public IMobileServiceSyncTable<T> GetSyncTable<T>()
        {
            return new MobileServiceSyncTable<T>(this);
        }

        /// <summary>
        /// Sends a request to the backend, path relative to its address, and returns the body.
        /// Throws HttpRequestException when the backend cannot be reached or answers an error.
        /// </summary>
        internal async Task<string> SendAsync(HttpMethod method, string path, string json)
        {
            var request = new HttpRequestMessage(method, _url + "/" + path);
            if (json != null)
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            }

            using (var response = await _httpClient.SendAsync(request))
            {
                var body = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                return body;
            }
        }
    }
}
