/*
 * Displays a DecisionType through GetTranslation, using the value's string form behind a
 * DecisionType_ prefix as the key.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views;

using FMRTE_Framework.GameObjects;

[ValueConversion(typeof(DecisionType), typeof(string))]
internal class DecisionTypeToStringConverter : IValueConverter
{
    /// <summary>
    /// Null or a value of another type fails the cast.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => $"DecisionType_{((DecisionType)value).ToString()}".GetTranslation();

    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
}
