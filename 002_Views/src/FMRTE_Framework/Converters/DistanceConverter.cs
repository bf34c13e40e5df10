namespace FMRTE_Framework.Converters
{
    using System;
    using GarsaNia.Managers;
    using FMRTE_Framework.Settings;

    /// <summary>
    /// Converts the Distance from/to yard to meters.
    /// </summary>
    internal class DistanceConverter
    {
        /// <summary>
        /// Constant meter conversion.
        /// </summary>
        public static double OneYardEqlMeters = 0.9144;

        #region Private Methods

        /// <summary>
        /// Convert yards to meters.
        /// </summary>
        /// <param name="pound">Value to be converted.</param>
        /// <returns>Converted value.</returns>
        public static int yardsToMeters(byte pound)
        {
            // Example: 100 yards times 0.9144 is 91.44, which rounds to 91 meters.
            double convert = pound * OneYardEqlMeters;

            int toRetVal = (int)Math.Round(convert);
            return toRetVal;
        }

        /// <summary>
        /// Convert meters to yards.
        /// </summary>
        /// <param name="euro">Value to be converted.</param>
        /// <returns>Converted value.</returns>
        internal static int metersToYards(int euro)
        {
            // Example: 91 meters divided by 0.9144 is about 99.52, which rounds to 100 yards, so
            // the 100-yard value above comes back unchanged.
            double convert = euro / OneYardEqlMeters;

            int toRetVal = (int)Math.Round(convert);
            return toRetVal;
        }

        #endregion // Private Methods

        #region Public Methods

        /// <summary>
        /// Converts a game distance (yards) to the chosen distance unit.
        /// </summary>
        /// <param name="val">Value to be converted.</param>
        /// <returns>Chosen distance value.</returns>
        public static int ConvertToUsedDistance(byte val)
        {
            int retval;
            // Any Distance setting other than Meters passes the yard value through unchanged.
            if (FMRTESettings.Config.Distance == EnumDistance.Meters)
            {
                retval = yardsToMeters(val);
            }
            else
            {
                retval = val;
            }
            return retval;
        }

        /// <summary>
        /// Converts from the chosen distance unit to the game distance (yards).
        /// </summary>
        /// <param name="val">Value to be converted.</param>
        /// <returns>Yards value.</returns>
        public static int ConvertToGameDistance(byte val)
        {
            int retVal;
            if (FMRTESettings.Config.Distance == EnumDistance.Meters)
            {
                // The input is a byte, so values above 255 cannot be passed in. The result can
                // still exceed 255: 255 meters gives 279 yards.
                retVal = metersToYards(val);
            }
            else
            {
                retVal = val;
            }

            return retVal;
        }

        #endregion // Public Methods
    }
}
