/*
 * Holds constants for Earth's rotation, with the rate derived from the sidereal day.
 */
namespace AltAzEngine
{
    static class AstronomyConstants
    {
        public const double SiderealDayInSeconds = 86164.0989;
        /// <summary>
        /// Gives 360 / 86164.0989, about 0.0041781 degrees per second.
        /// </summary>
        public const double EarthRotationRateDegreesPerSecond = (360.0 / SiderealDayInSeconds);
    }
}
