/*
 * Connects the filter window's buttons and range text boxes to their handlers. It also implements
 * the handlers that pick teams and leagues, tick the whole checklist and start filtering. The
 * Apply button runs one of three filter routines, chosen by which tab of TabControl1 is selected.
 * Both team pickers go through PickTeam, which shows a modal team search, writes a display label
 * into a given text box and returns the chosen id, or -1 when nothing was chosen. The caller
 * stores that result in its own saved index field, which keeps each picker's state separate. The
 * nation league picker writes its saved index and text box directly, and on cancel it leaves both
 * untouched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class SquadFilters : Window
    {
        /// <summary>
        /// These are the window's named layout elements. The handlers below use several of them
        /// without null checks, so every one they use must be assigned before AttachEventHandlers
        /// runs or before a handler fires.
        /// </summary>
        internal Image Image1, Image2, Image3, Image4, Image5, Image6, Image7, Image8, Image9, Image10;

        internal Button Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, Button10, Button11;

        internal TabControl TabControl1, MainTabs, TabControl3;

        internal TabItem AttackTab, TabItem2, TabItem3, TabItem4, TabItem5, TabItem6, TabItem7, ClubsTab, ForwardTab;

        internal Grid Grid1, AttackGroups, Grid3, Grid4, Grid5, Grid6, Grid7, Grid8, Grid9, DefenceGroups, Grid11,
            ForwardGroups, Grid13, Grid14, Grid15, Grid16, FullBackGroups, Grid18, GoalkeeperGroups, Grid20;

        internal Canvas Canvas1;

        /// <summary>
        /// OnCheckAll casts each item straight to CheckBox, so this list must hold CheckBox
        /// controls as its items, not data objects shown through a template.
        /// </summary>
        internal ListBox CheckBoxList;

        internal FMRTE_GUI.UserControls.userPlayerPositions PlayerPositions;

        internal GroupBox GroupBox1, GroupBox2, GroupBox3, GroupBox4, GroupBox5, GroupBox6, GroupBox7, GroupBox8, GroupBox9, GroupBox10,
            GroupBox11, GroupBox12, GroupBox13, GroupBox14, GroupBox15, GroupBox16, GroupBox17, GroupBox18, GroupBox19, GroupBox20,
            GroupBox21, GroupBox22, GroupBox23, GroupBox24, GroupBox25, GroupBox26, GroupBox27, GroupBox28, GroupBox29, GroupBox30,
            GroupBox31;

        internal Border Border1, Border2, Border3, Border4, Border5, Border6, Border7, Border8, Border9, Border10, Border11, Border12,
            Border13, Border92;

        internal CheckBox CheckBox1, CheckBox2, CheckBox3, CheckBox4, CheckBox5, CheckBox6, CheckBox7, CheckBox8, CheckBox9, CheckBox10,
            CheckBox11, CheckBox12, CheckBox13;

        internal ComboBox ComboBox1, ComboBox2, ComboBox3, ComboBox4, ComboBox5, ComboBox6, ComboBox7, ComboBox8, ComboBox9, ComboBox10,
            ComboBox11, ComboBox12, ComboBox13, ComboBox14;

        /// <summary>
        /// TextBox13 and TextBox22 show the teams chosen by the two team pickers, and TextBox21
        /// shows the chosen nation league's name. The range boxes that need numeric handling are
        /// the ones listed in AttachEventHandlers.
        /// </summary>
        internal TextBox TextBox1, FirstLeagueName, ClubName, TextBox4, TextBox5, TextBox6, TextBox7, TextBox8, TextBox9, TextBox10,
            TextBox11, TextBox12, TextBox13, TextBox14, TextBox15, TextBox16, TextBox17, TextBox18, TextBox19, TextBox20, TextBox21,
            TextBox22, TextBox23, TextBox24, NameSearchBox, SecondLeagueName, PrimaryMinBox, PrimaryMaxBox, SecondaryMinBox,
            SecondaryMaxBox, TertiaryMinBox, TertiaryMaxBox, QuaternaryMinBox, QuaternaryMaxBox;

        internal Label Label1, Label2, Label3, Label4, Label5, Label6, Label7, Label8, Label9, Label10, Label11, Label12, Label13, Label14,
            Label15, Label16, Label17, Label18, Label19, Label20, Label21, Label22, Label23, Label24, Label25, Label26, Label27, Label28,
            Label29, Label30, Label31, Label32, Label33, Label34, Label35, Label36, Label37, Label38, Label39, Label40, Label41, Label42,
            Label43, Label44, Label45, Label46, Label47, Label48, Label49, Label50, Label51, Label52, Label53, Label54, Label55, Label56,
            Label57, Label58, Label59, Label60, Label61, Label62, Label63, Label64, Label65, Label66, Label67, Label68, Label69, Label70,
            Label71, Label72, Label73, Label74, Label75, Label76, Label77, Label78, Label79, Label80, Label81, Label82, Label83, Label84,
            Label85, Label86, Label87, Label88, Label89, Label90, Label91, Label92, Label93, Label94, Label95, Label96, Label97, Label98,
            Label99, Label100, Label101, Label102, Label103, Label104, Label105, Label106, Label107, Label108, Label109, Label110,
            Label111, Label112, Label113, Label114, Label115, Label116, Label117, Label118, Label119, Label120, Label121, Label122,
            Label123, Label124, Label125, Label126, Label127, Label128, Label129, Label130, Label131, Label132, Label133, Label134,
            Label135, Label136, Label137, Label138, Label139, Label140, Label141, Label142, Label143, Label144, Label145, Label146,
            Label147, Label148, Label149, Label150, Label151, Label152, Label153, Label154, Label155, Label156, Label157, Label158,
            Label159, Label160, Label161, Label162, Label163, Label164, Label165, Label166, Label167, Label168, Label169, Label170,
            Label171, Label172, Label173, Label174, Label175, Label176, Label177, Label178, Label179, Label180, Label181, Label182,
            Label183, Label184, Label185, Label186, Label187, Label188, Label189, Label190, Label191, Label192, Label193, Label194,
            Label195, Label196, Label197, Label198, Label199, Label200, Label201, Label202, Label203, Label204, Label205, Label206,
            Label207, Label208, Label209, Label210, Label211, Label212, Label213, Label214, Label215, Label216, Label217, Label218,
            Label219, Label220, Label221, Label222, Label223, Label224, Label225, Label226, Label227, Label228, Label229, Label230,
            Label231, Label232, Label233, Label234, Label235, Label236, Label237, Label238, Label239, Label240, Label241, Label242,
            Label243, Label244, Label245, Label246, Label247, Label248, Label249, Label250, Label251, Label252, Label253, Label254,
            Label255, Label256, Label257, Label258, Label259, Label260, Label261, Label262, Label263, Label264, Label265, Label266,
            Label267, Label268, Label269;

        internal NumericSpinner AgeMin, AgeMax, AttendanceMin, AttendanceMax;

        internal NumericSpinner AttributeBox1, AttributeBox2, AttributeBox3, AttributeBox4, AttributeBox5, AttributeBox6, AttributeBox7,
            AttributeBox8, AttributeBox9, AttributeBox10, AttributeBox11, AttributeBox12, AttributeBox13, AttributeBox14, AttributeBox15,
            AttributeBox16, AttributeBox17, AttributeBox18, AttributeBox19, AttributeBox20, AttributeBox21, AttributeBox22,
            AttributeBox202, AttributeBox212, AttributeBox222, AttributeBox23, AttributeBox24, AttributeBox25, AttributeBox26,
            AttributeBox27, AttributeBox28, AttributeBox29, AttributeBox30, AttributeBox31, AttributeBox32, AttributeBox33,
            AttributeBox34, AttributeBox35, AttributeBox36, AttributeBox37, AttributeBox38, AttributeBox39, AttributeBox40,
            AttributeBox41, AttributeBox42, AttributeBox43, AttributeBox44, AttributeBox45, AttributeBox46, AttributeBox47,
            AttributeBox48, AttributeBox49, AttributeBox50, AttributeBox51, AttributeBox52, AttributeBox53, AttributeBox54,
            AttributeBox55, AttributeBox56, AttributeBox57, AttributeBox58, AttributeBox59, AttributeBox60, AttributeBox61,
            AttributeBox62, AttributeBox63, AttributeBox64, AttributeBox65, AttributeBox66, AttributeBox67, AttributeBox68,
            AttributeBox69, AttributeBox70, AttributeBox71, AttributeBox72, AttributeBox73, AttributeBox74, AttributeBox75,
            AttributeBox76, AttributeBox77, AttributeBox78, AttributeBox79, AttributeBox80, AttributeBox81, AttributeBox82,
            AttributeBox83, AttributeBox84, AttributeBox85, AttributeBox86, AttributeBox87, AttributeBox88, AttributeBox89,
            AttributeBox90, AttributeBox91, AttributeBox92, AttributeBox93, AttributeBox94, AttributeBox95, AttributeBox96,
            AttributeBox97, AttributeBox98, AttributeBox99, AttributeBox100, AttributeBox101, AttributeBox102, AttributeBox103,
            AttributeBox104, AttributeBox105, AttributeBox106, AttributeBox107, AttributeBox108, AttributeBox109, AttributeBox110,
            AttributeBox111, AttributeBox112, AttributeBox113, AttributeBox114, AttributeBox115, AttributeBox116, AttributeBox117,
            AttributeBox118, AttributeBox119, AttributeBox120, AttributeBox121, AttributeBox122, AttributeBox123, AttributeBox124,
            AttributeBox125, AttributeBox126, AttributeBox127, AttributeBox128, AttributeBox129, AttributeBox130, AttributeBox131,
            AttributeBox132, AttributeBox133, AttributeBox134, AttributeBox135, AttributeBox136, AttributeBox137, AttributeBox138,
            AttributeBox139, AttributeBox140, AttributeBox141, AttributeBox142, AttributeBox143, AttributeBox144, AttributeBox145,
            AttributeBox146, AttributeBox147, AttributeBox148, AttributeBox149, AttributeBox150, AttributeBox151, AttributeBox152,
            AttributeBox153, AttributeBox154, AttributeBox155, AttributeBox156, AttributeBox157, AttributeBox158, AttributeBox159,
            AttributeBox160, AttributeBox161, AttributeBox162, AttributeBox163, AttributeBox164, AttributeBox165, AttributeBox166,
            AttributeBox167, AttributeBox168, AttributeBox169, AttributeBox170, AttributeBox171, AttributeBox172, AttributeBox173,
            AttributeBox174, AttributeBox175, AttributeBox176, AttributeBox177, AttributeBox178, AttributeBox179, AttributeBox180,
            AttributeBox181, AttributeBox182, AttributeBox183, AttributeBox184, AttributeBox185, AttributeBox186, AttributeBox187,
            AttributeBox188, AttributeBox189, AttributeBox190, AttributeBox191, AttributeBox192, AttributeBox193, AttributeBox194,
            AttributeBox195, AttributeBox196, AttributeBox197, AttributeBox198, AttributeBox199, AttributeBox200, AttributeBox201,
            AttributeBox2022, AttributeBox203, AttributeBox204, AttributeBox205, AttributeBox206, AttributeBox207, AttributeBox208,
            AttributeBox209, AttributeBox210, AttributeBox211, AttributeBox2122, AttributeBox213, AttributeBox214, AttributeBox215,
            AttributeBox216, AttributeBox217, AttributeBox218, AttributeBox219, AttributeBox220, AttributeBox221, AttributeBox2222,
            AttributeBox223, AttributeBox224, AttributeBox225, AttributeBox226, AttributeBox227, AttributeBox228, AttributeBox229,
            AttributeBox230, AttributeBox231, AttributeBox232, AttributeBox233, AttributeBox234, AttributeBox235, AttributeBox236,
            AttributeBox237, AttributeBox238, AttributeBox239, AttributeBox240, AttributeBox241, AttributeBox242, AttributeBox243,
            AttributeBox244, AttributeBox245, AttributeBox246, AttributeBox247, AttributeBox248, AttributeBox249, AttributeBox250,
            AttributeBox251, AttributeBox252, AttributeBox253, AttributeBox254, AttributeBox255, AttributeBox256, AttributeBox257,
            AttributeBox258, AttributeBox259, AttributeBox260, AttributeBox261, AttributeBox262, AttributeBox263, AttributeBox264,
            AttributeBox265, AttributeBox266, AttributeBox267, AttributeBox268, AttributeBox269, AttributeBox270, AttributeBox271,
            AttributeBox272, AttributeBox273, AttributeBox274, AttributeBox275, AttributeBox276, AttributeBox277, AttributeBox278,
            AttributeBox279, AttributeBox280, AttributeBox281, AttributeBox282, AttributeBox283, AttributeBox284, AttributeBox285,
            AttributeBox286, AttributeBox287, AttributeBox290, AttributeBox291, AttributeBox292, AttributeBox293, AttributeBox294,
            AttributeBox295, AttributeBox296, AttributeBox297, AttributeBox298, AttributeBox299, AttributeBox300, AttributeBox301,
            AttributeBox302, AttributeBox303, AttributeBox306, AttributeBox307, AttributeBox308, AttributeBox309, AttributeBox310,
            AttributeBox311;

        /// <summary>
        /// Subscribes every handler in one pass, so it must be called exactly once per window
        /// instance. C# events accept duplicate subscriptions, so a second call would make each
        /// click and each text change run its handler twice.
        /// </summary>
        private void AttachEventHandlers()
        {
            Closing += OnClosing;
            Button1.Click += OnApplyFilters;
            // Button2 only hides the window. The instance stays alive, so its saved indexes and
            // typed values are still there when it is shown again.
            Button2.Click += OnHide;
            Button3.Click += OnPickFirstLeague;
            Button4.Click += OnPickClub;
            Button5.Click += OnPickLevelTeam;
            Button6.Click += ClearAllChecks;
            Button7.Click += OnCheckAll;
            Button8.Click += OnPickNationLeague;
            Button9.Click += OnPickStatusTeam;
            Button10.Click += OnPickSecondLeague;
            Button11.Click += OnShowMenu;

            // Every box in this array shares one TextChanged handler. A new range box gets that
            // handling only if it is also added here, and leaving a box out changes nothing else
            // in this method.
            var numericBoxes = new[]
            {
                TextBox4, TextBox5, TextBox6, TextBox7, TextBox8, TextBox9,
                TextBox14, TextBox15, TextBox16, TextBox17, TextBox18, TextBox19,
                TextBox23, TextBox24,
                PrimaryMinBox, PrimaryMaxBox, SecondaryMinBox, SecondaryMaxBox,
                TertiaryMinBox, TertiaryMaxBox, QuaternaryMinBox, QuaternaryMaxBox
            };
            foreach (var box in numericBoxes)
            {
                box.TextChanged += OnNumericTextChanged;
            }
        }

        private void OnApplyFilters(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no tab is selected. That case, like any index of 2 or more,
            // falls through to ApplyFilters2. For example, the third tab has index 2 and runs
            // ApplyFilters2, and so would a fourth tab if one were added.
            if (TabControl1.SelectedIndex == 0)
            {
                ApplyFilters();
            }
            else if (TabControl1.SelectedIndex == 1)
            {
                ApplyFilters1();
            }
            else
            {
                ApplyFilters2();
            }
        }

        private void OnHide(object sender, RoutedEventArgs e)
        {
            // Hide is used instead of Close, which keeps the window reusable; after Close, the
            // same instance cannot be shown again.
            Hide();
        }

        private void OnPickLevelTeam(object sender, RoutedEventArgs e)
        {
            // Any exception from the search window, from building the Team or from the resource
            // lookups ends up in this message box. Because the assignment never completes in that
            // case, savedLevelIndex keeps whatever value it held before the click.
            try
            {
                savedLevelIndex = PickTeam(TextBox13);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void OnPickStatusTeam(object sender, RoutedEventArgs e)
        {
            try
            {
                // This works the same way as the level picker but stores its result in
                // savedStatusIndex and writes to TextBox22, so the two team choices never
                // overwrite each other.
                savedStatusIndex = PickTeam(TextBox22);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows a modal team search and, on success, builds a Team from the chosen key to produce
        /// a label of the club short name, optionally followed by a separator and a type suffix. It
        /// returns the team id, or -1 on cancel. It does not catch exceptions; both callers wrap it
        /// in try/catch.
        /// </summary>
        private int PickTeam(TextBox target)
        {
            var search = new SearchWindow();
            // Both label texts are fetched through MainWindow3.getString with keys from
            // ResourceStrings.Decode, so the wording lives in the resource table rather than in
            // this file.
            search.InfoLabel.Content = MainWindow3.getString(ResourceStrings.Decode(251807430));
            search.PromptLabel.Content = MainWindow3.getString(ResourceStrings.Decode(251904133));
            // Mode is set through a property after construction, while the league picker passes
            // its mode to the constructor; both must be set before ShowDialog.
            search.Mode = SearchWindow.SearchMode.Teams;

            // ShowDialog returns a nullable bool, so both false and null count as cancelled. A
            // selection whose key is not a boxed int is handled the same way. In both cases the
            // target box is cleared and -1 is returned, so the caller's saved index is reset
            // rather than left holding an earlier choice.
            if (search.ShowDialog() != true || !(search.SelectedKey is int))
            {
                target.Text = string.Empty;
                return -1;
            }

            // This unboxing is safe only because the check above has already confirmed that
            // SelectedKey is an int.
            int teamId = (int)search.SelectedKey;
            var team = new Team(teamId);
            // The lookup key is built by placing team.Type between two fixed resource fragments,
            // so each team type resolves to its own translated suffix. getString then returns the
            // text that the label uses.
            string suffix = MainWindow3.getString(string.Concat(ResourceStrings.Decode(251862741), team.Type, ResourceStrings.Decode(251871697)));
            // When the looked-up suffix equals one particular fixed resource string, a second
            // fixed string is substituted. The result still goes through the length check below,
            // so an empty substitute also drops the separator.
            if (suffix == ResourceStrings.Decode(251873977))
            {
                suffix = MainWindow3.getString(ResourceStrings.Decode(251862714));
            }

            // An empty suffix gives just the club short name, which keeps the label from ending in
            // a bare separator. Otherwise the result is short name, separator, then suffix.
            if (suffix.Length > 0)
            {
                target.Text = team.Club.ShortName + ResourceStrings.Decode(251878798) + suffix;
            }
            else
            {
                target.Text = team.Club.ShortName;
            }
            // The id returned here is the int key from the search window, not an index into any
            // list on this form.
            return teamId;
        }

        private void OnCheckAll(object sender, RoutedEventArgs e)
        {
            // The loop walks the list by index and sets IsChecked to true on each item. An empty
            // list leaves the loop at once with nothing changed. A single item that is not a
            // CheckBox throws InvalidCastException, and the items before it stay ticked.
            for (int i = 0; i < CheckBoxList.Items.Count; i++)
            {
                ((CheckBox)CheckBoxList.Items[i]).IsChecked = true;
            }
        }

        private void OnPickNationLeague(object sender, RoutedEventArgs e)
        {
            try
            {
                // The search runs in league mode, so SelectedKey is expected to be a league id
                // that the League constructor accepts.
                var search = new SearchWindow(SearchWindow.SearchMode.Leagues);
                search.InfoLabel.Content = MainWindow3.getString(ResourceStrings.Decode(251791760));
                search.PromptLabel.Content = MainWindow3.getString(ResourceStrings.Decode(251791440));
                // On cancel, or when the key is not an int, nothing changes. Unlike PickTeam,
                // which clears its box, savedNationIndex and TextBox21 keep their earlier values.
                if (search.ShowDialog() == true && search.SelectedKey is int)
                {
                    savedNationIndex = (int)search.SelectedKey;
                    // The stored id is reused to build a League, and only its Name is written to
                    // the text box.
                    TextBox21.Text = new League(savedNationIndex).Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void OnShowMenu(object sender, RoutedEventArgs e)
        {
            // If no ContextMenu is assigned to Button11, clicking it does nothing and no error is
            // raised.
            if (Button11.ContextMenu != null)
            {
                // A left click does not open a context menu by itself, so the menu is opened here
                // by setting IsOpen. PlacementTarget is set to the window rather than the button,
                // and the menu positions itself relative to whatever element PlacementTarget
                // names.
                Button11.ContextMenu.PlacementTarget = this;
                Button11.ContextMenu.IsOpen = true;
            }
        }
    }
}
