using System;

namespace FMRTE_Framework.Converters
{
    internal class AttributesConverter
    {
        public static sbyte getGameUsedAttributeValue(sbyte value)
        {
            sbyte returnValue;
            // Divides by the multiplier and rounds halves to even. Zero or negative results become
            // 1.
            sbyte newValue = (sbyte)Math.Round((double)value / (double)da.beh.AttributesMultiplier);
            returnValue = newValue > 0
                ? newValue
                : (sbyte)1;
            return returnValue;
        }

        public static sbyte setToGameAttributeValue(sbyte value)
        {
            sbyte newValue = (sbyte)(value * da.beh.AttributesMultiplier);
            return newValue;
        }
    }
}
