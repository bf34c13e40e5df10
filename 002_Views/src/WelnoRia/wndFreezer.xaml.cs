using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.IO;
using System.Collections.Generic;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using FMRTE_Framework.Settings;
using FMRTE_Framework.ActionsCenter;

namespace WelnoRia
{
    /// <summary>
    /// Interaction logic for wndFreezer.xaml
    /// </summary>
    public partial class wndFreezer : Window
    {

        private List<Staff> StaffList;
        private List<Player> PlayersList;

        /// <summary>
        /// Sort state kept between header clicks. It decides whether the next click sorts ascending
        /// or descending.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;
        /// <summary>
        /// These are set only when the staff context menu is built and stay null until then.
        /// </summary>
        private MenuItem clubJob;
        private MenuItem nationalJob;

        public wndFreezer() {
            InitializeComponent();
            // Escape now triggers btnCancel_Click. Setting DialogResult there closes the window,
            // but this is allowed only when it was opened with ShowDialog.
            btnCancel.IsCancel = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            // This lets the window be moved by dragging any area whose element does not handle the
            // left click itself. DragMove requires the left button to be down, which holds inside
            // this handler.
            this.DragMove();
        }


        private void showPlayers() {
            // Clearing first makes the list rebind even when the same list instance is assigned
            // again. An empty or null list leaves ItemsSource null.
            list1.ItemsSource = null;
            if (PlayersList != null && PlayersList.Count > 0)
                list1.ItemsSource = PlayersList;

            // The menu is rebuilt on each call, so the recently used shortlists and the registered
            // commands reflect the current settings.
            createPlayersContextMenu();

            gridView1.Columns.Clear();
            // A null or emptied column list is refilled with the defaults and saved. So the grid
            // never ends up with no columns.
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0) {
                FMRTESettings.Config.SearchPlayersColumns = new List<String>();
                FMRTESettings.Config.SearchPlayersColumns.Add("Information");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedName");
                FMRTESettings.Config.SearchPlayersColumns.Add("Age");
                FMRTESettings.Config.SearchPlayersColumns.Add("CA");
                FMRTESettings.Config.SearchPlayersColumns.Add("PA");
                FMRTESettings.Config.SearchPlayersColumns.Add("Nationalities");
                FMRTESettings.Config.SearchPlayersColumns.Add("Contract.Club");
                FMRTESettings.Config.SearchPlayersColumns.Add("Value");
                FMRTESettings.Config.SearchPlayersColumns.Add("Positions.PositionsDesc");
                FMRTESettings.Config.SearchPlayersColumns.Add("PlayerRating.ActualRating");
                FMRTESettings.Config.SearchPlayersColumns.Add("PlayerRating.PotentialRating");
                FMRTESettings.Config.Save();
            }
            if (FMRTESettings.Config.SearchPlayersColumns != null) {
                foreach (String column in FMRTESettings.Config.SearchPlayersColumns) {
                    if (column != null && column != "") {
                        GridViewColumn mgvc = new GridViewColumn();
                        // Dotted paths map to nested attribute nodes. For example, "Contract.Club"
                        // looks up "/MainWindow/Attributes/Contract/Club/@Name".
                        if (column.Contains('.'))
                            mgvc.Header = mainFrm.getString("/MainWindow/Attributes/" + column.Replace('.', '/') + "/@Name");
                        else if (column.Contains('_'))
                            mgvc.Header = mainFrm.getString("/MainWindow/Attributes/" + column.Replace('_', '/') + "/@Name", true); //To use only for column that must verify as second chance into different node
                        else
                            mgvc.Header = mainFrm.getString("/MainWindow/Attributes/Player/" + column + "/@Name");

                        //Check if is a currency column, in positive case is added the currency symbol to the header
                        if (column.Contains("Value") || column.Contains("Fee")) {
                            mgvc.Header += "(" + FMRTE_Framework.Converters.Common.GetCurrentCurrencySymb() + ")";
                            // For currency columns the last branch below replaces this binding
                            // with a OneTime one. The appended symbol stays, e.g. the header
                            // becomes the Value name followed by "(" + symbol + ")".
                            mgvc.DisplayMemberBinding = new Binding(column);
                        }
                        // The club column shows the club's Name, not the object's own text.
                        if (column == "Contract.Club")
                            mgvc.DisplayMemberBinding = new Binding(column + ".Name") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        else if (column.Equals("Information")) {
                            // When DisplayMemberBinding is set, WPF ignores CellTemplate. So this
                            // column must get no binding. If the resource is missing,
                            // TryFindResource returns null and no template is set.
                            mgvc.CellTemplate = System.Windows.Application.Current.TryFindResource("CellTemplate_PlayerInf") as DataTemplate;
                        } else
                            mgvc.DisplayMemberBinding = new Binding(column) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };

                        gridView1.Columns.Add(mgvc);
                    }
                }
            }
        }

        private void createPlayersContextMenu() {
            list1.ContextMenu = null;
            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            MenuItem m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            m0.Header = mainFrm.getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            list1.ContextMenu.Items.Add(m0);

            list1.ContextMenu.Items.Add(new Separator()); //To add a bar separator

            m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            m0.Header = mainFrm.getString("/MainWindow/Menus/CopyIDToClipBoard/@Name", "Copy Unique ID to Clipboard");
            list1.ContextMenu.Items.Add(m0);

            list1.ContextMenu.Items.Add(new Separator()); //To add a bar separator

            //HistoryPoint - Save the History Data of the selected item
            m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            m0.Header = mainFrm.getString("/MainWindow/HistoryPoints/NewHistoryPoint/@Name");
            list1.ContextMenu.Items.Add(m0);

            list1.ContextMenu.Items.Add(new Separator());

            //Shortlist - Add selected Player to a ShortList
            m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            m0.Header = mainFrm.getString("/MainWindow/Shortlists/AddToNew/@Name");
            list1.ContextMenu.Items.Add(m0);

            m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            m0.Header = mainFrm.getString("/MainWindow/Shortlists/AddToExisting/@Name");
            list1.ContextMenu.Items.Add(m0);

            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0) {
                m0 = new MenuItem();
                m0.Header = mainFrm.getString("/MainWindow/Shortlists/RecentlyUsed/@Name");
                list1.ContextMenu.Items.Add(new Separator());
                foreach (string shortlistPath in FMRTESettings.Config.Shortlists) {
                    string listName = Pages.shortlists.readShortlistName(shortlistPath);
                    // Shortlists whose name reads as empty get no entry. The file path travels in
                    // Tag for the shared handler.
                    if (listName != "") {
                        MenuItem m1 = new MenuItem();
                        m1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        m1.Header = mainFrm.getString("/MainWindow/Shortlists/AddTo/@Name") + " " + listName;
                        m1.Tag = shortlistPath;
                        m0.Items.Add(m1);
                    }
                }
                list1.ContextMenu.Items.Add(m0);
            }

            Dictionary<String, List<string>> Commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);
            // The presets submenu and its separator appear only when at least one command is
            // registered for players.
            if (Commands.Count > 0) {
                MenuItem presetsRootItem = new MenuItem();
                presetsRootItem.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");
                foreach (String category in Commands.Keys) {
                    List<string> cmdList = null;
                    if (Commands.TryGetValue(category, out cmdList)) {
                        MenuItem category_item = new MenuItem();
                        category_item.Header = category;
                        foreach (string command in cmdList) {
                            MenuItem command_item = new MenuItem();
                            command_item.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + command;
                            // Tag carries the command name for the shared apply handler. The
                            // header is the apply label joined directly to the command name.
                            command_item.Tag = command;
                            command_item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            category_item.Items.Add(command_item);
                        }
                        presetsRootItem.Items.Add(category_item);
                    }
                }
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(presetsRootItem);
            }

        }

        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e) {
            FMRTE_Framework.Converters.Common.MenuStaffApplyCommand(list1, e);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e) {
            FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(list1, e);
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e) {
            FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(list1, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e) {
            FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(list1);
        }

        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItems != null) {
                // Every selected item is cast to Player, so a selection holding anything else
                // throws partway through. Earlier items have already been saved by then.
                foreach (Player p in list1.SelectedItems) {
                    HistoryIO.SavePlayerHistory(p);
                    // The status message needs the main window to be mainFrm. Otherwise history is
                    // still saved, just without a message.
                    if (System.Windows.Application.Current.MainWindow is mainFrm) {
                        mainFrm current = (mainFrm)(System.Windows.Application.Current.MainWindow);
                        current.statusLabel.Content = mainFrm.getString("/MainWindow/HistoryPoints/SaveMessage/@Name");
                    }
                }
            }
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e) {
            FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(list1);
        }

        private void MenuCopyName_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null) {
                Object important = list1.SelectedItem;
                if (important is Player) {
                    Player p = (Player)important;
                    FMRTE_Framework.Converters.Common.setClipboardText(p.DisplayedName);
                } else if (important is Staff) {
                    Staff s = (Staff)important;
                    FMRTE_Framework.Converters.Common.setClipboardText(s.DisplayedName);
                }
            }
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null) {
                Object important = list1.SelectedItem;
                if (important is Player) {
                    Player p = (Player)important;
                    // Players are identified by UID and staff by ID.
                    FMRTE_Framework.Converters.Common.setClipboardText(p.UID.ToString());
                } else if (important is Staff) {
                    Staff s = (Staff)important;
                    FMRTE_Framework.Converters.Common.setClipboardText(s.ID.ToString());
                }
            }
        }

        private void MenuCopyNameStaff_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null) {
                Object important = list1.SelectedItem;
                if (important is Player) {
                    Player p = (Player)important;
                    FMRTE_Framework.Converters.Common.setClipboardText(p.DisplayedName);
                } else if (important is Staff) {
                    Staff s = (Staff)important;
                    FMRTE_Framework.Converters.Common.setClipboardText(s.DisplayedName);
                }
            }
        }

        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e) {
            // The previous header and direction are passed in and written back, so a second click
            // on the same header flips the direction.
            FMRTE_Framework.Converters.Common.GridViewColumnHeaderClickedHandler(sender, e, _lastHeaderClicked, _lastDirection, (ListView)sender, out _lastHeaderClicked, out _lastDirection);
        }

        private void GridViewColumnHeaderClickedHandler_old(object sender, RoutedEventArgs e) {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            ListSortDirection direction;
            GridView ListView = ((ListView)sender).View as GridView;

            if (headerClicked != null) {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding) {
                    if (headerClicked != _lastHeaderClicked) {
                        direction = ListSortDirection.Ascending;
                    } else {
                        if (_lastDirection == ListSortDirection.Ascending) {
                            direction = ListSortDirection.Descending;
                        } else {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    String header = "";
                    //The header of the Column doesn't contain what is exactly in the sortDescription
                    for (int i = 0; i < ListView.Columns.Count; i++) {
                        if (ListView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString()) {
                                header = (ListView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }


                    FMRTE_Framework.Converters.Common.SortPlayer(header, direction, (ListView)sender);

                    if (direction == ListSortDirection.Ascending) {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    } else {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header 
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked) {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }


                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e) {

        }

        private void updateGrid() {
            createStaffContextMenu();
            //Clear all the columns, the start status can contains all of them for PlayerSearch (Ok for Scouted)
            gridView1.Columns.Clear();

            String[] columns = null;

            list1.ItemsSource = StaffList;

            string columnsNeeded = "";
            // The staff grid always uses this fixed column set, not the configured player columns.
            columnsNeeded = "ContractJob;DisplayedName;Team;Nation";

            columns = columnsNeeded.Split(';');
            if (columns != null) {
                foreach (string column in columns) {
                    if (column != null && column != "") {
                        GridViewColumn mgvc = new GridViewColumn();
                        //Set Header
                        mgvc.Header = mainFrm.getString("/MainWindow/Attributes/Staff/" + column + "/@Name", true);
                        if (String.IsNullOrEmpty(mgvc.Header as String)) {
                            mgvc.Header = mainFrm.getString("/MainWindow/Attributes/" + column + "/@Name");
                        }

                        //Set Unique name property
                        if (column == "Nation")
                            mgvc.DisplayMemberBinding = new Binding(column + ".Name") { Mode=BindingMode.OneTime, UpdateSourceTrigger=UpdateSourceTrigger.Explicit };
                        else
                            mgvc.DisplayMemberBinding = new Binding(column) { Mode=BindingMode.OneTime, UpdateSourceTrigger=UpdateSourceTrigger.Explicit };

                        gridView1.Columns.Add(mgvc);
                    }
                }
            }
        }

        private void list1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Both buttons are hidden first, so a cleared or non-player selection leaves neither
            // one visible.
            btnFreeze.Visibility = System.Windows.Visibility.Collapsed;
            btnUnfreeze.Visibility = System.Windows.Visibility.Collapsed;

            // The non-short-circuit | binds tighter than &&, so this reads as "not null and
            // (Player or PlayerStaff)". The null check therefore guards both type tests.
            if (list1.SelectedItem != null && list1.SelectedItem is Player | list1.SelectedItem is PlayerStaff) {
                List<Player> d = mainFrm.freezer.frozenPlayersList();
                // Frozen state is matched by UID, not by reference. So a different instance of the
                // same player still counts as frozen.
                if (d.Find(p => p.UID == ((Player)list1.SelectedItem).UID) != null) {
                    btnUnfreeze.Visibility = System.Windows.Visibility.Visible;
                } else
                    btnFreeze.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void list1_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (System.Windows.Application.Current.MainWindow is mainFrm) {
                if (list1.SelectedItem != null) {
                    ((mainFrm)(System.Windows.Application.Current.MainWindow)).genericAddTabItem((sender as ListView).SelectedItem, false);
                }
            }
        }

        private void createStaffContextMenu() {
            // The whole menu is replaced, so entries from the player menu never carry over.
            list1.ContextMenu = null;
            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            MenuItem m0 = new MenuItem();
            m0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            m0.Header = mainFrm.getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            list1.ContextMenu.Items.Add(m0);

            list1.ContextMenu.Items.Add(new Separator()); //To add a bar separator

            nationalJob = new MenuItem();
            nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
            list1.ContextMenu.Items.Add(nationalJob);

            clubJob = new MenuItem();
            clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
            list1.ContextMenu.Items.Add(clubJob);

            Dictionary<String, List<string>> Commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);
            // As with players, presets are added only when staff commands are registered.
            if (Commands.Count > 0) {
                MenuItem presetsRootItem = new MenuItem();
                presetsRootItem.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");
                foreach (String category in Commands.Keys) {
                    List<string> cmdList = null;
                    if (Commands.TryGetValue(category, out cmdList)) {
                        MenuItem category_item = new MenuItem();
                        category_item.Header = category;
                        foreach (string command in cmdList) {
                            MenuItem command_item = new MenuItem();
                            command_item.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + command;
                            command_item.Tag = command;
                            command_item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            category_item.Items.Add(command_item);
                        }
                        presetsRootItem.Items.Add(category_item);
                    }
                }
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(presetsRootItem);
            }

        }

        private void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null) {
                Staff s = (Staff)list1.SelectedItem;
                windows.wnd_Swap w = new windows.wnd_Swap();
                // The true flag selects the national-team job, while the club swap below passes
                // false.
                w.load(s.NationJob, windows.wnd_Swap.PersonType.Staff, s, true);
                w.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                w.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SwapStaff/@Name");
                if ((bool)w.ShowDialog()) {
                    // When the swapped job belongs to the user's own manager, the user is told
                    // separately.
                    if (w.isGamer) {
                        MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
                    }
                }
            }
        }

        private void MenuSwapClubJob_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null) {
                Staff s = (Staff)list1.SelectedItem;
                // The job type is read from Contract, so staff without a contract get no dialog.
                if (s.HasContract) {
                    windows.wnd_Swap w = new windows.wnd_Swap();
                    w.load(s.Contract.JobType, windows.wnd_Swap.PersonType.Staff, s, false);
                    w.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                    w.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SwapStaff/@Name");
                    if ((bool)w.ShowDialog()) {
                        if (w.isGamer) {
                            MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
                        }
                    }
                }
            }
        }

        private void list1_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            // These items are created only by createStaffContextMenu. Until that has run, the
            // handler does nothing, which covers the player list.
            if (nationalJob == null || clubJob == null)
                return;

            // Job swaps apply to a single person, so a multi-row selection hides both swap
            // entries.
            if (list1.SelectedItems.Count > 1) {
                nationalJob.Visibility = System.Windows.Visibility.Collapsed;
                clubJob.Visibility = System.Windows.Visibility.Collapsed;
            } else {
                // With one or no rows selected, the selected item is cast to Staff. A Player or a
                // null selection here would throw.
                Staff selected = (Staff)list1.SelectedItem;

                if (selected.NationalTeam != null) {
                    nationalJob.Visibility = System.Windows.Visibility.Visible;
                    nationalJob.Header = mainFrm.getString("/MainWindow/Menus/SwapNationalTeamJob/@Name") + " (" + selected.NationalTeam + ")";
                } else
                    nationalJob.Visibility = System.Windows.Visibility.Collapsed;

                if (selected.HasContract) {
                    clubJob.Visibility = System.Windows.Visibility.Visible;
                    // The header names the current team so the user can see which job is being
                    // swapped.
                    clubJob.Header = mainFrm.getString("/MainWindow/Menus/SwapClubJob/@Name") + " (" + selected.Team + ")";
                } else
                    clubJob.Visibility = System.Windows.Visibility.Collapsed;

            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (cmbType.SelectedItem != null) {
                // Only the first entry, players, is handled. load adds no other entries.
                if (cmbType.SelectedIndex == 0) showPlayers();
            }
        }

        internal void load() {
            // The list is taken from the freezer on each load, so reopening shows its current
            // contents.
            PlayersList = mainFrm.freezer.PlayersList();

            cmbType.Items.Clear();
            cmbType.Items.Add(mainFrm.getString("/MainWindow/Attributes/Player/@Name"));

            // Setting the index fires cmbType_SelectionChanged, which fills the list through
            // showPlayers. So the row count checked below is only known after this line. Clearing
            // the items above leaves SelectedItem null, and that handler ignores the change.
            cmbType.SelectedIndex = 0;

            // Selecting the first row fires list1_SelectionChanged, which shows the right freeze
            // or unfreeze button for it. With an empty list neither button appears.
            if (list1.Items != null && list1.Items.Count > 0)
                list1.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        /// <summary>
        /// A plain property bag. Caps and goals are bytes, so each holds 0 to 255, and age, CA and
        /// PA are shorts.
        /// </summary>
        public class PlayerData {
            private int _ptr;
            private string _name;
            private short _ca;
            private short _pa;
            private string _nation;
            private short _age;
            private byte _intCaps;
            private byte _intGoals;
            private byte _s21Caps;
            private byte _s21Goals;

            public int Pointer {
                get {
                    return _ptr;
                }
                set {
                    _ptr = value;
                }
            }

            public string Name {
                get {
                    return _name;
                }
                set {
                    _name = value;
                }
            }

            public short CA {
                get {
                    return _ca;
                }
                set {
                    _ca = value;
                }
            }

            public short PA {
                get {
                    return _pa;
                }
                set {
                    _pa = value;
                }
            }

            public string Nation {
                get {
                    return _nation;
                }
                set {
                    _nation = value;
                }
            }

            public short Age {
                get {
                    return _age;
                }
                set {
                    _age = value;
                }
            }

            public byte IntCaps {
                get {
                    return _intCaps;
                }
                set {
                    _intCaps = value;
                }
            }

            public byte IntGoals {
                get {
                    return _intGoals;
                }
                set {
                    _intGoals = value;
                }
            }

            public byte S21Caps {
                get {
                    return _s21Caps;
                }
                set {
                    _s21Caps = value;
                }
            }

            public byte S21Goals {
                get {
                    return _s21Goals;
                }
                set {
                    _s21Goals = value;
                }
            }
        }

        private void btnFreeze_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null && list1.SelectedItem is Player | list1.SelectedItem is PlayerStaff) {
                // The buttons are swapped directly rather than re-checking the frozen list, so
                // they assume AddPlayer succeeded.
                mainFrm.freezer.AddPlayer((Player)list1.SelectedItem);
                btnUnfreeze.Visibility = System.Windows.Visibility.Visible;
                btnFreeze.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        private void btnUnfreeze_Click(object sender, RoutedEventArgs e) {
            if (list1.SelectedItem != null && list1.SelectedItem is Player | list1.SelectedItem is PlayerStaff) {
                // As with freeze, the visibility change assumes RemPlayer removed the player.
                mainFrm.freezer.RemPlayer((Player)list1.SelectedItem);
                btnUnfreeze.Visibility = System.Windows.Visibility.Collapsed;
                btnFreeze.Visibility = System.Windows.Visibility.Visible;
            }
        }

    }
}
