/*
 * Lists the staff of either a club or a nation in a sortable grid whose columns come from saved
 * settings, and applies bulk edits and presets to the listed people. A load call stores the
 * pointer and picks club or nation mode. It then runs fillStaffList to gather people, updateGrid
 * to build the row menu and columns, and createCustomPresetsContextMenu to build the preset button
 * menu, in that order. Dragging a column header rewrites the saved column list for the current
 * mode and saves it. Bulk buttons edit the items in list1 and then rebuild the rows, because the
 * cell bindings read values only once.
 */
namespace WelnoRia.Pages
{
    using FMRTE_Framework.ActionsCenter;
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.Settings;
    using WelnoRia.windows;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    public partial class team_StaffList : basePage
    {
        private readonly ObservableCollection<Player> _GameCollection = new ObservableCollection<Player>();
        /// <summary>
        /// Club-job swap entry of the row menu. It is recreated by createStaffContextMenu on every
        /// grid rebuild, and its visibility and label are set in list1_ContextMenuOpening.
        /// </summary>
        private MenuItem clubJob;
        /// <summary>
        /// Mode value that load forwards to loadWithExtraArg: 1 selects nation mode, any other
        /// value club mode. The bulk Player buttons and the preset handler also reload with this
        /// field, not with the last extra argument passed in. With the default of 0, load shows a
        /// club.
        /// </summary>
        public int Extra;
        /// <summary>
        /// Chooses both the saved column list (nation or team staff columns) and the staff groups
        /// fillStaffList reads.
        /// </summary>
        private bool IsNationTeam;
        /// <summary>
        /// Direction applied by the last header click. A second click on the same header sorts the
        /// other way.
        /// </summary>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;
        /// <summary>
        /// Header sorted last. Its arrow template is cleared when another header is clicked, so
        /// only one header shows an arrow.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        private MenuItem nationalJob;
        /// <summary>
        /// Pointer from the last load. It is used to build the Nation or Club and is reused for
        /// every reload.
        /// </summary>
        private int Ptr;
        /// <summary>
        /// Rows bound to list1. A new instance is made on each loadWithExtraArg, while
        /// fillStaffList only clears and refills it.
        /// </summary>
        private List<Staff> StaffList;

        /// <summary>
        /// Exposes the read-only backing collection. The instance never changes, although callers
        /// may change its contents.
        /// </summary>
        public ObservableCollection<Player> GameCollection
        {
            get
            {
                return this._GameCollection;
            }
        }

        public team_StaffList()
        {
            this.InitializeComponent();
            // Removes any columns the view starts with, so only the columns built by updateGrid
            // from settings appear. The handler is attached afterwards and acts only on Move. The
            // Clear and Add calls in updateGrid therefore never touch the saved order.
            this.gridView1.Columns.Clear();
            this.gridView1.Columns.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.StaffColumns_CollectionChanged);
        }

