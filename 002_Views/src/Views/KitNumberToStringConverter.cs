/*
 * Renders a KitNumber as text by looking up KitNumber_ followed by the value's string form through
 * GetTranslation.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views;

using FMRTE_Framework.GameObjects;

[ValueConversion(typeof(KitNumber), typeof(string))]
internal class KitNumberToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => $"KitNumber_{((KitNumber)value).ToString()}".GetTranslation();

    /// <summary>
    /// Returns null for any input.
    /// </summary>
    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
}
