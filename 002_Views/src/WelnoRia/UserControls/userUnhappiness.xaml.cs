/*
 * Edits one player unhappiness record as a removable row inside a StackPanel. The caller sets the
 * unhappiness field and then calls load, which fills the reason and type combos, selects the
 * stored values and shows both dates as es-ES short dates. save writes the type, reason and any
 * dates that parse back into the record. Any exception during save is logged at once, and an error
 * box is queued on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.Globalization;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userUnhappiness.xaml
    /// </summary>
    public partial class userUnhappiness : UserControl
    {
        /// <summary>
        /// This must be set before load or save, since both methods dereference it.
        /// </summary>
        public PlayerUnhappiness unhappiness = null;

        public userUnhappiness()
        {
            InitializeComponent();
        }

        public void load()
        {
            // fillCombo clears both combos each time, so repeated loads do not duplicate entries.
            fillCombo();

            int reason = unhappiness.Reason;
            cmbReason.SelectedValue = reason;

            // A stored reason outside 500–600, or one that has no text, selects nothing. In that
            // case an extra item is added for it, labelled "Unknown 700" for reason 700 when no
            // text is found, so the value survives a save.
            if (cmbReason.SelectedValue == null || cmbReason.SelectedItem == null)
            {
                cmbReason.Items.Add(new KeyValuePair<int, String>(reason, mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Motive" + reason + "/@Name", "Unknown " + reason)));
                cmbReason.SelectedValue = reason;
            }

            cmbType.SelectedValue = unhappiness.Type;
            // es-ES short dates put the day before the month, and save parses them back with the
            // same culture.
            initdate.Text = unhappiness.InitDate.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
            enddate.Text = unhappiness.EndDate.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));                       
        }

        public void save()
        {
            try
            {
                if (cmbType.SelectedValue != null)
                {
                    unhappiness.Type = (UnhappinessType)cmbType.SelectedValue;
                    // If no reason is selected, this cast throws and control passes to the catch
                    // below. By then the type has already been written.
                    unhappiness.Reason = (int)cmbReason.SelectedValue;
                    
                    DateTime codate;
                    // Text that does not parse leaves the stored date unchanged.
                    if (DateTime.TryParse(initdate.Text, CultureInfo.CreateSpecificCulture("es-ES"), System.Globalization.DateTimeStyles.None, out codate))
                        unhappiness.InitDate = codate;
                    if (DateTime.TryParse(enddate.Text, CultureInfo.CreateSpecificCulture("es-ES"), System.Globalization.DateTimeStyles.None, out codate))
                        unhappiness.EndDate = codate;
                }
            }
            catch (Exception ex)
            {
                // The message box is queued asynchronously, so createErrorLog runs before the box
                // appears.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@vendor.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }),
                   null);
                mainFrm.createErrorLog(ex);
            }
        }

        private void fillCombo()
        {
            cmbReason.Items.Clear();

            // Reason codes 500 to 600 inclusive are tried, and codes whose text comes back empty
            // are left out of the list.
            for (int i = 500; i <= 600; i++)
            {               
                string str=mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Motive" + i + "/@Name", true);
                if (!str.Equals(""))
                    cmbReason.Items.Add(new KeyValuePair<int,string>(i, str));
            }
            // The items are KeyValuePairs, so the combo shows Value and SelectedValue is the int
            // Key.
            cmbReason.DisplayMemberPath = "Value";
            cmbReason.SelectedValuePath = "Key";


            cmbType.Items.Clear();
            // The four types are added with English fallback labels for when no translated text is
            // found.
            cmbType.Items.Add(new KeyValuePair<UnhappinessType,string>(UnhappinessType.Concerned,mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Type/Concerned/@Name","Concerned")));
            cmbType.Items.Add(new KeyValuePair<UnhappinessType,string>(UnhappinessType.Internal,mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Type/Internal/@Name","Internal")));
            cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Public, mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Type/Public/@Name","Public")));
            cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Alienated,mainFrm.getString("/MainWindow/Attributes/Contract/Unhappiness/Type/Alienated/@Name","Alienated")));

            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is System.Windows.Controls.StackPanel)
            {
                ((System.Windows.Controls.StackPanel)(this.Parent)).Children.Remove(this);
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbType.SelectedValue != null)
            {
            }
        }
    }
}
