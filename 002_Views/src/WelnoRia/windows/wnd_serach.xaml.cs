/*
 * Fills the search window's localized filter combo boxes, and filters the non-playing staff list
 * by the criteria the user set in the window. fillContractTabCombos must run before a staff
 * search, because the staff filter reads the contract and job combos by selected index and relies
 * on the item order that method builds. threadFilterStaff_DoWork narrows the list one criterion at
 * a time. It then either hands the result to the main window's search tab and hides this window,
 * or, in mass-filter mode, stores it in massReturnList, sets OkPressed and closes. isWonderKid
 * tests one player against fixed age, ability and reputation thresholds.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using System.Threading;
using FMRTE_Framework.GameObjects.Fields;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.Converters;

namespace WelnoRia.windows
{   
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : Window
    {
        //creates string dependent content for the combo box in the search window
        void fillContractTabCombos()
        {
            //fill combo box - player contract type
            cmbContract.Items.Clear();
            // Index 0 is a blank entry that means "no contract filter"; the staff filter tests
            // indexes 1 to 4, so these items must stay in this order: free, expired, within six
            // months, within a year.
            cmbContract.Items.Add(string.Empty);
            // Each label is looked up through mainFrm.getString by its path, so the combo text
            // follows the loaded language while the meaning stays tied to the position.
            cmbContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/FreePlayer/@Name"));
            cmbContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpired/@Name"));
            cmbContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpiring6Mon/@Name"));
            cmbContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpiring1Year/@Name"));

            //fill combo box - player contract status
            cmbContractType.Items.Clear();
            // Like the contract combo, index 0 is an empty choice, followed by the youth,
            // part-time and full-time labels.
            cmbContractType.Items.Add(string.Empty);
            cmbContractType.Items.Add(mainFrm.getString(@"/MainWindow/PlayerContract/ContractsType/Youth/@Name"));
            cmbContractType.Items.Add(mainFrm.getString(@"/MainWindow/PlayerContract/ContractsType/PartTime/@Name"));
            cmbContractType.Items.Add(mainFrm.getString(@"/MainWindow/PlayerContract/ContractsType/FullTime/@Name"));

            //fill combo box - player team status in squad
            cmbTeamStatus.Items.Clear();

            // Team status items are pairs of enum value and label, so the enum travels with the
            // item instead of depending on the index; the blank first entry carries
            // TeamStatus.Null.
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Null, string.Empty));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/Indispensable/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/FirstTeam/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/SquadRotation/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Backup,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/Backup/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/HotProspect/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/DecentYoung/@Name")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded,
                mainFrm.getString(@"/MainWindow/Attributes/Contract/TeamStatus/NotNeeded/@Name")));
            
            // The combo displays the pair's Value text, while SelectedValue returns its Key, the
            // TeamStatus enum.
            cmbTeamStatus.DisplayMemberPath = "Value";
            cmbTeamStatus.SelectedValuePath = "Key";

            //fill combo box - player transfer status
            cmbTransferStatus.Items.Clear();
            // Index 0 is blank, index 1 is transfer listed and index 2 is listed for loan.
            cmbTransferStatus.Items.Add(string.Empty);
            cmbTransferStatus.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/TeamStatusTransferListed/@Name"));
            cmbTransferStatus.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/TeamStatusListedForLoan/@Name"));

            //set default selected item for comboboxes
            cmbContract.SelectedIndex = 0;
            cmbContractType.SelectedIndex = 0;
            cmbTransferStatus.SelectedIndex = 0;

            //fill combo box with search values for staff contract tab
            cmbStaffContract.Items.Clear();
            // The staff contract combo uses the same layout as the player one, with a free-staff
            // label at index 1; threadFilterStaff_DoWork checks indexes 1 to 4 against this order.
            cmbStaffContract.Items.Add(string.Empty);
            cmbStaffContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/FreeStaff/@Name"));
            cmbStaffContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpired/@Name"));
            cmbStaffContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpiring6Mon/@Name"));
            cmbStaffContract.Items.Add(mainFrm.getString(@"/MainWindow/SearchScreen/ContractExpiring1Year/@Name"));

            //fill combo box with search values for staff contract tab -- staff jobs
            cmbStaffJobType.Items.Clear();
            // The blank first entry reuses JobType.AstManager as its key, but the job filter only
            // applies when SelectedIndex is above 0, so this key is never compared.
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager, string.Empty));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.AstManager,
                mainFrm.getString(@"/MainWindow/JobType/AstManager/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Chairman,
                mainFrm.getString(@"/MainWindow/JobType/Chairman/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Coach,
                mainFrm.getString(@"/MainWindow/JobType/Coach/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Director,
                mainFrm.getString(@"/MainWindow/JobType/Director/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.DirectorOfFootball,
                mainFrm.getString(@"/MainWindow/JobType/DirectorOfFootball/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.FirstTeamCoach,
                mainFrm.getString(@"/MainWindow/JobType/FirstTeamCoach/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.FitnessCoach,
                mainFrm.getString(@"/MainWindow/JobType/FitnessCoach/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Free,
                mainFrm.getString(@"/MainWindow/JobType/Free/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.GeneralManager,
                mainFrm.getString(@"/MainWindow/JobType/GeneralManager/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.GKCoach,
                mainFrm.getString(@"/MainWindow/JobType/GKCoach/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Manager,
                mainFrm.getString(@"/MainWindow/JobType/Manager/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.ManagingDirector,
                mainFrm.getString(@"/MainWindow/JobType/ManagingDirector/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Physio,
                mainFrm.getString(@"/MainWindow/JobType/Physio/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.Scout,
                mainFrm.getString(@"/MainWindow/JobType/Scout/@Name")));
            cmbStaffJobType.Items.Add(new KeyValuePair<JobType, string>(JobType.YouthCoach,
                mainFrm.getString(@"/MainWindow/JobType/YouthCoach/@Name")));
            
            // As with team status, the text is shown and SelectedValue yields the JobType.
            cmbStaffJobType.DisplayMemberPath = "Value";
            cmbStaffJobType.SelectedValuePath = "Key";

            cmbStaffJobType.SelectedIndex = 0;
            cmbStaffContract.SelectedIndex = 0;
        }

        /// <summary>
        /// Thread function that filters the non-playing staff list based on the user filter setting and
        /// fills the search list with the resulting list of staff
        /// </summary>
        private void threadFilterStaff_DoWork()
        {
            try
            {
                // Every FindAll below returns a new list, so the shared NonPlayingStaff list is
                // not changed by filtering.
                List<Staff> staffList = ObjectManager.NonPlayingStaff;

                #region Filter Appliance
                // An empty name box skips the name match entirely.
                if (txtStaffName.Text != string.Empty)
                    staffList = staffList.FindAll(pl => Common.NamesComparer(pl.AllNames, txtStaffName.Text));

                // The range applies unless both bounds are 0. For example, 0/0 skips the filter,
                // while 18/30 keeps ages 18 to 30, and 5/5 keeps exactly age 5.
                if (txtStaffAgeL.Value != txtStaffAgeH.Value || txtStaffAgeH.Value != 0)
                    staffList = staffList.FindAll(pl => pl.Age >= txtStaffAgeL.Value && pl.Age <= txtStaffAgeH.Value);

                // The is-check passes only when a real Nation object is selected, so any other
                // kind of entry in the combo leaves the list unfiltered.
                if (cmbStaffNation.SelectedItem != null && cmbStaffNation.SelectedItem is Nation)
                {
                    Nation natTmp = (Nation)cmbStaffNation.SelectedItem;

                    if (natTmp != null)
                        staffList = staffList.FindAll(pl => pl.Nation.ID == natTmp.ID);
                }
                
                // Staff are kept only if their nation has a non-null agreement list that contains
                // an agreement with ID 1.
                if (chk_StaffEUNational.IsChecked.Value)
                    staffList = staffList.FindAll(pl => pl.Nation.Agreements != null && pl.Nation.Agreements.Find(agr => agr.Agreement.ID == 1) != null);

                if (chk_StaffIsRegen.IsChecked.Value)
                    staffList = staffList.FindAll(pl => pl.IsRegen);

                // Caps and goals use the same rule as age: the filter is skipped only when both
                // bounds are 0.
                if (txtStaffIntCapsL.Value != txtStaffIntCapsH.Value || txtStaffIntCapsH.Value != 0)
                    staffList = staffList.FindAll(pl => pl.IntCaps >= txtStaffIntCapsL.Value && pl.IntCaps <= txtStaffIntCapsH.Value);

                if (txtStaffIntGoalsL.Value != txtStaffIntGoalsH.Value || txtStaffIntGoalsH.Value != 0)
                    staffList = staffList.FindAll(pl => pl.IntGoals >= txtStaffIntGoalsL.Value && pl.IntGoals <= txtStaffIntGoalsH.Value);

                // The reputation, ability and potential ranges have no skip condition and are
                // always applied, so their bounds must cover the full range to keep everyone.
                staffList = staffList.FindAll(pl => pl.HomeReputation >= txtStaffHomeRepL.Value && pl.HomeReputation <= txtStaffHomeRepH.Value);
                staffList = staffList.FindAll(pl => pl.CurrentReputation >= txtStaffCurrentRepL.Value && pl.CurrentReputation <= txtStaffCurrentRepH.Value);
                staffList = staffList.FindAll(pl => pl.WorldReputation >= txtStaffWorldRepL.Value && pl.WorldReputation <= txtStaffWorldRepH.Value);
                staffList = staffList.FindAll(pl => pl.CA >= txtStaffCAL.Value && pl.CA <= txtStaffCAH.Value);
                staffList = staffList.FindAll(pl => pl.PA >= txtStaffPAL.Value && pl.PA <= txtStaffPAH.Value);
                // The bounds are compared with potential minus current ability. For example, PA
                // 160 and CA 120 give 40, which passes with bounds 30/50.
                staffList = staffList.FindAll(pl => (pl.PA - pl.CA) >= txtStaffCAPADifL.Value && (pl.PA - pl.CA) <= txtStaffCAPADifH.Value);

                // A staff member passes only if they have a team and that team takes part in a
                // competition whose MemoryAddress equals the chosen division's address; staff
                // without a team are dropped.
                if (staffDivisionAddress > 0)
                    staffList = staffList.FindAll(pl => 
                        pl.Team != null && pl.Team.Competitions.Exists(lg => lg.MemoryAddress == staffDivisionAddress));

                // The indexes match the staff contract combo: 1 keeps staff without a contract,
                // and 2 keeps contracts whose expiry date is not after the in-game date.
                if (cmbStaffContract.SelectedIndex == 1)
                    staffList = staffList.FindAll(pl => !pl.HasContract);
                else if (cmbStaffContract.SelectedIndex == 2)
                    staffList = staffList.FindAll(pl => pl.HasContract && !(pl.Contract.ContractExpiryDate.Ticks > Global.IngameDate.Ticks));
                else if (cmbStaffContract.SelectedIndex == 3)
                    staffList = staffList.FindAll(pl => pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 &&
                        pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 180);
                else if (cmbStaffContract.SelectedIndex == 4)
                    staffList = staffList.FindAll(pl => pl.HasContract && pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days > 0 &&
                        pl.Contract.ContractExpiryDate.Subtract(Global.IngameDate).Days <= 366);

                // When a team is chosen, only contracted staff whose team's MemoryAddress matches
                // StaffTeamPointer remain.
                if (StaffTeamPointer > 0)
                    staffList = staffList.FindAll(pl => pl.HasContract && pl.Contract != null && pl.Team != null && pl.Team.MemoryAddress == StaffTeamPointer);

                // Index 0 is the blank job entry, so the job filter applies only to a real
                // selection.
                if (cmbStaffJobType.SelectedIndex > 0 && cmbStaffJobType.SelectedItem != null)
                {
                    KeyValuePair<JobType, string> jobType = (KeyValuePair<JobType, string>)cmbStaffJobType.SelectedItem;
                    // The staff member's Job.ID is compared with the enum's integer value.
                    staffList = staffList.FindAll(pl => pl.Job.ID == (Int32)jobType.Key);
                }

                Int32 valL, valH;
                // Wages filter only when both boxes parse as integers and differ. For example,
                // "1000"/"5000" keeps contract values 1000 to 5000, while non-numeric text or
                // equal values such as "0"/"0" skip it.
                if (Int32.TryParse(txtStaffContractWagesL.Text, out valL) && Int32.TryParse(txtStaffContractWagesH.Text, out valH))
                    if (valH != valL) staffList = staffList.FindAll(pl => pl.Contract != null && pl.Contract.Value >= valL && pl.Contract.Value <= valH);

                // Each training-star range applies only when both bounds are above 0; if either
                // bound is 0, that criterion is skipped.
                if (txtStaffTrainingStrengthL.Value > 0 && txtStaffTrainingStrengthH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Strength_Aerobics >= txtStaffTrainingStrengthL.Value && pl.Stars_Strength_Aerobics <= txtStaffTrainingStrengthH.Value);

                if (txtStaffTrainingAerobicL.Value > 0 && txtStaffTrainingAerobicH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Strength_Aerobics >= txtStaffTrainingAerobicL.Value && pl.Stars_Strength_Aerobics <= txtStaffTrainingAerobicH.Value);

                if (txtStaffTrainingGkL.Value > 0 && txtStaffTrainingGkH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Goalkeeper >= txtStaffTrainingGkL.Value && pl.Stars_Goalkeeper <= txtStaffTrainingGkH.Value);

                if (txtStaffTrainingTacticsL.Value > 0 && txtStaffTrainingTacticsH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Tactics >= txtStaffTrainingTacticsL.Value && pl.Stars_Tactics <= txtStaffTrainingTacticsH.Value);

                if (txtStaffTrainingBallControlL.Value > 0 && txtStaffTrainingBallControlH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Ball_Control >= txtStaffTrainingBallControlL.Value && pl.Stars_Ball_Control <= txtStaffTrainingBallControlH.Value);

                if (txtStaffTrainingDefendingL.Value > 0 && txtStaffTrainingDefendingH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Defense >= txtStaffTrainingDefendingL.Value && pl.Stars_Defense <= txtStaffTrainingDefendingH.Value);

                if (txtStaffTrainingAttackingL.Value > 0 && txtStaffTrainingAttackingH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Attack >= txtStaffTrainingAttackingL.Value && pl.Stars_Attack <= txtStaffTrainingAttackingH.Value);

                if (txtStaffTrainingShootingL.Value > 0 && txtStaffTrainingShootingH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Shooting >= txtStaffTrainingShootingL.Value && pl.Stars_Shooting <= txtStaffTrainingShootingH.Value);

                if (txtStaffTrainingSetPiecesL.Value > 0 && txtStaffTrainingSetPiecesH.Value > 0)
                    staffList = staffList.FindAll(pl => pl.Stars_Set_Pieces >= txtStaffTrainingSetPiecesL.Value && pl.Stars_Set_Pieces <= txtStaffTrainingSetPiecesH.Value);

                // attributes
                StaffAttributesFilter(ref staffList);
                #endregion

                // In normal mode the results go to the main window. In mass-filter mode the caller
                // reads massReturnList and OkPressed after the window closes.
                if (!isMassFilter)
                {
                    //call main window search function - fillSearchList()
                    if (((mainFrm)Application.Current.MainWindow).searchLoader != null)
                    {
                        //searchLoader is the object that holds search tab info
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
                    }
                    else
                    {
                        //searchLoader is the object that holds search tab info
                        ((mainFrm)Application.Current.MainWindow).searchLoader = ((mainFrm)Application.Current.MainWindow).addNewSearchTab();
                        ((mainFrm)Application.Current.MainWindow).searchLoader.newSearch();
                    }
                    ((mainFrm)Application.Current.MainWindow).selectSearchPage();
                    ((mainFrm)Application.Current.MainWindow).fillSearchList<Staff>(staffList);
                    // The window is hidden rather than closed, so it and its filter settings can
                    // be shown again for the next search.
                    Hide();
                }
                else
                {
                    // The result is stored before Close, so it is already in place when the caller
                    // resumes after the window closes.
                    massReturnList = staffList;
                    OkPressed = true;
                    Close();
                }
            }
            catch (Exception e)
            {
                // The message box is queued on the application dispatcher, so it is shown on the
                // UI thread whichever thread reached this catch.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@helpdesk.example",
                        "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);

                // The exception is written to the error log after the message box is queued, not
                // after the user dismisses it.
                mainFrm.createErrorLog(e);
            }
        }

        /// <summary>
        /// Returns true for a player aged 20 or under with CA of at least 145 and current
        /// reputation of at least 6800. For example, age 19, CA 150 and reputation 7000 gives true,
        /// while age 21 with the same values gives false.
        /// </summary>
        private bool isWonderKid(Player p)
        {
            Int16 ca = p.CA;
            Int16 wr = p.WorldReputation;
            Int16 cr = p.CurrentReputation;
            Int16 hr = p.HomeReputation;

            if (p.Age <= 20 && ca >= 145 && cr >= 6800)
                return true;
            else
                return false;
        }
    }
}
