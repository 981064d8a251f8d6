/*
 * Base for typed API clients: derived classes call the protected Get, Post and Put with a route
 * relative to the service host. Post and Put both go through Send, which serializes the body as
 * UTF-8 JSON, while Get reads its body with Newtonsoft.Json. All three build a fresh HttpClient
 * through CreateHttpClient and dispose it when the call ends, so no client, token or connection is
 * shared between calls. Results carry the status code, and Get also carries the data.
 */
using IdentityModel.Client;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Valvovia.Shared.Dtos;

namespace Valvovia.Shared.ApiClient
{
    /// <summary>
    /// Sends JSON requests to an API host. Each call first gets a client-credentials token for the
    /// resource from the authority, and every request carries the tenant in the Tenant header.
    /// </summary>
    public abstract class ApiClientBase
    {
        private readonly Uri _serviceHostAddress;
        private readonly Uri _authorityHostAddress;
        private readonly string _clientId;
        private readonly string _secret;
        private readonly string _resource;
        private readonly string _tenant;

        protected ApiClientBase(Uri serviceHostAddress, Uri authorityHostAddress, string clientId, string secret, string resource, string tenant)
        {
            _serviceHostAddress = serviceHostAddress;
            _authorityHostAddress = authorityHostAddress;
            _clientId = clientId;
            _secret = secret;
            _resource = resource;
            _tenant = tenant;
        }

        /// <summary>
        /// Data is only read when the status is a success.
        /// </summary>
        protected async Task<HttpResultDto<T>> Get<T>(string route)
        {
            // The client lives only for this call, and its token request adds one round trip to
            // the authority before the GET is sent.
            using (var client = await CreateHttpClient())
            {
                var response = await client.GetAsync(route);

                // Status is recorded for every outcome, so callers check it before trusting Data.
                var result = new HttpResultDto<T> { Status = response.StatusCode };

                if (response.IsSuccessStatusCode)
                {
                    // On a non-success status the body is never read, and Data keeps default(T),
                    // which is null for reference types.
                    result.Data = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }

                return result;
            }
        }

        protected async Task<HttpResult> Post<T>(string route, T data)
        {
            return await Send(HttpMethod.Post, route, data);
        }

        protected async Task<HttpResult> Put<T>(string route, T data)
        {
            return await Send(HttpMethod.Put, route, data);
        }

        private async Task<HttpResult> Send<T>(HttpMethod method, string route, T data)
        {
            using (var client = await CreateHttpClient())
            {
                // A relative route such as "users/me" resolves against the BaseAddress set in
                // CreateHttpClient.
                var request = new HttpRequestMessage(method, route)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json")
                };

                var response = await client.SendAsync(request);

                // The response body is not read here, so a Post or Put returns no data.
                return new HttpResult { Status = response.StatusCode };
            }
        }

        private async Task<HttpClient> CreateHttpClient()
        {
            var client = new HttpClient { BaseAddress = _serviceHostAddress };

            // The token endpoint is the authority path plus /connect/token. Trimming a trailing
            // slash first keeps an authority that ends in a slash from producing a double slash.
            var tokenResponse = await client.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = _authorityHostAddress.ToString().TrimEnd('/') + "/connect/token",
                ClientId = _clientId,
                ClientSecret = _secret,
                Scope = _resource
            });

            client.SetBearerToken(tokenResponse.AccessToken);
            // The Accept header asks the host for JSON, which is the format Get deserializes.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("Tenant", _tenant);

            return client;
        }
    }
}
