/*
 * Shows the long text for an unhappiness trigger, with a formatted default when no specific text
 * is found.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public class UnhappinessTranslationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For the value 5 the key is UnhappinessTrigger_5_Long_Format.
            string key = string.Format("UnhappinessTrigger_{0}_Long_Format", (value as object));
            string value2 = R.FindResource(key, string.Empty);
            // Null, empty or whitespace text triggers the fallback, whose format string gets the
            // value as {0}.
            if (string.IsNullOrWhiteSpace(value2))
            {
                return string.Format(R.FindResource("UnhappinessTrigger_Default_Shaame_Format", string.Empty), value);
            }
            return value2;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
