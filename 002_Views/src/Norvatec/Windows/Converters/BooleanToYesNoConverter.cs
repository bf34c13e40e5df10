using System;
using System.Globalization;
using System.Windows.Data;
using Norvatec.Framework.Utils;

namespace Norvatec.Windows.Converters
{
    /// <summary>
    /// A flag shows as the UI text for yes or no.
    /// </summary>
    public sealed class BooleanToYesNoConverter : IValueConverter
    {
        public static BooleanToYesNoConverter Instance { get; } = new BooleanToYesNoConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool flag ? Plural.Lingo(flag ? "Yes" : "No", false) : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Equals(value, Plural.Lingo("Yes", false));
    }
}
