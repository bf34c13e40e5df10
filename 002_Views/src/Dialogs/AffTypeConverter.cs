/*
 * A one-way WPF binding converter that turns an AffType into whatever MainWindow3.getString
 * returns for a key built from the enum member's name.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FMRTE_GUI.Pages;

namespace Dialogs
{
    [ValueConversion(typeof(AffType), typeof(string))]
    public sealed class AffTypeConverter : IValueConverter
    {
        public object Convert(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed AffType, or this cast throws.
            AffType affType = (AffType)value;
            // The key is the member name wrapped between two fixed ResourceStrings.dod strings, so
            // each AffType member needs its own entry.
            object text = global::Dialogs.MainWindow3.getString(ResourceStrings.dod(251791026) + affType.ToString() + ResourceStrings.dod(251871697));
            return text;
        }

        public object ConvertBack(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            object result = null;
            return result;
        }
    }
}
