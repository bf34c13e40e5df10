/*
 * Edits one Tendency through a type combo and a value text box. After the caller sets the tendency
 * field, load fills the combo and shows the current type and value, and save writes the selected
 * type and parsed value back. Errors in save are logged and reported through a queued message box
 * rather than thrown to the caller.
 */
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userTendency.xaml
    /// </summary>
    internal partial class userTendency : UserControl
    {
        public Tendency tendency = null;

        public userTendency()
        {
            InitializeComponent();
        }

        public void load()
        {
            fillCombo();
            this.txtValue.Text = "" + this.tendency.Value;
            cmbType.SelectedValue = tendency.Type;
        }

        public void save()
        {
            try {
                if ( this.cmbType.SelectedValue != null)
                {
                    // SelectedValue is the boxed byte key added in fillCombo, so the cast to byte
                    // unboxes it directly.
                    tendency.Type = (byte)this.cmbType.SelectedValue;
                    byte value = 0;
                    // Type has already been stored at this point, so text that is non-numeric or
                    // outside 0–255, such as "300", returns with the new Type but the old Value.
                    if ( !byte.TryParse(txtValue.Text, out value ) )
                    {
                        return;
                    }
                    tendency.Value = value;
                }
            } catch (Exception e)
            {
                // BeginInvoke queues the message box on the dispatcher instead of showing it here,
                // so createErrorLog runs without waiting for the user to close the box.
                Application.Current.Dispatcher.BeginInvoke(
                    DispatcherPriority.Normal,
                    (DispatcherOperationCallback)delegate
                    {
                        MessageBox.Show(mainFrm.getString("lbl_something_wrong"), mainFrm.getString("lbl_error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return null;
                    },
                null);
                mainFrm.createErrorLog(e);
            }        
        }
        
        private void fillCombo()
        {
            this.cmbType.Items.Clear();
            // Codes 1–6 and 15–21 give 13 entries; a stored type outside these ranges matches no
            // key, so load leaves the combo with no selection.
            for(byte i = 1; i <= 6; i++)
            {
                this.cmbType.Items.Add(new KeyValuePair<byte, string>(i, mainFrm.getString("Tendency_" + i + "_Type")));
            }
            for (byte i = 15; i <= 21; i++)
            {
                this.cmbType.Items.Add(new KeyValuePair<byte, string>(i, mainFrm.getString("Tendency_" + i + "_Type")));
            }
            this.cmbType.DisplayMemberPath = "Value";
            this.cmbType.SelectedValuePath = "Key";
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }
    }
}
