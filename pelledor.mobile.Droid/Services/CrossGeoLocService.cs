/*
 * Measures distances in meters with Android Location.DistanceTo, either from a given point to
 * App.CurrentLocation or between two given points.
 */
using pelledor.mobile.Services.Interfaces;
using Android.Locations;

namespace pelledor.mobile.Droid.Services
{
    public class CrossGeoLocService : ICrossGeoLocService
    {
        public double CalculateDistanceFromCurrentLocation(double lat, double lon)
        {
            try
            {
                // The provider strings only label the Location objects and do not affect the
                // distance.
                var loc = new Location("target location");
                loc.Latitude = lat;
                loc.Longitude = lon;
                var currloc = new Location("device location");
                currloc.Latitude = App.CurrentLocation.Latitude;
                currloc.Longitude = App.CurrentLocation.Longitude;
                return loc.DistanceTo(currloc);
            }
            catch
            {
                // Any exception while building or measuring, for example while reading
                // App.CurrentLocation, returns 0, the same value as for identical points.
                return 0;
            }
        }


        public double CalculateDistanceFromTwoLocation(double lat1, double lon1, double lat2, double lon2)
        {
            try
            {
                var loc1 = new Location("target1");
                loc1.Latitude = lat1;
                loc1.Longitude = lon1;
                var loc2 = new Location("target2");
                loc2.Latitude = lat2;
                loc2.Longitude = lon2;
                return loc1.DistanceTo(loc2);
            }
            catch
            {
                return 0;
            }
        }
    }
}
