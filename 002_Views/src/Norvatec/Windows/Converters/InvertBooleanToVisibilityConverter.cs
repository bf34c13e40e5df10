/*
 * Shows an element when its bound flag is false and hides it when the flag is true, so null or any
 * non-true value gives Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public sealed partial class InvertBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Hidden and Collapsed both give true; Visible or a non-Visibility value gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is Visibility visibility && visibility != Visibility.Visible;
    }
}
