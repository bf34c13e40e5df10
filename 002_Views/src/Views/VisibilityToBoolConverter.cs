using System;
using System.Windows;
using System.Windows.Data;

namespace Views;

// Osztály deklaráció
public sealed partial class VisibilityToBoolConverter : IValueConverter {
    /// <summary>
    /// True shows the element; anything else collapses it.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        => value is true ? Visibility.Visible : Visibility.Collapsed;

    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        object obj;
        if (value is Visibility visibility)
        {
            // Any visibility above the threshold reads as true, so more than one hidden state maps
            // to true.
            obj = (int)visibility > ArrayTable.GetInt(0);
        }
        else
        {
            // Non-visibility input gives the table-derived default.
            obj = ArrayTable.GetInt(0) != 0;
        }
        return obj;
    }
}
