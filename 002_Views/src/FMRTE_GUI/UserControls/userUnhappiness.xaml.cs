/*
 * Edits one PlayerUnhappiness record through a reason combo, a type combo and two date text boxes.
 * The caller sets the unhappiness field, then load fills both combos, selects the stored reason
 * and type, and writes both dates as day.month.year text. Later, save copies the selections and
 * parsed dates back onto the same object. Reasons are listed from localized strings for codes 500
 * to 600, and a stored reason outside that list is appended as an extra entry so it can still be
 * shown and saved. Exceptions in save are logged and reported through a queued message box.
 */
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userUnhappiness.xaml
    /// </summary>
    internal partial class userUnhappiness : UserControl
    {
        public PlayerUnhappiness unhappiness = null;

        public userUnhappiness()
        {
            InitializeComponent();
        }

        public void load()
        {
            fillCombo();
            int reason = this.unhappiness.Reason;
            // Selection matches the int key; if fillCombo produced no entry for this reason,
            // nothing is selected and the block below appends one.
            this.cmbReason.SelectedValue = reason;
            if (this.cmbReason.SelectedValue == null || this.cmbReason.SelectedItem ==null)
            {
                // For reason 42, an item with key 42 is appended, its label looked up under
                // "UnhappinessReason_42_Name" with "42" passed as the second argument, and then it
                // is selected.
                this.cmbReason.Items.Add(new KeyValuePair<int, string>(reason, mainFrm.getString("UnhappinessReason_" + reason + "_Name",""+reason)));
                cmbReason.SelectedValue = reason;
            }
            // Unlike the reason, an unlisted type is not appended, so the type combo stays
            // unselected and a later save writes nothing.
            cmbType.SelectedValue = unhappiness.Type;
            this.initdate.Text = this.unhappiness.InitDate.ToString("dd.MM.yyyy",CultureInfo.CreateSpecificCulture("en"));
            this.enddate.Text = this.unhappiness.EndDate.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en"));
        }

        public void save()
        {
            try
            {
                // Only a selected type lets anything be saved; without one, the reason and both
                // dates are skipped as well.
                if (this.cmbType.SelectedValue != null)
                {
                    this.unhappiness.Type = (UnhappinessType)this.cmbType.SelectedValue;
                    // SelectedValue holds a boxed int, so it has to be unboxed as int before
                    // narrowing to short, because a direct short cast would throw
                    // InvalidCastException. A missing reason selection throws here and is handled
                    // by the catch below.
                    this.unhappiness.Reason = (short)(int)this.cmbReason.SelectedValue;
                    DateTime date;
                    // Dates are read day first, as load writes them, else in the "en" culture; text
                    // that fails both keeps the previous value.
                    if (DateTime.TryParseExact(initdate.Text, "d.M.yyyy", CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date)
                        || DateTime.TryParse(initdate.Text, CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date))
                    {//parse english format.
                        unhappiness.InitDate = date;
                    }
                    if (DateTime.TryParseExact(enddate.Text, "d.M.yyyy", CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date)
                        || DateTime.TryParse(enddate.Text, CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date))
                    {//parse english format.
                        unhappiness.EndDate = date;
                    }
                }
            }
            catch (Exception e)
            {
                // The box is queued on the dispatcher rather than shown here, so the error log is
                // written without waiting for the user.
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
            this.cmbReason.Items.Clear();
            for (int i = 500; i <= 600; i++)
            {
                // A code whose lookup yields an empty string is left out, so the list holds only
                // named reasons, in ascending code order.
                string str = mainFrm.getString("UnhappinessReason_" + i + "_Name",true);
                if (!str.Equals(string.Empty) )
                    this.cmbReason.Items.Add(new KeyValuePair<int, string>(i, str));
            }
            this.cmbReason.DisplayMemberPath = "Value";
            this.cmbReason.SelectedValuePath = "Key";
            this.cmbType.Items.Clear();
            // Keys are UnhappinessType values, matched against unhappiness.Type in load and cast
            // back to the enum in save.
            this.cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.SlightConcerned, mainFrm.getString("UnhappinessType_0_Name", "UnhappinessType_0_Desc")));
            this.cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Concerned, mainFrm.getString("UnhappinessType_0_Name", "UnhappinessType_0_Desc")));
            this.cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Internal, mainFrm.getString("UnhappinessType_1_Name", "UnhappinessType_1_Desc")));
            this.cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Public, mainFrm.getString("UnhappinessType_2_Name", "UnhappinessType_2_Desc")));
            this.cmbType.Items.Add(new KeyValuePair<UnhappinessType, string>(UnhappinessType.Alienated, mainFrm.getString("UnhappinessType_3_Name", "UnhappinessType_3_Desc")));
            this.cmbType.DisplayMemberPath = "Value";
            this.cmbType.SelectedValuePath = "Key";
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // Outside a StackPanel the click does nothing; removal only takes the row off screen
            // and leaves the unhappiness object untouched.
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
