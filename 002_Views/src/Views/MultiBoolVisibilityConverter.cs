/*
 * Combines several bound values into one Visibility for a multi-binding. A null array also
 * collapses the target, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Views
{
    /// <summary>
    /// Shows the target only if none of the given boolean values is false.
    /// </summary>
    public class MultiBoolVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null)
            {
                return Visibility.Collapsed;
            }
            for (int i = 0; i < values.Length; i++)
            {
                object value = values[i];
                // Values that are not bool, such as null or unset values, are skipped, so [true,
                // null] stays Visible while [true, false] collapses.
                if (value is bool && (bool)value == false)
                {
                    return Visibility.Collapsed;
                }
            }
            // Also reached for an empty array, which gives Visible.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
