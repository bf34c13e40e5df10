/*
 * Scales a decimal by twelve and rounds it to a whole number; any other value passes through
 * unchanged, and converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace Views
{
    internal class DecimalScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is decimal)
            {
                decimal num = (decimal)value;
                // Math.Round rounds halves to even: 0.375 gives 4.5, then 4.
                return Math.Round(num * 12m);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
