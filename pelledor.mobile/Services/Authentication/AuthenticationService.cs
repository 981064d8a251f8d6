/*
 * Runs an OpenID Connect authorization-code sign-in against the authority that RegisterService
 * also uses. Login only builds the authorize address. The caller shows that address, waits for the
 * redirect to REDIRECT_URL and passes it to ProcessResponse. ProcessResponse exchanges the code
 * for tokens at the token endpoint, reads the preferred user name from the userinfo endpoint, and
 * saves the tokens and the name through the credentials service. A failure at any step returns a
 * result holding the generic error string and saves nothing. LogoutUri reads the identity token
 * saved by that last step.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel;
using IdentityModel.Client;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Credentials;

namespace pelledor.mobile.Services.Authentication
{
    /// <summary>
    /// Signs the user in with an authorization code from the authority, then keeps the tokens and
    /// the user name through the credentials service.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        public static string AUTHORITY_URL => RegisterService.AUTHORITY_URL;
        public static string USER_API_ENDPOINT => RegisterService.USER_API_ENDPOINT;
        /// <summary>
        /// Not an http(s) address, so the web view stops on it and the caller reads the code from it.
        /// </summary>
        public const string REDIRECT_URL = "pelledormobile://signin-callback";

        /// <summary>
        /// offline_access asks the authority for a refresh token, which ProcessResponse saves with
        /// the other tokens.
        /// </summary>
        private const string SCOPE = "openid profile email offline_access";

        private readonly ICredentialsService _credentialsService;

        public AuthenticationService(ICredentialsService credentialsService)
        {
            _credentialsService = credentialsService;
        }

        /// <summary>
        /// Rebuilt on each read from the saved identity token, passed as the id_token_hint, with
        /// REDIRECT_URL as the address to return to after sign-out.
        /// </summary>
        public string LogoutUri => new RequestUrl(AUTHORITY_URL + "/connect/endsession")
            .CreateEndSessionUrl(_credentialsService.IdentityToken, REDIRECT_URL);

        public Task<string> Login()
        {
            // The last argument is the state, a new Guid in "N" form (32 hex digits, no dashes)
            // for each call.
            var url = new RequestUrl(AUTHORITY_URL + "/connect/authorize").CreateAuthorizeUrl(
                Valvovia.Shared.Constants.Clients.ZONE_CHASSE,
                OidcConstants.ResponseTypes.Code,
                SCOPE,
                REDIRECT_URL,
                Guid.NewGuid().ToString("N"));

            // Nothing is awaited, so the returned task is already complete.
            return Task.FromResult(url);
        }

        public async Task<ServiceResult<string>> ProcessResponse(string url)
        {
            var result = new ServiceResult<string>();
            // AuthorizeResponse reads the code, or an error, from the query of the redirect
            // address.
            var response = new AuthorizeResponse(url);

            // An error reply or a redirect without a code ends here, before any network call.
            if (response.IsError || string.IsNullOrEmpty(response.Code))
            {
                result.AddError(Strings.Error_Occured);
                return result;
            }

            // One client serves both the token request and the userinfo request, and it is
            // disposed after both.
            using (var http = new HttpClient())
            {
                var tokenClient = new TokenClient(http, new TokenClientOptions
                {
                    Address = AUTHORITY_URL + "/connect/token",
                    ClientId = Valvovia.Shared.Constants.Clients.ZONE_CHASSE,
                    ClientSecret = "<client-secret>"
                });

                // The redirect address must match the one sent in the authorize request, or the
                // authority refuses the exchange.
                var tokenResponse = await tokenClient.RequestAuthorizationCodeTokenAsync(response.Code, REDIRECT_URL);

                if (tokenResponse.IsError)
                {
                    result.AddError(Strings.Error_Occured);
                    return result;
                }

                // The new access token authorizes this request.
                var userInfo = await http.GetUserInfoAsync(new UserInfoRequest
                {
                    Address = AUTHORITY_URL + "/connect/userinfo",
                    Token = tokenResponse.AccessToken
                });

                if (userInfo.IsError)
                {
                    result.AddError(Strings.Error_Occured);
                    return result;
                }

                // If the preferred_username claim is absent, this is null, and that null is both
                // returned and saved as the user name.
                result.Data = userInfo.TryGet(JwtClaimTypes.PreferredUserName);

                // The expiry is written in the form CredentialsService.TokenValid parses.
                _credentialsService.SaveToken(new AccessTokenDto
                {
                    Token = tokenResponse.AccessToken,
                    RefreshToken = tokenResponse.RefreshToken,
                    IdentityToken = tokenResponse.IdentityToken,
                    Expiration = DateTime.Now.AddSeconds(tokenResponse.ExpiresIn).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                    Username = result.Data
                });
            }

            return result;
        }
    }
}
