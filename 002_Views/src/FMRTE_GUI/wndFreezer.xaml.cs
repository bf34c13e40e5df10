/*
 * Shows the players and staff held by the shared freezer (mainFrm.freezer) in one list, switched
 * by a combo box, and lets the user freeze or unfreeze the selected person or the whole list.
 * SyncWithDatabase takes the freezer's lists and fills the combo box. Selecting a combo entry runs
 * cmbType_SelectionChanged, which rebuilds the grid columns, the context menu and the Freeze
 * All/Unfreeze All button for that type. Selection changes and every freeze action re-check the
 * freezer by UID to choose between the Freeze and Unfreeze buttons. Context-menu commands copy
 * names or IDs, save history points, add to shortlists or pass the selection to registered
 * actions, mostly through Common helpers.
 */
using FMRTE_Framework.Helpers;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using System.ComponentModel;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.Settings;
using System.Windows.Data;

namespace FMRTE_GUI
{

    internal sealed partial class wndFreezer : PopupWindow
    {
        /// <summary>
        /// Filled by SyncWithDatabase from the freezer; used as the list's item source and as the
        /// set of people that Freeze All and Unfreeze All walk through.
        /// </summary>
        List<Staff> storedStaff;
        List<Player> storedPlayer;

        /// <summary>
        /// Sort state kept between header clicks: the shared handler gets the last header and
        /// direction and returns the new ones through out parameters.
        /// </summary>
        ListSortDirection direction = ListSortDirection.Ascending;
        GridViewColumnHeader lastHeaderClicked = null;

        /// <summary>
        /// Replaced every time the staff menu is built; MenuAddToStaffTV is wired to
        /// MenuSwapClubJob_Click.
        /// </summary>
        MenuItem MenuAddToStaffTV;
        /// <summary>
        /// Opens the national-job swap dialog for the selected staff member.
        /// </summary>
        MenuItem MenuAddToStaffStaffSearch;

        public wndFreezer()
        {
            InitializeComponent();
            // With IsCancel set, pressing Escape activates btnCancel as if it were clicked.
            btnCancel.IsCancel = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the borderless popup be moved by dragging anywhere that doesn't handle the left
            // button itself; DragMove needs the button to be down, which holds inside this
            // handler.
            this.DragMove();
        }

