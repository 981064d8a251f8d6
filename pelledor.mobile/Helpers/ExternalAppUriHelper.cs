using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace pelledor.mobile.Helpers
{
    /// <summary>
    /// Hands a place over to the device's map and phone apps.
    /// </summary>
    public static class ExternalAppUriHelper
    {
        /// <summary>
        /// gps is "latitude,longitude" with invariant-culture decimals. Without it, or without its
        /// second part, the map app searches for the address instead.
        /// </summary>
        public static async Task LaunchMapAppAsync(string name, string address, string gps)
        {
            if (string.IsNullOrEmpty(gps) || !gps.Contains(","))
            {
                await Launcher.OpenAsync("geo:0,0?q=" + Uri.EscapeDataString(address));
                return;
            }

            var coordinates = gps.Split(',');
            var latitude = double.Parse(coordinates[0], CultureInfo.InvariantCulture);
            var longitude = double.Parse(coordinates[1], CultureInfo.InvariantCulture);

            await Map.OpenAsync(latitude, longitude, new MapLaunchOptions { Name = name });
        }

        public static void LaunchPhoneDialer(string number)
        {
            PhoneDialer.Open(number);
        }
    }
}
