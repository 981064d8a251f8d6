// Stands in for Innovative.SolarCalculator's SolarTimes: sunrise and sunset of a calendar day at a
// place, from NOAA's general solar position equations.
using System;

namespace Innovative.SolarCalculator
{
    public class SolarTimes
    {
        /// <summary>
        /// Zenith of the sun's centre at sunrise and sunset: 90 degrees plus the atmospheric
        /// refraction and the radius of the solar disc.
        /// </summary>
        private const double SunriseZenith = 90.833;

        /// <summary>
        /// The date is read as local time when its kind is not UTC; the times are those of its
        /// calendar day, returned in local time.
        /// </summary>
        public SolarTimes(DateTime forDate, double latitude, double longitude)
        {
            var instant = forDate.ToUniversalTime();
            var daysInYear = DateTime.IsLeapYear(instant.Year) ? 366 : 365;

            // Fractional year, in radians.
            var gamma = 2 * Math.PI / daysInYear * (instant.DayOfYear - 1 + (instant.TimeOfDay.TotalHours - 12) / 24);

            // Equation of time, in minutes, and solar declination, in radians.
            var equationOfTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(gamma) - 0.032077 * Math.Sin(gamma)
                                           - 0.014615 * Math.Cos(2 * gamma) - 0.040849 * Math.Sin(2 * gamma));
            var declination = 0.006918 - 0.399912 * Math.Cos(gamma) + 0.070257 * Math.Sin(gamma)
                              - 0.006758 * Math.Cos(2 * gamma) + 0.000907 * Math.Sin(2 * gamma)
                              - 0.002697 * Math.Cos(3 * gamma) + 0.00148 * Math.Sin(3 * gamma);

            // Hour angle of sunrise, in degrees.
            var latitudeRadians = ToRadians(latitude);
            var hourAngle = ToDegrees(Math.Acos(Math.Cos(ToRadians(SunriseZenith)) / (Math.Cos(latitudeRadians) * Math.Cos(declination))
                                                - Math.Tan(latitudeRadians) * Math.Tan(declination)));

            // The equations give minutes from the UTC midnight that starts the calendar day,
            // with the longitude positive to the east.
            var dayStart = new DateTime(forDate.Year, forDate.Month, forDate.Day, 0, 0, 0, DateTimeKind.Utc);
            Sunrise = dayStart.AddMinutes(720 - 4 * (longitude + hourAngle) - equationOfTime).ToLocalTime();
            Sunset = dayStart.AddMinutes(720 - 4 * (longitude - hourAngle) - equationOfTime).ToLocalTime();
        }

        public DateTime Sunrise { get; }

        public DateTime Sunset { get; }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }
    }
}
