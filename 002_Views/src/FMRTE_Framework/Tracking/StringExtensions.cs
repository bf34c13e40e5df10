/*
 * Adds a Contains overload taking a StringComparison.
 */
using System;

namespace FMRTE_Framework.Tracking
{
    public static class StringExtensions
    {
        public static bool Contains(this String source, string value, StringComparison compareMode)
        {
            // A null or empty source gives false, even for an empty value.
            if (string.IsNullOrEmpty(source))
                return false;

            return source.IndexOf(value, compareMode) >= 0;
        }
    }
}
