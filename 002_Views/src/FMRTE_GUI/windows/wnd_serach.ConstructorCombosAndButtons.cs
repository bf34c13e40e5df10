/*
 * Builds a search and mass-filter dialog for players, staff and clubs. The constructor fills the
 * combo boxes and the PPM checklist with localized text and with the nations from
 * ObjectManager.Countries, sets the currency labels, and then loads the default values. massFilter
 * narrows the window to one tab, and btnSearch runs the filter routine that matches the selected
 * main tab. OK and Cancel hide the window instead of closing it, so the caller can still read
 * OkPressed and getSearchList afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.DataManagment;


namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    internal partial class wnd_serach : Window
    {

        /// <summary>
        /// The type of the mass filter.
        /// </summary>
        public MassFilterType massFilterType;

        /// <summary>
        /// True if the dialog was made for Mass Filtering. Otherwise it's false.
        /// </summary>
        private bool isMassFilter = false;

        /// <summary>
        /// False if the cancel or exit button have been pressed. Otherwise it's true.
        /// </summary>
        public bool OkPressed = true;

        /// <summary>
        /// Returned untyped by getSearchList; it starts as null, so a caller that reads it before
        /// anything assigns it gets null.
        /// </summary>
        private object massReturnList = null;

        private int playerDivisionAddress = -1;
        private int staffDivisionAddress = -1;
        private int clubDivisionAddress = -1;
        private int PlayerTeamPointer = -1;
        private int StaffTeamPointer = -1;



        public wnd_serach()
        {
            // WPF assigns the named control fields inside InitializeComponent, so every fill step
            // below must come after it.
            InitializeComponent();
            // Escape clicks btnCancel. Enter clicks btnSearch, not OK, so pressing Enter runs a
            // search and leaves the window open.
            btnCancel.IsCancel = true;
            btnSearch.IsDefault = true;
            fillSugarDaddyCombo();
            fillNationCombo();
            fillPlayerPPMs();
            fillContractTabCombos();
            fillPositionalRatingCombos();
            fillClubStatusCombo();
            txtPositions.loadPositions();
            reloadSymb();
            // Opens the player section on its first inner tab.
            PlayersTabControl.SelectedIndex = 0;
            loadContextMenu();
            // The boxes start empty, which reads as 0 and would close every range; the window
            // starts from the values its Clear command restores.
            loadDefaultXMLFile();
        }

        /// <summary>
        /// Masses the filter.
        /// </summary>
        /// <param name="type">The type.</param>
        public void massFilter(MassFilterType type)
        {
            // Records the mode and shows only the tab for the given type. A MassFilterType value
            // other than these three still sets both fields but leaves the tab visibility
            // unchanged.
            massFilterType = type;
            this.isMassFilter = true;
            if (type == MassFilterType.Player)
            {
                //Player Massfilter
                this.tabPlayerrs.Visibility = Visibility.Visible;
                // Collapsed, unlike Hidden, also removes the tab header from the layout, so the
                // user cannot switch to a search type outside this mode.
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Collapsed;
                // The tab is selected explicitly because the previous selection may now be a
                // collapsed tab.
                this.tabPlayerrs.IsSelected = true;
            }
            else if (type == MassFilterType.Staff)
            {
                //Staff Massfilter
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                this.tabStaff.Visibility = Visibility.Visible;
                this.tabClubs.Visibility = Visibility.Collapsed;
                this.tabStaff.IsSelected = true;
            }
            else if (type == MassFilterType.Clubs)
            {
                //Teams Massfilter
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Visible;
                this.tabClubs.IsSelected = true;
            }
        }

        /// <summary>
        /// Returns massReturnList as it stands; the caller must cast it to the list type it
        /// expects.
        /// </summary>
        public object getSearchList()
        {
            return this.massReturnList;
        }

        private void fillClubStatusCombo()
        {
            this.cmbClubStatus.Items.Clear();
            // Index 0 is a blank "no choice" entry whose key is Professional, the same key as
            // index 1. SelectedValue cannot tell the two apart, so code reading this combo must
            // check SelectedIndex. No SelectedIndex is set here, so the combo starts with nothing
            // selected (-1).
            int i = this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus,string>(ClubStatus.Professional,string.Empty));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, mainFrm.getString("%club030")));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, mainFrm.getString("%club029")));
            this.cmbClubStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, mainFrm.getString("%club028")));
            // The localized text is shown, while SelectedValue yields the ClubStatus key.
            this.cmbClubStatus.DisplayMemberPath = "Value";
            this.cmbClubStatus.SelectedValuePath = "Key";
        }

        private void fillPositionalRatingCombos()
        {
            #region PotRating
            // Fills 18 entries: a blank one at index 0, then the positions. GK is the key of
            // indices 0, 1 and 2, and WBL and WBR both show the %position_ds text. Neither the key
            // nor the text alone identifies an entry; only the index does.
            this.cmbPotRating.Items.Clear();
            int i = this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("%position_gr")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("%position_grc")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, mainFrm.getString("%position_lib")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, mainFrm.getString("%position_dtsx")));

            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, mainFrm.getString("%position_dcx")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, mainFrm.getString("%position_dts")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, mainFrm.getString("%position_ds")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, mainFrm.getString("%position_mdc")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, mainFrm.getString("%position_ds")));

            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, mainFrm.getString("%position_ms")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, mainFrm.getString("%position_mx")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, mainFrm.getString("%position_md")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, mainFrm.getString("%position_aes")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, mainFrm.getString("%position_acx")));

            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, mainFrm.getString("%position_aed")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, mainFrm.getString("%position_aat")));
            this.cmbPotRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, mainFrm.getString("%position_att")));
            this.cmbPotRating.DisplayMemberPath = "Value";
            this.cmbPotRating.SelectedValuePath = "Key";
            // Starts on the blank entry.
            this.cmbPotRating.SelectedIndex = 0;
            #endregion

            #region CurrentRating
            // Gets the same 18 entries in the same order as cmbPotRating, so a given index means
            // the same position in both. Any change must be made to both lists.
            this.cmbCurrentRating.Items.Clear();
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("%position_gr")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, mainFrm.getString("%position_grc")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, mainFrm.getString("%position_lib")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, mainFrm.getString("%position_dtsx")));

            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, mainFrm.getString("%position_dcx")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, mainFrm.getString("%position_dts")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, mainFrm.getString("%position_ds")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, mainFrm.getString("%position_mdc")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, mainFrm.getString("%position_ds")));

            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, mainFrm.getString("%position_ms")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, mainFrm.getString("%position_mx")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, mainFrm.getString("%position_md")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, mainFrm.getString("%position_aes")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, mainFrm.getString("%position_acx")));

            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, mainFrm.getString("%position_aed")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, mainFrm.getString("%position_aat")));
            this.cmbCurrentRating.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, mainFrm.getString("%position_att")));
            this.cmbCurrentRating.DisplayMemberPath = "Value";
            this.cmbCurrentRating.SelectedValuePath = "Key";
            this.cmbCurrentRating.SelectedIndex = 0;
            #endregion
        }

        private void fillPlayerPPMs()
        {
            // TryFindResource returns null when the resource is missing, and the as-cast gives
            // null when it is not a SolidColorBrush. In either case the boxes keep their default
            // foreground.
            SolidColorBrush foreGround = System.Windows.Application.Current.TryFindResource("TextBrush") as SolidColorBrush;
            listPPM.Items.Clear();
            // Creates boxes for tags 1–48 and then 51–53, so tags 49 and 50 get no box. List index
            // i holds tag i+1 below 48 and tag i+3 from 48 on, for example index 48 holds tag 51.
            for (int counter = 1; counter <= 48; counter++)
            {
                CheckBox chkTemp = new CheckBox();
                //Fixed Foreground color
                if (foreGround != null) chkTemp.Foreground = foreGround;
                // Each box is three-state and starts at null (indeterminate), the same state
                // btnPlayerPPMClear restores. True and false are left for the user's explicit
                // choices.
                chkTemp.IsThreeState = true;
                chkTemp.IsChecked = null;
                chkTemp.Tag = counter;
                // The name and the text key come from the tag; tag 12 gives the name "sc_fm_12"
                // and the string key "%ppm12abbr".
                chkTemp.Name = "sc_fm_" + chkTemp.Tag;
                chkTemp.Content = mainFrm.getString("%ppm" + counter + "abbr");
                listPPM.Items.Add(chkTemp);
            }
            for (int counter = 51; counter <= 53; counter++)
            {
                CheckBox chkTemp = new CheckBox();
                //Fixed Foreground color
                if (foreGround != null) chkTemp.Foreground = foreGround;
                chkTemp.IsThreeState = true;
                chkTemp.IsChecked = null;
                chkTemp.Tag = counter;
                chkTemp.Name = "sc_fm_" + chkTemp.Tag;
                chkTemp.Content = mainFrm.getString("%ppm" + counter + "abbr");
                listPPM.Items.Add(chkTemp);
            }
        }

        private void btnPlayerPPMSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Sets every box to true. The cast holds because fillPlayerPPMs puts only CheckBoxes
            // into listPPM.
            for (int i = 0; i < listPPM.Items.Count; i++)
            {
                ((CheckBox)this.listPPM.Items[i]).IsChecked = true;
            }
        }

        private void btnPlayerPPMClear_Click(object sender, RoutedEventArgs e)
        {
            // Resets to null, the indeterminate starting state, not to false.
            for (int counter = 0; counter < listPPM.Items.Count; counter++)
            {
                ((CheckBox)this.listPPM.Items[counter]).IsChecked = null;
            }
        }

        public void reloadSymb()
        {
            // Each label re-reads the current symbol, so calling this again after the currency
            // setting changes updates all of them. A new currency label added to the XAML must
            // also be added here.
            this.lblContractValueSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            this.lblContractValueSymb1.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            this.lblContractValueSymb10.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb11.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb2.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb3.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb4.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb5.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb6.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb7.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb8.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb9.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb28.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb29.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb14.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb15.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb16.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb17.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb18.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb19.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb20.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            lblContractValueSymb21.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
        }
        #region Events
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Runs only for presses that no child control has handled. Buttons handle their own
            // press, so clicking them does not start a drag.
            base.OnMouseLeftButtonDown(e);

            // DragMove blocks until the mouse button is released, and it throws
            // InvalidOperationException if the left button is no longer down.
            DragMove();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {

            // The window is hidden, not closed, so the object and its result stay available to the
            // code that showed it.
            OkPressed = true;
            Hide();

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Hides the window like OK does; callers tell the two apart only by OkPressed.
            OkPressed = false;
            Hide();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {

            // Dispatches on the tab position: 0 runs the player search and 1 the staff search. Any
            // other index, including -1 when nothing is selected, runs the club search. Reordering
            // the tabs in the XAML changes which search runs.
            if (this.mainTabControl.SelectedIndex == 0)
            {
                //Player Search
                this.threadFilterPlayer_DoWork();
            }
            else if (this.mainTabControl.SelectedIndex == 1)
            {
                //Staff Search
                this.threadFilterStaff_DoWork();
            }
            else
            {
                //Team Search
                this.threadFilterClubs_DoWork();
            }
        }
        #endregion Events

        private void fillSugarDaddyCombo()
        {
            this.cmbSugarDaddy.Items.Clear();
            // Keys run from 0 to 3. Entry 0 shows the literal "0" rather than localized text. No
            // SelectedIndex is set, so nothing is selected at first.
            int i = cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(0, "0"));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("%filter_bank1")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("%filter_bank2")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("%filter_bank3")));

            this.cmbSugarDaddy.SelectedValuePath = "Key";
            this.cmbSugarDaddy.DisplayMemberPath = "Value";
        }

        private void fillNationCombo()
        {
            // Each of the three nation combos gets the same layout: an empty string at index 0,
            // followed by the nations in sorted order.
            cmbClubsNation.Items.Clear();
            cmbNations.Items.Clear();
            cmbStaffNation.Items.Clear();
            cmbNations.Items.Add(string.Empty);
            cmbStaffNation.Items.Add(string.Empty);
            cmbClubsNation.Items.Add(string.Empty);
            // Sorting a copy leaves the order of ObjectManager.Countries untouched. Sort uses
            // Nation's own comparison and throws InvalidOperationException if Nation has none.
            List<Nation> nations = new List<Nation>(ObjectManager.Countries.Count);
            // Copies the nations, so the sort below does not touch the shared collection.
            foreach (Nation nat in ObjectManager.Countries)
            {
                nations.Add(nat);
            }
            nations.Sort();
            foreach (Nation nat in nations)
            {
                // The same Nation instances are added to all three combos. Since they are plain
                // objects and not UI elements, sharing them across controls is allowed.
                cmbNations.Items.Add(nat);
                cmbStaffNation.Items.Add(nat);
                cmbClubsNation.Items.Add(nat);
            }
            // Index 0 is the empty string, so SelectedItem may be a string or a Nation. Code that
            // reads it must check the type before casting.
            cmbNations.SelectedIndex = 0;
            cmbStaffNation.SelectedIndex = 0;
            cmbClubsNation.SelectedIndex = 0;
        }
    }
}
