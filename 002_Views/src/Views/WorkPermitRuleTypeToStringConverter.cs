/*
 * Gives a WorkPermitRuleType its display text by asking GetTranslation for the key
 * WorkPermitRuleType_ plus the value's string form.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Views;

using FMRTE_Framework.GameObjects;

[ValueConversion(typeof(WorkPermitRuleType), typeof(string))]
internal class WorkPermitRuleTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => $"WorkPermitRuleType_{((WorkPermitRuleType)value).ToString()}".GetTranslation();

    /// <summary>
    /// Conversion back always yields null rather than throwing.
    /// </summary>
    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
}
