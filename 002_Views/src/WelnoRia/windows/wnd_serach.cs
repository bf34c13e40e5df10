/*
 * Builds and drives a search dialog for players, staff and clubs. The constructor fills its combos
 * and checkbox lists with labels looked up through mainFrm.getString, so every filter starts out
 * blank or indeterminate. massFilter can restrict the dialog to a single tab before it is shown.
 * btnSearch_Click runs the filter routine chosen by the selected main tab. Both the Ok and Cancel
 * buttons hide the window rather than close it, so the caller reads OkPressed and getSearchList
 * from the same instance afterwards.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using WelnoRia.UserControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelnoRia.windows
{
    public partial class wnd_serach : Window
    {
        /// <summary>
        /// Stores the type and raises isMassFilter, then leaves only the matching tab visible and
        /// selects it. Each branch returns once it is done. A MassFilterType value other than these
        /// three still sets both fields but leaves every tab's visibility and selection as it was.
        /// </summary>
        public void massFilter(MassFilterType type)
        {
            this.massFilterType = type;
            this.isMassFilter = true;
            if (type == MassFilterType.Player)
            {
                this.tabPlayerrs.Visibility = Visibility.Visible;
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Collapsed;
                // Moves the selection onto the only visible tab so that a collapsed tab is not
                // left selected.
                this.tabPlayerrs.IsSelected = true;
                return;
            }
            if (type == MassFilterType.Staff)
            {
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                this.tabStaff.Visibility = Visibility.Visible;
                this.tabClubs.Visibility = Visibility.Collapsed;
                this.tabStaff.IsSelected = true;
                return;
            }
            if (type == MassFilterType.Clubs)
            {
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Visible;
                this.tabClubs.IsSelected = true;
            }
        }

        /// <summary>
        /// Returns massReturnList untyped, so the caller has to cast it. The field starts as null,
        /// and the caller gets null unless it has been assigned.
        /// </summary>
        public object getSearchList()
        {
            return this.massReturnList;
        }
        /// <summary>
        /// OkPressed starts true; the Ok button sets it true and Cancel sets it false. Since both
        /// buttons only hide the window, the value stays readable on the instance after the dialog
        /// is dismissed.
        /// </summary>
        private bool isMassFilter = false; public bool OkPressed = true;
        private object massReturnList = null;
        /// <summary>
        /// This field and the four below all start at -1.
        /// </summary>
        private int playerDivisionAddress = -1;

        private int staffDivisionAddress = -1;

        private int clubDivisionAddress = -1;

        private int PlayerTeamPointer = -1;

        private int StaffTeamPointer = -1;
        /// <summary>
        /// InitializeComponent has to run first, because every fill method after it touches named
        /// controls that it creates.
        /// </summary>
        public wnd_serach()
        {
            this.InitializeComponent();
            // With IsCancel, Escape triggers btnCancel; with IsDefault, Enter triggers btnSearch,
            // so pressing Enter runs a search instead of confirming.
            this.btnCancel.IsCancel = true;
            this.btnSearch.IsDefault = true;
            this.fillSugarDaddyCombo();
            this.fillNationCombo();
            this.fillPlayerPPMs();
            this.fillContractTabCombos();
            this.fillPositionalRatingCombos();
            this.fillClubStatusCombo();
            this.txtPositions.loadPositions();
            // Puts the current currency symbol on the contract value labels. reloadSymb is public,
            // so it can run again later.
            this.reloadSymb();
            // Starts the player sub-tabs on their first page.
            this.PlayersTabControl.SelectedIndex = 0;
            this.loadContextMenu();
        }
        /// <summary>
        /// The blank first entry uses ClubStatus.Professional as its key, the same key as the entry
        /// after it. SelectedValue therefore cannot tell "no filter" apart from Professional, and
        /// only SelectedIndex (0 versus 1) can. No SelectedIndex is set here, so the combo opens
        /// with nothing selected.
        /// </summary>
        private void fillClubStatusCombo()
        {
            this.cmbClubStatus.Items.Clear();
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, mainFrm.getString("/MainWindow/ClubInformation/Status/@Prof")));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, mainFrm.getString("/MainWindow/ClubInformation/Status/@SemiPro")));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, mainFrm.getString("/MainWindow/ClubInformation/Status/@Amateur")));
            // Items are KeyValuePair structs, so the label is shown through the Value property and
            // SelectedValue reads the Key property.
            this.cmbClubStatus.DisplayMemberPath = "Value";
            this.cmbClubStatus.SelectedValuePath = "Key";
        }
        /// <summary>
        /// Fills the potential and current rating combos with the same 18 entries in the same
        /// order. The first three all have the key GK: the blank entry, the actual best position
        /// entry and the goalkeeper entry. Code reading these combos has to use SelectedIndex. For
        /// example, index 0, 1 and 2 all give SelectedValue GK, while index 3 gives SW and index 17
        /// gives TS.
        /// </summary>
        private void fillPositionalRatingCombos()
        {
            this.cmbPotRating.Items.Clear();
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("/MainWindow/Attributes/PlayerRating/ActualBestPos/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/GoalKeeper/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/Sweeper/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, mainFrm.getString("/MainWindow/PlayerNewPositions/DL/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, mainFrm.getString("/MainWindow/PlayerNewPositions/DC/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, mainFrm.getString("/MainWindow/PlayerNewPositions/DR/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, mainFrm.getString("/MainWindow/PlayerNewPositions/WBL/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, mainFrm.getString("/MainWindow/PlayerNewPositions/DM/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, mainFrm.getString("/MainWindow/PlayerNewPositions/WBR/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, mainFrm.getString("/MainWindow/PlayerNewPositions/ML/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, mainFrm.getString("/MainWindow/PlayerNewPositions/MC/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, mainFrm.getString("/MainWindow/PlayerNewPositions/MR/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, mainFrm.getString("/MainWindow/PlayerNewPositions/AML/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, mainFrm.getString("/MainWindow/PlayerNewPositions/AMC/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, mainFrm.getString("/MainWindow/PlayerNewPositions/AMR/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/FastStriker/@Name")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/TargetStriker/@Name")));
            this.cmbPotRating.DisplayMemberPath = "Value";
            this.cmbPotRating.SelectedValuePath = "Key";
            // Preselects the blank entry so the potential rating filter starts unset.
            this.cmbPotRating.SelectedIndex = 0;
            // Builds the current rating combo with exactly the same entries and keys as
            // cmbPotRating above, so an index means the same position in both lists.
            this.cmbCurrentRating.Items.Clear();
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("/MainWindow/Attributes/PlayerRating/ActualBestPos/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/GoalKeeper/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/Sweeper/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, mainFrm.getString("/MainWindow/PlayerNewPositions/DL/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, mainFrm.getString("/MainWindow/PlayerNewPositions/DC/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, mainFrm.getString("/MainWindow/PlayerNewPositions/DR/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, mainFrm.getString("/MainWindow/PlayerNewPositions/WBL/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, mainFrm.getString("/MainWindow/PlayerNewPositions/DM/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, mainFrm.getString("/MainWindow/PlayerNewPositions/WBR/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, mainFrm.getString("/MainWindow/PlayerNewPositions/ML/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, mainFrm.getString("/MainWindow/PlayerNewPositions/MC/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, mainFrm.getString("/MainWindow/PlayerNewPositions/MR/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, mainFrm.getString("/MainWindow/PlayerNewPositions/AML/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, mainFrm.getString("/MainWindow/PlayerNewPositions/AMC/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, mainFrm.getString("/MainWindow/PlayerNewPositions/AMR/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/FastStriker/@Name")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, mainFrm.getString("/MainWindow/Scout/GeneralPositions/Overview/TargetStriker/@Name")));
            this.cmbCurrentRating.DisplayMemberPath = "Value";
            this.cmbCurrentRating.SelectedValuePath = "Key";
            // Starts the current rating filter on the blank entry as well.
            this.cmbCurrentRating.SelectedIndex = 0;
        }
        /// <summary>
        /// Adds one three-state checkbox for each preferred move: tags 1 to 48 and then 51 to 53,
        /// which makes 51 boxes. Numbers 49 and 50 are skipped, so list index and Tag differ after
        /// the first 48. For example, Items[48] carries Tag 51.
        /// </summary>
        private void fillPlayerPPMs()
        {
            // TryFindResource returns null instead of throwing when the resource is missing, and
            // in that case the checkboxes keep their default foreground.
            SolidColorBrush brush = Application.Current.TryFindResource("Dialog_AttributeName_Color") as SolidColorBrush;
            this.listPPM.Items.Clear();
            int i = 1;
            for (; i <= 48; i++)
            {
                CheckBox checkBox = new CheckBox();
                if (brush != null)
                {
                    checkBox.Foreground = brush;
                }
                // The three states let each move be required (true), excluded (false) or ignored
                // (null). Every box starts as null, so an untouched list filters on nothing.
                checkBox.IsThreeState = true;
                checkBox.IsChecked = null;
                checkBox.Tag = i;
                // The name is built from the Tag, giving names such as "PPM7" and "PPM51", which
                // are valid WPF element names.
                checkBox.Name = "PPM" + checkBox.Tag;
                // Each label is looked up with the same number as the Tag, so the text and the Tag
                // stay paired.
                checkBox.Content = mainFrm.getString("/MainWindow/Attributes/Player/PreferedMoves/PPM" + i + "/@Name");
                this.listPPM.Items.Add(checkBox);
            }
            // Restarts the counter at 51 for the second block of moves.
            i = 51;
            for (; i <= 53; i++)
            {
                CheckBox checkBox2 = new CheckBox();
                if (brush != null)
                {
                    checkBox2.Foreground = brush;
                }
                checkBox2.IsThreeState = true;
                checkBox2.IsChecked = null;
                checkBox2.Tag = i;
                checkBox2.Name = "PPM" + checkBox2.Tag;
                checkBox2.Content = mainFrm.getString("/MainWindow/Attributes/Player/PreferedMoves/PPM" + i + "/@Name");
                this.listPPM.Items.Add(checkBox2);
            }
        }
        /// <summary>
        /// Sets every box to true, so every listed move becomes required. The cast depends on
        /// fillPlayerPPMs having added only CheckBox items.
        /// </summary>
        private void btnPlayerPPMSelectAll_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < this.listPPM.Items.Count; i++)
            {
                ((CheckBox)this.listPPM.Items[i]).IsChecked = true;
            }
        }
        /// <summary>
        /// Resets each box to null (ignored), not false, which restores the state fillPlayerPPMs
        /// created instead of excluding every move.
        /// </summary>
        private void btnPlayerPPMClear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < this.listPPM.Items.Count; i++)
            {
                ((CheckBox)this.listPPM.Items[i]).IsChecked = null;
            }
        }
        /// <summary>
        /// Writes the current currency symbol into 22 labels. The label numbers are not contiguous
        /// (none, 1 to 11, 14 to 21, 28 and 29), so a new label must be added here by name.
        /// GetCurrentCurrencySymb is called once for each label.
        /// </summary>
        public void reloadSymb()
        {
            this.lblContractValueSymb.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb1.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb10.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb11.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb2.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb3.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb4.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb5.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb6.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb7.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb8.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb9.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb28.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb29.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb14.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb15.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb16.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb17.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb18.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb19.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb20.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
            this.lblContractValueSymb21.Content = FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb();
        }
        /// <summary>
        /// Calls the base handler first and then lets the user drag the window by pressing the left
        /// button anywhere that does not handle the click itself.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            base.DragMove();
        }
        /// <summary>
        /// Hides instead of closing, so the window's state survives for the caller and the window
        /// can be shown again.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OkPressed = true;
            base.Hide();
        }
        /// <summary>
        /// Marks the dialog as cancelled before hiding it. This handler is also reached through
        /// Escape because IsCancel is set on btnCancel.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OkPressed = false;
            base.Hide();
        }
        /// <summary>
        /// Chooses the routine by main tab index: 0 runs the player filter, 1 runs the staff
        /// filter, and any other index, including -1, runs the club filter. Each routine is called
        /// directly, so it finishes before this handler returns.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (this.mainTabControl.SelectedIndex == 0)
            {
                this.threadFilterPlayer_DoWork();
                return;
            }
            if (this.mainTabControl.SelectedIndex == 1)
            {
                this.threadFilterStaff_DoWork();
                return;
            }
            this.threadFilterClubs_DoWork();
        }
        /// <summary>
        /// Key 0 with a single-space label is the "no filter" entry, and keys 1 to 3 are the three
        /// sugar daddy kinds. No SelectedIndex is set, so the combo opens with nothing selected.
        /// </summary>
        private void fillSugarDaddyCombo()
        {
            this.cmbSugarDaddy.Items.Clear();
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(0, " "));
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Foreground/@Name")));
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Background/@Name")));
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Underwriter/@Name")));
            this.cmbSugarDaddy.SelectedValuePath = "Key";
            this.cmbSugarDaddy.DisplayMemberPath = "Value";
        }
        /// <summary>
        /// Gives the player, staff and club nation combos an empty-string item at index 0 followed
        /// by the same sorted nations. The items mix a string with Nation objects, so code reading
        /// SelectedItem has to handle the blank string separately.
        /// </summary>
        private void fillNationCombo()
        {
            this.cmbClubsNation.Items.Clear();
            this.cmbNations.Items.Clear();
            this.cmbStaffNation.Items.Clear();
            this.cmbNations.Items.Add(string.Empty);
            this.cmbStaffNation.Items.Add(string.Empty);
            this.cmbClubsNation.Items.Add(string.Empty);
            // Copies the countries into a new list sized to their count, so sorting leaves the
            // order of ObjectManager.Countries unchanged.
            List<Nation> list = new List<Nation>(ObjectManager.Countries.Count);
            foreach (Nation current in ObjectManager.Countries)
            {
                list.Add(current);
            }
            // List.Sort without a comparer uses the default comparer for Nation, so the display
            // order comes from Nation's own comparison.
            list.Sort();
            foreach (Nation current2 in list)
            {
                this.cmbNations.Items.Add(current2);
                this.cmbStaffNation.Items.Add(current2);
                this.cmbClubsNation.Items.Add(current2);
            }
            // Selecting index 0 starts all three nation filters on the blank entry.
            this.cmbNations.SelectedIndex = 0;
            this.cmbStaffNation.SelectedIndex = 0;
            this.cmbClubsNation.SelectedIndex = 0;
        }
    }
}
