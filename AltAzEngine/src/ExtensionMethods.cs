using System;

namespace AltAzEngine
{
    static class ExtensionMethods
    {
        /// <summary>
        /// Converts the provided value into radians. Assumes the provided value is degrees.
        /// </summary>
        internal static double ToRadians(this double value)
        {
            // Example: 90 degrees gives PI/2, about 1.5708.
            return value * Math.PI / (180);
        }
        internal static double ToDegrees(this double value)
        {
            return value * 180.0 / Math.PI;
        }
    }
}
