/*
 * Turns an int into a Visibility. Table entry 0 serves both as the threshold and as the Visibility
 * for values above it, and entry 5 is used otherwise. ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Views;

internal class PositiveIntToVisibilityConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        object obj;
        // Only a boxed int passes the pattern. A long, or a string such as "3", gets the entry 5
        // Visibility, as does any int not above the threshold.
        if (value is int number && number > ArrayTable.GetInt(0))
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
        throw ExceptionFactory.Create();
    }
}
