/*
 * Shows a bound key as localized UI text through Views.Localizer.Get, formatting the value to a
 * string first; a null value formats as an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public partial class TranslatorConverter : IValueConverter
    {
        /// <summary>
        /// The bound key shows as its UI text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => global::Views.Localizer.Get($"{value}");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
