/*
 * Maps a bound bool to a green or red brush; ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Norvatec.Windows.Converters
{
    public class FmrteUpdateStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Green if true, or if false and GetLatestVersion() equals APP_VERSION, which is
            // checked only in that case; null gives red, and a non-bool value throws
            // InvalidCastException.
            if (value != null && ((bool)value == true || FmrteUpdater.GetLatestVersion() == FmrteUpdater.APP_VERSION))
            {
                return Brushes.Green;
            }
            else
            {
                return Brushes.Red;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
