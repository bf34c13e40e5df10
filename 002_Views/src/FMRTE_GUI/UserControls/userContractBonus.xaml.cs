using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using System.Windows.Threading;
using FMRTE_Framework.Converters;
using Newtonsoft.Json;
using FMRTE_GUI.UserControls;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userContractBonus.xaml
    /// </summary>
    partial class userContractBonus : UserControl
    {
        public FMRTE_Framework.GameObjects.Bonus bonus = null; //Contract Bonus
        
        public userContractBonus() //userContractBonus: Constructor
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires bonus to be set first; a null bonus throws here. The list is filled before
        /// selecting because SelectedValue is matched against the Key of the items just added.
        /// </summary>
        public void load() //load: //Loads Contract Bonus
        {
            fillCombo();
            lblValueType.Content = CurrencyConverter.GetCurrentCurrencySymb(false); //Gets Currency & Sets Header Label
            txtValue.Text = bonus.Value + ""; //Sets Amount Textbox
            cmbType.SelectedValue = bonus.Type; //Sets Type
            if (cmbType.SelectedValue == null) //If Can't Get Contract Bonus Type From ComboBox...
            {
                // A type outside the four listed kinds gets its own "Unknown" entry so it stays
                // selected and save writes the same type back instead of finding nothing chosen.
                cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.BonusType, string>(bonus.Type, "Unknown: " + bonus.Type));
                cmbType.SelectedValue = bonus.Type;
            }
        }

        public void save() //save: //Saves Contract Bonus
        {
            try //Tries To Save Contract Bonus Details
            {
                // Type and amount are written only when a type is selected. The amount stays
                // unchanged when the text is not a whole number in int range, such as blank,
                // "1,000" or "2.5".
                if (cmbType.SelectedValue != null) //If Type ComboBox Has Value...
                {
                    bonus.Type = (FMRTE_Framework.GameObjects.BonusType)cmbType.SelectedValue; //Sets Type
                    int val;
                    if (int.TryParse(txtValue.Text, out val)) //If Can Get Value From Amount TextBox...
                        bonus.Value = val; //Sets Amount
                }
            }
            catch (Exception e)
            {
                //Displays Error MessageBox
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                { //Error Message Content
                    // The delegate must return an object to fit DispatcherOperationCallback. The
                    // box is queued rather than shown here, so the error log call below does not
                    // wait for it.
                    MessageBox.Show("Problem saving Contract Bonus!",
                        "Contract Bonus", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null; //Returns Null
                }, null);
                mainFrm.createErrorLog(e); //Creates Error Log
            }
        }

        private void fillCombo() //fillCombo: //Gets & Fills Bonus Type ComboBox
        {
            // Clearing first keeps repeated load calls from duplicating entries and drops any
            // earlier "Unknown" entry.
            cmbType.Items.Clear(); //Clears ComboBox
            //Sets ComboBox Items
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.BonusType, string>(FMRTE_Framework.GameObjects.BonusType.AppearanceFee, mainFrm.getString("COMMON_APPEARANCE_FEE")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.BonusType, string>(FMRTE_Framework.GameObjects.BonusType.CleanSheetBonus, mainFrm.getString("COMMON_CLEAN_SHEET_BONUS")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.BonusType, string>(FMRTE_Framework.GameObjects.BonusType.GoalBonus, mainFrm.getString("COMMON_GOAL_BONUS")));
            cmbType.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.BonusType, string>(FMRTE_Framework.GameObjects.BonusType.TeamOfYear, mainFrm.getString("COMMON_TEAM_OF_YEAR")));
            //Sets ComboBox Properties
            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e) //btnRemoveMe_Click: Remove Contract Bonus Button
        {
            // Only a StackPanel parent is handled; under any other parent the click does nothing.
            if (this.Parent is StackPanel) ((StackPanel)this.Parent).Children.Remove(this);
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