        /// <summary>
        /// Picks between Freeze All and Unfreeze All by count alone: with 5 listed players and 5
        /// frozen, only Unfreeze All shows; with 4 frozen, only Freeze All.
        /// </summary>
        void UpdateFreezeAllStatus()
        {
            if (mainFrm.freezer.frozenPlayers.Count == storedPlayer.Count)
            {
                btnFreezeAll.Visibility = Visibility.Hidden;
                btnUnfreezeAll.Visibility = Visibility.Visible;
            }
            else
            {
                btnFreezeAll.Visibility = Visibility.Visible;
                btnUnfreezeAll.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Staff counterpart of UpdateFreezeAllStatus, using the same pair of buttons.
        /// </summary>
        void UpdateFreezeAllStatusForStaff()
        {
            if (mainFrm.freezer.frozenStaffs.Count == storedStaff.Count)
            {
                btnFreezeAll.Visibility = Visibility.Hidden;
                btnUnfreezeAll.Visibility = Visibility.Visible;
            }
            else
            {
                btnFreezeAll.Visibility = Visibility.Visible;
                btnUnfreezeAll.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Rebuilds the player menu from scratch on each switch to players: copy name, copy ID, new
        /// history point, the two shortlist items, then the optional recent-shortlist and action
        /// submenus.
        /// </summary>
        void InitializePlayerContextMenu()
        {
            list1.ContextMenu = null;

            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            list1.ContextMenu.Style = (Style)this.FindResource("ContextMenuStyle");
            // Create First Item
            MenuItem item = new MenuItem();
            item.Click += MenuCopyName_Click;
            item.Header = mainFrm.getString("¬COPY_NAME");
            var item1 = list1.ContextMenu.Items.Add(item);
            var sep = list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuCopyID_Click;
            item.Header = mainFrm.getString("CM_COPY", "ID");
            list1.ContextMenu.Items.Add(item);
            var sep1 = list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuNewHistoryPoint_Click;
            item.Header = mainFrm.getString("¤NEW_HISTORY_POINT");
            var item_nhp = list1.ContextMenu.Items.Add(item);

            list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuAddToNewShortlist_Click;
            item.Header = mainFrm.getString("¬SHORTLIST_ADD_SELECTED_TO_NEW");
            var item_a1 = list1.ContextMenu.Items.Add(item);

            item = new MenuItem();
            item.Click += MenuAddToExistingShortlist_Click;
            item.Header = mainFrm.getString("¬SHORTLIST_ADD_SELECTED_TO_EXISTING");
            var item_a2 = list1.ContextMenu.Items.Add(item);

            // No recent shortlists (null or empty) means the submenu and its separator are skipped.
            if ((FMRTESettings.Config.Shortlists?.Count ?? 0) > 0)
            {
                // Submenu holding one entry per recent shortlist; it is added after its entries
                // are filled.
                item = new MenuItem();
                item.Header = mainFrm.getString("o_9332_Performance_in_each_competition");
                var item_sep = list1.ContextMenu.Items.Add(new Separator());
                foreach (var actionName in FMRTESettings.Config.Shortlists)
                {
                    // The header shows the shortlist's name, while Tag keeps its path for the
                    // handler. A shortlist whose name can't be read gets no item.
                    var name = Pages.shortlists.readShortlistName(actionName);
                    if (name != "")
                    {
                        MenuItem in_item = new MenuItem();
                        in_item.Click += MenuPlayerAddToShortList;
                        in_item.Header = mainFrm.getString("CM_ADD_TO_EXISTING_SHORTLIST") + " " + name;
                        in_item.Tag = actionName;
                        var item_qs = item.Items.Add(in_item);
                    }
                }
                var item_qa = list1.ContextMenu.Items.Add(item);


            }

            // Maps each category name to its command names; each category becomes a submenu and
            // each command an item whose Tag carries the command name for the click handler. With
            // no registered player commands, the submenu and its separator are left out.
            var actions = ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Player);
            if (actions.Count > 0)
            {
                MenuItem menuActions = new MenuItem();
                menuActions.Header = mainFrm.getString("PP_BUTTON_APPLY_ACTION_ON");
                foreach (string key in actions.Keys)
                {
                    List<string> v;
                    if (actions.TryGetValue(key, out v))
                    {
                        var catMenu = new MenuItem();
                        catMenu.Header = key;
                        foreach (string val in v)
                        {
                            MenuItem smi = new MenuItem();
                            smi.Header = mainFrm.getString("AS_PASS_TO") + val;
                            smi.Tag = val;
                            smi.Click += MenuPlayerApplyCommand;
                            catMenu.Items.Add(smi);
                        }
                        menuActions.Items.Add(catMenu);
                    }
                }
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(menuActions);
            }
        }

        /// <summary>
        /// The apply and shortlist handlers pass the list and the clicked item's event to Common
        /// helpers, which read the selection and the Tag themselves.
        /// </summary>
        void MenuStaffApplyCommand(Object sender, RoutedEventArgs e)
        {
            string cmdName = FMRTE_Framework.Converters.Common.MenuStaffApplyCommand(list1, e);
        }

        void MenuPlayerApplyCommand(Object sender, RoutedEventArgs e)
        {
            string cmdName = FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(list1, e);
        }

        void MenuPlayerAddToShortList(Object sender, RoutedEventArgs e)
        {
            string cmdName = FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(list1, e);
        }
        void MenuAddToExistingShortlist_Click(Object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(list1);
        }

        void MenuAddToNewShortlist_Click(Object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(list1);
        }

        void MenuCopyID_Click(Object sender, RoutedEventArgs e)
        {
            // Copies the UIDs of every selected row, not just the focused one: UIDs 12 and 40
            // become the text "12, 40". Nothing is copied when no row is selected.
            if (list1.SelectedItems != null && list1.SelectedItems.Count > 0)
            {
                var list = list1.SelectedItems;
                var items = list.Cast<Person>();
                var result = string.Join(", ", items.Select(p => p.UID.ToString()));

                FMRTE_Framework.Converters.Common.setClipboardText(result);
            }
        }

        void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // The cast works because this handler is attached to the list view's column headers,
            // so sender is the ListView.
            FMRTE_Framework.Converters.Common.GridViewColumnHeaderClickedHandler(sender, e, lastHeaderClicked, direction, (ListView)sender,
                out lastHeaderClicked, out direction);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Staff menu: copy name, a separator, the two job-swap items, then the same optional
        /// action submenu as for players but dispatching through MenuStaffApplyCommand.
        /// </summary>
        void InitializeStaffContextMenu()
        {
            list1.ContextMenu = null;
            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            list1.ContextMenu.Style = (Style)this.FindResource("ContextMenuStyle");
            // Create First Item
            MenuItem item = new MenuItem();
            item.Click += MenuCopyName_Click;
            item.Header = mainFrm.getString("¬COPY_NAME");
            var item1 = list1.ContextMenu.Items.Add(item);

            // Add a Seprator after first item
            var sep = list1.ContextMenu.Items.Add(new Separator());

            MenuAddToStaffStaffSearch = new MenuItem();
            MenuAddToStaffStaffSearch.Click += MenuSwapNationalJob_Click;
            var addStaffNationalJob = list1.ContextMenu.Items.Add(MenuAddToStaffStaffSearch);

            MenuAddToStaffTV = new MenuItem();
            MenuAddToStaffTV.Click += MenuSwapClubJob_Click;
            list1.ContextMenu.Items.Add(MenuAddToStaffTV);

            // Same category-to-commands map as the player menu, filtered to commands for staff.
            var actions = ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Staff);
            if (actions.Count > 0)
            {
                MenuItem menuActions = new MenuItem();

                menuActions.Header = mainFrm.getString("PP_BUTTON_APPLY_ACTION_ON");
                foreach (string key in actions.Keys)
                {
                    List<string> v;
                    if (actions.TryGetValue(key, out v))
                    {
                        var catMenu = new MenuItem();
                        catMenu.Header = key;
                        foreach (string val in v)
                        {
                            MenuItem smi = new MenuItem();
                            smi.Header = mainFrm.getString("AS_PASS_TO") + val;
                            smi.Tag = val;
                            smi.Click += MenuStaffApplyCommand;
                            catMenu.Items.Add(smi);
                        }
                        menuActions.Items.Add(catMenu);
                    }
                }

                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(menuActions);
            }
        }

        void MenuSwapClubJob_Click(Object sender, RoutedEventArgs e)
        {


        }

        void list1_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {

        }

        /// <summary>
        /// Must run before the window is used, because the stored lists and the combo entries only
        /// get set here. Clearing the combo drops its selection, so setting index 0 below counts as
        /// a change and builds the player view even on a repeat call.
        /// </summary>
        internal void SyncWithDatabase()
        {
            list1.ItemsSource = storedStaff;
            storedPlayer = mainFrm.freezer.frozenPlayers;
            storedStaff = mainFrm.freezer.frozenStaffs;
            cmbType.Items.Clear();
            int i1 = cmbType.Items.Add(mainFrm.getString("¬PLAYER"));
            int i2 = cmbType.Items.Add(mainFrm.getString("¶COACH"));
            cmbType.SelectedIndex = 0;
            // Selecting the first row makes list1_SelectionChanged set the Freeze/Unfreeze buttons
            // for it.
            if (list1.Items != null && list1.Items.Count > 0)
                list1.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window; WPF allows this only when the window was
            // opened with ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// Freezes each listed player one at a time, then refreshes the Freeze All/Unfreeze All
        /// pair from the new count.
        /// </summary>
        void FreezeAllPlayers()
        {
            foreach (var player in storedPlayer)
                mainFrm.freezer.AddPlayer(player);
            UpdateFreezeAllStatus();
        }

        void FreezeAllStaff()
        {
            foreach (var staff in storedStaff)
                mainFrm.freezer.AddStaff(staff);
            UpdateFreezeAllStatusForStaff();
        }

        /// <summary>
        /// Unfreezes each listed player, then refreshes the pair; the staff versions mirror these
        /// two.
        /// </summary>
        void UnfreezeAllPlayers()
        {
            foreach (var player in storedPlayer)
                mainFrm.freezer.RemovePlayer(player);
            UpdateFreezeAllStatus();
        }

        void UnfreezeAllStaff()
        {
            foreach (var staff in storedStaff)
                mainFrm.freezer.RemoveStaff(staff);
            UpdateFreezeAllStatusForStaff();
        }

        /// <summary>
        /// Predicate for List.Exists: a match is by UID, so a different object for the same person
        /// still counts as frozen. The caller must first check that the selection is a Player,
        /// because the cast fails otherwise.
        /// </summary>
        bool IsSelectedPlayer(Player p)
        {
            return p.UID == ((Player)list1.SelectedItem).UID;
        }

        /// <summary>
        /// Same UID match for staff; the selection must be a Staff.
        /// </summary>
        bool IsSelectedStaff(Staff p)
        {
            return p.UID == ((Staff)list1.SelectedItem).UID;
        }

        void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 lists the frozen players, index 1 the frozen staff.
            gridView1.Columns.Clear();
            if (cmbType.SelectedIndex == 0)
            {
                list1.ItemsSource = storedPlayer;
                InitializePlayerContextMenu();
                // The first argument names the attribute group used in the header lookup; the rest
                // are binding paths, one column each.
                AddColumns("Player", "DisplayedName", "Age", "CA", "PA", "Nation.Name");
                UpdateFreezeAllStatus();
            }
            else if (cmbType.SelectedIndex == 1)
            {
                list1.ItemsSource = storedStaff;
                InitializeStaffContextMenu();
                AddColumns("Staff", "DisplayedName", "ContractJob", "Team", "Nation.Name");
                UpdateFreezeAllStatusForStaff();
            }
        }

        void AddColumns(string type, params string[] paths)
        {
            foreach (string path in paths)
                gridView1.Columns.Add(new GridViewColumn
                {
                    Header = mainFrm.getString("/MainWindow/Attributes/" + type + "/" + path.Split('.')[0] + "/@Name", path),
                    DisplayMemberBinding = new Binding(path) { Mode = BindingMode.OneTime }
                });
        }

        /// <summary>
        /// Also called with null event args after each freeze action; it reads only the current
        /// selection. With nothing selected, frozen is false and both buttons collapse.
        /// </summary>
        void list1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Freeze shows for a selection that is not frozen, Unfreeze for one that is.
            bool frozen = list1.SelectedItem is Player ? mainFrm.freezer.frozenPlayers.Exists(IsSelectedPlayer)
                : list1.SelectedItem is Staff && mainFrm.freezer.frozenStaffs.Exists(IsSelectedStaff);
            btnFreeze.Visibility = list1.SelectedItem != null && !frozen ? Visibility.Visible : Visibility.Collapsed;
            btnUnfreeze.Visibility = frozen ? Visibility.Visible : Visibility.Collapsed;
        }

        void list1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the selected person in a tab of the main window, only when that window
            // instance exists.
            if (list1.SelectedItem != null && mainFrm.GetInstance() != null)
                mainFrm.GetInstance().genericAddTabItem(list1.SelectedItem, false);
        }

