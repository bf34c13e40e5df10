/*
 * A WPF dialog that fills its controls from the shared GameData lists and lets the user pick
 * changes, then runs one of three apply actions depending on which main tab is open. The
 * constructor fills every picker in turn. Nation names are sorted into three combos and team names
 * into one, and fixed key/text pairs go into the two status combos. It also builds a list of
 * three-state check boxes and writes the configured currency symbol into seven labels. Each fill
 * method clears its control first and starts with a blank or neutral choice, so running it again
 * rebuilds the list without duplicates. The action button reads MainTabs.SelectedIndex to choose
 * which apply method runs, and the close button only hides the window.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window
    {
        internal Image PhotoImage1;
        internal Image PhotoImage2;
        internal Image PhotoImage3;
        internal Image PhotoImage4;
        internal Image PhotoImage5;
        internal Image PhotoImage6;
        internal Image PhotoImage7;
        internal Image PhotoImage8;
        internal Image PhotoImage9;
        internal Image PhotoImage10;
        internal Label HeaderLabel;
        internal Button ActionButton;
        internal TabControl MainTabs;
        internal TabItem FirstTab;
        internal TabControl SecondaryTabs;
        internal Grid DefenceGrid;
        internal GroupBox PersonalGroup;
        internal Label NationLabel;
        internal ComboBox NationCombo;
        internal Label PersonalLabel1;
        internal Label PersonalLabel2;
        internal Label PersonalLabel3;
        internal Label PersonalLabel4;
        internal userNumericText AgeInput;
        internal userNumericText PersonalNumeric2;
        internal userNumericText PersonalNumeric3;
        internal CheckBox PersonalCheck;
        internal GroupBox SkillsGroup;
        internal Label SkillsLabel1;
        internal Label SkillsLabel2;
        internal Label SkillsLabel3;
        internal userNumericText SkillsNumeric1;
        internal userNumericText SkillsNumeric2;
        internal userNumericText SkillsNumeric3;
        internal GroupBox AttributesGroup;
        internal Label AttributesLabel1;
        internal Label AttributesLabel2;
        internal userNumericText AgilityInput;
        internal userNumericText AttributesNumeric2;
        internal Label AttributesLabel3;
        internal CheckBox PositionCheck;
        internal GroupBox PositionsGroup;
        internal userPlayerPositions PlayerPositions;
        internal Canvas PitchCanvas;
        internal GroupBox ClubGroup;
        internal Label ClubLabel1;
        internal ComboBox ClubCombo1;
        internal Label ClubLabel2;
        internal Label ClubLabel3;
        internal Label ClubLabel4;
        internal ComboBox ClubCombo2;
        internal Label ClubLabel5;
        internal Border ClubBorder1;
        internal Label ClubLabel6;
        internal TextBox ClubTextBox1;
        internal Border ClubBorder2;
        internal Label ClubLabel7;
        internal TextBox ClubTextBox2;
        internal Border ClubBorder3;
        internal Label ClubLabel8;
        internal TextBox ClubTextBox3;
        internal ComboBox ClubCombo3;
        internal Label ClubLabel9;
        internal Grid ClubPanel;
        internal GroupBox RatingsGroup;
        internal userNumericText RatingNumeric1;
        internal userNumericText RatingNumeric2;
        internal userNumericText RatingNumeric3;
        internal userNumericText RatingNumeric4;
        internal userNumericText RatingNumeric5;
        internal userNumericText RatingNumeric6;
        internal userNumericText RatingNumeric7;
        internal userNumericText RatingNumeric8;
        internal userNumericText RatingNumeric9;
        internal userNumericText RatingNumeric10;
        internal userNumericText RatingNumeric11;
        internal userNumericText RatingNumeric12;
        internal userNumericText RatingNumeric13;
        internal userNumericText RatingNumeric14;
        internal GroupBox FormGroup;
        internal userNumericText FormNumeric1;
        internal userNumericText FormNumeric2;
        internal userNumericText FormNumeric3;
        internal userNumericText FormNumeric4;
        internal userNumericText FormNumeric5;
        internal userNumericText FormNumeric6;
        internal userNumericText FormNumeric7;
        internal userNumericText FormNumeric8;
        internal userNumericText FormNumeric9;
        internal userNumericText FormNumeric10;
        internal userNumericText FormNumeric11;
        internal Grid AttackGrid;
        internal GroupBox FormGroup2;
        internal userNumericText FormNumeric12;
        internal userNumericText FormNumeric13;
        internal userNumericText FormNumeric14;
        internal userNumericText FormNumeric15;
        internal userNumericText FormNumeric16;
        internal userNumericText FormNumeric17;
        internal userNumericText FormNumeric18;
        internal userNumericText FormNumeric19;
        internal userNumericText FormNumeric20;
        internal userNumericText FormNumeric21;
        internal userNumericText FormNumeric22;
        internal userNumericText FormNumeric23;
        internal userNumericText FormNumeric24;
        internal userNumericText FormNumeric25;
        internal GroupBox MiscGroup;
        internal userNumericText MiscNumeric1;
        internal userNumericText MiscNumeric2;
        internal userNumericText MiscNumeric3;
        internal userNumericText MiscNumeric4;
        internal userNumericText MiscNumeric5;
        internal userNumericText MiscNumeric6;
        internal userNumericText MiscNumeric7;
        internal userNumericText MiscNumeric8;
        internal Grid PlayerPanel;
        internal GroupBox PlayerGroup1;
        internal userNumericText PlayerNumeric1;
        internal userNumericText PlayerNumeric2;
        internal userNumericText PlayerNumeric3;
        internal userNumericText PlayerNumeric4;
        internal userNumericText PlayerNumeric5;
        internal userNumericText PlayerNumeric6;
        internal userNumericText PlayerNumeric7;
        internal userNumericText PlayerNumeric8;
        internal userNumericText PlayerNumeric9;
        internal GroupBox PlayerGroup2;
        internal userNumericText PlayerNumeric10;
        internal userNumericText PlayerNumeric11;
        internal userNumericText PlayerNumeric12;
        internal userNumericText PlayerNumeric13;
        internal GroupBox PlayerGroup3;
        internal userNumericText PlayerNumeric14;
        internal userNumericText PlayerNumeric15;
        internal TabItem PlayersTab;
        internal Grid PlayersPanel;
        internal ListBox ExtraCheckList;
        internal Button SelectAllPlayersButton;
        internal Button ClearPlayersButton;
        internal TabItem SecondTab;
        internal TabControl StaffTabs;
        internal Grid ReserveGrid;
        internal GroupBox StaffGroup1;
        internal Label StaffLabel1;
        internal ComboBox StaffCombo1;
        internal Label StaffLabel2;
        internal Label StaffLabel3;
        internal CheckBox StaffCheck;
        internal Label StaffLabel4;
        internal Label StaffLabel5;
        internal userNumericText AgeNumeric;
        internal userNumericText HoursNumeric;
        internal userNumericText OvertimeNumeric;
        internal GroupBox StaffGroup2;
        internal Label StaffLabel6;
        internal Label StaffLabel7;
        internal Label StaffLabel8;
        internal userNumericText StaffNumeric4;
        internal userNumericText SickDaysNumeric;
        internal userNumericText StaffNumeric6;
        internal GroupBox StaffGroup3;
        internal Label StaffLabel9;
        internal Label StaffLabel10;
        internal Label StaffLabel11;
        internal userNumericText BonusNumeric;
        internal userNumericText PenaltyNumeric;
        internal CheckBox ExcludeInactiveCheck;
        internal GroupBox StaffGroup4;
        internal userNumericText SalaryNumeric;
        internal userNumericText RatingNumeric;
        internal userNumericText ExperienceNumeric;
        internal userNumericText ShiftsNumeric;
        internal userNumericText StaffNumeric13;
        internal userNumericText LeaveNumeric;
        internal userNumericText CertificatesNumeric;
        internal userNumericText OvertimeRateNumeric;
        internal userNumericText ExtraNumeric;
        internal Grid BenchGrid;
        internal GroupBox StaffGroup5;
        internal userNumericText StaffNumeric18;
        internal userNumericText StaffNumeric19;
        internal userNumericText StaffNumeric20;
        internal userNumericText StaffNumeric21;
        internal userNumericText StaffNumeric22;
        internal userNumericText StaffNumeric23;
        internal userNumericText StaffNumeric24;
        internal userNumericText StaffNumeric25;
        internal userNumericText StaffNumeric26;
        internal userNumericText StaffNumeric27;
        internal GroupBox StaffGroup6;
        internal userNumericText StaffNumeric28;
        internal userNumericText StaffNumeric29;
        internal userNumericText StaffNumeric30;
        internal userNumericText StaffNumeric31;
        internal userNumericText StaffNumeric32;
        internal userNumericText StaffNumeric33;
        internal userNumericText StaffNumeric34;
        internal Grid ClubPanel2;
        internal GroupBox ClubGroup2;
        internal userNumericText ClubNumeric1;
        internal userNumericText ClubNumeric2;
        internal userNumericText ClubNumeric3;
        internal userNumericText ClubNumeric4;
        internal GroupBox ClubGroup3;
        internal userNumericText ClubNumeric5;
        internal userNumericText ClubNumeric6;
        internal userNumericText ClubNumeric7;
        internal userNumericText ClubNumeric8;
        internal userNumericText ClubNumeric9;
        internal userNumericText ClubNumeric10;
        internal userNumericText ClubNumeric11;
        internal userNumericText ClubNumeric12;
        internal userNumericText ClubNumeric13;
        internal userNumericText ClubNumeric14;
        internal userNumericText ClubNumeric15;
        internal userNumericText ClubNumeric16;
        internal userNumericText ClubNumeric17;
        internal userNumericText ClubNumeric18;
        internal Grid ContractPanel;
        internal GroupBox ContractGroup1;
        internal userNumericText ContractNumeric1;
        internal userNumericText ContractNumeric2;
        internal userNumericText ContractNumeric3;
        internal userNumericText ContractNumeric4;
        internal userNumericText ContractNumeric5;
        internal userNumericText ContractNumeric6;
        internal userNumericText ContractNumeric7;
        internal userNumericText ContractNumeric8;
        internal GroupBox ContractGroup2;
        internal userNumericText ContractNumeric9;
        internal userNumericText ContractNumeric10;
        internal userNumericText ContractNumeric11;
        internal userNumericText ContractNumeric12;
        internal GroupBox ContractGroup3;
        internal userNumericText ContractNumeric13;
        internal userNumericText ContractNumeric14;
        internal userNumericText ContractNumeric15;
        internal userNumericText ContractNumeric16;
        internal userNumericText ContractNumeric17;
        internal userNumericText ContractNumeric18;
        internal userNumericText ContractNumeric19;
        internal TabItem ContractTab;
        internal Grid ContractPanel2;
        internal GroupBox ContractGroup4;
        internal Label ContractLabel1;
        internal ComboBox ContractCombo1;
        internal Label ContractLabel2;
        internal Label ContractLabel3;
        internal Label ContractLabel4;
        internal userNumericText ContractNumeric20;
        internal userNumericText ContractNumeric21;
        internal ComboBox ContractCombo2;
        internal Label ContractLabel5;
        internal userNumericText ContractNumeric22;
        internal Label ContractLabel6;
        internal Label ContractLabel7;
        internal userNumericText ContractNumeric23;
        internal Label ContractLabel8;
        internal userNumericText ContractNumeric24;
        internal userNumericText ContractNumeric25;
        internal Label ContractLabel9;
        internal userNumericText ContractNumeric26;
        internal GroupBox ContractGroup5;
        internal Label ContractLabel10;
        internal Label ContractLabel11;
        internal userNumericText ContractNumeric27;
        internal userNumericText AttendanceInput;
        internal userNumericText ContractNumeric29;
        internal Label ContractLabel12;
        internal userNumericText ContractNumeric30;
        internal Label ContractLabel13;
        internal GroupBox ContractGroup6;
        internal Label ContractLabel14;
        internal Label ContractLabel15;
        internal Label ContractLabel16;
        internal Label ContractLabel17;
        internal Label ContractLabel18;
        internal Border ContractBorder1;
        internal Label ContractLabel19;
        internal TextBox ContractTextBox1;
        internal Border ContractBorder2;
        internal Label ContractLabel20;
        internal TextBox ContractTextBox2;
        internal Border ContractBorder3;
        internal Label ContractLabel21;
        internal TextBox ContractTextBox3;
        internal Border ContractBorder4;
        internal Label ContractLabel22;
        internal TextBox ContractTextBox4;
        internal ComboBox ContractCombo3;
        internal Button AddButton;
        internal Button MenuButton;
        internal Button CancelButton;

        private SquadEditorWindow childWindow = null;
        
        private List<Player> players = null;
        private List<Staff> staff = null;
        private List<Club> clubs = null;

        public AttributeEditWindow()
        {
            // Must run before anything else here, because every later call reads or writes named
            // controls that only exist once the XAML has been loaded; moved lower, those fields
            // would still be null and the fill methods would throw NullReferenceException.
            InitializeComponent();
            BuildContextMenu();
            // With IsCancel set, WPF raises this button's Click when the user presses Escape, so
            // Escape takes the same path as clicking the button.
            this.CancelButton.IsCancel = true;

            // The fill methods below each touch different controls and read GameData only, so
            // their relative order does not matter; what matters is that all of them run after
            // InitializeComponent and before the window is shown.
            FillStatusOptions();
            FillNations();
            FillPlayerCheckboxes();
            FillClubNames();
            InitializeOptions();
            FillClubStatusOptions();
            PlayerPositions.loadPositions();
            UpdateCurrencyLabels();

            // Forces the inner tab control to open on its first page whatever the designer left
            // selected.
            SecondaryTabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Load the status options available on the window
        /// </summary>
        private void FillStatusOptions()
        {
            // Clearing first keeps a second call from appending a second set of four entries.
            ContractCombo3.Items.Clear();
            // Keys run 0 to 3 as bytes, so a selected value can be cast straight to a byte. Only
            // this first entry's text is taken directly from StringLookup; the other three are
            // passed through Localization.getString as well.
            ContractCombo3.Items.Add(new KeyValuePair<byte, string>((byte)0, StringLookup.Get(-2054424410)));
            ContractCombo3.Items.Add(new KeyValuePair<byte, string>((byte)1, Localization.getString(StringLookup.Get(-2054466451))));
            ContractCombo3.Items.Add(new KeyValuePair<byte, string>((byte)2, Localization.getString(StringLookup.Get(-2054466528))));
            ContractCombo3.Items.Add(new KeyValuePair<byte, string>((byte)3, Localization.getString(StringLookup.Get(-2054465541))));
            // Both paths are resolved through StringLookup and must name properties of the
            // KeyValuePair items; otherwise SelectedValue and the displayed text fall back to the
            // whole pair.
            ContractCombo3.SelectedValuePath = StringLookup.Get(-2054463996);
            ContractCombo3.DisplayMemberPath = StringLookup.Get(-2054426482);
        }

        /// <summary>
        /// Load the club statuses that can be applied on the window
        /// </summary>
        private void FillClubStatusOptions()
        {
            ContractCombo2.Items.Clear();
            // The blank first entry carries ClubStatus.Professional as its key, the same key as
            // the second entry, so the two can only be told apart by SelectedIndex, not by
            // SelectedValue.
            ContractCombo2.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
            ContractCombo2.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, Localization.getString(StringLookup.Get(-2054467476))));
            ContractCombo2.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, Localization.getString(StringLookup.Get(-2054467533))));
            ContractCombo2.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, Localization.getString(StringLookup.Get(-2054467571))));
            // The paths are set in the opposite order to FillStatusOptions, which is harmless
            // because both are plain property assignments that take effect on display.
            ContractCombo2.DisplayMemberPath = StringLookup.Get(-2054426482);
            ContractCombo2.SelectedValuePath = StringLookup.Get(-2054463996);
        }

        /// <summary>
        /// Load the three-state check boxes of the player options into the window
        /// </summary>
        private void FillPlayerCheckboxes()
        {
            ExtraCheckList.Items.Clear();
            // TryFindResource returns null when the key is missing, and the as cast yields null
            // when the resource is some other type; either way the boxes keep their default
            // foreground because of the check below.
            SolidColorBrush foreground = Application.Current.TryFindResource(StringLookup.Get(-2054483649)) as SolidColorBrush;

            // The loop covers 1 to 53 inclusive and skips 49 and 50, so 51 boxes are created and
            // their Tag values have a gap; for example the box after Tag 48 has Tag 51.
            for (int index = 1; index <= 53; index++)
            {
                // Skipped indexes get no box at all, so code that walks ExtraCheckList.Items must
                // read each box's Tag rather than its position to know its index.
                if (index == 49 || index == 50)
                {
                    continue;
                }

                CheckBox chk = new CheckBox();
                if (foreground != null)
                {
                    chk.Foreground = foreground;
                }
                // Three-state boxes start at null (indeterminate), giving a third value besides
                // checked and unchecked that code reading IsChecked can tell apart from both.
                chk.IsThreeState = true;
                chk.IsChecked = null;
                // The index is kept as a boxed int in Tag so a box can be mapped back to its
                // option number without parsing its name.
                chk.Tag = index;
                // The name is a looked-up prefix followed by the number, for example the prefix
                // then "7" for index 7, so every box gets a distinct name.
                chk.Name = StringLookup.Get(-2054442097) + chk.Tag;
                // The localization key is built from a prefix, the index and a suffix, so each
                // option's caption comes from its own key; with index 12 the key is the prefix,
                // then "12", then the suffix.
                chk.Content = Localization.getString(StringLookup.Get(-2054483688) + index + StringLookup.Get(-2054438528));
                ExtraCheckList.Items.Add(chk);
            }
        }

        /// <summary>
        /// Check all the player options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckAllPlayers(object sender, RoutedEventArgs e)
        {
            // The foreach casts every item to CheckBox, which holds because FillPlayerCheckboxes
            // adds nothing else; any other item type in the list would throw InvalidCastException
            // here.
            foreach (CheckBox chk in ExtraCheckList.Items)
            {
                // Sets true rather than null, so boxes left indeterminate are also switched to
                // checked.
                chk.IsChecked = true;
            }
        }

        /// <summary>
        /// Load the available teams into the window
        /// </summary>
        private void FillClubNames()
        {
            ClubCombo3.Items.Clear();
            // The empty string at index 0 is the neutral choice that the selection below points
            // at.
            ClubCombo3.Items.Add(string.Empty);

            // Capacity is preset to the team count, so adding every name never makes the list
            // grow.
            List<string> sortedTeamNames = new List<string>(GameData.TeamList.Count);

            foreach (Club Team in GameData.TeamList)
            {
                sortedTeamNames.Add(Team.Name);
            }
            // Sorting uses the default culture-aware string comparison, so order follows the
            // user's locale. Duplicate names are kept, and since only names are stored, two clubs
            // sharing a name show up twice and cannot be told apart.
            sortedTeamNames.Sort();

            foreach (string TeamName in sortedTeamNames)
            {
                ClubCombo3.Items.Add(TeamName);
            }

            // Index 0 is the blank entry added above, so the combo opens with no team chosen even
            // when TeamList is empty.
            ClubCombo3.SelectedIndex = 0;
        }

        /// <summary>
        /// Load the available nations into the window
        /// </summary>
        private void FillNations()
        {
            // All three nation combos are cleared and refilled together, so they always hold the
            // same items in the same order.
            NationCombo.Items.Clear();
            StaffCombo1.Items.Clear();
            ContractCombo1.Items.Clear();
            NationCombo.Items.Add(string.Empty);
            // Each combo gets its own blank first entry, so index 0 in any of them is the empty
            // choice and nation names start at index 1.
            StaffCombo1.Items.Add(string.Empty);
            ContractCombo1.Items.Add(string.Empty);

            List<string> sortedNationNames = new List<string>(GameData.NationList.Count);

            foreach (Nation Nation in GameData.NationList)
            {
                sortedNationNames.Add(Nation.Name);
            }
            // Sorted once and then shared by all three combos, so for example a name at index 5 in
            // NationCombo is the same name at index 5 in StaffCombo1 and ContractCombo1.
            sortedNationNames.Sort();

            foreach (string nationName in sortedNationNames)
            {
                NationCombo.Items.Add(nationName);
                StaffCombo1.Items.Add(nationName);
                ContractCombo1.Items.Add(nationName);
            }

            // Starting every combo on the blank entry means a nation appears selected only after
            // the user picks one.
            NationCombo.SelectedIndex = 0;
            StaffCombo1.SelectedIndex = 0;
            ContractCombo1.SelectedIndex = 0;
        }

        /// <summary>
        /// Display the currency symbol based on user configurations
        /// </summary>
        public void UpdateCurrencyLabels()
        {
            // Public, so calling it again rewrites all seven labels from the current currency
            // setting. Each label makes its own GetCurrentCurrencySymb call with the same false
            // argument, so all of them show the same symbol.
            ClubLabel6.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
            ClubLabel7.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
            ClubLabel8.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);

            // The four contract labels get the same symbol as the three club labels above.
            ContractLabel19.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
            ContractLabel20.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
            ContractLabel21.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
            ContractLabel22.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
        }

        /// <summary>
        /// Allow to move the window by dragging it with the mouse.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The base call comes first so the normal mouse-down handling still runs before the
            // drag begins.
            base.OnMouseLeftButtonDown(e);
            // DragMove throws InvalidOperationException unless the left mouse button is down;
            // calling it only from this left-button override keeps that condition true.
            DragMove();
        }

        /// <summary>
        /// Hide the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the window object and its filled lists alive, so it can be shown again;
            // in WPF a closed window cannot be shown again.
            Hide();
        }

        /// <summary>
        /// Picks the apply action from the open main tab: index 0 runs ApplyFormation and index 1
        /// runs ApplyFilters. Every other index, including 2 and -1 when no tab is selected, runs
        /// ApplyClubChanges. The mapping follows tab position, not tab identity, so reordering or
        /// inserting tabs in the XAML changes which action a tab triggers; a new fourth tab, for
        /// example, would also run ApplyClubChanges.
        /// </summary>
        private void OnTabActionClicked(object sender, RoutedEventArgs e)
        {
            if (MainTabs.SelectedIndex == 0)
            {
                ApplyFormation();
            }
            else if (MainTabs.SelectedIndex == 1)
            {
                ApplyFilters();
            }
            else
            {
                ApplyClubChanges();
            }
        }
    }
}
