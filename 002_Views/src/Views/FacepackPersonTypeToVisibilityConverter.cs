/*
 * Maps a FacepackPersonType to a WPF Visibility by comparing the type's underlying int with a
 * table entry. Inputs that are not a person type get a separate table-derived Visibility.
 * ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Norvatec.Framework.Facepacks;

namespace Views;

internal class FacepackPersonTypeToVisibilityConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        if (!(value is FacepackPersonType personType))
        {
            // Null or any non-FacepackPersonType input skips the comparison and returns the
            // Visibility cast from table entry 5.
            return (Visibility)ArrayTable.GetInt(5);
        }
        // A person type whose int equals table entry 9 gets the Visibility from entry 0, and every
        // other person type gets entry 1.
        return (Visibility)((int)personType == ArrayTable.GetInt(9) ? ArrayTable.GetInt(0) : ArrayTable.GetInt(1));
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        throw ExceptionFactory.Create();
    }
}
