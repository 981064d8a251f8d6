// Stands in for Android.Locations.Location: a position and its distance to another one on the WGS84 ellipsoid.
using System;

namespace Android.Locations
{
    public class Location
    {
        /// <summary>
        /// The provider is ignored here, whereas Android's Location keeps it as its Provider.
        /// </summary>
        public Location(string provider)
        {
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// Distance in metres along the ellipsoid, by Vincenty's inverse formula (1975).
        /// </summary>
        public float DistanceTo(Location dest)
        {
            const double a = 6378137.0;
            const double f = 1 / 298.257223563;
            const double b = a * (1 - f);

            var l = ToRadians(dest.Longitude - Longitude);
            var u1 = Math.Atan((1 - f) * Math.Tan(ToRadians(Latitude)));
            var u2 = Math.Atan((1 - f) * Math.Tan(ToRadians(dest.Latitude)));
            double sinU1 = Math.Sin(u1), cosU1 = Math.Cos(u1), sinU2 = Math.Sin(u2), cosU2 = Math.Cos(u2);

            var lambda = l;
            double sinSigma, cosSigma, sigma, cosSqAlpha, cos2SigmaM;
            for (var i = 0; ; i++)
            {
                double sinLambda = Math.Sin(lambda), cosLambda = Math.Cos(lambda);
                sinSigma = Math.Sqrt(Math.Pow(cosU2 * sinLambda, 2) + Math.Pow(cosU1 * sinU2 - sinU1 * cosU2 * cosLambda, 2));
                if (sinSigma == 0)
                    return 0;
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                var sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqAlpha = 1 - sinAlpha * sinAlpha;
                cos2SigmaM = cosSqAlpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
                var c = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
                var previousLambda = lambda;
                lambda = l + (1 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (Math.Abs(lambda - previousLambda) < 1e-12 || i == 20)
                    break;
            }

            var uSq = cosSqAlpha * (a * a - b * b) / (b * b);
            var bigA = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            var bigB = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            var deltaSigma = bigB * sinSigma * (cos2SigmaM + bigB / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - bigB / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

            return (float)(b * bigA * (sigma - deltaSigma));
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
