/*
 * Turns a ClauseType into display text by looking up a localized name whose path contains the enum
 * member's name; converting back is not supported and always returns null.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using FMRTE_Framework.GameObjects;


namespace WelnoRia.WPF.Converters {
    [ValueConversion(typeof(ClauseType), typeof(String))]
    public class CellTemplate_PlayerClauseConverter : IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The cast needs value to be a boxed ClauseType.
            ClauseType clause = (ClauseType)value;
            return mainFrm.getString("/MainWindow/Attributes/ClubPlayerClauses/" + clause + "/@Name");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return null;
        }


    }
}
