/*
 * Converts a bound number into whether it is greater than zero, so a bool target can follow it.
 * Converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Dialogs
{
    public sealed class PositiveToBoolConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double. An int such as 5 makes the unboxing cast throw,
            // while 0.0 gives false and 2.5 gives true.
            return value == null ? false : (double)value > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