        private void StaffColumns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Mirrors a header drag into the saved column names of the current mode, so the grid
            // order and the settings list stay aligned.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
            {
                List<string> columns = IsNationTeam ? FMRTESettings.Config.NationStaffColumns : FMRTESettings.Config.TeamStaffColumns;
                // The moved name is kept aside before the shift overwrites its slot.
                string oldStaffCol = columns[e.OldStartingIndex];

                // Forward move: entries between the two indices shift one place left. Example:
                // [A,B,C,D] moving 0 to 2 gives [B,C,C,D] after the loop, then [B,C,A,D].
                if (e.OldStartingIndex < e.NewStartingIndex)
                {
                    for (int i = e.OldStartingIndex; i < e.NewStartingIndex; i++)
                    {
                        columns[i] = columns[i + 1];
                    }

                    columns[e.NewStartingIndex] = oldStaffCol;
                }
                else
                {
                    // Backward move: entries shift one place right. Example: [A,B,C,D] moving 3 to
                    // 1 gives [A,B,B,C] after the loop, then [A,D,B,C].
                    for (int i = e.OldStartingIndex; i > e.NewStartingIndex; i--)
                    {
                        columns[i] = columns[i - 1];
                    }

                    columns[e.NewStartingIndex] = oldStaffCol;
                }

                // Saved after every move, so the next updateGrid rebuilds the columns in the new
                // order.
                FMRTESettings.Config.Save();
            }
        }

        /// <summary>
        /// Sorts on the default collection view over the ItemsSource, so list1 reorders while
        /// StaffList keeps its fill order. Existing sort descriptions are cleared, so only one key
        /// applies at a time. Any exception is shown as a message box with its message and source
        /// instead of being thrown.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                var dataView = CollectionViewSource.GetDefaultView(list.ItemsSource);

                dataView.SortDescriptions.Clear();
                var sortDescription = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sortDescription);
                dataView.Refresh();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message + " - " + e.Source);
            }
        }

        /// <summary>
        /// Handles header clicks: chooses the direction, finds the clicked column's binding path,
        /// sorts, then moves the arrow template to the clicked header.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            var headerClicked = e.OriginalSource as GridViewColumnHeader;
            ListSortDirection direction;
            var lvw = ((sender as ListView).View as GridView);

            if (headerClicked != null)
            {
                // Padding is the filler header to the right of the last column. Clicks on it are
                // ignored.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    // A different header always starts ascending; the same header flips the last
                    // direction.
                    if (headerClicked != this._lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (this._lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string header = "";

                    // The column is matched by header text, and its DisplayMemberBinding path
                    // becomes the sort key. The Nation column therefore sorts by "Nation.Name". If
                    // two headers share the same text, the first match wins.
                    for (int i = 0; i < lvw.Columns.Count; i++)
                    {
                        if (lvw.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            // The cast relies on each column having a Binding as its
                            // DisplayMemberBinding, which updateGrid sets for every column it
                            // adds.
                            header = (lvw.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    Sort(header, direction, sender as ListView);

                    if (direction == ListSortDirection.Ascending)
                    {
                        // Arrow templates are looked up in this page's resources. A missing key
                        // yields null, which leaves a plain header.
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    if (this._lastHeaderClicked != null && this._lastHeaderClicked != headerClicked)
                    {
                        this._lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // Stored only after sorting, so the next click compares against this header
                    // and direction.
                    this._lastHeaderClicked = headerClicked;
                    this._lastDirection = direction;
                }
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        public override void load(int ptr)
        {
            // Uses the Extra field as the mode argument.
            this.loadWithExtraArg(ptr, this.Extra);
        }

        /// <summary>
        /// Rebuilds the page from scratch for a pointer. The extra argument must be a boxed int,
        /// because the unboxing cast below throws for any other type. Mode is set before
        /// fillStaffList and updateGrid, since both branch on it.
        /// </summary>
        public override void loadWithExtraArg(int ptr, object extra)
        {
            this.Ptr = ptr;
            // A new list per load; fillStaffList fills it and updateGrid binds it.
            this.StaffList = new List<Staff>();

            if ((int)extra == 1)
            {
                this.IsNationTeam = true;
            }
            else
            {
                this.IsNationTeam = false;
            }

            fillStaffList();
            updateGrid();
            createCustomPresetsContextMenu();
        }

        /// <summary>
        /// Builds the preset button's menu from the categorized Staff commands. Each category key
        /// gets a submenu with one Apply entry per preset name. The menu is replaced on every load.
        /// With no commands it stays an empty, non-null menu, so btnCustomPresets_Click still opens
        /// it.
        /// </summary>
        private void createCustomPresetsContextMenu()
        {
            btnCustomPresets.ContextMenu = new ContextMenu();

            var commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);

            if (commands.Count > 0)
            {
                List<string> lst = null;

                foreach (string key in commands.Keys)
                {
                    // Reset before each lookup so a failed TryGetValue cannot reuse the previous
                    // key's list.
                    lst = null;

                    if (commands.TryGetValue(key, out lst))
                    {
                        MenuItem mi = new MenuItem();
                        mi.Header = key;

                        foreach (string presetName in lst)
                        {
                            MenuItem miChild = new MenuItem();
                            // The header is the localized Apply text plus the preset name. The Tag
                            // keeps the bare name that MenuStaffApplyCommand passes to
                            // ActionManager.
                            miChild.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + presetName;
                            miChild.Tag = presetName;
                            miChild.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            mi.Items.Add(miChild);
                        }

                        btnCustomPresets.ContextMenu.Items.Add(mi);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the preset named in the clicked entry's Tag to every row in list1, not just the
        /// selected ones, addressing each by MemoryAddress. Gamer is tested first, so an item that
        /// passes both tests is applied as Gamer. The page then reloads to show the new values.
        /// </summary>
        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            var sel = (string)(e.Source as MenuItem).Tag;
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Gamer)
                    ActionManager.ApplyTo(sel, (list1.Items[i] as Gamer).MemoryAddress, DestinationType.Gamer);
                else if (list1.Items[i] is Staff)
                    ActionManager.ApplyTo(sel, (list1.Items[i] as Staff).MemoryAddress, DestinationType.Staff);
            }
            this.loadWithExtraArg(Ptr, Extra);
        }

        private void btnAddAll_Click(object sender, RoutedEventArgs e)
        {
            // Works only when the main window is mainFrm. One tab is added per Staff row, in
            // list1's current (possibly sorted) order.
            if (Application.Current.MainWindow is mainFrm)
            {
                for (int i = 0; i < list1.Items.Count; i++)
                {
                    if (list1.Items[i] is Staff)
                    {
                        (Application.Current.MainWindow as mainFrm).genericAddTabItem(list1.Items[i], false);
                    }
                }
            }
        }

        /// <summary>
        /// Refills StaffList in place from Ptr, and the add order is the unsorted row order. Nation
        /// mode adds the manager of each nation team, then scouts, then physios. Club mode adds the
        /// chairman, directors, each team's manager, coaches, physios, then scouts. Null people and
        /// null groups are skipped, so a club with none of them yields an empty list.
        /// </summary>
        private void fillStaffList()
        {
            // Cleared rather than replaced, so the contract buttons that call this after editing
            // keep the list instance already bound to list1.
            StaffList.Clear();

            if (IsNationTeam)
            {
                var nt = new Nation(Ptr);

                foreach (Team t in nt.Teams)
                {
                    var s = t.Manager;

                    if (s != null) StaffList.Add(s);
                }

                if (nt.Scouts != null) StaffList.AddRange(nt.Scouts);
                if (nt.Physio != null) StaffList.AddRange(nt.Physio);
            }
            else
            {
                Club cp = new Club(Ptr);

                if (cp.Chairman != null) StaffList.Add(cp.Chairman);
                if (cp.ManDirectors != null) StaffList.AddRange(cp.ManDirectors);

                foreach (Team t in cp.Teams)
                {
                    var s = t.Manager;

                    if (s != null) StaffList.Add(s);
                }

                if (cp.Coaches != null) StaffList.AddRange(cp.Coaches);
                if (cp.Physio != null) StaffList.AddRange(cp.Physio);
                if (cp.Scouts != null) StaffList.AddRange(cp.Scouts);
            }
        }

        /// <summary>
        /// Rebuilds the row context menu, binds StaffList, then recreates one column per saved name
        /// for the current mode. An absent or empty saved list is first replaced by four default
        /// names and saved, so the grid always has columns.
        /// </summary>
        private void updateGrid()
        {
            createStaffContextMenu();
            // Clear raises Reset, not Move, so StaffColumns_CollectionChanged leaves the settings
            // untouched here.
            gridView1.Columns.Clear();

            list1.ItemsSource = StaffList;

            List<string> st = null;

            if (IsNationTeam)
            {
                if (FMRTESettings.Config.NationStaffColumns == null || FMRTESettings.Config.NationStaffColumns.Count == 0)
                {
                    FMRTESettings.Config.NationStaffColumns = new List<string>();
                    FMRTESettings.Config.NationStaffColumns.Add("NationalTeamJob");
                    FMRTESettings.Config.NationStaffColumns.Add("DisplayedName");
                    FMRTESettings.Config.NationStaffColumns.Add("NationalTeam");
                    FMRTESettings.Config.NationStaffColumns.Add("Nation");
                    FMRTESettings.Config.Save();
                }

                st = FMRTESettings.Config.NationStaffColumns;
            }
            else
            {
                if (FMRTESettings.Config.TeamStaffColumns == null || FMRTESettings.Config.TeamStaffColumns.Count == 0)
                {
                    FMRTESettings.Config.TeamStaffColumns = new List<string>();
                    FMRTESettings.Config.TeamStaffColumns.Add("ContractJob");
                    FMRTESettings.Config.TeamStaffColumns.Add("DisplayedName");
                    FMRTESettings.Config.TeamStaffColumns.Add("Team");
                    FMRTESettings.Config.TeamStaffColumns.Add("Nation");
                    FMRTESettings.Config.Save();
                }

                st = FMRTESettings.Config.TeamStaffColumns;
            }

            if (st != null)
            {
                GridViewColumn gv;
                foreach (string s in st)
                {
                    // Null or empty names are skipped and produce no column.
                    if (s != null && s != "")
                    {
                        gv = new GridViewColumn();
                        // Headers are looked up under the staff-specific path first. When that
                        // gives null or empty text, the general attribute path is used.
                        gv.Header = mainFrm.getString("/MainWindow/Attributes/Staff/" + s + "/@Name", true);
                        if (String.IsNullOrEmpty(gv.Header as String))
                        {
                            gv.Header = mainFrm.getString("/MainWindow/Attributes/" + s + "/@Name");
                        }
                        // Nation binds to its Name and every other column binds the property
                        // itself. OneTime means cells read values once, when rows are generated.
                        // That is why every edit on this page is followed by a rebuild.
                        if(s == "Nation") gv.DisplayMemberBinding = new Binding(s + ".Name") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        else gv.DisplayMemberBinding = new Binding(s) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        gridView1.Columns.Add(gv);
                    }
                }
            }
        }

        private void list1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void list1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a Staff selection opens a tab, and only when the main window is mainFrm.
            if (Application.Current.MainWindow is mainFrm && list1.SelectedItem is Staff)
            {
                (Application.Current.MainWindow as mainFrm).genericAddTabItem((sender as ListView).SelectedItem, false);
            }
        }

        /// <summary>
        /// For each Player row, clears the injury flag and writes fixed values to Condition,
        /// Jadeness and Fitness. It then reloads with Ptr and Extra and shows the heal status text.
        /// </summary>
        private void btnHealTeam_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    (list1.Items[i] as Player).IsInjured = false;
                    (list1.Items[i] as Player).Condition = 10000;
                    (list1.Items[i] as Player).Jadeness = 0;
                    (list1.Items[i] as Player).Fitness = 10000;
                }
            }

            loadWithExtraArg(Ptr, Extra);

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/ClubPlayersList/HealMessage/@Name");
            }
        }

        /// <summary>
        /// For each Player row, writes fixed Morale and Jadeness values. For players with a
        /// contract, it also zeroes the unhappiness count and writes a fixed Happiness. It then
        /// reloads and shows the inspire status text.
        /// </summary>
        private void btnInspire_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    (list1.Items[i] as Player).Morale = 20;
                    (list1.Items[i] as Player).Jadeness = 0;
                    // Contract fields are touched only when HasContract is true.
                    if ((list1.Items[i] as Player).HasContract)
                    {
                        (list1.Items[i] as Player).Contract.NumberOfUnhappinessMotives = 0;
                        (list1.Items[i] as Player).Contract.Happiness = 100;
                    }
                }
            }

            loadWithExtraArg(Ptr, Extra);

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/ClubPlayersList/InspireMessage/@Name");
            }
        }

        /// <summary>
        /// Clears IsBanned on every Player row, then reloads and shows the unban status text.
        /// </summary>
        private void btnRemoveBans_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    (list1.Items[i] as Player).IsBanned = false;
                }
            }

            loadWithExtraArg(Ptr, Extra);

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/ClubPlayersList/UnbanMessage/@Name");
            }
        }

        /// <summary>
        /// Writes fixed low Morale and fixed Jadeness, Fitness and Condition values to every Player
        /// row, then reloads and shows the status text.
        /// </summary>
        private void btnDestroyTeam_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    (list1.Items[i] as Player).Morale = 1;
                    (list1.Items[i] as Player).Jadeness = 10000;
                    (list1.Items[i] as Player).Fitness = 5000;
                    (list1.Items[i] as Player).Condition = 5000;
                }
            }

            loadWithExtraArg(Ptr, Extra);

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/ClubPlayersList/DestroyMessage/@Name");
            }
        }

        /// <summary>
        /// Recreated on every updateGrid, which replaces the previous menu and its handlers. The
        /// layout is Copy name, a separator, the national swap entry, then the club swap entry.
        /// When Staff commands exist, a separator and a Presets submenu follow, with the same shape
        /// as the preset button menu. The swap entries get their headers in
        /// list1_ContextMenuOpening.
        /// </summary>
        private void createStaffContextMenu()
        {
            list1.ContextMenu = null;
            list1.ContextMenu = new ContextMenu();

            var menuItem = new System.Windows.Controls.MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            list1.ContextMenu.Items.Add(menuItem);
            list1.ContextMenu.Items.Add(new Separator());

            nationalJob = new System.Windows.Controls.MenuItem();
            nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
            list1.ContextMenu.Items.Add(nationalJob);
            clubJob = new System.Windows.Controls.MenuItem();
            clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
            list1.ContextMenu.Items.Add(clubJob);

            var commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);

            if (commands.Count > 0)
            {
                MenuItem presets = new MenuItem();
                presets.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");
                List<string> lst = null;

                foreach (string key in commands.Keys)
                {
                    lst = null;

                    if (commands.TryGetValue(key, out lst))
                    {
                        MenuItem mi = new MenuItem();
                        mi.Header = key;

                        foreach (string presetName in lst)
                        {
                            MenuItem miChild = new MenuItem();
                            miChild.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + presetName;
                            miChild.Tag = presetName;
                            miChild.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            mi.Items.Add(miChild);
                        }

                        presets.Items.Add(mi);
                    }
                }

                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(presets);
            }
        }

        /// <summary>
        /// Opens the swap dialog for the selected person's national-team job, passing true where
        /// MenuSwapClubJob_Click passes false. The entry is visible only for a single Staff
        /// selection with a national team. A confirmed dialog with isGamer set shows an extra
        /// message. The list is not reloaded afterwards.
        /// </summary>
        private void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff p = list1.SelectedItem as Staff;
                var SwapDlg = new wnd_Swap();
                SwapDlg.load(p.NationJob, wnd_Swap.PersonType.Staff, p, true);
                SwapDlg.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                SwapDlg.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SwapStaff/@Name");

                if (SwapDlg.ShowDialog().Value)
                {
                    if (SwapDlg.isGamer)
                    {
                        MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as MenuSwapNationalJob_Click for the club job. It runs only when the person
        /// has a contract, because the job comes from Contract.JobType.
        /// </summary>
        private void MenuSwapClubJob_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff p = list1.SelectedItem as Staff;

                if (p.HasContract)
                {
                    var SwapDlg = new wnd_Swap();
                    SwapDlg.load(p.Contract.JobType, wnd_Swap.PersonType.Staff, p, false);
                    SwapDlg.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                    SwapDlg.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SwapStaff/@Name");
                    if (SwapDlg.ShowDialog().Value)
                    {
                        if (SwapDlg.isGamer)
                        {
                            MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the DisplayedName of the selected Staff to the clipboard.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff p = list1.SelectedItem as Staff;
                Common.setClipboardText(p.DisplayedName);
            }
        }

        /// <summary>
        /// Runs on every opening, so the swap entries always reflect the current selection. Both
        /// are hidden for multi-selection or a non-Staff item.
        /// </summary>
        private void list1_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (list1.SelectedItems.Count > 1 || !(list1.SelectedItem is Staff))
            {
                nationalJob.Visibility = Visibility.Collapsed;
                clubJob.Visibility = Visibility.Collapsed;
            }
            else
            {
                Staff p = list1.SelectedItem as Staff;
                if (p.NationalTeam != null)
                {
                    nationalJob.Visibility = Visibility.Visible;
                    // The label appends the national team's string form in parentheses. For
                    // example, a person with a national team gets "<swap text> (<team>)".
                    nationalJob.Header = mainFrm.getString("/MainWindow/Menus/SwapNationalTeamJob/@Name") + " (" + p.NationalTeam + ")";
                }
                else nationalJob.Visibility = Visibility.Collapsed;

                if (p.HasContract)
                {
                    clubJob.Visibility = Visibility.Visible;
                    // Shown only for contracted staff, with the current Team appended the same
                    // way.
                    clubJob.Header = mainFrm.getString("/MainWindow/Menus/SwapClubJob/@Name") + " (" + p.Team + ")";
                }
                else clubJob.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Adds four years to the contract expiry of every contracted Staff row. It rebuilds with
        /// fillStaffList and updateGrid rather than loadWithExtraArg, so the mode and preset button
        /// menu are kept.
        /// </summary>
        private void btnRenew_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff p = (list1.Items[i] as Staff);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(4);
                    }
                }
            }

            fillStaffList();
            updateGrid();

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/StaffLists/RenewMessage/@Name");
            }
        }

        /// <summary>
        /// Sets every contracted Staff row's expiry to the current in-game date, then rebuilds the
        /// rows.
        /// </summary>
        private void btnExpire_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff p = (list1.Items[i] as Staff);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = Global.IngameDate;
                    }
                }
            }

            fillStaffList();
            updateGrid();

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/StaffLists/ExpireMessage/@Name");
            }
        }

        /// <summary>
        /// Adds one year to every contracted Staff row's expiry, then rebuilds the rows.
        /// </summary>
        private void btnOneMoreYear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff p = (list1.Items[i] as Staff);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(1);
                    }
                }
            }

            fillStaffList();
            updateGrid();

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/StaffLists/OneMoreYearMessage/@Name");
            }
        }

        /// <summary>
        /// Removes one year from a contract only when more than one full year of it remains, then
        /// rebuilds the rows.
        /// </summary>
        private void btnRemoveOneYear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff p = (list1.Items[i] as Staff);
                    if (p.HasContract)
                    {
                        // The tick difference turned into a DateTime starts at year 1, so Year - 1
                        // counts the whole years left. Example: 2.5 years left gives year 3, so 2
                        // > 0 and a year is removed. With 0.8 years left, year 1 gives 0 and the
                        // expiry is kept.
                        if (p.Contract.ContractExpiryDate > Global.IngameDate && new DateTime(p.Contract.ContractExpiryDate.Ticks - Global.IngameDate.Ticks).Year - 1 > 0)
                        {
                            p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(-1);
                        }
                    }
                }
            }

            fillStaffList();
            updateGrid();

            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("/MainWindow/StaffLists/OneLessYearMessage/@Name");
            }
        }

        /// <summary>
        /// Opens the button's own menu on a left click, anchored to the page.
        /// </summary>
        private void btnCustomPresets_Click(object sender, RoutedEventArgs e)
        {
            if (btnCustomPresets.ContextMenu != null)
            {
                btnCustomPresets.ContextMenu.PlacementTarget = this;
                btnCustomPresets.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Mutable record of a pointer, name, CA, PA, nation, age and byte-sized cap and goal
        /// counts. Each property reads and writes its field directly with no checks. The byte
        /// counts can only hold 0–255.
        /// </summary>
        public class PlayerData
        {
            private int pointer;
            private string name;
            private short ca;
            private short pa;
            private string nation;
            private short age;
            private byte intCaps;
            private byte intGoals;
            private byte s21Caps;
            private byte s21Goals;

            public int Pointer
            {
                get => this.pointer;
                set => this.pointer = value;
            }

            public string Name
            {
                get => this.name;
                set => this.name = value;
            }

            public short CA
            {
                get => this.ca;
                set => this.ca = value;
            }

            public short PA
            {
                get => this.pa;
                set => this.pa = value;
            }

            public string Nation
            {
                get => this.nation;
                set => this.nation = value;
            }

            public short Age
            {
                get => this.age;
                set => this.age = value;
            }

            public byte IntCaps
            {
                get => this.intCaps;
                set => this.intCaps = value;
            }

            public byte IntGoals
            {
                get => this.intGoals;
                set => this.intGoals = value;
            }

            public byte S21Caps
            {
                get => this.s21Caps;
                set => this.s21Caps = value;
            }

            public byte S21Goals
            {
                get => this.s21Goals;
                set => this.s21Goals = value;
            }
        }
    }
}
