/*
 * Value converter that gives WPF bindings display text for a transfer type. It fetches the text
 * through MainWindow3.getString on a ResourceStrings entry.
 */
namespace Dialogs {
    using FMRTE_Framework.GameObjects;
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    
    
    [ValueConversion(typeof(FMRTE_Framework.GameObjects.TransferType), typeof(string))]
    public sealed class TransferTypeConverter : System.Windows.Data.IValueConverter {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            object result = MainWindow3.getString(ResourceStrings.GetString(251806746));
            return result;
        }

        /// <summary>
        /// Only null comes back, never a transfer type, so the converter suits only one-way
        /// bindings.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            object result = null;
            return result;
        }
    }
}
