// Stands in for Xamarin.Auth.AccountStore: accounts per service, kept in a file in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.Content;

namespace Xamarin.Auth
{
    public class AccountStore
    {
        private const string FileName = "accounts.json";

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        public static AccountStore Create(Context context)
        {
            return new AccountStore();
        }

        /// <summary>
        /// Reads the file at every call, so a change made through another store is seen.
        /// </summary>
        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            return Read().TryGetValue(serviceId, out var accounts) ? accounts : new List<Account>();
        }

        /// <summary>
        /// An account replaces the one of the same user name for that service.
        /// </summary>
        public void Save(Account account, string serviceId)
        {
            var services = Read();
            if (!services.TryGetValue(serviceId, out var accounts))
                services[serviceId] = accounts = new List<Account>();
            accounts.RemoveAll(a => a.Username == account.Username);
            accounts.Add(account);
            Write(services);
        }

        public void Delete(Account account, string serviceId)
        {
            var services = Read();
            if (services.TryGetValue(serviceId, out var accounts) && accounts.RemoveAll(a => a.Username == account.Username) > 0)
                Write(services);
        }

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileName);

        private static Dictionary<string, List<Account>> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, List<Account>>>(File.ReadAllText(FilePath))
                : new Dictionary<string, List<Account>>();
        }

        private static void Write(Dictionary<string, List<Account>> services)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(services));
        }
    }
}
