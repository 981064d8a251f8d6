/*
 * Wraps the user-account endpoints of a service. Each method fills an email or user name into a
 * route template with string.Format, then hands the route and any body to the inherited Get, Post
 * or Put helper and awaits its result. The constructor passes ApiResources.SSO to the base class
 * along with the credentials and tenant.
 */
using Valvovia.Shared.Constants;
using Valvovia.Shared.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Valvovia.Shared.ApiClient
{
    public class UsersApiClient : ApiClientBase
    {
        /// <summary>
        /// The default tenant text equals the name of Tenant.valvovia.
        /// </summary>
        public UsersApiClient(Uri serviceHostAddress, Uri authorityHostAddress, string clientId, string secret, string tenant = "valvovia")
             : base(serviceHostAddress, authorityHostAddress, clientId, secret, ApiResources.SSO, tenant)
        {
        }

        static readonly string CreateRoute = "api/Users";
        static readonly string EditRoute = "api/Users/{0}";
        static readonly string ChangePasswordRoute = "api/Users/{0}/changepassword";
        static readonly string ResetPasswordRoute = "api/Users/{0}/resetpassword";
        static readonly string GetRoute = "api/Users/{0}?providerName={1}";
        static readonly string ChangeEmailRoute = "api/Users/{0}/changeemail";

        /// <summary>
        /// The result's payload is an untyped name-to-value dictionary.
        /// </summary>
        public async Task<HttpResultDto<Dictionary<string, object>>> GetInformations(string email, string providerName)
        {
            var route = string.Format(GetRoute, email, providerName);

            return await Get<Dictionary<string, object>>(route);
        }

        public async Task<HttpResult> CreateUser<T>(UserRegisterDto<T> data)
        {
            return await Post(CreateRoute, data);
        }

        /// <summary>
        /// The edit route is keyed by user name, while the password routes are keyed by email.
        /// </summary>
        public async Task<HttpResult> EditUser<T>(string userName, ProviderDto<T> data)
        {
            var route = string.Format(EditRoute, userName);
            return await Put(route, data);
        }

        public async Task<HttpResult> ChangePassword(string email, ChangePasswordDto data)
        {
            var route = string.Format(ChangePasswordRoute, email);
            return await Put(route, data);
        }

        public async Task<HttpResult> ResetPassword(string email, ResetPasswordDto data)
        {
            var route = string.Format(ResetPasswordRoute, email);
            return await Put(route, data);
        }

        public async Task<HttpResult> ChangeEmail(string userName, string newEmail)
        {
            var route = string.Format(ChangeEmailRoute, userName);
            // The bare new email string is sent as the request body, not wrapped in a DTO.
            return await Put(route, newEmail);
        }
    }
}
