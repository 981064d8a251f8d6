// Stands in for Xamarin.Essentials' Geocoding: reverse geocoding finds the locality
// DEVICE_LOCALITY, or nothing when it is not set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Geocoding
    {
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude)
        {
            var locality = Environment.GetEnvironmentVariable("DEVICE_LOCALITY");
            if (string.IsNullOrEmpty(locality))
            {
                return Task.FromResult(Enumerable.Empty<Placemark>());
            }

            IEnumerable<Placemark> placemarks = new[] { new Placemark { Locality = locality } };
            return Task.FromResult(placemarks);
        }
    }
}
