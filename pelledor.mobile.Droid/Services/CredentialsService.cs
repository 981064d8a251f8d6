/*
 * Stores login tokens in a single Xamarin.Auth account saved under the App.APP_NAME service and
 * reads them back. Each property access looks up the account again in the store, so values reflect
 * the latest save or delete. TokenValid checks the stored expiry against the local clock.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Auth;
using Xamarin.Forms;
using pelledor.mobile.Services.Credentials;

namespace pelledor.mobile.Droid.Services
{
    public class CredentialsService : ICredentialsService
    {
        private Account Account => AccountStore.Create(Forms.Context).FindAccountsForService(App.APP_NAME).FirstOrDefault();

        /// <summary>
        /// Username and IdentityToken return an empty string when there is no account or no such
        /// key, while AccessToken and RefreshToken return null when there is no account.
        /// </summary>
        public string Username => Account != null && Account.Properties.ContainsKey("Username") ? Account?.Properties["Username"] : string.Empty;

        public string AccessToken => Account?.Properties["AccessToken"];

        public string RefreshToken => Account?.Properties["RefreshToken"];

        public string IdentityToken => Account != null && Account.Properties.ContainsKey("IdentityToken") ? Account?.Properties["IdentityToken"] : string.Empty;

        public void SaveToken(AccessTokenDto accessToken)
        {
            // Clearing first leaves exactly one account for the service after the save.
            DeleteCredentials();

            var account = new Account();

            account.Properties.Remove("IdentityToken");
            account.Properties.Add("IdentityToken", accessToken.IdentityToken);

            account.Properties.Remove("AccessToken");
            account.Properties.Add("AccessToken", accessToken.Token);

            account.Properties.Remove("ExpireDate");
            // TokenValid reads this value with the format MM/dd/yyyy HH:mm:ss, so any other format
            // makes it report the token as invalid.
            account.Properties.Add("ExpireDate", accessToken.Expiration);

            account.Properties.Remove("RefreshToken");
            account.Properties.Add("RefreshToken", accessToken.RefreshToken);

            account.Properties.Remove("Username");
            account.Properties.Add("Username", accessToken.Username);


            AccountStore.Create().Save(account, App.APP_NAME);
        }

        public void DeleteCredentials()
        {
            foreach (var account in AccountStore.Create(Forms.Context).FindAccountsForService(App.APP_NAME).ToList())
            {
                AccountStore.Create(Forms.Context).Delete(account, App.APP_NAME);
            }
        }

        public bool TokenValid()
        {
            if (Account != null && Account.Properties.ContainsKey("ExpireDate") && Account.Properties.ContainsKey("AccessToken"))
            {
                // If parsing fails, expireDate stays DateTime.MinValue, so the token counts as
                // expired.
                DateTime.TryParseExact(Account.Properties["ExpireDate"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime expireDate);

                return expireDate > DateTime.Now;
            }

            return false;
        }
    }
}
