/*
 * Converts a KitTypes value to text by passing GetTranslation a key built from its string form.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views;

using FMRTE_Framework.GameObjects;

[ValueConversion(typeof(KitTypes), typeof(string))]
internal class KitTypesToStringConverter : IValueConverter
{
    /// <summary>
    /// A value printing as X is looked up as KitType_X, with the prefix differing from the type
    /// name.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => $"KitType_{((KitTypes)value).ToString()}".GetTranslation();

    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
}
