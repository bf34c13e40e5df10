/*
 * Turns a bool into one of two strings, each obtained by passing CultureSource.p() and a
 * StringTable entry to ResourceLookup.p. Non-bool inputs and every ConvertBack value come back
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views
{
    internal class LocalizedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool dark)
            {
                return dark
                    ? ResourceLookup.p(CultureSource.p(), StringTable.Get(21001))
                    : ResourceLookup.p(CultureSource.p(), StringTable.Get(21481));
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
