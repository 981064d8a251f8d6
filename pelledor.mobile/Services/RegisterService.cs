/*
 * Creates and deletes user accounts on a user API, authorizing each call with a client-credentials
 * token from the identity authority. Both base addresses come from environment variables with
 * fixed defaults and are parsed into URIs when an instance is built. Each public method gets its
 * own authorized HttpClient from CreateHttpClient and sends one request. It then turns the status
 * code into a ServiceResult that carries a localized error message on failure.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using pelledor.mobile.Models;
using IdentityModel.Client;
using Valvovia.Shared.Dtos;
using Valvovia.Shared.Constants;
using Newtonsoft.Json;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Interfaces;

namespace pelledor.mobile.Services
{
    public class RegisterService : IRegisterService
    {
        public static string AUTHORITY_URL => Environment.GetEnvironmentVariable("PELLEDOR_AUTHORITY_URL") ?? "https://identity.example";
        public static string USER_API_ENDPOINT => Environment.GetEnvironmentVariable("PELLEDOR_USER_API_URL") ?? "https://identity-api.example";

        /// <summary>
        /// Field initializers run per instance, so an environment change after construction isn't
        /// seen; a malformed value throws UriFormatException on construction.
        /// </summary>
        private readonly Uri _authorityUri = new Uri(AUTHORITY_URL);
        private readonly Uri _userEndpointUri = new Uri(USER_API_ENDPOINT);
        private readonly Uri _userApiEndpointUri = new Uri(USER_API_ENDPOINT + "/api/users");
        private readonly Uri _tokenEndpointUri = new Uri(AUTHORITY_URL + "/connect/token");

        public async Task<ServiceResult<string>> Register(string email, string password, string firstName, string lastName,
                                                    DateTime? birthdate, Town town, string phone, bool acceptNewsletter)
        {
            // Creation and last-login dates both get today's local date at midnight.
            var today = DateTime.Today;

            // A town whose Code is 0 is sent as an empty string instead of its name.
            var userInfo = new UserDto()
            {
                Email = email,
                FirstName = firstName,
                LastName = lastName,
                BirthDate = birthdate,
                Town = town.Code == 0 ? "" : town.Name,
                PhoneNumber = phone,
                AcceptNewsletter = acceptNewsletter,
                CreatedDate = today,
                LastLoginDate = today
            };

            // The email doubles as the user name, and the profile travels inside a provider block
            // under a fixed provider key.
            var userRegisterDto = new UserRegisterDto<UserDto>
            {
                UserName = email,
                Password = password,
                Provider = new ProviderDto<UserDto>
                {
                    Infos = userInfo,
                    Key = ProvidersName.ZONE_CHASSE
                }
            };

            string json = JsonConvert.SerializeObject(userRegisterDto);

            using (var client = await CreateHttpClient())
            {
                client.BaseAddress = _userEndpointUri;

                // The full absolute URI is posted, so the BaseAddress set above doesn't change the
                // target.
                var url = _userApiEndpointUri.ToString();

                var response = await client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));

                var result = new ServiceResult<string>
                {
                    Data = response.ToString()
                };

                // 409 Conflict means the account exists; any other status but 200, e.g. 201 or
                // 500, adds the generic error.
                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    result.AddError(Strings.Error_Account_Already_Exists);
                }
                else if (response.StatusCode != HttpStatusCode.OK)
                {
                    result.AddError(Strings.Error_Occured);
                }

                return result;
            }
        }

        public async Task<ServiceResult<string>> DeleteUserAccount(string userName)
        {
            using (var client = await CreateHttpClient())
            {
                client.BaseAddress = _userEndpointUri;


                // For user name 'joe', the request goes to the users endpoint followed by '/joe'.
                var url = $"{_userApiEndpointUri}/{userName}";

                var response = await client.DeleteAsync(url);

                var result = new ServiceResult<string>
                {
                    Data = response.ToString()
                };

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    result.AddError(Strings.Error_Occured);
                }

                return result;
            }
        }

        private async Task<HttpClient> CreateHttpClient()
        {
            var tokenClient = new TokenClient(new HttpClient(), new TokenClientOptions { Address = _tokenEndpointUri.ToString(), ClientId = Valvovia.Shared.Constants.Clients.ZONE_CHASSE, ClientSecret = "<client-secret>" });

            // A new token is requested on every CreateHttpClient call, scoped to the SSO API
            // resource.
            var tokenResponse = await tokenClient.RequestClientCredentialsTokenAsync(ApiResources.SSO);

            // The returned client accepts JSON and carries the token as a Bearer header; the
            // caller disposes it, as both methods do with using.
            var http = new HttpClient
            {
                DefaultRequestHeaders =
                {
                    Accept = { new MediaTypeWithQualityHeaderValue("application/json") }
                }
            };

            http.SetBearerToken(tokenResponse.AccessToken);

            return http;
        }
    }
}
