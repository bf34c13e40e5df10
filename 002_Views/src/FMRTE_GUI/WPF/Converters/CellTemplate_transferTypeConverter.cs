/*
 * Turns a transfer-type cell value into text, but Convert ignores the value and always returns
 * what mainFrm.getString gives for the Transfer entry's name, so every cell shows the same label;
 * ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.WPF.Converters {
	[ValueConversion( typeof( TransferType ), typeof( string ) )]
	public class CellTemplate_transferTypeConverter : IValueConverter {
		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
			return mainFrm.getString( "/MainWindow/TransferCenter/TransferProposal/TransferType/Transfer/@Name" );
		}


		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {

			return null;
		}
	}
}
