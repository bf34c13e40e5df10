/*
 * Gives true when the first two bound numbers, added together, fall below the third, with each
 * side rounded to two decimals.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Dialogs
{
    public sealed class SumBelowLimitConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return false;

            // Expects at least three values, and a null among them gives false.
            if (values[0] == null || values[1] == null || values[2] == null)
                return false;

            if (values[0].Equals(Double.NaN) || values[1].Equals(Double.NaN) || values[2].Equals(Double.NaN))
                return false;

            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            // Each value is parsed from its text using the current culture, and text that fails to
            // parse counts as zero.
            Double.TryParse(values[0].ToString(), out val1);
            Double.TryParse(values[1].ToString(), out val2);
            Double.TryParse(values[2].ToString(), out val3);

            // For example, 1.004 + 2 rounds to 3.00 and 3.001 rounds to 3.00, so the strict
            // comparison gives false.
            bool test = Math.Round(val1 + val2, 2) < Math.Round(val3, 2);

            return test;
        }

        public object[] ConvertBack(object val, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


}
