/*
 * Turns clause and kit enum values into display text for bindings. The member name gets a category
 * prefix and a fixed resource suffix, and the resulting key is looked up through
 * MainWindow3.getString.
 */
using System;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    [ValueConversion(typeof(ClauseType), typeof(String))]
    public sealed class ClauseType2StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws unless the bound value is a ClauseType. For example, a member
            // named X gives the key ClauseType_X followed by the suffix.
            ClauseType t = (ClauseType)value;
            return MainWindow3.getString("ClauseType_" + t.ToString() + ResourceStrings.Get(251871697));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null converts nothing back, so these converters suit only one-way
            // bindings.
            return null;
        }
    }

    [ValueConversion(typeof(KitTypes), typeof(String))]
    public sealed class KitTypesToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            KitTypes t = (KitTypes)value;
            return MainWindow3.getString("KitType_" + t.ToString() + ResourceStrings.Get(251871697));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
