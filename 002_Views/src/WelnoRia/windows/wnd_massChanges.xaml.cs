/*
 * Applies one set of edits to many players, staff members or clubs at once; the main tab (index 0,
 * 1 or 2) picks which. The apply-to button opens the search window, and when it closes with OK its
 * result list is stored in pList, sList or cList. The search button then calls the matching apply
 * method, which asks for confirmation and writes each field whose control holds a non-default
 * value into every object of that list, using SetAttributeValue to set, increase or decrease
 * values with clamping. Control values can be saved to XML filter files and restored from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System.Threading;
using Microsoft.Win32;
using System.Xml;
using WelnoRia.CustomControls;
using FMRTE_Framework.Converters;
using WelnoRia.UserControls;

namespace WelnoRia.windows
{
    //=============================================================================================================
    // MASS EDIT WINDOW START
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    public partial class wnd_massChanges : Window
    {
        /// <summary>
        /// Search window created on the first press of the apply-to button and kept for later
        /// presses; its Closing handler is attached only once, when it is created, so it is never
        /// wired twice.
        /// </summary>
        wnd_serach wndFilter = null;

        /// <summary>
        /// Targets of the next apply, one per tab, filled from the search window's result. Null
        /// means no confirmed selection yet; the apply methods treat null like an empty list and
        /// answer with the list-empty message instead of editing anything.
        /// </summary>
        List<Player> pList = null;
        List<Staff> sList = null;
        List<Club> cList = null;

        #region WINDOW_EVENTS
        public wnd_massChanges()
        {
            // InitializeComponent must run first: every later call in this constructor reads or
            // fills named controls that exist only after the XAML has been loaded.
            InitializeComponent();

            // The context menu headers come from mainFrm.getString, so they use the interface
            // language current at construction.
            loadContextMenu();

            // With IsCancel set, pressing Escape activates the cancel button, whose handler hides
            // the window.
            btnCancel.IsCancel = true;

            // The combos are filled from the ObjectManager lists and the string tables as they
            // stand when the window is built.
            fillSugarDaddyCombo();
            fillNationCombo();
            fillPlayerPPMs();
            fillClubsListCombo();
            fillContractTabCombos();
            fillClubStatusCombo();

            // The position control is set up here; its pos values later drive both the player
            // apply path and the filter files.
            txtPositions.loadPositions();

            // Currency labels get their symbol now; ShowWind repeats this each time the window is
            // shown, so a later currency change is picked up.
            reloadSymb();

            this.PlayersTabControl.SelectedIndex = 0;
        }

        private void fillSugarDaddyCombo()
        {
            // Clearing first lets the method run again without duplicating entries.
            cmbSugarDaddy.Items.Clear();

            // The club apply path casts SelectedValue straight back to byte, so the key type here
            // must stay byte or that unboxing cast fails.
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(0, " "));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Foreground/@Name")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Background/@Name")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Underwriter/@Name")));

            // SelectedValuePath makes SelectedValue return the Key, while DisplayMemberPath shows
            // the translated Value text in the list.
            cmbSugarDaddy.SelectedValuePath = "Key";
            cmbSugarDaddy.DisplayMemberPath = "Value";
        }

        private void fillClubStatusCombo()
        {
            cmbClubStatus.Items.Clear();

            // The blank first entry still needs a ClubStatus key, so it reuses Professional. The
            // apply path therefore tests SelectedIndex > 0 rather than the key; otherwise choosing
            // the blank entry would set every club to Professional.
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, mainFrm.getString("/MainWindow/ClubInformation/Status/@Prof")));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, mainFrm.getString("/MainWindow/ClubInformation/Status/@SemiPro")));
            cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, mainFrm.getString("/MainWindow/ClubInformation/Status/@Amateur")));

            cmbClubStatus.DisplayMemberPath = "Value";
            cmbClubStatus.SelectedValuePath = "Key";
        }

        private void fillPlayerPPMs()
        {
            listPPM.Items.Clear();

            CheckBox cb;
            // The brush is looked up once for all boxes; if the resource is missing,
            // TryFindResource yields null and the boxes keep their default foreground.
            SolidColorBrush colorBrush = Application.Current.TryFindResource("Dialog_AttributeName_Color") as SolidColorBrush;

            // Boxes are made for moves 1 to 48 here and 51 to 53 below, 51 boxes in all. The Tag
            // holds the move number later passed to SetPreferedMove, and the Name, such as PPM7,
            // is the element name used in filter files.
            for (int i = 1; i <= 48; i++)
            {
                cb = new CheckBox();
                if (colorBrush != null)
                    cb.Foreground = colorBrush;

                // All three states carry meaning: null leaves the move unchanged, true grants it
                // and false removes it, as read by the player apply loop.
                cb.IsThreeState = true;
                cb.IsChecked = null;
                cb.Tag = i;
                cb.Name = "PPM" + cb.Tag;
                cb.Content = mainFrm.getString("/MainWindow/Attributes/Player/PreferedMoves/PPM" + i + "/@Name");

                listPPM.Items.Add(cb);
            }
            // Second range, built the same way as the first; numbers 49 and 50 get no box.
            for (int i = 51; i <= 53; i++)
            {
                cb = new CheckBox();
                if (colorBrush != null)
                    cb.Foreground = colorBrush;

                cb.IsThreeState = true;
                cb.IsChecked = null;
                cb.Tag = i;
                cb.Name = "PPM" + cb.Tag;
                cb.Content = mainFrm.getString("/MainWindow/Attributes/Player/PreferedMoves/PPM" + i + "/@Name");

                listPPM.Items.Add(cb);
            }
        }

        private void btnPlayerPPMSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Ticks every box, so the next player apply grants all 51 moves to each selected
            // player.
            for (int i = 0; i < listPPM.Items.Count; i++)
                ((CheckBox)listPPM.Items[i]).IsChecked = true;
        }

        private void btnPlayerPPMClear_Click(object sender, RoutedEventArgs e)
        {
            // Returns every box to null, the no-change state, rather than false, which would
            // remove each move from every player on the next apply.
            for (int i = 0; i < listPPM.Items.Count; i++)
                ((CheckBox)listPPM.Items[i]).IsChecked = null;
        }

        /// <summary>
        /// Reloads the currency labels
        /// </summary>
        public void reloadSymb()
        {
            // All seven labels show the same symbol from Common.GetCurrentCurrencySymb. A new
            // currency label added to the XAML needs its own line here to follow currency changes.
            this.lblContractValueSymb.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb1.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb7.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb14.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb16.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb18.Content = Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb20.Content = Common.GetCurrentCurrencySymb();
        }

        #region MouseLeftButtonDownEventHandlers
        /// <summary>
        /// Process the dragging of the window
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The base call keeps the normal handling; DragMove then lets the window be moved by
            // dragging any area that does not handle the button itself.
            base.OnMouseLeftButtonDown(e);

            this.DragMove();
        }
        #endregion
        #endregion
        #region GENERAL_EVENTS
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Hiding instead of closing keeps this instance, its control values and the stored
            // lists, so the window can be shown again as it was left.
            this.Hide();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel has nothing to undo: edits are only written by the search button's apply
            // methods, so hiding is all it does.
            this.Hide();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Routes by the main tab index: 0 players, 1 staff, anything else clubs. The apply
            // methods are called directly and run to completion on the UI thread before this
            // handler returns.
            if (mainTabControl.SelectedIndex == 0)
                threadFilterPlayer_DoWork();
            else if (mainTabControl.SelectedIndex == 1)
                threadFilterStaff_DoWork();
            else
                threadFilterClubs_DoWork();
        }

        private void fillClubsListCombo()
        {
            this.cmbPlayerClub.Items.Clear();
            // A blank first entry stands for no club; it is the one selected at the end.
            this.cmbPlayerClub.Items.Add("");

            // Names are gathered and sorted with the default string comparer, so the order follows
            // the current culture; clubs sharing a name each get their own entry.
            List<string> clubNames = new List<string>(ObjectManager.Clubs.Count);

            foreach (Club ct in ObjectManager.Clubs)
            {
                clubNames.Add(ct.Name);
            }

            clubNames.Sort();

            foreach (string s in clubNames)
            {
                this.cmbPlayerClub.Items.Add(s);
            }

            this.cmbPlayerClub.SelectedIndex = 0;
        }

        private void fillNationCombo()
        {
            // One sorted name list feeds three combos, so the player, staff and club tabs offer
            // the same nations in the same order, each with a blank first entry that the apply
            // methods read as no change.
            this.cmbClubsNation.Items.Clear();
            this.cmbNations.Items.Clear();
            this.cmbStaffNation.Items.Clear();

            this.cmbNations.Items.Add(string.Empty);
            this.cmbStaffNation.Items.Add(string.Empty);
            this.cmbClubsNation.Items.Add(string.Empty);

            List<string> nationNames = new List<string>(ObjectManager.Countries.Count);

            foreach (Nation nt in ObjectManager.Countries)
            {
                nationNames.Add(nt.Name);
            }

            nationNames.Sort();

            foreach (string s in nationNames)
            {
                this.cmbNations.Items.Add(s);
                this.cmbStaffNation.Items.Add(s);
                this.cmbClubsNation.Items.Add(s);
            }

            // Index 0 is the blank entry, which the apply methods skip when they read the selected
            // name.
            this.cmbNations.SelectedIndex = 0;
            this.cmbStaffNation.SelectedIndex = 0;
            this.cmbClubsNation.SelectedIndex = 0;
        }

        private void fillContractTabCombos()
        {
            // The contract combo offers a blank entry and four contract states from the string
            // table; the type combo below offers a blank entry and three contract types. Both
            // start on the blank entry.
            this.cmbContract.Items.Clear();
            this.cmbContract.Items.Add(string.Empty);
            this.cmbContract.Items.Add(mainFrm.getString("/MainWindow/SearchScreen/FreePlayer/@Name"));
            this.cmbContract.Items.Add(mainFrm.getString("/MainWindow/SearchScreen/ContractExpired/@Name"));
            this.cmbContract.Items.Add(mainFrm.getString("/MainWindow/SearchScreen/ContractExpiring6Mon/@Name"));
            this.cmbContract.Items.Add(mainFrm.getString("/MainWindow/SearchScreen/ContractExpiring1Year/@Name"));

            this.cmbContractType.Items.Clear();
            this.cmbContractType.Items.Add(string.Empty);
            this.cmbContractType.Items.Add(mainFrm.getString("/MainWindow/PlayerContract/ContractsType/Youth/@Name"));
            this.cmbContractType.Items.Add(mainFrm.getString("/MainWindow/PlayerContract/ContractsType/PartTime/@Name"));
            this.cmbContractType.Items.Add(mainFrm.getString("/MainWindow/PlayerContract/ContractsType/FullTime/@Name"));

            this.cmbContract.SelectedIndex = 0;
            this.cmbContractType.SelectedIndex = 0;
        }

        private void threadFilterStaff_DoWork()
        {
            try
            {
                // A missing or empty list only shows the list-empty message; otherwise the user
                // must confirm before any staff member is changed.
                if (sList != null && sList.Count > 0)
                {
                    // Answering No returns without changes and leaves the window open with its
                    // values.
                    if (MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/AreYouSure/@Name"), mainFrm.getString("/MainWindow/MassEdit/WARNING/@Name"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {
                        string nationName;
                        // A non-zero age sets each birth date to the in-game day and month, that
                        // many years back: with an in-game date of 15 August 2024 and an age of
                        // 30, every selected staff member is born on 15 August 1994.
                        if (txtStaffAgeL.Value != 0)
                        {
                            int year = Global.IngameDate.Year - txtStaffAgeL.Value;

                            int day = Global.IngameDate.Day;
                            int mon = Global.IngameDate.Month;
                            sList.ForEach(pl => pl.Born = new DateTime(year, mon, day));
                        }

                        // SelectedItem is the nation name string; null or the blank first entry
                        // means the nation is left as it is.
                        nationName = (string)cmbStaffNation.SelectedItem;
                        // The nation is looked up by exact, case-sensitive name inside the lambda,
                        // once per staff member; List.Find returns the first nation with that
                        // name.
                        if (nationName != string.Empty && nationName != null)
                            sList.ForEach(pl => pl.Nation = ObjectManager.Countries.Find(delegate (Nation ns) { return string.Equals(ns.Name, nationName); }));

                        // Runs after the nation change, so a nation just assigned is the one whose
                        // EuroMember flag is set. The flag is written on the Nation object each
                        // person refers to, not on the person.
                        if ( (bool)chk_StaffEUNational.IsChecked )
                            sList.ForEach(pl => pl.Nation.EuroMember = CountryEUMember.Yes);

                        // For staff, caps, goals, reputations and CA/PA are written as plain
                        // values with no increase mode or ceiling, unlike the player path, which
                        // goes through SetAttributeValue.
                        if (txtStaffIntCapsL.Value != 0)
                            sList.ForEach(pl => pl.IntCaps = (byte)txtStaffIntCapsL.Value);

                        if (txtStaffIntGoalsL.Value != 0)
                            sList.ForEach(pl => pl.IntGoals = (byte)txtStaffIntGoalsL.Value);

                        // Reputation boxes use > 0 while caps and goals use != 0, so a negative
                        // reputation value is ignored here.
                        if (txtStaffHomeRepL.Value > 0)
                            sList.ForEach(pl => pl.HomeReputation = (short)txtStaffHomeRepL.Value);

                        if (txtStaffCurrentRepL.Value > 0)
                            sList.ForEach(pl => pl.CurrentReputation = (short)txtStaffCurrentRepL.Value);

                        if (txtStaffWorldRepL.Value > 0)
                            sList.ForEach(pl => pl.WorldReputation = (short)txtStaffWorldRepL.Value);

                        if (txtStaffCAL.Value > 0)
                            sList.ForEach(pl => pl.CA = txtStaffCAL.Value);

                        if (txtStaffPAL.Value > 0)
                            sList.ForEach(pl => pl.PA = txtStaffPAL.Value);

                        // Placed after the CA and PA edits so that a PA entered in this same apply
                        // is the one copied into CA: a PA box of 170 with this ticked gives every
                        // selected staff member a CA of 170.
                        if ( (bool)chk_StaffMatchCAtoPA.IsChecked )
                            sList.ForEach(pl => pl.CA = pl.PA);

                        // Training star ratings are written directly as bytes when their box is
                        // positive, again without an increase mode.
                        if (txtStaffTrainingStrengthL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Strength_Aerobics = (byte)txtStaffTrainingStrengthL.Value);

                        if (txtStaffTrainingAerobicL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Strength_Aerobics = (byte)txtStaffTrainingAerobicL.Value);

                        if (txtStaffTrainingGkL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Goalkeeper = (byte)txtStaffTrainingGkL.Value);

                        if (txtStaffTrainingTacticsL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Tactics = (byte)txtStaffTrainingTacticsL.Value);

                        if (txtStaffTrainingBallControlL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Ball_Control = (byte)txtStaffTrainingBallControlL.Value);

                        if (txtStaffTrainingDefendingL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Defense = (byte)txtStaffTrainingDefendingL.Value);

                        if (txtStaffTrainingAttackingL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Attack = (byte)txtStaffTrainingAttackingL.Value);

                        if (txtStaffTrainingShootingL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Shooting = (byte)txtStaffTrainingShootingL.Value);

                        if (txtStaffTrainingSetPiecesL.Value > 0)
                            sList.ForEach(pl => pl.Stars_Set_Pieces = (byte)txtStaffTrainingSetPiecesL.Value);

                        // The attribute boxes run last, after the general fields above, through
                        // StaffAttributesFilter.
                        StaffAttributesFilter(ref sList);

                        // After the success message the window hides; the list is kept, so another
                        // search press would apply the same edits to the same staff again after a
                        // new confirmation.
                        MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/OperationFinished/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        this.Hide();
                    }
                }
                else
                {
                    MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/ListEmpty/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception e)
            {
                // The error box is queued on the application dispatcher with BeginInvoke instead
                // of being shown inline, and the exception is handed to mainFrm.createErrorLog.
                // Edits already written before the exception stay in place; nothing is rolled
                // back.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object state)
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);

                    return null;
                }), null);

                mainFrm.createErrorLog(e);
            }
        }

        private void threadFilterPlayer_DoWork()
        {
            try
            {
                // Same guard as the staff path: no list or zero players gives the list-empty
                // message and nothing is changed.
                if (pList != null && pList.Count > 0)
                {
                    if (MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/AreYouSure/@Name"), mainFrm.getString("/MainWindow/MassEdit/WARNING/@Name"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {

                        string nationName;
                        // incType is reassigned before each field and captured by the lambdas;
                        // ForEach runs them at once, so each field uses the mode read just before
                        // it and not a later one.
                        IncrementType incType = new IncrementType();

                        // Same birth-date rule as for staff: the box value in years before the
                        // in-game date, keeping its day and month.
                        if (txtAgeLow.Value != 0)
                        {
                            int year = Global.IngameDate.Year - txtAgeLow.Value;
                            int day = Global.IngameDate.Day;
                            int mon = Global.IngameDate.Month;
                            pList.ForEach(pl => pl.Born = new DateTime(year, mon, day));
                        }

                        nationName = (string)cmbNations.SelectedItem;
                        if (nationName != string.Empty && nationName != null)
                        {
                            // Unlike the staff and club paths, the nation is looked up once and
                            // the same reference is given to every player.
                            Nation n = ObjectManager.Countries.Find(delegate (Nation ns) { return string.Equals(ns.Name, nationName); });
                            pList.ForEach(pl => pl.Nation = n);
                        }

                        // Compared with == true, so both unchecked and indeterminate skip it. It
                        // sets the flag on the nation objects after any nation change above.
                        if (chk_EUNation.IsChecked == true)
                            pList.ForEach(pl => pl.Nation.EuroMember = CountryEUMember.Yes);

                        if (txtIntCapsLow.Value != 0)
                        {
                            // The mode comes from the box each time: with caps of 40 and a box of
                            // 5, Increment gives 45 while a plain set gives 5.
                            incType = txtIntCapsLow.IncrementType;
                            pList.ForEach(pl => pl.IntCaps = SetAttributeValue(pl.IntCaps, (byte)txtIntCapsLow.Value, incType));
                        }

                        if (txtIntGoalsLow.Value != 0)
                        {
                            incType = txtIntGoalsLow.IncrementType;
                            pList.ForEach(pl => pl.IntGoals = SetAttributeValue(pl.IntGoals, (byte)txtIntGoalsLow.Value, incType));
                        }

                        // Reputations use the short overload capped at 10000: a home reputation of
                        // 9500 with a box of 1000 in Increment mode is stored as 10000. Only a
                        // positive box value is applied.
                        if (txtRepHomeLow.Value > 0)
                        {
                            incType = txtRepHomeLow.IncrementType;
                            pList.ForEach(pl => pl.HomeReputation = SetAttributeValue(pl.HomeReputation, (short)txtRepHomeLow.Value, incType, 10000));
                        }

                        if (txtRepCurLow.Value > 0)
                        {
                            incType = txtRepCurLow.IncrementType;
                            pList.ForEach(pl => pl.CurrentReputation = SetAttributeValue(pl.CurrentReputation, (short)txtRepCurLow.Value, incType, 10000));
                        }

                        if (txtRepWorldLow.Value > 0)
                        {
                            incType = txtRepWorldLow.IncrementType;
                            pList.ForEach(pl => pl.WorldReputation = SetAttributeValue(pl.WorldReputation, (short)txtRepWorldLow.Value, incType, 10000));
                        }

                        // CA and PA use the short overload with a ceiling of 200: a CA of 150 with
                        // a box of 80 in Increment mode is stored as 200.
                        if (txtCALow.Value > 0)
                        {
                            incType = txtCALow.IncrementType;
                            pList.ForEach(pl => pl.CA = SetAttributeValue(pl.CA, (short)txtCALow.Value, incType, 200));
                        }

                        if (txtPALow.Value > 0)
                        {
                            incType = txtPALow.IncrementType;
                            pList.ForEach(pl => pl.PA = SetAttributeValue(pl.PA, (short)txtPALow.Value, incType, 200));
                        }

                        // Runs after both CA and PA edits so it copies the final PA. Ticked alone,
                        // with the CA and PA boxes at zero, it simply makes each player's CA equal
                        // to that player's existing PA.
                        if (chk_PlayerMatchCAtoPA.IsChecked == true)
                            pList.ForEach(pl => pl.CA = pl.PA);

                        // Each position rating is written only when the position control holds a
                        // positive value for it; zero leaves the player's rating as it was. All go
                        // to NewPositions except sweeper and goalkeeper below, which are written
                        // to Positions.
                        if (txtPositions.posFC > 0)
                            pList.ForEach(pl => pl.NewPositions.AttackerCentral = txtPositions.posFC);

                        if (txtPositions.posAM > 0)
                            pList.ForEach(pl => pl.NewPositions.AttackingMidCentral = txtPositions.posAM);

                        if (txtPositions.posAML > 0)
                            pList.ForEach(pl => pl.NewPositions.AttackingMidLeft = txtPositions.posAML);

                        if (txtPositions.posAMR > 0)
                            pList.ForEach(pl => pl.NewPositions.AttackingMidRight = txtPositions.posAMR);

                        if (txtPositions.posMC > 0)
                            pList.ForEach(pl => pl.NewPositions.MidfielderCentral = txtPositions.posMC);

                        if (txtPositions.posML > 0)
                            pList.ForEach(pl => pl.NewPositions.MidfielderLeft = txtPositions.posML);

                        if (txtPositions.posMR > 0)
                            pList.ForEach(pl => pl.NewPositions.MidfielderRight = txtPositions.posMR);

                        if (txtPositions.posDMC > 0)
                            pList.ForEach(pl => pl.NewPositions.DefensiveMidfielderCentral = txtPositions.posDMC);

                        if (txtPositions.posWBL > 0)
                            pList.ForEach(pl => pl.NewPositions.WingBackLeft = txtPositions.posWBL);

                        if (txtPositions.posWBR > 0)
                            pList.ForEach(pl => pl.NewPositions.WingBackRight = txtPositions.posWBR);

                        if (txtPositions.posDC > 0)
                            pList.ForEach(pl => pl.NewPositions.DefenderCentral = txtPositions.posDC);

                        if (txtPositions.posDL > 0)
                            pList.ForEach(pl => pl.NewPositions.DefenderLeft = txtPositions.posDL);

                        if (txtPositions.posDR > 0)
                            pList.ForEach(pl => pl.NewPositions.DefenderRight = txtPositions.posDR);

                        if (txtPositions.posSW > 0)
                            pList.ForEach(pl => pl.Positions.Sweeper = txtPositions.posSW);

                        if (txtPositions.posGK > 0)
                            pList.ForEach(pl => pl.Positions.Goalkeeper = txtPositions.posGK);

                        // Value and asking value come from plain text boxes: text that fails
                        // Int32.TryParse, such as an empty box or a number above 2147483647, and a
                        // parsed zero both leave the field unchanged.
                        int valL = 0;
                        if (Int32.TryParse(txtContractValueL.Text, out valL))
                            if (valL != 0)
                                pList.ForEach(pl => pl.Value = valL);

                        valL = 0;
                        if (Int32.TryParse(txtContractAskValueL.Text, out valL))
                            if (valL != 0)
                                pList.ForEach(pl => pl.AskValue = valL);

                        // The long attribute list is applied after the general fields, through
                        // PlayerAttributesFilter.
                        PlayerAttributesFilter(ref pList);

                        // Indeterminate boxes are skipped; each ticked or cleared box calls
                        // SetPreferedMove with its Tag number for every player, true to grant and
                        // false to remove. Every box built by fillPlayerPPMs has an int Tag.
                        foreach (CheckBox c in listPPM.Items)
                            if (c.IsChecked != null && c.Tag is int)
                                pList.ForEach(pl => pl.SetPreferedMove((int)c.Tag, (bool)c.IsChecked));

                        MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/OperationFinished/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        this.Hide();
                    }
                }
                else
                {
                    MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/ListEmpty/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception e)
            {
                // Same error handling as the staff path: the box is queued and the log written,
                // with earlier edits left in place.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object state)
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);

                    return null;
                }), null);

                mainFrm.createErrorLog(e);
            }
        }

        private void threadFilterClubs_DoWork()
        {
            try
            {
                // Same guard as the other paths: no list or zero clubs gives the list-empty
                // message.
                if (cList != null && cList.Count > 0)
                {
                    if (MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/AreYouSure/@Name"), mainFrm.getString("/MainWindow/MassEdit/WARNING/@Name"), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {
                        string nationName;

                        // Nation lookup by exact name, repeated per club inside the lambda, with
                        // the same first match each time.
                        nationName = (string)cmbClubsNation.SelectedItem;
                        if (nationName != string.Empty && nationName != null)
                            cList.ForEach(pl => pl.Nation = ObjectManager.Countries.Find(delegate (Nation ns) { return string.Equals(ns.Name, nationName); }));

                        // SelectedIndex > 0 skips the blank entry, whose key is also Professional;
                        // the selected item is then unboxed to read its ClubStatus key.
                        if (cmbClubStatus.SelectedIndex > 0 && cmbClubStatus.SelectedItem != null)
                        {
                            KeyValuePair<ClubStatus, string> item = (KeyValuePair<ClubStatus, string>)cmbClubStatus.SelectedItem;
                            cList.ForEach(pl => pl.Status = item.Key);
                        }

                        // Reputation is written to the first entry of Teams, and only for clubs
                        // whose NumberOfAffiliatedClubs is at least 1; other clubs are skipped
                        // before Teams[0] is read.
                        if (txtClubReputationL.Value > 0)
                            foreach (Club c in cList)
                            {
                                if (c.NumberOfAffiliatedClubs < 1)
                                    continue;

                                c.Teams[0].Reputation = (short)txtClubReputationL.Value;
                            }


                        // Facility boxes use != 0 and morale uses > 0; all are written as plain
                        // bytes with no increase mode.
                        if (txtClubTrainingFacilitiesL.Value != 0)
                            cList.ForEach(pl => pl.TrainingGround = (byte)txtClubTrainingFacilitiesL.Value);

                        if (txtClubYouthFacilitiesL.Value != 0)
                            cList.ForEach(pl => pl.YouthSetup = (byte)txtClubYouthFacilitiesL.Value);

                        // A ticked academy box sets YouthAcademy to 20 for every selected club; an
                        // unticked box leaves it alone.
                        if ((bool)chk_ClubYouthAcademy.IsChecked)
                            cList.ForEach(pl => pl.YouthAcademy = 20);

                        if (txtClubMoraleL.Value > 0)
                            cList.ForEach(pl => pl.Morale = (byte)txtClubMoraleL.Value);

                        // Average, minimum and maximum attendance are each set independently when
                        // their box is non-zero.
                        if (txtClubAvgAttendanceL.Value != 0)
                            cList.ForEach(pl => pl.AverageAttendance = txtClubAvgAttendanceL.Value);

                        if (txtClubMinAttendanceL.Value != 0)
                            cList.ForEach(pl => pl.MinimumAttendance = txtClubMinAttendanceL.Value);

                        if (txtClubMaxAttendanceL.Value != 0)
                            cList.ForEach(pl => pl.MaximumAttendance = txtClubMaxAttendanceL.Value);

                        // Capacity follows the same first-team rule as reputation and also skips a
                        // first team that has no Stadium.
                        if (txtClubStadiumCapL.Value != 0)
                            foreach (Club c in cList)
                            {
                                if (c.NumberOfAffiliatedClubs < 1)
                                    continue;

                                if (c.Teams[0].Stadium != null)
                                    c.Teams[0].Stadium.StadiumCapacity = txtClubStadiumCapL.Value;
                            }

                        // The four money boxes are parsed again for every club, with the same
                        // result each time. Only a parsed amount above zero is written, and a club
                        // without a Finances object gets none of these edits, the sugar daddy
                        // included.
                        int valL = 0;
                        foreach (Club c in cList)
                        {
                            if (c.Finances != null)
                            {
                                if (Int32.TryParse(txtClubBalanceL.Text, out valL) && valL > 0)
                                    c.Finances.Balance = valL;

                                if (Int32.TryParse(txtClubTransferSeasonL.Text, out valL) && valL > 0)
                                    c.Finances.SeasonTransferBudget = valL;

                                if (Int32.TryParse(txtClubTransferRemainingL.Text, out valL) && valL > 0)
                                    c.Finances.RemainingTransferBudget = valL;

                                if (Int32.TryParse(txtClubTransferWageBudgetL.Text, out valL) && valL > 0)
                                    c.Finances.WageBudget = valL;

                                // The blank entry (index 0) means no change.
                                if (cmbSugarDaddy.SelectedIndex > 0)
                                    c.Finances.SugarDaddy = (byte)cmbSugarDaddy.SelectedValue;
                            }
                        }

                        MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/OperationFinished/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        this.Hide();
                    }
                }
                else
                {
                    MessageBox.Show(mainFrm.getString("/MainWindow/MassEdit/ListEmpty/@Name"), mainFrm.getString("/MainWindow/MassEdit/INFO/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object state)
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);

                    return null;
                }), null);

                mainFrm.createErrorLog(e);
            }
        }

        private void PlayerAttributesFilter(ref List<Player> result)
        {
            // Applies each attribute box in turn: a box at 0 is skipped, any other value goes
            // through the sbyte SetAttributeValue with that box's own mode and the default ceiling
            // of 20. min and incType are reused for every box and captured by the lambdas, which
            // works because ForEach runs them before the next assignment.
            int min;
            IncrementType incType;

            // Example: a Corners box of 3 in Increment mode turns 15 into 18 and 19 into 20; in a
            // mode that does not add, every player gets exactly 3.
            min = txtCornerL.Value;
            incType = txtCornerL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Corners = SetAttributeValue(pl.TechnicalAttributes.Corners, (sbyte)min, incType));

            min = txtCrossingL.Value;
            incType = txtCrossingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Crossing = SetAttributeValue(pl.TechnicalAttributes.Crossing, (sbyte)min, incType));

            min = txtDribblingL.Value;
            incType = txtDribblingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Dribbling = SetAttributeValue(pl.TechnicalAttributes.Dribbling, (sbyte)min, incType));

            min = txtFinishingL.Value;
            incType = txtFinishingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Finishing = SetAttributeValue(pl.TechnicalAttributes.Finishing, (sbyte)min, incType));

            min = txtFirstTouchL.Value;
            incType = txtFirstTouchL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.FirstTouch = SetAttributeValue(pl.TechnicalAttributes.FirstTouch, (sbyte)min, incType));

            min = txtFreeKickL.Value;
            incType = txtFreeKickL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Freekicks = SetAttributeValue(pl.TechnicalAttributes.Freekicks, (sbyte)min, incType));

            min = txtHeadingL.Value;
            incType = txtHeadingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Heading = SetAttributeValue(pl.TechnicalAttributes.Heading, (sbyte)min, incType));

            min = txtLongShotsL.Value;
            incType = txtLongShotsL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.LongShots = SetAttributeValue(pl.TechnicalAttributes.LongShots, (sbyte)min, incType));

            min = txtLongThrowsL.Value;
            incType = txtLongThrowsL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Longthrows = SetAttributeValue(pl.TechnicalAttributes.Longthrows, (sbyte)min, incType));

            min = txtMarkingL.Value;
            incType = txtMarkingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Marking = SetAttributeValue(pl.TechnicalAttributes.Marking, (sbyte)min, incType));

            min = txtPassingL.Value;
            incType = txtPassingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Passing = SetAttributeValue(pl.TechnicalAttributes.Passing, (sbyte)min, incType));

            min = txtPenaltyL.Value;
            incType = txtPenaltyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.PenaltyTaking = SetAttributeValue(pl.TechnicalAttributes.PenaltyTaking, (sbyte)min, incType));

            min = txtTacklingL.Value;
            incType = txtTacklingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Tackling = SetAttributeValue(pl.TechnicalAttributes.Tackling, (sbyte)min, incType));

            min = txtTechniqueL.Value;
            incType = txtTechniqueL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TechnicalAttributes.Technique = SetAttributeValue(pl.TechnicalAttributes.Technique, (sbyte)min, incType));

            // Goalkeeping attributes use the same rule and reach every selected player, outfield
            // players included, since nothing here filters by position.
            min = txtAerialAbL.Value;
            incType = txtAerialAbL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.AerialAbility = SetAttributeValue(pl.GoalKeeperAttributes.AerialAbility, (sbyte)min, incType));

            min = txtCommandOfAreaL.Value;
            incType = txtCommandOfAreaL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.CommandOfArea = SetAttributeValue(pl.GoalKeeperAttributes.CommandOfArea, (sbyte)min, incType));

            min = txtCommunicationL.Value;
            incType = txtCommunicationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Communication = SetAttributeValue(pl.GoalKeeperAttributes.Communication, (sbyte)min, incType));

            min = txtEccentricityL.Value;
            incType = txtEccentricityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Eccentricity = SetAttributeValue(pl.GoalKeeperAttributes.Eccentricity, (sbyte)min, incType));

            min = txtHandlingL.Value;
            incType = txtHandlingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Handling = SetAttributeValue(pl.GoalKeeperAttributes.Handling, (sbyte)min, incType));

            min = txtKickingL.Value;
            incType = txtKickingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Kicking = SetAttributeValue(pl.GoalKeeperAttributes.Kicking, (sbyte)min, incType));

            min = txtOneOnOnesL.Value;
            incType = txtOneOnOnesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.OneOnOnes = SetAttributeValue(pl.GoalKeeperAttributes.OneOnOnes, (sbyte)min, incType));

            min = txtReflexesL.Value;
            incType = txtReflexesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Reflexes = SetAttributeValue(pl.GoalKeeperAttributes.Reflexes, (sbyte)min, incType));

            min = txtRushingOutL.Value;
            incType = txtRushingOutL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.RushingOut = SetAttributeValue(pl.GoalKeeperAttributes.RushingOut, (sbyte)min, incType));

            min = txtTendencyPunchL.Value;
            incType = txtTendencyPunchL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.TendencyToPunch = SetAttributeValue(pl.GoalKeeperAttributes.TendencyToPunch, (sbyte)min, incType));

            min = txtThrowingL.Value;
            incType = txtThrowingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.GoalKeeperAttributes.Throwing = SetAttributeValue(pl.GoalKeeperAttributes.Throwing, (sbyte)min, incType));

            // Mental attributes follow the same skip-at-zero rule and the same ceiling.
            min = txtAggressionL.Value;
            incType = txtAggressionL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Aggression = SetAttributeValue(pl.MentalAttributes.Aggression, (sbyte)min, incType));

            min = txtAnticipationL.Value;
            incType = txtAnticipationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Anticipation = SetAttributeValue(pl.MentalAttributes.Anticipation, (sbyte)min, incType));

            min = txtBraveryL.Value;
            incType = txtBraveryL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Bravery = SetAttributeValue(pl.MentalAttributes.Bravery, (sbyte)min, incType));

            min = txtComposureL.Value;
            incType = txtComposureL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Composure = SetAttributeValue(pl.MentalAttributes.Composure, (sbyte)min, incType));

            min = txtConcentrationL.Value;
            incType = txtConcentrationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Concentration = SetAttributeValue(pl.MentalAttributes.Concentration, (sbyte)min, incType));

            min = txtCreativityL.Value;
            incType = txtCreativityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Creativity = SetAttributeValue(pl.MentalAttributes.Creativity, (sbyte)min, incType));

            min = txtDecisionsL.Value;
            incType = txtDecisionsL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Decisions = SetAttributeValue(pl.MentalAttributes.Decisions, (sbyte)min, incType));

            min = txtDeterminationL.Value;
            incType = txtDeterminationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Determination = SetAttributeValue(pl.MentalAttributes.Determination, (sbyte)min, incType));

            min = txtFlairL.Value;
            incType = txtFlairL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Flair = SetAttributeValue(pl.MentalAttributes.Flair, (sbyte)min, incType));

            min = txtInfluenceL.Value;
            incType = txtInfluenceL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Influence = SetAttributeValue(pl.MentalAttributes.Influence, (sbyte)min, incType));

            min = txtOffTheBallL.Value;
            incType = txtOffTheBallL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.OffTheBall = SetAttributeValue(pl.MentalAttributes.OffTheBall, (sbyte)min, incType));

            min = txtPositioningL.Value;
            incType = txtPositioningL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Positioning = SetAttributeValue(pl.MentalAttributes.Positioning, (sbyte)min, incType));

            min = txtTeamWorkL.Value;
            incType = txtTeamWorkL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Teamwork = SetAttributeValue(pl.MentalAttributes.Teamwork, (sbyte)min, incType));

            min = txtWorkRateL.Value;
            incType = txtWorkRateL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.MentalAttributes.Workrate = SetAttributeValue(pl.MentalAttributes.Workrate, (sbyte)min, incType));

            // Personality attributes, stored in PersonalityAttributes, follow the same rule.
            min = txtAdaptabilityL.Value;
            incType = txtAdaptabilityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Adaptability = SetAttributeValue(pl.PersonalityAttributes.Adaptability, (sbyte)min, incType));

            min = txtAmbitionL.Value;
            incType = txtAmbitionL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Ambition = SetAttributeValue(pl.PersonalityAttributes.Ambition, (sbyte)min, incType));

            min = txtControversyL.Value;
            incType = txtControversyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Controversy = SetAttributeValue(pl.PersonalityAttributes.Controversy, (sbyte)min, incType));

            min = txtLoyaltyL.Value;
            incType = txtLoyaltyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Loyalty = SetAttributeValue(pl.PersonalityAttributes.Loyalty, (sbyte)min, incType));

            min = txtPressureL.Value;
            incType = txtPressureL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Pressure = SetAttributeValue(pl.PersonalityAttributes.Pressure, (sbyte)min, incType));

            min = txtProfessionalL.Value;
            incType = txtProfessionalL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Professional = SetAttributeValue(pl.PersonalityAttributes.Professional, (sbyte)min, incType));

            min = txtSportsmanshipL.Value;
            incType = txtSportsmanshipL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Sportsmanship = SetAttributeValue(pl.PersonalityAttributes.Sportsmanship, (sbyte)min, incType));

            min = txtTemperamentL.Value;
            incType = txtTemperamentL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PersonalityAttributes.Temperament = SetAttributeValue(pl.PersonalityAttributes.Temperament, (sbyte)min, incType));

            // Physical attributes, foot strengths included: a LeftFoot box of 20 in a mode that
            // does not add gives each player a left foot of 20.
            min = txtAccelerationL.Value;
            incType = txtAccelerationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Acceleration = SetAttributeValue(pl.PhysicalAttributes.Acceleration, (sbyte)min, incType));

            min = txtAgilityL.Value;
            incType = txtAgilityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Agility = SetAttributeValue(pl.PhysicalAttributes.Agility, (sbyte)min, incType));

            min = txtBalanceL.Value;
            incType = txtBalanceL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Balance = SetAttributeValue(pl.PhysicalAttributes.Balance, (sbyte)min, incType));

            min = txtJumpingL.Value;
            incType = txtJumpingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Jumping = SetAttributeValue(pl.PhysicalAttributes.Jumping, (sbyte)min, incType));

            min = txtLeftFootL.Value;
            incType = txtLeftFootL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.LeftFoot = SetAttributeValue(pl.PhysicalAttributes.LeftFoot, (sbyte)min, incType));

            min = txtRightFootL.Value;
            incType = txtRightFootL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.RightFoot = SetAttributeValue(pl.PhysicalAttributes.RightFoot, (sbyte)min, incType));

            min = txtNaturalFitnessL.Value;
            incType = txtNaturalFitnessL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.NaturalFitness = SetAttributeValue(pl.PhysicalAttributes.NaturalFitness, (sbyte)min, incType));

            min = txtPaceL.Value;
            incType = txtPaceL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Pace = SetAttributeValue(pl.PhysicalAttributes.Pace, (sbyte)min, incType));

            min = txtStamiaL.Value;
            incType = txtStamiaL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Stamina = SetAttributeValue(pl.PhysicalAttributes.Stamina, (sbyte)min, incType));

            min = txtStrengthL.Value;
            incType = txtStrengthL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.PhysicalAttributes.Strength = SetAttributeValue(pl.PhysicalAttributes.Strength, (sbyte)min, incType));

            // Hidden attributes use the same rule and the same ceiling of 20 for increases.
            min = txtConsistencyL.Value;
            incType = txtConsistencyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.HiddenAttributes.Consistency = SetAttributeValue(pl.HiddenAttributes.Consistency, (sbyte)min, incType));

            min = txtDirtinessL.Value;
            incType = txtDirtinessL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.HiddenAttributes.Dirtiness = SetAttributeValue(pl.HiddenAttributes.Dirtiness, (sbyte)min, incType));

            min = txtImpMatchesL.Value;
            incType = txtImpMatchesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.HiddenAttributes.ImportantMatches = SetAttributeValue(pl.HiddenAttributes.ImportantMatches, (sbyte)min, incType));

            min = txtInjuryPronL.Value;
            incType = txtInjuryPronL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.HiddenAttributes.InjuryProness = SetAttributeValue(pl.HiddenAttributes.InjuryProness, (sbyte)min, incType));

            min = txtVersatilityL.Value;
            incType = txtVersatilityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.HiddenAttributes.Versatility = SetAttributeValue(pl.HiddenAttributes.Versatility, (sbyte)min, incType));
        }

        private void StaffAttributesFilter(ref List<Staff> result)
        {
            // Same pattern as PlayerAttributesFilter for the staff groups: each box is skipped at
            // 0 and otherwise passed with its mode to the sbyte overload, whose ceiling is 20. The
            // list is edited in place; every staff member in it receives each change.
            int min;
            IncrementType incType;

            min = txtStaffChairManBusinessL.Value;
            incType = txtStaffChairManBusinessL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.ChairmanAttributes.Business = SetAttributeValue(pl.ChairmanAttributes.Business, (sbyte)min, incType));

            min = txtStaffChairManInterferenceL.Value;
            incType = txtStaffChairManInterferenceL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.ChairmanAttributes.Interference = SetAttributeValue(pl.ChairmanAttributes.Interference, (sbyte)min, incType));

            min = txtStaffChairManPatienceL.Value;
            incType = txtStaffChairManPatienceL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.ChairmanAttributes.Patience = SetAttributeValue(pl.ChairmanAttributes.Patience, (sbyte)min, incType));

            min = txtStaffChairManResourcesL.Value;
            incType = txtStaffChairManResourcesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.ChairmanAttributes.Resources = SetAttributeValue(pl.ChairmanAttributes.Resources, (sbyte)min, incType));

            // Role ratings: a Coach box of -4 in Decrement mode lowers 10 to 6 and 2 to 0, as the
            // sum is clamped at zero.
            min = txtStaffRolesAssMngL.Value;
            incType = txtStaffRolesAssMngL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.AssistantManager = SetAttributeValue(pl.RolesAttributes.AssistantManager, (sbyte)min, incType));

            min = txtStaffRolesCoachL.Value;
            incType = txtStaffRolesCoachL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.Coach = SetAttributeValue(pl.RolesAttributes.Coach, (sbyte)min, incType));

            min = txtStaffRolesFitCoachL.Value;
            incType = txtStaffRolesFitCoachL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.FitnessCoach = SetAttributeValue(pl.RolesAttributes.FitnessCoach, (sbyte)min, incType));

            min = txtStaffRolesGkCoachL.Value;
            incType = txtStaffRolesGkCoachL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.GoalkeepingCoach = SetAttributeValue(pl.RolesAttributes.GoalkeepingCoach, (sbyte)min, incType));

            min = txtStaffRolesMangL.Value;
            incType = txtStaffRolesMangL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.Manager = SetAttributeValue(pl.RolesAttributes.Manager, (sbyte)min, incType));

            min = txtStaffRolesPhysioL.Value;
            incType = txtStaffRolesPhysioL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.Physio = SetAttributeValue(pl.RolesAttributes.Physio, (sbyte)min, incType));

            min = txtStaffRolesScoutL.Value;
            incType = txtStaffRolesScoutL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.RolesAttributes.Scout = SetAttributeValue(pl.RolesAttributes.Scout, (sbyte)min, incType));

            min = txtStaffNonTacBuyingL.Value;
            incType = txtStaffNonTacBuyingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.NonTacticalAttributes.BuyingPlayers = SetAttributeValue(pl.NonTacticalAttributes.BuyingPlayers, (sbyte)min, incType));

            min = txtStaffNonTacHardnessTrainingL.Value;
            incType = txtStaffNonTacHardnessTrainingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.NonTacticalAttributes.HardnessOfTraining = SetAttributeValue(pl.NonTacticalAttributes.HardnessOfTraining, (sbyte)min, incType));

            min = txtStaffNonTacMindGamesL.Value;
            incType = txtStaffNonTacMindGamesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.NonTacticalAttributes.MindGames = SetAttributeValue(pl.NonTacticalAttributes.MindGames, (sbyte)min, incType));

            min = txtStaffNonTacSquadRotationL.Value;
            incType = txtStaffNonTacSquadRotationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.NonTacticalAttributes.SquadRotation = SetAttributeValue(pl.NonTacticalAttributes.SquadRotation, (sbyte)min, incType));

            // Tactical preferences, same rule.
            min = txtStaffTacAttAttackingL.Value;
            incType = txtStaffTacAttAttackingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Attacking = SetAttributeValue(pl.TacticalAttributes.Attacking, (sbyte)min, incType));

            min = txtStaffTacAttDepthL.Value;
            incType = txtStaffTacAttDepthL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Depth = SetAttributeValue(pl.TacticalAttributes.Depth, (sbyte)min, incType));

            min = txtStaffTacAttDirectnessL.Value;
            incType = txtStaffTacAttDirectnessL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Directness = SetAttributeValue(pl.TacticalAttributes.Directness, (sbyte)min, incType));

            min = txtStaffTacAttFlamboyancyL.Value;
            incType = txtStaffTacAttFlamboyancyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Flamboyancy = SetAttributeValue(pl.TacticalAttributes.Flamboyancy, (sbyte)min, incType));

            min = txtStaffTacAttFlexibilityL.Value;
            incType = txtStaffTacAttFlexibilityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Flexibility = SetAttributeValue(pl.TacticalAttributes.Flexibility, (sbyte)min, incType));

            min = txtStaffTacAttFreeRolesL.Value;
            incType = txtStaffTacAttFreeRolesL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.FreeRoles = SetAttributeValue(pl.TacticalAttributes.FreeRoles, (sbyte)min, incType));

            min = txtStaffTacAttMarkingL.Value;
            incType = txtStaffTacAttMarkingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Marking = SetAttributeValue(pl.TacticalAttributes.Marking, (sbyte)min, incType));

            min = txtStaffTacAttOffsideL.Value;
            incType = txtStaffTacAttOffsideL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.OffSide = SetAttributeValue(pl.TacticalAttributes.OffSide, (sbyte)min, incType));

            min = txtStaffTacAttPressingL.Value;
            incType = txtStaffTacAttPressingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Pressing = SetAttributeValue(pl.TacticalAttributes.Pressing, (sbyte)min, incType));

            min = txtStaffTacAttSittingBackL.Value;
            incType = txtStaffTacAttSittingBackL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.SittingBack = SetAttributeValue(pl.TacticalAttributes.SittingBack, (sbyte)min, incType));

            min = txtStaffTacAttTempoL.Value;
            incType = txtStaffTacAttTempoL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Tempo = SetAttributeValue(pl.TacticalAttributes.Tempo, (sbyte)min, incType));

            min = txtStaffTacAttUsePlaymakerL.Value;
            incType = txtStaffTacAttUsePlaymakerL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.UseOfPlaymaker = SetAttributeValue(pl.TacticalAttributes.UseOfPlaymaker, (sbyte)min, incType));

            min = txtStaffTacAttUseSubsL.Value;
            incType = txtStaffTacAttUseSubsL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.UseOfSubstitutions = SetAttributeValue(pl.TacticalAttributes.UseOfSubstitutions, (sbyte)min, incType));

            min = txtStaffTacAttWidthL.Value;
            incType = txtStaffTacAttWidthL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.TacticalAttributes.Width = SetAttributeValue(pl.TacticalAttributes.Width, (sbyte)min, incType));

            // Staff mental attributes, same rule.
            min = txtStaffDeterminationL.Value;
            incType = txtStaffDeterminationL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.Determination = SetAttributeValue(pl.StaffMentalAttributes.Determination, (sbyte)min, incType));

            min = txtStaffJudgingCAL.Value;
            incType = txtStaffJudgingCAL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.JudgingPlayerAbility = SetAttributeValue(pl.StaffMentalAttributes.JudgingPlayerAbility, (sbyte)min, incType));

            min = txtStaffJudgingPAL.Value;
            incType = txtStaffJudgingPAL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.JudgingPlayerPotential = SetAttributeValue(pl.StaffMentalAttributes.JudgingPlayerPotential, (sbyte)min, incType));

            min = txtStaffLevelDiscipL.Value;
            incType = txtStaffLevelDiscipL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.LevelOfDiscipline = SetAttributeValue(pl.StaffMentalAttributes.LevelOfDiscipline, (sbyte)min, incType));

            min = txtStaffMotivatingL.Value;
            incType = txtStaffMotivatingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.Motivating = SetAttributeValue(pl.StaffMentalAttributes.Motivating, (sbyte)min, incType));

            min = txtStaffPhysiotherapyL.Value;
            incType = txtStaffPhysiotherapyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.Physiotherapy = SetAttributeValue(pl.StaffMentalAttributes.Physiotherapy, (sbyte)min, incType));

            min = txtStaffTacticalKnowledgeL.Value;
            incType = txtStaffTacticalKnowledgeL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffMentalAttributes.TacticalKnowledge = SetAttributeValue(pl.StaffMentalAttributes.TacticalKnowledge, (sbyte)min, incType));

            // Coaching attributes, same rule.
            min = txtStaffAttackingL.Value;
            incType = txtStaffAttackingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Attacking = SetAttributeValue(pl.CoachingAttributes.Attacking, (sbyte)min, incType));

            min = txtStaffDefendingL.Value;
            incType = txtStaffDefendingL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Defending = SetAttributeValue(pl.CoachingAttributes.Defending, (sbyte)min, incType));

            min = txtStaffFitnessL.Value;
            incType = txtStaffFitnessL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Fitness = SetAttributeValue(pl.CoachingAttributes.Fitness, (sbyte)min, incType));

            min = txtStaffGoalKeepersL.Value;
            incType = txtStaffGoalKeepersL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Goalkeepers = SetAttributeValue(pl.CoachingAttributes.Goalkeepers, (sbyte)min, incType));

            min = txtStaffManManagementL.Value;
            incType = txtStaffManManagementL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.ManManagement = SetAttributeValue(pl.CoachingAttributes.ManManagement, (sbyte)min, incType));

            min = txtStaffMentalL.Value;
            incType = txtStaffMentalL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Mental = SetAttributeValue(pl.CoachingAttributes.Mental, (sbyte)min, incType));

            min = txtStaffPlayerL.Value;
            incType = txtStaffPlayerL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Player = SetAttributeValue(pl.CoachingAttributes.Player, (sbyte)min, incType));

            min = txtStaffTacticalL.Value;
            incType = txtStaffTacticalL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Tactical = SetAttributeValue(pl.CoachingAttributes.Tactical, (sbyte)min, incType));

            min = txtStaffTechnicalL.Value;
            incType = txtStaffTechnicalL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.Technical = SetAttributeValue(pl.CoachingAttributes.Technical, (sbyte)min, incType));

            min = txtStaffWorkYoungL.Value;
            incType = txtStaffWorkYoungL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.CoachingAttributes.WorkingWithYoungsters = SetAttributeValue(pl.CoachingAttributes.WorkingWithYoungsters, (sbyte)min, incType));

            min = txtAdaptabilityL.Value;
            incType = txtAdaptabilityL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Adaptability = SetAttributeValue(pl.StaffPersonality.Adaptability, (sbyte)min, incType));

            min = txtAmbitionL.Value;
            incType = txtAmbitionL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Ambition = SetAttributeValue(pl.StaffPersonality.Ambition, (sbyte)min, incType));

            min = txtControversyL.Value;
            incType = txtControversyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Controversy = SetAttributeValue(pl.StaffPersonality.Controversy, (sbyte)min, incType));

            min = txtLoyaltyL.Value;
            incType = txtLoyaltyL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Loyalty = SetAttributeValue(pl.StaffPersonality.Loyalty, (sbyte)min, incType));

            min = txtPressureL.Value;
            incType = txtPressureL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Pressure = SetAttributeValue(pl.StaffPersonality.Pressure, (sbyte)min, incType));

            min = txtProfessionalL.Value;
            incType = txtProfessionalL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Professional = SetAttributeValue(pl.StaffPersonality.Professional, (sbyte)min, incType));

            min = txtSportsmanshipL.Value;
            incType = txtSportsmanshipL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Sportsmanship = SetAttributeValue(pl.StaffPersonality.Sportsmanship, (sbyte)min, incType));

            min = txtTemperamentL.Value;
            incType = txtTemperamentL.IncrementType;
            if (min != 0)
                result.ForEach(pl => pl.StaffPersonality.Temperament = SetAttributeValue(pl.StaffPersonality.Temperament, (sbyte)min, incType));
        }

        private short SetAttributeValue(short PlayerVal, short newValue, IncrementType incType, int? maxValue = null)
        {
            // The ceiling defaults to short.MaxValue when no maxValue is passed; the player path
            // passes 10000 for reputations and 200 for CA and PA.
            int maxVal = short.MaxValue;
            if (maxValue != null)
                maxVal = (int)maxValue;

            // Increment and Decrement both add newValue, so a decrease depends on the value
            // arriving negative; the sum is then clamped to 0..maxVal. With a ceiling of 200: 150
            // + 80 = 230 is stored as 200, and 30 + (-50) = -20 is stored as 0. Any other mode
            // returns newValue unclamped.
            if (incType == IncrementType.Increment || incType == IncrementType.Decrement)
            {
                PlayerVal += newValue;
                if (PlayerVal > maxVal)
                    PlayerVal = (short)maxVal;
                else if (PlayerVal < 0)
                    PlayerVal = 0;
            }
            else
                PlayerVal = newValue;

            return PlayerVal;
        }

        /// <summary>
        /// Default ceiling is 255, which a byte cannot exceed; the player IntCaps and IntGoals
        /// calls pass no maxValue. The sum is checked before it is cast back to byte, so 250 + 10
        /// is stored as 255. A decrease arrives as the box's negative value cast to byte (-5 as
        /// 251), so it is taken back below zero first.
        /// </summary>
        private byte SetAttributeValue(byte PlayerVal, byte newValue, IncrementType incType, int? maxValue = null)
        {
            int maxVal = byte.MaxValue;
            if (maxValue != null)
                maxVal = (int)maxValue;

            // Only the two adding modes use maxValue; any other mode returns newValue as given,
            // without clamping.
            if (incType == IncrementType.Increment || incType == IncrementType.Decrement)
            {
                // For Decrement, subtracting 256 reverses the byte wrap: a box of -10 arrives as
                // 246, and 246 - 256 = -10, so 25 becomes 15 and 4 is clamped to 0.
                int sum = PlayerVal + (incType == IncrementType.Decrement ? newValue - 256 : newValue);
                if (sum > maxVal)
                    PlayerVal = (byte)maxVal;
                else if (sum < 0)
                    PlayerVal = 0;
                else
                    PlayerVal = (byte)sum;
            }
            else
                PlayerVal = newValue;

            return PlayerVal;
        }

        private sbyte SetAttributeValue(sbyte PlayerVal, sbyte newValue, IncrementType incType, int? maxValue = null)
        {
            // Attributes default to a ceiling of 20; every sbyte call in this class relies on that
            // default and passes no maxValue.
            int maxVal = 20;
            if (maxValue != null)
                maxVal = (int)maxValue;

            if (incType == IncrementType.Increment || incType == IncrementType.Decrement)
            {
                // Same add-and-clamp as the short overload: 15 + 8 = 23 is stored as 20, and 3 +
                // (-5) = -2 is stored as 0.
                PlayerVal += newValue;
                if (PlayerVal > maxVal)
                    PlayerVal = (sbyte)maxVal;
                else if (PlayerVal < 0)
                    PlayerVal = 0;
            }
            else
                PlayerVal = newValue;

            return PlayerVal;
        }

        private bool equalValue(sbyte Value, int min)
        {
            return false;
        }
        #endregion

        private void searchPositions(ref sbyte position, ref List<Player> result)
        {
            if (position != 0)
            {
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnApplyTo_Click(object sender, RoutedEventArgs e)
        {
            // The search window is created and wired once; later presses reuse it with whatever it
            // last held.
            if (wndFilter == null)
            {
                wndFilter = new wnd_serach();
                wndFilter.Closing += new System.ComponentModel.CancelEventHandler(wndFilter_Closing);
            }

            // Reset so an earlier OK does not count for this round; the Closing handler stores a
            // list only when the user presses OK again.
            wndFilter.OkPressed = false;

            MassFilterType filter;
            // The current tab picks the filter type, and that tab's list is dropped now: if the
            // search is cancelled the list stays null and the next apply reports an empty list
            // instead of reusing the old selection.
            if (this.mainTabControl.SelectedIndex == 0)
            {
                filter = MassFilterType.Player;
                pList = null;
            }
            else if (this.mainTabControl.SelectedIndex == 1)
            {
                filter = MassFilterType.Staff;
                sList = null;
            }
            else
            {
                filter = MassFilterType.Clubs;
                cList = null;
            }

            // massFilter prepares the search window for the chosen type and ShowWind displays it;
            // the result arrives later through wndFilter_Closing.
            wndFilter.massFilter(filter);

            wndFilter.ShowWind();
        }

        void wndFilter_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a close after OK stores a list. The type comes from the search window, not from
            // the current tab, so the list lands in the field for the type that was searched even
            // if the user switched tabs meanwhile.
            if (wndFilter.OkPressed)
            {
                MassFilterType type = wndFilter.massFilterType;
                if (type == MassFilterType.Player)
                {
                    // getSearchList's result is cast to the list type for this filter; the button
                    // then shows the count, for example 37 followed by the translated word for
                    // players.
                    pList = (List<Player>)wndFilter.getSearchList();

                    if (pList != null)
                        btnApplyTo.Content = pList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Players/@Name");
                }
                else if (type == MassFilterType.Staff)
                {
                    sList = (List<Staff>)wndFilter.getSearchList();

                    if (sList != null)
                        btnApplyTo.Content = sList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Staff/@Name");
                }
                else if (type == MassFilterType.Clubs)
                {
                    cList = (List<Club>)wndFilter.getSearchList();

                    if (cList != null)
                        btnApplyTo.Content = cList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Clubs/@Name");
                }
            }
        }

        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the button text in step with the tab: the stored count when that tab's list
            // exists, otherwise the prompt to filter.
            if (mainTabControl.SelectedIndex == 0)
            {
                if (pList != null)
                    btnApplyTo.Content = pList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Players/@Name");
                else
                    btnApplyTo.Content = mainFrm.getString("/MainWindow/MassEdit/PressToFilter/@Name");
            }
            else if (mainTabControl.SelectedIndex == 1)
            {
                if (sList != null)
                    btnApplyTo.Content = sList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Staff/@Name");
                else
                    btnApplyTo.Content = mainFrm.getString("/MainWindow/MassEdit/PressToFilter/@Name");
            }
            else if (mainTabControl.SelectedIndex == 2)
            {
                if (cList != null)
                    btnApplyTo.Content = cList.Count + " " + mainFrm.getString("/MainWindow/MassEdit/Clubs/@Name");
                else
                    btnApplyTo.Content = mainFrm.getString("/MainWindow/MassEdit/PressToFilter/@Name");
            }
        }

        #region filter_stuff
        /// <summary>
        /// Creates the player xml file
        /// </summary>
        /// <param name="fname">Name of the file</param>
        private void CreatePlayerXMLFile(string fname)
        {
            //create a new xml document
            XmlDocument newXMLDocument = new XmlDocument();
            // Create and add an XML element:
            newXMLDocument.AppendChild(newXMLDocument.CreateElement("", "SearchFilter", ""));

            // Mark this element as the document's root element:
            XmlElement root = newXMLDocument.DocumentElement;

            // The file holds SearchFilter, then Players, then General, Contract, Attributes and
            // PPMs sections, each with one element per named control found under the listed grids.
            XmlElement childElem = newXMLDocument.CreateElement("Players");
            XmlElement grandChildElem = newXMLDocument.CreateElement("General");

            GroupBox grBox;
            // Every child of these grids is cast to GroupBox, so a grid that gains any other kind
            // of child makes this cast throw; only each GroupBox's content is walked.
            foreach (object o in this.gridPlayerGeneral.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            childElem.AppendChild(grandChildElem);

            grandChildElem = newXMLDocument.CreateElement("Contract");

            foreach (object o in this.gridPlayerContract.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            childElem.AppendChild(grandChildElem);

            grandChildElem = newXMLDocument.CreateElement("Attributes");

            // Three attribute grids are merged into one Attributes section; element names come
            // from control names, which are distinct within the window's XAML namescope.
            foreach (object o in this.gridPlayerAttr1.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            foreach (object o in this.gridPlayerAttr2.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            foreach (object o in this.gridPlayerAttr3.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            childElem.AppendChild(grandChildElem);

            // PPM boxes live in listPPM rather than the grids, so they are written here under
            // their code-given names. bool.ToString gives True or False, and an indeterminate box
            // is written as an empty Value, which loading turns back into null.
            grandChildElem = newXMLDocument.CreateElement("PPMs");

            XmlElement elem;
            foreach (object o in this.listPPM.Items)
            {
                CheckBox s = (CheckBox)o;
                elem = newXMLDocument.CreateElement(s.Name);

                if (s.IsChecked != null)
                    elem.SetAttribute("Value", s.IsChecked.Value.ToString());
                else
                    elem.SetAttribute("Value", "");

                grandChildElem.AppendChild(elem);
            }

            childElem.AppendChild(grandChildElem);

            root.AppendChild(childElem);

            // XmlDocument.Save writes to the chosen path, replacing any file already there.
            newXMLDocument.Save(fname);
        }

        /// <summary>
        /// Creates the staff xml file
        /// </summary>
        /// <param name="fname">Name of the file</param>
        private void CreateStaffXMLFile(string fname)
        {
            //create a new xml document
            XmlDocument newXMLDocument = new XmlDocument();
            // Create and add an XML element:
            newXMLDocument.AppendChild(newXMLDocument.CreateElement("", "SearchFilter", ""));

            // Mark this element as the document's root element:
            XmlElement root = newXMLDocument.DocumentElement;

            // Same layout as the player file under a Staff element, with a General section and one
            // merged Attributes section and no PPMs.
            XmlElement childElem = newXMLDocument.CreateElement("Staff");
            XmlElement grandChildElem = newXMLDocument.CreateElement("General");

            GroupBox grBox;
            foreach (object o in this.gridStaffGeneral.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            childElem.AppendChild(grandChildElem);

            grandChildElem = newXMLDocument.CreateElement("Attributes");

            foreach (object o in this.gridStaffAttr1.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            foreach (object o in this.gridStaffAttr2.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            foreach (object o in this.gridStaffAttr3.Children)
            {
                grBox = (System.Windows.Controls.GroupBox)o;
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);
            }

            childElem.AppendChild(grandChildElem);

            root.AppendChild(childElem);

            newXMLDocument.Save(fname);
        }

        /// <summary>
        /// Creates the club xml file
        /// </summary>
        /// <param name="fname">Name of the file</param>
        private void CreateClubXMLFile(string fname)
        {
            //create a new xml document
            XmlDocument newXMLDocument = new XmlDocument();
            // Create and add an XML element:
            newXMLDocument.AppendChild(newXMLDocument.CreateElement("", "SearchFilter", ""));

            // Mark this element as the document's root element:
            XmlElement root = newXMLDocument.DocumentElement;

            // Clubs have a single General section; here the foreach itself casts each grid child
            // to GroupBox.
            XmlElement childElem = newXMLDocument.CreateElement("Club");
            XmlElement grandChildElem = newXMLDocument.CreateElement("General");
            foreach (GroupBox grBox in this.gridClubs.Children)
                WriteToXML_Fields(0, (DependencyObject)(grBox.Content), ref newXMLDocument, ref grandChildElem);

            childElem.AppendChild(grandChildElem);

            root.AppendChild(childElem);

            newXMLDocument.Save(fname);
        }

        /// <summary>
        /// Loads a xml file with the filter content
        /// </summary>
        /// <param name="fname">Name of the file</param>
        private void loadXMLFile(string fname)
        {
            //create a new xml document
            XmlDocument newXMLDocument = new XmlDocument();
            // XmlDocument.Load reads the whole file and throws if it is missing or not well-formed
            // XML.
            newXMLDocument.Load(fname);

            XmlElement root = newXMLDocument.DocumentElement;

            // Each child of the root goes to loadXMLFileAux, which recurses; section elements such
            // as Players or General match no control and only pass through to their children. The
            // section need not match the current tab: any element whose name finds a control is
            // applied.
            foreach (XmlNode node in root.ChildNodes)
            {
                loadXMLFileAux(node);
            }

            // reloadImages refreshes the position control after its pos fields were set directly
            // during loading.
            this.txtPositions.reloadImages();
        }

        /// <summary>
        /// Loads the default filter file which contains the filter where no
        /// checkboxes are selected
        /// </summary>
        private void loadDefaultXMLFile()
        {
            //create a new xml document
            XmlDocument newXMLDocument = new XmlDocument();
            //open a file from the packaged resources
            Uri pathUri = new Uri("pack://application:,,,/Filters/defaultMassFilter.xml", UriKind.Absolute);
            // The default filter is an application resource read through a pack URI, so it does
            // not depend on files in the Filters folder.
            System.IO.Stream fileStream = Application.GetResourceStream(pathUri).Stream;

            //load the file
            newXMLDocument.Load(fileStream);

            //Get the root element
            XmlElement root = newXMLDocument.DocumentElement;

            //for each node in childs of the root
            foreach (XmlNode node in root.ChildNodes)
            {
                //load the node
                loadXMLFileAux(node);
            }

            //close the file and free the used resource
            fileStream.Close();
            pathUri = null;

            this.txtPositions.reloadImages();
        }

        /// <summary>
        /// Auxiliary function for loading a xml file
        /// </summary>
        /// <param name="elem">Xml node</param>
        private void loadXMLFileAux(XmlNode elem)
        {
            // Nodes without an attribute collection, such as text nodes, skip straight to the
            // child walk below.
            if (elem.Attributes != null)
            {
                foreach (XmlAttribute att in elem.Attributes)
                {
                    // The control is found by the element's name through the window's namescope;
                    // the lookup repeats for each attribute of the element, with the same result.
                    Object control = this.FindName(elem.Name);

                    if (control == null)
                    {
                        // PPM boxes are created in code and so are not returned by FindName; they
                        // are matched by Name in listPPM instead, ignoring case.
                        foreach (CheckBox i in this.listPPM.Items)
                        {
                            if (i.Name.Equals(elem.Name, StringComparison.InvariantCultureIgnoreCase))
                                control = i as Object;
                        }
                    }

                    if (control != null)
                    {
                        // For these kinds the attribute name is not checked: each attribute on the
                        // element is applied, so a TextBox takes the Text value, a numeric box the
                        // Value value, a ComboBox the Selected index and a CheckBox its Value.
                        if (control is TextBox)
                        {
                            ((TextBox)control).Text = att.Value;
                        }
                        else if (control is userNumericText)
                        {
                            // Value is set only when the text parses as an int; Text is then set
                            // to the raw string in every case.
                            int val;
                            if (Int32.TryParse(att.Value, out val))
                                ((userNumericText)control).Value = val;

                            ((userNumericText)control).Text = att.Value;
                        }
                        else if (control is ComboBox)
                        {
                            // A non-numeric index falls back to 0, the blank entry in every combo
                            // this class fills.
                            int val;
                            if (Int32.TryParse(att.Value, out val))
                                ((ComboBox)control).SelectedIndex = val;
                            else
                                ((ComboBox)control).SelectedIndex = 0;
                        }
                        else if (control is CheckBox)
                        {
                            // Matches what saving writes: True and False set the box, while the
                            // empty string written for an indeterminate box, or any other text,
                            // gives null.
                            if (att.Value.Equals("True", StringComparison.InvariantCultureIgnoreCase))
                                ((CheckBox)control).IsChecked = true;
                            else if (att.Value.Equals("False", StringComparison.InvariantCultureIgnoreCase))
                                ((CheckBox)control).IsChecked = false;
                            else
                                ((CheckBox)control).IsChecked = null;
                        }
                        else if (control is userPlayerPositions)
                        {
                            // Each attribute name selects one position, compared ignoring case,
                            // and AMC maps to posAM. A value that does not parse as an sbyte (-128
                            // to 127) leaves that position unchanged.
                            userPlayerPositions userPos = ((userPlayerPositions)control);
                            if (att.Name.Equals("GK", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posGK = val;
                            }
                            else if (att.Name.Equals("SW", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posSW = val;
                            }
                            else if (att.Name.Equals("DC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posDC = val;
                            }
                            else if (att.Name.Equals("DL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posDL = val;
                            }
                            else if (att.Name.Equals("DR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posDR = val;
                            }
                            else if (att.Name.Equals("DMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posDMC = val;
                            }
                            else if (att.Name.Equals("WBL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posWBL = val;
                            }
                            else if (att.Name.Equals("WBR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posWBR = val;
                            }
                            else if (att.Name.Equals("MC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posMC = val;
                            }
                            else if (att.Name.Equals("MR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posMR = val;
                            }
                            else if (att.Name.Equals("ML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posML = val;
                            }
                            else if (att.Name.Equals("AMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posAM = val;
                            }
                            else if (att.Name.Equals("AMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posAMR = val;
                            }
                            else if (att.Name.Equals("AML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posAML = val;
                            }
                            else if (att.Name.Equals("FC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(att.Value, out val))
                                    userPos.posFC = val;
                            }

                        }

                    }

                }
            }

            // Recursion covers every level, so the depth at which a control's element sits in the
            // file does not matter.
            if (elem.HasChildNodes)
            {
                foreach (XmlNode node in elem.ChildNodes)
                {
                    loadXMLFileAux(node);
                }
            }
        }

        /// <summary>
        /// Write the controls values to a xml file
        /// </summary>
        /// <param name="depth">Depth in the visual tree</param>
        /// <param name="obj">Object to write</param>
        /// <param name="xmlDom">XmlDocument to use</param>
        /// <param name="parent">Parent to append the data to</param>
        public static void WriteToXML_Fields(int depth, DependencyObject obj, ref XmlDocument xmlDom, ref XmlElement parent)
        {
            // Children are written before the object itself, giving a depth-first, post-order walk
            // of the visual tree below each GroupBox's content.
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
                WriteToXML_Fields(depth + 1, System.Windows.Media.VisualTreeHelper.GetChild(obj, i), ref xmlDom, ref parent);

            // Only five control kinds produce elements: TextBox, userNumericText, CheckBox,
            // ComboBox and userPlayerPositions. Any other element adds to the file only through
            // its children. Element names are the control names, so each control written needs a
            // Name that is a valid XML name.
            if (obj is TextBox)
            {
                TextBox txt = (TextBox)obj;


                if (txt.Parent is Grid && ((Grid)txt.Parent).Parent is userNumericText)
                {
                    userNumericText numericTxt = (userNumericText)((Grid)txt.Parent).Parent;
                    XmlElement node = xmlDom.CreateElement(numericTxt.Name);
                    node.SetAttribute("Value", numericTxt.Value.ToString());
                }
                else
                {
                    // A plain TextBox stores its text in a Text attribute, which loading puts back
                    // into the box with the same name.
                    XmlElement node = xmlDom.CreateElement(txt.Name);
                    node.SetAttribute("Text", txt.Text);
                    parent.AppendChild(node);
                }
            }
            else if (obj is userNumericText)
            {
                userNumericText numericTxt = (userNumericText)obj;
                XmlElement node = xmlDom.CreateElement(numericTxt.Name);
                node.SetAttribute("Value", numericTxt.Value.ToString());
                parent.AppendChild(node);
            }
            else if (obj is CheckBox)
            {
                CheckBox chk = (CheckBox)obj;
                XmlElement node = xmlDom.CreateElement(chk.Name);
                // IsChecked is a bool?, so an indeterminate box writes an empty string here.
                node.SetAttribute("Value", chk.IsChecked.ToString());
                parent.AppendChild(node);
            }
            else if (obj is ComboBox)
            {
                ComboBox cmb = (ComboBox)obj;
                XmlElement node = xmlDom.CreateElement(cmb.Name);
                // Only the index is stored, so a saved filter depends on the combo items keeping
                // their order; in the nation combos, an added or renamed nation shifts the sorted
                // list.
                node.SetAttribute("Selected", cmb.SelectedIndex.ToString());
                parent.AppendChild(node);
            }
            else if (obj is userPlayerPositions)
            {
                userPlayerPositions userPos = (userPlayerPositions)obj;
                XmlElement node = xmlDom.CreateElement(userPos.Name);

                // All 15 positions are written as attributes of one element; AMC holds posAM, the
                // name the loader maps back to it.
                node.SetAttribute("GK", userPos.posGK.ToString());
                node.SetAttribute("SW", userPos.posSW.ToString());
                node.SetAttribute("DC", userPos.posDC.ToString());
                node.SetAttribute("DL", userPos.posDL.ToString());
                node.SetAttribute("DR", userPos.posDR.ToString());
                node.SetAttribute("DMC", userPos.posDMC.ToString());
                node.SetAttribute("WBL", userPos.posWBL.ToString());
                node.SetAttribute("WBR", userPos.posWBR.ToString());
                node.SetAttribute("MC", userPos.posMC.ToString());
                node.SetAttribute("ML", userPos.posML.ToString());
                node.SetAttribute("MR", userPos.posMR.ToString());
                node.SetAttribute("AMC", userPos.posAM.ToString());
                node.SetAttribute("AML", userPos.posAML.ToString());
                node.SetAttribute("AMR", userPos.posAMR.ToString());
                node.SetAttribute("FC", userPos.posFC.ToString());

                parent.AppendChild(node);
            }
        }

        public void loadContextMenu()
        {
            // Replacing the menu means a repeated call does not stack duplicate items. The items
            // are: clear filter, a separator, load filter and save filter, each with a translated
            // header.
            btnSaveFilter.ContextMenu = null;
            btnSaveFilter.ContextMenu = new ContextMenu();

            MenuItem mi = new MenuItem();

            mi = new MenuItem();
            mi.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterClear_Click));
            mi.Header = mainFrm.getString("/MainWindow/SearchScreen/ClearFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(mi);

            btnSaveFilter.ContextMenu.Items.Add(new Separator());

            mi = new MenuItem();
            mi.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterLoad_Click));
            mi.Header = mainFrm.getString("/MainWindow/SearchScreen/LoadFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(mi);


            mi = new MenuItem();
            mi.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterSave_Click));
            mi.Header = mainFrm.getString("/MainWindow/SearchScreen/SaveFilter/@Name");
            btnSaveFilter.ContextMenu.Items.Add(mi);
        }

        #region context_menus
        private void MenuBtnFilterClear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing means reloading the packaged default filter, which resets every control
            // that file names.
            this.loadDefaultXMLFile();
        }

        private void MenuBtnFilterLoad_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.FileName = "";
            // The dialog starts in the Filters folder under the application base directory. The
            // extension and the filter text follow the selected tab: .mpfilter for players,
            // .msfilter for staff, .mcfilter for clubs.
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Filters\\";
            if (tabPlayerrs.IsSelected)
            {
                dlg.DefaultExt = ".mpfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/PlayerFilter/@Name") + " (.mpfilter)|*.mpfilter";
            }
            else if (tabStaff.IsSelected)
            {
                dlg.DefaultExt = ".msfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/StaffFilter/@Name") + " (.msfilter)|*.msfilter";
            }
            else if (tabClubs.IsSelected)
            {
                dlg.DefaultExt = ".mcfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/ClubFilter/@Name") + " (.mcfilter)|*.mcfilter";
            }

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Only a confirmed dialog loads a file; cancelling leaves the controls untouched.
                this.loadXMLFile(dlg.FileName);
            }
        }

        private void MenuBtnFilterSave_Click(object sender, RoutedEventArgs e)
        {
            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "";
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Filters\\";
            if (tabPlayerrs.IsSelected)
            {
                dlg.DefaultExt = ".mpfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/PlayerFilter/@Name") + " (.mpfilter)|*.mpfilter";
            }
            else if (tabStaff.IsSelected)
            {
                dlg.DefaultExt = ".msfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/StaffFilter/@Name") + " (.msfilter)|*.msfilter";
            }
            else if (tabClubs.IsSelected)
            {
                dlg.DefaultExt = ".mcfilter";
                dlg.Filter = mainFrm.getString("/MainWindow/SearchScreen/ClubFilter/@Name") + " (.mcfilter)|*.mcfilter";
            }

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // The tab is read again after the dialog, which is modal, so the layout written
                // matches the tab the extension was chosen for.
                if (this.tabPlayerrs.IsSelected)
                {
                    CreatePlayerXMLFile(dlg.FileName);
                }
                else if (this.tabStaff.IsSelected)
                {
                    CreateStaffXMLFile(dlg.FileName);
                }
                else if (this.tabClubs.IsSelected)
                {
                    CreateClubXMLFile(dlg.FileName);
                }
            }
        }
        #endregion
        private void btnSaveFilter_Click(object sender, RoutedEventArgs e)
        {
            // Opens the button's menu on an ordinary click; PlacementTarget is set to the window
            // before IsOpen so the menu is placed relative to it.
            if (this.btnSaveFilter.ContextMenu != null)
            {
                this.btnSaveFilter.ContextMenu.PlacementTarget = this;
                this.btnSaveFilter.ContextMenu.IsOpen = true;
            }


        }

        #endregion

        /// <summary>
        /// Shows the window and reloads the label for the currency
        /// labels
        /// </summary>
        internal void ShowWind()
        {
            // Show is non-modal; reloadSymb runs afterwards so the labels pick up a currency
            // changed since the window was built or last shown.
            this.Show();
            this.reloadSymb();
        }
    }
    //=============================================================================================================
    // MASS EDIT WINDOW END
}
