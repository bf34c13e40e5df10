/*
 * Shows the target for any non-null value and collapses it for null, which also removes it from
 * layout; ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Views
{
    public sealed class NullToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value == null) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
