/*
 * Picks a translucent background brush for a StateOrProvinceValidationStatus: Valid gets one
 * brush, every other status the invalid one, and null gets Transparent. The brushes are static, so
 * all bindings share the same instances.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Norvatec.Windows.Converters
{
    public class SwapValidationStatusToBackgroundColorConverter : IValueConverter
    {
        /// <summary>
        /// Alpha 128 of 255 makes each brush about half opaque; the higher green channel in
        /// ValidBrush and the higher red channel in InvalidBrush set their tint.
        /// </summary>
        static SolidColorBrush ValidBrush = new SolidColorBrush(Color.FromArgb(128, 128, 180, 128));
        static SolidColorBrush ValidWithWarningBrush = new SolidColorBrush(Color.FromArgb(128, 180, 180, 128));
        static SolidColorBrush InvalidBrush = new SolidColorBrush(Color.FromArgb(128, 180, 128, 128));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A non-null value of another type throws InvalidCastException here.
                StateOrProvinceValidationStatus validationStatus = (StateOrProvinceValidationStatus)value;
                return ValidationStatusToBackgoundColorConverter(validationStatus);
            }
            return Brushes.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private SolidColorBrush ValidationStatusToBackgoundColorConverter(StateOrProvinceValidationStatus status)
        {
            StateOrProvinceValidationStatus validationStatus = status;
            // Any status other than Valid, including undefined enum values, falls to InvalidBrush.
            switch (validationStatus)
            {
                case StateOrProvinceValidationStatus.Valid:
                    return ValidBrush;
                default:
                    return InvalidBrush;
            }
        }
    }
}
