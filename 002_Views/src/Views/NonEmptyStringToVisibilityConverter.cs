/*
 * Turns a string into a Visibility. A non-null string that TextChecks.IsBlank does not reject gets
 * the value from table entry 0, and anything else gets entry 5. ConvertBack always returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Views;

// Osztály deklaráció
public sealed class NonEmptyStringToVisibilityConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        string text = value as string;
        // Non-string values, such as numbers, fail the as-cast, are treated like null, and get the
        // entry 5 Visibility.
        bool flag = text != null && !TextChecks.IsBlank(text);
        object obj;
        if (flag)
        {
            obj = (Visibility)ArrayTable.GetInt(0);
        }
        else
        {
            obj = (Visibility)ArrayTable.GetInt(5);
        }
        return obj;
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // Any value written back through this converter reaches the source as null.
        return null;
    }
}
