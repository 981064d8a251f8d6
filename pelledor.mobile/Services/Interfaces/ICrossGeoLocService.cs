namespace pelledor.mobile.Services.Interfaces
{
    public interface ICrossGeoLocService
    {
        /// <summary>
        /// Unlike the two-location overload, this relies on the device's current position.
        /// </summary>
        double CalculateDistanceFromCurrentLocation(double lat, double lon);

        /// <summary>
        /// Calculates and returns the distance between two locations as a double
        /// </summary>
        double CalculateDistanceFromTwoLocation(double lat1, double lon1, double lat2, double lon2);
    }
}
