/*
 * Turns a boxed int id into a flag image from a relative path named after the id, so 42 maps to
 * "Assets/Flags/flags_16x16/42.png"; any other value gives null. ConvertBack hands its input back
 * unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Views
{
    internal class IdToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value is int)
                {
                    int num = (int)value;
                    BitmapImage bitmapImage = new BitmapImage();
                    // UriSource only takes effect when it is set between BeginInit and EndInit;
                    // changes made after EndInit are ignored.
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri($"Assets/Flags/flags_16x16/{num}.png", UriKind.Relative);
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
            }
            catch (Exception ex)
            {
                // Failures are handed to ErrorRouter.p and the converter falls through to return null.
                ErrorRouter.p(SelfHolder093.p(), ex);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
