using System;
using System.Globalization;
using System.Windows.Data;

namespace Views
{
    public partial class DateTimeConverter : IValueConverter
    {
        public bool UseLocalTime { get; set; } = false;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only DateTime values go through the helper. Any other value, including null, is
            // returned as it is.
            if (value is DateTime date)
            {
                return DateHelper.p(ref date);
            }
            return value;
        }

        /// <summary>
        /// Text reads back as a date; any other value is returned as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string text && DateTime.TryParse(text, culture, DateTimeStyles.None, out DateTime date) ? date : value;
    }
}
