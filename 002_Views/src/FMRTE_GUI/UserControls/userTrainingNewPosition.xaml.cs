/*
 * Shows and edits the value of the TrainingNewPosition held in the public newPosition field, which
 * must be set before load. load labels the row through mainFrm.getString, binds
 * txtValue with an explicit trigger, and passes the box to Common.updateColor. The same call
 * runs again each time the box loses focus. save hands this control to Common.SaveFields and,
 * if that throws, queues an error box and logs the exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userTrainingNewPosition.xaml
    /// </summary>
    internal partial class userTrainingNewPosition : UserControl
    {
        public TrainingNewPosition newPosition = null;


        public userTrainingNewPosition()
        {
            InitializeComponent();
        }

        

        public void load()
        {
            // If newPosition is not set, load leaves the label and the text box unchanged.
            if (newPosition != null)
            {
                // The lookup key puts this position text between two StringTable strings, and the
                // same text is passed as the second argument.
                string strPosition = newPosition.Position.ToString();
                
                lblNewPosition.Content = mainFrm.getString(StringTable.dod(251795492) + strPosition + StringTable.dod(251871697), strPosition);
                
                txtValue.DataContext = newPosition;
                txtValue.SetBinding(TextBox.TextProperty, new Binding(StringTable.dod(251885261))
                {
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit

                });

                FMRTE_Framework.Converters.Common.updateColor(txtValue);
            }
        }

        public void save()
        {
            try
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, this);

            } catch(Exception ex)
            {
                System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                // BeginInvoke queues the message box instead of showing it at once, so save goes
                // on to log the error and returns before the box appears.
                dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate { MessageBox.Show(StringTable.dod(251874500), StringTable.dod(251872125), MessageBoxButton.OK, MessageBoxImage.Hand); return null; }), null);
                mainFrm.createErrorLog(ex);
            }
        }

        private void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only TextBox senders are passed to updateColor, and any other sender is ignored.
            if (sender is TextBox && (TextBox)sender != null)
                FMRTE_Framework.Converters.Common.updateColor((TextBox)sender);
        }
    }
}
