/*
 * Feeds the bound value through ValueUnwrapper.p to obtain a decimal and returns whatever
 * ValueWrapper.p makes of it; ConvertBack hands the value back untouched.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views
{
    internal class DecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            decimal number = ValueUnwrapper.p(value);
            return ValueWrapper.p(number);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
