/*
 * Holds the named controls of one editor window and wires their events. ConnectControlEvents
 * attaches handlers to the buttons, the numeric text boxes and MainTabs.
 * OnMainTabsSelectionChanged then rewrites the SaveButton caption whenever MainTabs changes
 * selection. The caption uses the element count of playerList, staffList or clubList, chosen by
 * tab index 0, 1 or 2, joined with resource strings. When the chosen list is null, one fallback
 * text shared by all three tabs is shown instead. The lists are only read here, so the caption
 * gives their size at the moment the tab changed, not a live count.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using System.Data.SqlClient;
using System.Windows.Media.Animation;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

using FMRTE_GUI_SupportingFiles;
using DrWPF.Windows.Data;
using FMRTE_GUI.NumericOnly;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    internal sealed partial class MainWindow2 : Window
    {
        /// <summary>
        /// ClubLogo1 to ClubLogo10 are ten separate fields rather than a collection, so code that
        /// touches every badge has to name each field in turn.
        /// </summary>
        internal Image ClubLogo1;
        internal Image ClubLogo2;
        internal Image ClubLogo3;
        internal Image ClubLogo4;
        internal Image ClubLogo5;
        internal Image ClubLogo6;
        internal Image ClubLogo7;
        internal Image ClubLogo8;
        internal Image ClubLogo9;
        internal Image ClubLogo10;
        internal Label StatusLabel;
        /// <summary>
        /// Its Click is handled by OnSubmitClick, as wired in ConnectControlEvents.
        /// </summary>
        internal Button RefreshButton;
        /// <summary>
        /// SelectedIndex of this control decides which list's count goes into the SaveButton
        /// caption: 0 reads playerList, 1 staffList and 2 clubList.
        /// </summary>
        internal TabControl MainTabs;
        internal TabItem OverviewTab;
        internal TabControl SecondaryTabs;
        internal Grid OverviewGrid;
        internal GroupBox HomeGroupBox;
        internal Label HomeLabel1;
        internal Label HomeLabel2;
        internal Label HomeLabel3;
        internal Label HomeLabel4;
        internal Label HomeLabel5;
        internal NumericSpinner AgeSlider;
        internal ComboBox FormationComboBox;
        internal CheckBox CaptainCheckBox;
        internal NumericSpinner PaceSlider;
        /// <summary>
        /// PlayerSlot numbering continues through the declarations below up to PlayerSlot152. A new
        /// spinner therefore needs a number not yet taken, or the field name will clash.
        /// </summary>
        internal NumericSpinner PlayerSlot3;
        internal GroupBox AwayGroupBox;
        internal Label AwayLabel1;
        internal Label AwayLabel2;
        internal Label AwayLabel3;
        internal NumericSpinner PassingSlider;
        internal NumericSpinner DribblingSlider;
        internal NumericSpinner DefendingSlider;
        internal GroupBox BenchGroupBox;
        internal Label BenchLabel1;
        internal Label BenchLabel2;
        internal Label BenchLabel3;
        internal NumericSpinner PhysicalSlider;
        internal NumericSpinner GoalkeepingSlider;
        internal CheckBox BenchCheckBox;
        internal GroupBox PitchGroupBox;
        internal FMRTE_GUI.UserControls.userPlayerPositions PitchView;
        internal Canvas PitchCanvas;
        internal GroupBox DetailsGroupBox;
        internal Label DetailsLabel1;
        internal Label DetailsLabel2;
        internal Label DetailsLabel3;
        internal Label DetailsLabel4;
        internal Label DetailsLabel5;
        internal ComboBox DetailsComboBox1;
        internal ComboBox DetailsComboBox2;
        internal ComboBox DetailsComboBox3;
        internal Border NameBorder;
        internal Label NameLabel;
        /// <summary>
        /// Shares OnNumericTextChanged with MaxValueBox and the four StaffNameTextBox fields. That
        /// one handler sees six possible senders, and sender is the only argument that tells them
        /// apart.
        /// </summary>
        internal TextBox MinValueBox;
        internal Border NumberBorder;
        internal Label NumberLabel;
        internal TextBox MaxValueBox;
        internal Grid DetailsGrid;
        internal GroupBox SquadGroupBox;
        internal NumericSpinner PlayerSlot9;
        internal NumericSpinner PlayerSlot10;
        internal NumericSpinner PlayerSlot11;
        internal NumericSpinner PlayerSlot12;
        internal NumericSpinner PlayerSlot13;
        internal NumericSpinner PlayerSlot14;
        internal NumericSpinner PlayerSlot15;
        internal NumericSpinner PlayerSlot16;
        internal NumericSpinner PlayerSlot17;
        internal NumericSpinner PlayerSlot18;
        internal NumericSpinner PlayerSlot19;
        internal NumericSpinner PlayerSlot20;
        internal NumericSpinner PlayerSlot21;
        internal NumericSpinner PlayerSlot22;
        internal GroupBox ReservesGroupBox;
        internal NumericSpinner PlayerSlot23;
        internal NumericSpinner PlayerSlot24;
        internal NumericSpinner PlayerSlot25;
        internal NumericSpinner PlayerSlot26;
        internal NumericSpinner PlayerSlot27;
        internal NumericSpinner PlayerSlot28;
        internal NumericSpinner PlayerSlot29;
        internal NumericSpinner PlayerSlot30;
        internal NumericSpinner PlayerSlot31;
        internal NumericSpinner PlayerSlot32;
        internal NumericSpinner PlayerSlot33;
        internal Grid ReservesGrid;
        internal GroupBox ScoutGroupBox;
        internal NumericSpinner PlayerSlot34;
        internal NumericSpinner PlayerSlot35;
        internal NumericSpinner PlayerSlot36;
        internal NumericSpinner PlayerSlot37;
        internal NumericSpinner PlayerSlot38;
        internal NumericSpinner PlayerSlot39;
        internal NumericSpinner PlayerSlot40;
        internal NumericSpinner PlayerSlot41;
        internal NumericSpinner PlayerSlot42;
        internal NumericSpinner PlayerSlot43;
        internal NumericSpinner PlayerSlot44;
        internal NumericSpinner PlayerSlot45;
        internal NumericSpinner PlayerSlot46;
        internal NumericSpinner PlayerSlot47;
        internal GroupBox YouthGroupBox;
        internal NumericSpinner PlayerSlot48;
        internal NumericSpinner PlayerSlot49;
        internal NumericSpinner PlayerSlot50;
        internal NumericSpinner PlayerSlot51;
        internal NumericSpinner PlayerSlot52;
        internal NumericSpinner PlayerSlot53;
        internal NumericSpinner PlayerSlot54;
        internal NumericSpinner PlayerSlot55;
        internal Grid YouthGrid;
        internal GroupBox LoanGroupBox;
        internal NumericSpinner PlayerSlot56;
        internal NumericSpinner PlayerSlot57;
        internal NumericSpinner PlayerSlot58;
        internal NumericSpinner PlayerSlot59;
        internal NumericSpinner PlayerSlot60;
        internal NumericSpinner PlayerSlot61;
        internal NumericSpinner PlayerSlot62;
        internal NumericSpinner PlayerSlot63;
        internal NumericSpinner PlayerSlot64;
        internal GroupBox InjuryGroupBox;
        internal NumericSpinner PlayerSlot65;
        internal NumericSpinner PlayerSlot66;
        internal NumericSpinner PlayerSlot67;
        internal NumericSpinner PlayerSlot68;
        internal GroupBox SuspensionGroupBox;
        internal NumericSpinner PlayerSlot69;
        internal NumericSpinner PlayerSlot70;
        internal TabItem SquadTab;
        internal Grid SquadGrid;
        internal ListBox AttributeList;
        /// <summary>
        /// Clicks here go to UncheckAllSkills, and clicks on RemovePlayerButton go to
        /// CheckAllSkills, as wired in ConnectControlEvents; check that wiring before changing
        /// either button's behaviour.
        /// </summary>
        internal Button AddPlayerButton;
        internal Button RemovePlayerButton;
        internal TabItem LineupsTab;
        internal TabControl TacticsTabs;
        internal Grid TacticsGrid;
        internal GroupBox TacticsGroupBox;
        internal Label TacticsLabel1;
        internal Label TacticsLabel2;
        internal Label TacticsLabel3;
        internal Label TacticsLabel4;
        internal Label TacticsLabel5;
        internal NumericSpinner PlayerSlot71;
        internal ComboBox TacticsComboBox;
        internal CheckBox SetPieceCheckBox;
        internal NumericSpinner PlayerSlot72;
        internal NumericSpinner PlayerSlot73;
        internal GroupBox FormationGroupBox;
        internal Label FormationLabel1;
        internal Label FormationLabel2;
        internal Label FormationLabel3;
        internal NumericSpinner PlayerSlot74;
        internal NumericSpinner PlayerSlot75;
        internal NumericSpinner PlayerSlot76;
        internal GroupBox MentalityGroupBox;
        internal Label MentalityLabel1;
        internal Label MentalityLabel2;
        internal Label MentalityLabel3;
        internal NumericSpinner PlayerSlot77;
        internal NumericSpinner PlayerSlot78;
        internal CheckBox MentalityCheckBox;
        internal GroupBox TrainingGroupBox;
        internal NumericSpinner PlayerSlot79;
        internal NumericSpinner PlayerSlot80;
        internal NumericSpinner PlayerSlot81;
        internal NumericSpinner PlayerSlot82;
        internal NumericSpinner PlayerSlot83;
        internal NumericSpinner PlayerSlot84;
        internal NumericSpinner PlayerSlot85;
        internal NumericSpinner PlayerSlot86;
        internal NumericSpinner PlayerSlot87;
        internal Grid TrainingGrid;
        internal GroupBox MedicalGroupBox;
        internal NumericSpinner PlayerSlot88;
        internal NumericSpinner PlayerSlot89;
        internal NumericSpinner PlayerSlot90;
        internal NumericSpinner PlayerSlot91;
        internal NumericSpinner PlayerSlot92;
        internal NumericSpinner PlayerSlot93;
        internal NumericSpinner PlayerSlot94;
        internal NumericSpinner PlayerSlot95;
        internal NumericSpinner PlayerSlot96;
        internal NumericSpinner PlayerSlot97;
        internal GroupBox ContractGroupBox;
        internal NumericSpinner PlayerSlot98;
        internal NumericSpinner PlayerSlot99;
        internal NumericSpinner PlayerSlot100;
        internal NumericSpinner PlayerSlot101;
        internal NumericSpinner PlayerSlot102;
        internal NumericSpinner PlayerSlot103;
        internal NumericSpinner PlayerSlot104;
        internal Grid ContractGrid;
        internal GroupBox TransferGroupBox;
        internal NumericSpinner PlayerSlot105;
        internal NumericSpinner PlayerSlot106;
        internal NumericSpinner PlayerSlot107;
        internal NumericSpinner PlayerSlot108;
        internal NumericSpinner PlayerSlot109;
        internal NumericSpinner PlayerSlot110;
        internal NumericSpinner PlayerSlot111;
        internal NumericSpinner PlayerSlot112;
        internal NumericSpinner PlayerSlot113;
        internal NumericSpinner PlayerSlot114;
        internal NumericSpinner PlayerSlot115;
        internal NumericSpinner PlayerSlot116;
        internal NumericSpinner PlayerSlot117;
        internal NumericSpinner PlayerSlot118;
        internal GroupBox ScoutingGroupBox;
        internal NumericSpinner PlayerSlot119;
        internal NumericSpinner PlayerSlot120;
        internal NumericSpinner PlayerSlot121;
        internal NumericSpinner PlayerSlot122;
        internal Grid ScoutingGrid;
        internal GroupBox AcademyGroupBox;
        internal NumericSpinner PlayerSlot123;
        internal NumericSpinner PlayerSlot124;
        internal NumericSpinner PlayerSlot125;
        internal NumericSpinner PlayerSlot126;
        internal NumericSpinner PlayerSlot127;
        internal NumericSpinner PlayerSlot128;
        internal NumericSpinner PlayerSlot129;
        internal NumericSpinner PlayerSlot130;
        internal GroupBox FinanceGroupBox;
        internal NumericSpinner PlayerSlot131;
        internal NumericSpinner PlayerSlot132;
        internal NumericSpinner PlayerSlot133;
        internal NumericSpinner PlayerSlot134;
        internal GroupBox StaffGroupBox;
        internal NumericSpinner PlayerSlot135;
        internal NumericSpinner PlayerSlot136;
        internal NumericSpinner PlayerSlot137;
        internal NumericSpinner PlayerSlot138;
        internal NumericSpinner PlayerSlot139;
        internal NumericSpinner PlayerSlot140;
        internal NumericSpinner PlayerSlot141;
        internal TabItem OptionsTab;
        internal Grid StaffGrid;
        internal GroupBox StaffDetailsGroupBox;
        internal Label StaffLabel1;
        internal Label StaffLabel2;
        internal Label StaffLabel3;
        internal Label StaffLabel4;
        internal Label StaffLabel5;
        internal Label StaffLabel6;
        internal Label StaffLabel7;
        internal Label StaffLabel8;
        internal Label StaffLabel9;
        internal ComboBox StaffComboBox1;
        internal ComboBox StaffComboBox2;
        internal NumericSpinner PlayerSlot142;
        internal NumericSpinner PlayerSlot143;
        internal NumericSpinner PlayerSlot144;
        internal NumericSpinner PlayerSlot145;
        internal NumericSpinner PlayerSlot146;
        internal NumericSpinner PlayerSlot147;
        internal NumericSpinner PlayerSlot148;
        internal GroupBox StaffRolesGroupBox;
        internal Label StaffRoleLabel1;
        internal Label StaffRoleLabel2;
        internal Label StaffRoleLabel3;
        internal Label StaffRoleLabel4;
        internal NumericSpinner PlayerSlot149;
        internal NumericSpinner PlayerSlot150;
        internal NumericSpinner PlayerSlot151;
        internal NumericSpinner PlayerSlot152;
        internal GroupBox StaffNotesGroupBox;
        internal Label StaffNoteLabel1;
        internal Label StaffNoteLabel2;
        internal Label StaffNoteLabel3;
        internal Label StaffNoteLabel4;
        internal Label StaffNoteLabel5;
        internal Border StaffNameBorder1;
        internal Label StaffNameLabel1;
        internal TextBox StaffNameTextBox1;
        internal Border StaffNameBorder2;
        internal Label StaffNameLabel2;
        internal TextBox StaffNameTextBox2;
        internal Border StaffNameBorder3;
        internal Label StaffNameLabel3;
        internal TextBox StaffNameTextBox3;
        internal Border StaffNameBorder4;
        internal Label StaffNameLabel4;
        internal TextBox StaffNameTextBox4;
        internal ComboBox StaffComboBox3;
        /// <summary>
        /// Serves two roles: its Click is handled by OnOpenPickerClick, while its Content is
        /// overwritten with a count caption on every MainTabs selection change. Any caption set
        /// elsewhere lasts only until the next tab switch.
        /// </summary>
        internal Button SaveButton;
        /// <summary>
        /// Click goes to OnMenuButtonClick; ApplyButton's Click goes to OnHideButtonClick.
        /// </summary>
        internal Button CancelButton;
        internal Button ApplyButton;

        /// <summary>
        /// Subscribes with +=, which adds another delegate on every call. Running this twice would
        /// make each handler fire twice per event. Every field here is dereferenced, so it throws
        /// NullReferenceException if any control field is still null when it runs.
        /// </summary>
        private void ConnectControlEvents()
        {
            RefreshButton.Click += OnSubmitClick;
            // SelectionChanged is a bubbling routed event, so selection changes in any Selector
            // nested inside MainTabs also reach this handler, not only tab switches.
            MainTabs.SelectionChanged += OnMainTabsSelectionChanged;
            // Both range boxes and, below, all four staff text boxes feed the same handler, so a
            // change in any one of them runs identical code.
            MinValueBox.TextChanged += OnNumericTextChanged;
            MaxValueBox.TextChanged += OnNumericTextChanged;
            AddPlayerButton.Click += UncheckAllSkills;
            RemovePlayerButton.Click += CheckAllSkills;
            StaffNameTextBox1.TextChanged += OnNumericTextChanged;
            StaffNameTextBox2.TextChanged += OnNumericTextChanged;
            StaffNameTextBox3.TextChanged += OnNumericTextChanged;
            StaffNameTextBox4.TextChanged += OnNumericTextChanged;
            // This Click subscription is the only event wiring on SaveButton here; its caption is
            // driven separately by OnMainTabsSelectionChanged.
            SaveButton.Click += OnOpenPickerClick;
            CancelButton.Click += OnMenuButtonClick;
            ApplyButton.Click += OnHideButtonClick;
        }

        /// <summary>
        /// Reads MainTabs.SelectedIndex rather than e, so a bubbled event from a nested selector
        /// just rebuilds the caption for the tab already shown. An index outside 0 to 2, including
        /// -1 when nothing is selected, matches no branch and leaves the caption as it was.
        /// </summary>
        private void OnMainTabsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 uses playerList. For example, with 25 players the caption is "25", then the
            // separator string from resource key 251887333, then the text that
            // MainWindow3.getString returns for key 251793985.
            if (MainTabs.SelectedIndex == 0)
            {
                // The null check keeps Count from throwing before the list is assigned. A null
                // list shows the fallback text instead, and an empty but assigned list still shows
                // a count of 0.
                if (playerList != null)
                    SaveButton.Content = playerList.Count + ResourceStrings.Get(251887333) + MainWindow3.getString(ResourceStrings.Get(251793985));
                else
                    SaveButton.Content = MainWindow3.getString(ResourceStrings.Get(251794168));
            }
            else if (MainTabs.SelectedIndex == 1)
            {
                // Same pattern for staffList: the same separator key, its own suffix key, and the
                // same fallback key as the other tabs.
                if (staffList != null)
                    SaveButton.Content = staffList.Count + ResourceStrings.Get(251887333) + MainWindow3.getString(ResourceStrings.Get(251793962));
                else
                    SaveButton.Content = MainWindow3.getString(ResourceStrings.Get(251794168));
            }
            else if (MainTabs.SelectedIndex == 2)
            {
                // Same pattern for clubList. The int Count is concatenated with a string, so it is
                // converted with its default formatting and no thousands separators.
                if (clubList != null)
                    SaveButton.Content = clubList.Count + ResourceStrings.Get(251887333) + MainWindow3.getString(ResourceStrings.Get(251793937));
                else
                    SaveButton.Content = MainWindow3.getString(ResourceStrings.Get(251794168));
            }
        }
    }
}
