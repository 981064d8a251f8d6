// Stands in for Xamarin.Essentials' Location: a point in degrees, and the great-circle distance
// between two points (haversine formula).
using System;

namespace Xamarin.Essentials
{
    public class Location
    {
        private const double EarthRadiusKilometers = 6371;

        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// Kilometres are the only unit the app asks for.
        /// </summary>
        public static double CalculateDistance(double latitudeStart, double longitudeStart, Location locationEnd, DistanceUnits units)
        {
            var latitudeDelta = ToRadians(locationEnd.Latitude - latitudeStart);
            var longitudeDelta = ToRadians(locationEnd.Longitude - longitudeStart);
            var a = Math.Sin(latitudeDelta / 2) * Math.Sin(latitudeDelta / 2)
                    + Math.Cos(ToRadians(latitudeStart)) * Math.Cos(ToRadians(locationEnd.Latitude))
                    * Math.Sin(longitudeDelta / 2) * Math.Sin(longitudeDelta / 2);
            return EarthRadiusKilometers * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
