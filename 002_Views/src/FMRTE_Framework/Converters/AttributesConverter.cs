/*
 * Converts attribute values between two scales: dividing by
 * FMRTESettings.Config.AttributesMultiplier to read, multiplying to write back.
 */
using System;
using FMRTE_Framework.Settings;

namespace FMRTE_Framework.Converters
{
    internal class AttributesConverter
    {
        public static sbyte getGameUsedAttributeValue(sbyte value)
        {
            sbyte returnValue;
            // Rounds the quotient and lifts zero or below to 1; 47 with multiplier 5 gives 9.4,
            // which rounds to 9.
            sbyte newValue = (sbyte)Math.Round((double)value / (double)FMRTESettings.Config.AttributesMultiplier);
            returnValue = newValue > 0
                ? newValue
                : (sbyte)1;
            return returnValue;
        }

        public static sbyte setToGameAttributeValue(sbyte value)
        {
            sbyte newValue = (sbyte)(value * FMRTESettings.Config.AttributesMultiplier);
            return newValue;
        }
    }
}
