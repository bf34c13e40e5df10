/*
 * Turns five player status values into a row of small labelled buttons for a grid cell. Convert
 * expects the values in a fixed order: injured, banned, retiring and transfer as bools, then an
 * unhappiness byte. It adds one 25×18 button for each flag that is set, in that same order. Button
 * text and tooltips come from mainFrm.getString, and colours come from application styles.
 * Conversion runs in one direction only.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace WelnoRia.WPF.Converters
{
    /// <summary>
    /// The attribute names ContentPresenter as the target type, but Convert actually returns a
    /// StackPanel.
    /// </summary>
    [ValueConversion(typeof(Object[]), typeof(ContentPresenter))]
    public class CellTemplate_PlayerInfConverter : IMultiValueConverter
    {
      
        #region IMultiValueConverter Members

        /// <summary>
        /// Each value is unboxed with a direct cast, so a null or differently typed value (for
        /// example an int in place of the byte) throws instead of being skipped.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            panel.Margin = new Thickness(0);
            // Shared button size. With the 2-unit right margin, each button takes 27 units, so
            // values {true, false, false, true, 3} produce Inj, Trm and Unh buttons spanning 81
            // units.
            int width=25, height=18;
            panel.VerticalAlignment = VerticalAlignment.Stretch;
            panel.HorizontalAlignment = HorizontalAlignment.Stretch;

            Button button;

            if ((bool) values[0])
            {
                button = new Button();
			    // A short text is passed as the second argument next to the resource path. The
			    // tooltip calls pass none.
			    button.Content =	mainFrm.getString("/MainWindow/Attributes/Player/Information/Injured/@Name", "Inj");
                button.Height = height;
                button.Width = width;
                button.ToolTip = mainFrm.getString("/MainWindow/Attributes/Player/Information/Tooltips/Injured/@Name");
                // TryFindResource returns null when the key is missing, and the as cast keeps that
                // null, so the button keeps its default style.
                button.Style = Application.Current.TryFindResource("ButtonFMStatus_Injury") as Style;
                button.Margin = new Thickness(0,0,2,0);
                panel.Children.Add(button);
            }
            if ((bool)values[1])
            {
                button = new Button();
                button.Content = mainFrm.getString("/MainWindow/Attributes/Player/Information/Banned/@Name", "Ban");
                button.Height = height;
                button.Width = width;
                button.ToolTip = mainFrm.getString("/MainWindow/Attributes/Player/Information/Tooltips/Banned/@Name");
                button.Style = Application.Current.TryFindResource("ButtonFMStatus_CantPlay") as Style;
                button.Margin = new Thickness(0, 0, 2, 0);
                panel.Children.Add(button);

            }
            if ((bool)values[2])
            {
                button = new Button();
                button.Content = mainFrm.getString("/MainWindow/Attributes/Player/Information/Retiring/@Name", "Ret");
                button.Height = height;
                button.Width = width;
                button.ToolTip = mainFrm.getString("/MainWindow/Attributes/Player/Information/Tooltips/Retiring/@Name");
                // Retiring and transfer share the Advise style and differ only in their text.
                button.Style = Application.Current.TryFindResource("ButtonFMStatus_Advise") as Style;
                button.Margin = new Thickness(0, 0, 2, 0);
                panel.Children.Add(button);
            }
            if ((bool)values[3])
            {
                button = new Button();
                button.Content = mainFrm.getString("/MainWindow/Attributes/Player/Information/Transfering/@Name", "Trm");
                button.Height = height;
                button.Width = width;
                button.ToolTip = mainFrm.getString("/MainWindow/Attributes/Player/Information/Tooltips/Transfering/@Name");
                button.Style = Application.Current.TryFindResource("ButtonFMStatus_Advise") as Style;
                button.Margin = new Thickness(0, 0, 2, 0);
                panel.Children.Add(button);
            }
            // Unhappiness is a byte, not a bool, and any non-zero value adds the button.
            if ((Byte)values[4]>0)
            {
                button = new Button();
                button.Content = mainFrm.getString("/MainWindow/Attributes/Player/Information/Unhappy/@Name", "Unh");
                button.Height = height;
                button.Width = width;
                button.ToolTip = mainFrm.getString("/MainWindow/Attributes/Player/Information/Tooltips/Unhappy/@Name");
                button.Style = Application.Current.TryFindResource("ButtonFMStatus_Warning") as Style;
                button.Margin = new Thickness(0, 0, 2, 0);
                panel.Children.Add(button);
            }


            // When no flag is set, the panel is returned empty and the cell shows nothing.
            return panel;

            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the source-to-target direction is implemented, so a two-way binding would throw
            // here.
            throw new NotSupportedException();
        }

        #endregion
    }
}
