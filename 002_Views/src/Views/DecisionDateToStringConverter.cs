/*
 * Turns a DecisionDate into display text via GetTranslation, keyed by a fixed prefix plus the
 * value's string form.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views;

using FMRTE_Framework.GameObjects;

[ValueConversion(typeof(DecisionDate), typeof(string))]
internal class DecisionDateToStringConverter : IValueConverter
{
    /// <summary>
    /// A value printing as X becomes the key DecisionDate_X.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => $"DecisionDate_{((DecisionDate)value).ToString()}".GetTranslation();

    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
}
