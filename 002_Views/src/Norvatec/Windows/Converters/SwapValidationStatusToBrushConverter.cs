/*
 * Picks a faint brush for a SwapValidationStatus: Invalid and ValidWithWarning get their own
 * brushes, every other value gets ValidBrush, and null gets Transparent. The static brushes are
 * shared across all bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Norvatec.Windows.Converters
{
    public class SwapValidationStatusToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Alpha 64 of 255 keeps each brush about a quarter opaque, fainter than the background
        /// converter's alpha of 128.
        /// </summary>
        static SolidColorBrush ValidBrush = new SolidColorBrush(Color.FromArgb(64, 96, 164, 96));
        static SolidColorBrush ValidWithWarningBrush = new SolidColorBrush(Color.FromArgb(64, 164, 164, 96));
        static SolidColorBrush InvalidBrush = new SolidColorBrush(Color.FromArgb(64, 164, 96, 96));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A non-null value of another type throws InvalidCastException.
                SwapValidationStatus time = (SwapValidationStatus)value;
                return ValidationStatusToBrushConverter(time);
            }
            return Brushes.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private SolidColorBrush ValidationStatusToBrushConverter(SwapValidationStatus status)
        {
            SwapValidationStatus validationStatus = status;
            // The default branch makes Valid, and any value outside the two named cases, show with
            // the valid brush.
            switch (validationStatus)
            {
                case SwapValidationStatus.Invalid:
                    return InvalidBrush;
                case SwapValidationStatus.ValidWithWarning:
                    return ValidWithWarningBrush;
                default:
                    return ValidBrush;
            }
        }
    }
}
