/*
 * Turns a kit number into display text for WPF bindings by looking up a string keyed on that
 * number; converting back always yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Dialogs {
    [ValueConversion(typeof(FMRTE_Framework.GameObjects.KitNumber), typeof(string))]
    public sealed class KitNumberConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            FMRTE_Framework.GameObjects.KitNumber kitNumber = (FMRTE_Framework.GameObjects.KitNumber)value;
            // The key is "Item", then the number's ToString text, then ".Text".
            object text = MainWindow3.getString("Item" + kitNumber.ToString() + ".Text");
            return text;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            object result = null;
            return result;
        }
    }
}
