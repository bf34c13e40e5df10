/*
 * Edits one Bonus through a WPF control. load copies the bonus's value and type into a text box
 * and a combo box that fillCombo fills with four bonus types. save writes the edited values back
 * into the same object. The bonus field must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using NORVATEC_Framework.GameObjects;
using NORVATEC_Framework.Converters;
using System.Windows;
using NORVATEC_XML_Framework.Files;
using NORVATEC_XML_Framework.JobLogic;
using System.Windows.Threading;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userContractBonus.xaml
    /// </summary>
    public partial class userContractBonus : UserControl
    {
        /// <summary>
        /// Must be assigned before load or save, since both use it directly.
        /// </summary>
        public Bonus bonus = null;

        public userContractBonus()
        {
            InitializeComponent();
        }

        public void load()
        {
            fillCombo();

            lblValueType.Content = Common.GetCurrentCurrencySymb();

            txtValue.Text = bonus.Value.ToString();
            cmbType.SelectedValue = bonus.Type;

            // A type outside the four listed leaves the selection null, so a placeholder labelled
            // "Unknown" plus the type name is added and selected, and save then keeps that type.
            if (cmbType.SelectedValue == null)
            {
                cmbType.Items.Add(new KeyValuePair<BonusType, String>(bonus.Type, "Unknown " + bonus.Type.ToString()));
                cmbType.SelectedValue = bonus.Type;
            }
        }

        public void save()
        {
            try
            {
                // With no selection nothing is written. The type is updated first, and the value
                // only when the text parses as an int: "12a" keeps the old value but still stores
                // the chosen type.
                if (cmbType.SelectedValue != null)
                {
                    bonus.Type = (BonusType)cmbType.SelectedValue;
                    int temp = 0;
                    if (int.TryParse(txtValue.Text, out temp))
                        bonus.Value = temp;
                }
            }
            catch (Exception e)
            {
                // The message box is queued on the application dispatcher rather than shown
                // inline, and the exception is then logged.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
              new DispatcherOperationCallback(delegate
              {
                  MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@realtime-editor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand);
                  return null;
              }),
              null);

                mainFrm.createErrorLog(e);
            }
        }

        private void fillCombo()
        {
            // Clearing first stops repeated load calls from duplicating items, and also drops any
            // earlier Unknown placeholder.
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<BonusType, String>(BonusType.AppearanceFee, mainFrm.getString("/MainWindow/Attributes/Contract/Bonus/AppearanceBonus/@Name")));
            cmbType.Items.Add(new KeyValuePair<BonusType, String>(BonusType.CleanSheetBonus, mainFrm.getString("/MainWindow/Attributes/Contract/Bonus/CleanSheetBonus/@Name")));
            cmbType.Items.Add(new KeyValuePair<BonusType, String>(BonusType.GoalBonus, mainFrm.getString("/MainWindow/Attributes/Contract/Bonus/GoalBonus/@Name")));
            cmbType.Items.Add(new KeyValuePair<BonusType, String>(BonusType.TeamOfYear, mainFrm.getString("/MainWindow/Attributes/Contract/Bonus/TeamOfYearBonus/@Name")));

            // Each item is a key/value pair: the label is displayed, while SelectedValue yields
            // the BonusType key that load and save use.
            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // The control removes itself only when its direct parent is a StackPanel; otherwise
            // the click does nothing.
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
