/*
 * Passes InjuryViewModel instances through InjuryDisplay.GetValue for display and returns every
 * other value unchanged. ConvertBack hands its input straight back.
 */
using System;
using System.Windows.Data;
using Fmrte.Mvvm.ViewModels.Injuries;

namespace Views;

// Osztály deklaráció
internal class InjuryViewModelConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // The as-cast yields null both for null and for other types, and the check below returns
        // those inputs as they came.
        InjuryViewModel injuryViewModel = value as InjuryViewModel;
        bool flag = injuryViewModel != null;
        if (!flag)
        {
            return value;
        }
        return InjuryDisplay.GetValue(injuryViewModel);
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // InjuryDisplay.GetValue is not reversed here; the target value goes back to the source
        // untouched.
        return value;
    }
}
