/*
 * Turns a KitTypes value into its localized display name for grid cells. ConvertBack returns null,
 * so the binding only works one way.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Common;

namespace WelnoRia.WPF.Converters
{
    [ValueConversion(typeof(KitTypes), typeof(string))]
    public class CellTemplate_kitTypeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            KitTypes k = (KitTypes)value;
            // For enum member X, the lookup key is /MainWindow/KitsAndColours/Type/X/@Name.
            return mainFrm.getString("/MainWindow/KitsAndColours/Type/" +k.ToString() + "/@Name");
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