        /// <summary>
        /// Adds the selection by its runtime type, then re-runs the selection logic so the
        /// Freeze/Unfreeze pair flips, and refreshes the Freeze All pair for the type shown in the
        /// combo.
        /// </summary>
        void btnFreeze_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem is Player)
                mainFrm.freezer.AddPlayer((Player)list1.SelectedItem);
            else if (list1.SelectedItem is Staff)
                mainFrm.freezer.AddStaff((Staff)list1.SelectedItem);
            list1_SelectionChanged(sender, null);
            if (cmbType.SelectedIndex == 0) UpdateFreezeAllStatus(); else UpdateFreezeAllStatusForStaff();
        }

        /// <summary>
        /// Removes the selection from the freezer, then refreshes both button pairs in the same
        /// way.
        /// </summary>
        void btnUnfreeze_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem is Player)
                mainFrm.freezer.RemovePlayer((Player)list1.SelectedItem);
            else if (list1.SelectedItem is Staff)
                mainFrm.freezer.RemoveStaff((Staff)list1.SelectedItem);
            list1_SelectionChanged(sender, null);
            if (cmbType.SelectedIndex == 0) UpdateFreezeAllStatus(); else UpdateFreezeAllStatusForStaff();
        }

        /// <summary>
        /// The whole-list action can change the frozen state of the selected row, so the
        /// single-item buttons are re-evaluated afterwards.
        /// </summary>
        void btnFreezeAll_Click(object sender, RoutedEventArgs e)
        {
            if (cmbType.SelectedIndex == 0) FreezeAllPlayers(); else FreezeAllStaff();
            list1_SelectionChanged(sender, null);
        }

        void btnUnfreezeAll_Click(object sender, RoutedEventArgs e)
        {
            if (cmbType.SelectedIndex == 0) UnfreezeAllPlayers(); else UnfreezeAllStaff();
            list1_SelectionChanged(sender, null);
        }

        /// <summary>
        /// Copies only the focused row's displayed name, unlike Copy ID, which copies every
        /// selected row.
        /// </summary>
        void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem is Person)
                FMRTE_Framework.Converters.Common.setClipboardText(((Person)list1.SelectedItem).DisplayedName);
        }

        /// <summary>
        /// Saves one history point per selected player; staff rows are skipped by OfType.
        /// </summary>
        void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            foreach (Player p in list1.SelectedItems.OfType<Player>())
                HistoryIO.SavePlayerHistory(p);
        }

        void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            // Only staff have a national job to swap; for anything else the click does nothing.
            Staff s = list1.SelectedItem as Staff;
            if (s == null)
                return;
            windows.wnd_Swap w = new windows.wnd_Swap();
            // Opens the swap dialog modally for the staff member's national job; the message shows
            // only when the dialog returns true and flags isGamer.
            w.load(s.NationJob, windows.wnd_Swap.PersonType.Staff, s, true);
            if (w.ShowDialog() == true && w.isGamer)
                MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
        }

        /// <summary>
        /// Plain property bag with no behaviour; the byte fields hold 0 to 255 and the short fields
        /// -32768 to 32767.
        /// </summary>
        public sealed class PlayerSort
        {
            public int Pointer { get; set; }
            public string Name { get; set; }
            public short CA { get; set; }
            public short PA { get; set; }
            public string Nation { get; set; }
            public short Age { get; set; }
            public byte IntCaps { get; set; }
            public byte IntGoals { get; set; }
            public byte S21Caps { get; set; }
            public byte S21Goals { get; set; }
        }
    }



}
