/*
 * One-way converter that turns a value's truth into Visibility; writing back through ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Views
{
    public class ValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden, not Collapsed, keeps the element's layout space; for example, true gives
            // Visible and 0 gives Hidden.
            object obj = System.Convert.ToBoolean(value) ? Visibility.Visible : Visibility.Hidden;

            return obj;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
