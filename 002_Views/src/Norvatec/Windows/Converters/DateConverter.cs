using System;
using System.Globalization;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public partial class DateConverter : IValueConverter
    {
        public static DateConverter Instance { get; } = new DateConverter();

        public bool UseDefaultDateOnEmpty { get; set; }

        /// <summary>
        /// A null value stays null, so the target shows empty text. Any other value must be a
        /// DateTime, or the cast throws. The result uses the short date pattern of the current
        /// thread culture, not the culture passed in.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var date = default(DateTime);

            if (value == null)
            {
                return value;
            }
            else
            {
                date = (DateTime)value;
            }

            return date.ToShortDateString();
        }

        /// <summary>
        /// Reads the text back with the same short date pattern; empty text gives the default date
        /// when UseDefaultDateOnEmpty is set, else null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrWhiteSpace(text))
            {
                return UseDefaultDateOnEmpty ? default(DateTime) : (object)null;
            }

            return DateTime.Parse(text);
        }
    }
}
