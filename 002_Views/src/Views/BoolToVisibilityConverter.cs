/*
 * Turns a bound bool into one of two values for the view. The VisibleValue result is chosen only
 * when the input is true and ActFlags.IsActive(Act.Instance) is false. ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace Views;

// Osztály deklaráció
public class BoolToVisibilityConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // Non-bool input, false, and true while the Act flag is active all go to NotVisibleValue.
        // Because && short-circuits, IsActive is only consulted when the value is true.
        bool flag = value is bool boolValue && boolValue && !ActFlags.IsActive(Act.Instance);
        object obj;
        if (flag)
        {
            obj = VisibleValue.Get();
        }
        else
        {
            obj = NotVisibleValue.Get();
        }
        return obj;
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // Any binding that writes back through this converter gets the exception from
        // ExceptionFactory.
        throw ExceptionFactory.Create();
    }
}
