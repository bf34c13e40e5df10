/*
 * Turns any bound value into a bool that is true unless the value is null; ConvertBack always
 * returns null instead of throwing.
 */
using System;
using System.Windows.Data;

namespace Views
{
    public sealed class NotNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
