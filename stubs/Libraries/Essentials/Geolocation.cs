// Stands in for Xamarin.Essentials' Geolocation: the device's last fix is DEVICE_LOCATION
// ("latitude,longitude" in degrees), or none when it is not set.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync()
        {
            var position = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
            if (string.IsNullOrEmpty(position))
            {
                return Task.FromResult<Location>(null);
            }

            var coordinates = position.Split(',');
            return Task.FromResult(new Location(
                double.Parse(coordinates[0], CultureInfo.InvariantCulture),
                double.Parse(coordinates[1], CultureInfo.InvariantCulture)));
        }
    }
}
