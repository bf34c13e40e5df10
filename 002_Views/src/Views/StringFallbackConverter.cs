/*
 * Sends string values through ModelConverterMethods.ToLocalizedString, passing a table string and
 * string.Empty as extra arguments, and wraps the result with ConverterResults.From. Other values
 * pass through unchanged, and ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace Views;

// Osztály deklaráció
public class StringFallbackConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        string text = value as string;
        if (text != null)
        {
            return ConverterResults.From(ModelConverterMethods.ToLocalizedString(text, StringTable.Get(21401), string.Empty));
        }
        // Null and non-string values are returned as they came, with no localization attempted.
        return value;
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        throw ExceptionFactory.Create();
    }
}
