/*
 * Handles the mass-changes window's buttons, fills its filter combo boxes with sorted names, and
 * applies a batch of edits to the staff in sList. The Search button picks a routine by the
 * selected tab. The staff routine asks for confirmation, then reads each edit control in turn and
 * applies its value to every staff member through one StaffChanges object. Every combo starts with
 * an empty entry at index 0, selected by default, and the staff code reads an empty or null
 * selection as "no change". Exceptions are reported through the application dispatcher and written
 * to the error log.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Serialization;
using FMRTE_GUI.windows;
using System.Windows.Threading;
using FMRTE_Framework;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
        /// <summary>
        /// Calls the base handler first, then DragMove, so a left-button press on any part of the
        /// window that doesn't handle the event itself starts dragging it.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        /// <summary>
        /// Only hides the window, so the instance and its filled combos stay alive and can be shown
        /// again.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Does the same as OK: hides the window without closing it.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Index 0 runs the player routine and 1 the staff routine. Any other index, including -1
        /// when no tab is selected, falls through to the club routine.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (mainTabControl.SelectedIndex == 0)
                threadFilterPlayer_DoWork();
            else if (mainTabControl.SelectedIndex == 1)
                threadFilterStaff_DoWork();
            else
                threadFilterClubs_DoWork();
        }

        /// <summary>
        /// Puts an empty entry first, then every club name in ascending order. Duplicate names are
        /// kept and appear once per club.
        /// </summary>
        private void fillClubsListCombo()
        {
            cmbPlayerClub.Items.Clear();
            cmbPlayerClub.Items.Add(string.Empty);
            // Capacity is preset to the club count because exactly one name is added per club.
            var sortedList = new System.Collections.Generic.List<string>(ObjectManager.Clubs.Count);
            foreach (var current in ObjectManager.Clubs)
            {
                sortedList.Add(current.Name);
            }
            sortedList.Sort();
            foreach (var current in sortedList)
            {
                cmbPlayerClub.Items.Add(current);
            }
            cmbPlayerClub.SelectedIndex = 0;

        }

        /// <summary>
        /// One sorted list feeds all three nation combos, so they show the same order, and each
        /// gets its own blank entry at index 0.
        /// </summary>
        private void fillNationCombo()
        {
            cmbClubsNation.Items.Clear();
            cmbNations.Items.Clear();
            cmbStaffNation.Items.Clear();
            cmbNations.Items.Add(string.Empty);
            cmbStaffNation.Items.Add(string.Empty);
            cmbClubsNation.Items.Add(string.Empty);
            var sortedList = new System.Collections.Generic.List<string>(ObjectManager.Countries.Count);
            foreach (var current in ObjectManager.Countries)
            {
                sortedList.Add(current.Name);
            }
            sortedList.Sort();
            foreach (var current in sortedList)
            {
                cmbNations.Items.Add(current);
                cmbStaffNation.Items.Add(current);
                cmbClubsNation.Items.Add(current);
            }
            cmbNations.SelectedIndex = 0;
            cmbStaffNation.SelectedIndex = 0;
            cmbClubsNation.SelectedIndex = 0;

        }

        /// <summary>
        /// Fills both contract combos with a blank entry followed by localized texts in a fixed
        /// order, so each option's index depends on this order.
        /// </summary>
        private void fillContractTabCombos()
        {
            cmbContract.Items.Clear();
            cmbContract.Items.Add(string.Empty);
            cmbContract.Items.Add(mainFrm.getString("0c3f2bc"));
            cmbContract.Items.Add(mainFrm.getString("0c3f275"));
            cmbContract.Items.Add(mainFrm.getString("0c3f243"));
            cmbContract.Items.Add(mainFrm.getString("contractOption4"));
            cmbContractType.Items.Clear();
            cmbContractType.Items.Add(string.Empty);
            cmbContractType.Items.Add(mainFrm.getString("0c3f77b"));
            cmbContractType.Items.Add(mainFrm.getString("0c3f796"));
            cmbContractType.Items.Add(mainFrm.getString("0c3f764"));

            cmbContract.SelectedIndex = 0;
            cmbContractType.SelectedIndex = 0;
        }
        private void startAnalyticsTiming()
        {
        }

        private void stopAnalyticsTiming()
        {
        }

        /// <summary>
        /// Applies every non-empty staff edit control to all members of sList, after a Yes/No
        /// confirmation. The error flag is set only when sList is null or empty. Answering No does
        /// nothing and shows no message.
        /// </summary>
        private void threadFilterStaff_DoWork()
        {
            try
            {
                startAnalyticsTiming();
                bool error = false;
                if (sList == null || !(sList.Count > 0))
                {
                    error = true;
                }
                else
                if (MessageBox.Show(mainFrm.getString("0c3f38b"), mainFrm.getString("0c3f3f9"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                {
                    // One state object is reused for every field. Each block overwrites value and
                    // incType before its ForEach, so each setter sees only the control for its own
                    // field.
                    wnd_massChanges.StaffChanges state = new wnd_massChanges.StaffChanges();
                    state.window = this;
                    state.value = this.txtStaffAgeL.Value;
                    state.incType = this.txtStaffAgeL.IncrementType;
                    // An age of 0 skips the age change entirely. Otherwise, SetValue sets the
                    // birth date directly, and any other increment type goes through SetAge.
                    bool flag = this.txtStaffAgeL.Value == 0;
                    if (!flag)
                    {
                        flag = (state.incType == IncrementType.SetValue);
                        if (flag)
                        {
                            wnd_massChanges.StaffBirthDate ageState = new wnd_massChanges.StaffBirthDate();
                            ageState.staffChanges = state;

                            // The birth year is the in-game year minus the entered age, with the
                            // in-game day and month. For example, an age of 25 gives a birth date
                            // of the in-game year minus 25, on today's in-game day and month.
                            ageState.year = FMRTE_Framework.GameObjects.Global.IngameDate.Year - this.txtStaffAgeL.Value;
                            ageState.day = FMRTE_Framework.GameObjects.Global.IngameDate.Day;
                            ageState.mon = FMRTE_Framework.GameObjects.Global.IngameDate.Month;
                            this.sList.ForEach(new Action<Staff>(ageState.SetBorn));
                        }
                        else
                        {
                            this.sList.ForEach(new Action<Staff>(state.SetAge));
                        }
                    }
                    // SelectedItem is null when nothing is selected and the empty string when the
                    // blank entry is chosen. Both cases skip the nation change.
                    state.nationName = (string)this.cmbStaffNation.SelectedItem;
                    flag = (state.nationName != string.Empty && state.nationName != null);
                    if (flag)
                    {
                        this.sList.ForEach(new Action<Staff>(state.MatchNation));
                    }
                    flag = (bool)this.chk_StaffEUNational.IsChecked;
                    if (flag)
                        this.sList.ForEach(delegate (Staff pl)
                        {
                            // Sets the flag on the Nation object each staff member refers to, not
                            // on the staff member.
                            pl.Nation.EuroMember=CountryEUMember.Yes;
                        });
                    state.value = this.txtStaffIntCapsL.Value;
                    state.incType = this.txtStaffIntCapsL.IncrementType;
                    // Caps and goals use a non-zero test, so negative values are applied too. The
                    // reputation, ability and training fields below only act on values above 0.
                    flag = (this.txtStaffIntCapsL.Value != 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetIntCaps));
                    state.value = this.txtStaffIntGoalsL.Value;
                    state.incType = this.txtStaffIntGoalsL.IncrementType;
                    flag = (this.txtStaffIntGoalsL.Value != 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetIntGoals));
                    state.value = this.txtStaffHomeRepL.Value;
                    state.incType = this.txtStaffHomeRepL.IncrementType;
                    flag = (this.txtStaffHomeRepL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetHomeReputation));
                    state.value = this.txtStaffCurrentRepL.Value;
                    state.incType = this.txtStaffCurrentRepL.IncrementType;
                    flag = (this.txtStaffCurrentRepL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetCurrentReputation));
                    state.value = this.txtStaffWorldRepL.Value;
                    state.incType = this.txtStaffWorldRepL.IncrementType;
                    flag = (this.txtStaffWorldRepL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetWorldReputation));
                    state.value = this.txtStaffCAL.Value;
                    state.incType = this.txtStaffCAL.IncrementType;
                    flag = (this.txtStaffCAL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetCA));
                    state.value = this.txtStaffPAL.Value;
                    state.incType = this.txtStaffPAL.IncrementType;
                    flag = (this.txtStaffPAL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetPA));
                    // Runs after SetCA and SetPA, so CA copies the PA just set, and this replaces
                    // any CA change made above.
                    flag = (bool)this.chk_StaffMatchCAtoPA.IsChecked;
                    if (flag)
                        this.sList.ForEach(delegate (Staff pl)
                        {
                            pl.CA = pl.PA;
                        });
                    state.value = this.txtStaffTrainingStrengthL.Value;
                    state.incType = this.txtStaffTrainingStrengthL.IncrementType;
                    flag = (this.txtStaffTrainingStrengthL.Value > 0);
                    // The strength control drives SetStrengthAerobicsStars, and the aerobic
                    // control below drives SetStrengthAerobicsStarsAlt.
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetStrengthAerobicsStars));
                    state.value = this.txtStaffTrainingAerobicL.Value;
                    state.incType = this.txtStaffTrainingAerobicL.IncrementType;
                    flag = (this.txtStaffTrainingAerobicL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetStrengthAerobicsStarsAlt));
                    state.value = this.txtStaffTrainingGkL.Value;
                    state.incType = this.txtStaffTrainingGkL.IncrementType;
                    flag = (this.txtStaffTrainingGkL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetGoalkeeperStars));
                    state.value = this.txtStaffTrainingTacticsL.Value;
                    state.incType = this.txtStaffTrainingTacticsL.IncrementType;
                    flag = (this.txtStaffTrainingTacticsL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetTacticsStars));
                    state.value = this.txtStaffTrainingBallControlL.Value;
                    state.incType = this.txtStaffTrainingBallControlL.IncrementType;
                    flag = (this.txtStaffTrainingBallControlL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetBallControlStars));
                    state.value = this.txtStaffTrainingDefendingL.Value;
                    state.incType = this.txtStaffTrainingDefendingL.IncrementType;
                    flag = (this.txtStaffTrainingDefendingL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetDefenseStars));
                    state.value = this.txtStaffTrainingAttackingL.Value;
                    state.incType = this.txtStaffTrainingAttackingL.IncrementType;
                    flag = (this.txtStaffTrainingAttackingL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetAttackStars));
                    state.value = this.txtStaffTrainingShootingL.Value;
                    state.incType = this.txtStaffTrainingShootingL.IncrementType;
                    flag = (this.txtStaffTrainingShootingL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetShootingStars));
                    state.value = this.txtStaffTrainingSetPiecesL.Value;
                    state.incType = this.txtStaffTrainingSetPiecesL.IncrementType;
                    flag = (this.txtStaffTrainingSetPiecesL.Value > 0);
                    if (flag)
                        this.sList.ForEach(new Action<Staff>(state.SetSetPiecesStars));
                    // Called only after all field edits, with sList passed by reference, so the
                    // method may replace the list itself.
                    this.StaffAttributesFilter(ref sList);
                    // The success message and Hide happen only on the confirmed path and only when
                    // no exception was thrown.
                    MessageBox.Show(mainFrm.getString("0c3f460"), mainFrm.getString("0c3f4db"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    this.Hide();
                }
                // Reached for both confirmation answers, but the flag can only be true when sList
                // was null or empty.
                if (error)
                    MessageBox.Show(mainFrm.getString("0c3f46b"), mainFrm.getString("0c3f4db"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception exception)
            {
                // Jump back into the main UI thread.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    // The message box is queued on the UI thread asynchronously, so the error log
                    // below is written without waiting for the user to close it.
                    System.Windows.MessageBox.Show("0fa889e", "bb9b489", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }, null);

                // Logs the exception after the message is queued. The user sees a generic message
                // box, and the exception details go only to the log.
                mainFrm.createErrorLog(exception);
            }
            finally
            {
                // Runs on success, on error and when the user answers No.
                stopAnalyticsTiming();
            }
        }
    }
}
