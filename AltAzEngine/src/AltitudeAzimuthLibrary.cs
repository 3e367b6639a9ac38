using System;

namespace AltAzEngine
{
    static class AltitudeAzimuthLibrary

    {
        /// <summary>
        /// Provides the speed at which to adjust the rotator for a given azimuth to keep the angle to the north constant.
        /// </summary>
        /// <param name="latitudeInDegrees">The latitude of the observation in degrees.</param>
        /// <param name="azimuthInDegrees">The azimuth of the telescope in degrees.</param>
        /// <param name="altitudeInDegrees">The altitude of the telescope in degrees.</param>
        internal static double RotationRate(double latitudeInDegrees, double azimuthInDegrees, double altitudeInDegrees)
        {
            // Cos(altitude) is zero at the zenith, so the rate grows without bound as altitude
            // nears 90 degrees. Units are degrees per second because the Earth rotation constant
            // is.
            return AstronomyConstants.EarthRotationRateDegreesPerSecond * Math.Cos(latitudeInDegrees.ToRadians())*Math.Cos(azimuthInDegrees.ToRadians())/Math.Cos(altitudeInDegrees.ToRadians());
        }
        /// <summary>
        /// Converts horizon coordinates to declination in degrees, with azimuth measured from
        /// north. Asin keeps the result within -90 to 90.
        /// </summary>
        internal static double Declination(double latitudeInDegrees, double azimuthInDegrees, double altitudeInDegrees)
        {
            double latitudeInRadians = latitudeInDegrees.ToRadians();
            double azimuthInRadians = azimuthInDegrees.ToRadians();
            double altitudeInRadians = altitudeInDegrees.ToRadians();
            double declination = Math.Sin(altitudeInRadians) * Math.Sin(latitudeInRadians) + Math.Cos(altitudeInRadians) * Math.Cos(azimuthInRadians) * Math.Cos(latitudeInRadians);
            return Math.Asin(declination).ToDegrees();
        }
        /// <summary>
        /// Returns the hour angle in degrees in the range -180 to 180. Atan2 keeps the quadrant
        /// that a plain Atan would lose.
        /// </summary>
        internal static double HourAngle(double latitudeInDegrees, double azimuthInDegrees, double altitudeInDegrees)
        {
            double latitudeInRadians = latitudeInDegrees.ToRadians();
            double azimuthInRadians = azimuthInDegrees.ToRadians();
            double altitudeInRadians = altitudeInDegrees.ToRadians();
            double y = -1.0 * Math.Cos(altitudeInRadians) * Math.Sin(azimuthInRadians);
            double x = Math.Sin(altitudeInRadians) * Math.Cos(latitudeInRadians) - Math.Cos(altitudeInRadians) * Math.Cos(azimuthInRadians) * Math.Sin(latitudeInRadians);
            return Math.Atan2(y, x).ToDegrees();
        }
        /// <summary>
        /// Goes from alt-az to equatorial and then computes the parallactic angle from hour angle,
        /// declination and latitude. The result is in degrees, -180 to 180.
        /// </summary>
        internal static double FindParallacticAngle(double latitudeInDegrees, double azimuthInDegrees, double altitudeInDegrees)
        {
            double declination = Declination(latitudeInDegrees, azimuthInDegrees, altitudeInDegrees);
            double hourAngle = HourAngle(latitudeInDegrees, azimuthInDegrees, altitudeInDegrees);

            double decRadians = declination.ToRadians();
            double HARadians = hourAngle.ToRadians();
            double latRadians = latitudeInDegrees.ToRadians();
            double y = -1.0 * Math.Cos(latRadians) * Math.Sin(HARadians);
            double x = Math.Sin(latRadians) * Math.Cos(decRadians) - Math.Cos(latRadians) * Math.Cos(HARadians) * Math.Sin(decRadians);
            // Atan2 stays defined when x is zero. At the pole both arguments approach zero and the
            // angle becomes unstable.
            return Math.Atan2(y, x).ToDegrees();
        }
    }
}
