/*
 * Shows one agent, read from a pointer, in an editable page. The agent's clients appear in a
 * sortable list whose columns come from a shared settings list. load builds an Agent from the
 * pointer and fills the name boxes, the two country combos, three bound number boxes, the birth
 * date and the client list; save writes changed names, the date and both country choices back to
 * that Agent, so load must run before save. Dragging a column header rewrites and saves the shared
 * column order, and clicking a header sorts the list and moves an arrow between headers. The
 * client list has a context menu for the clipboard, history points, shortlists and registered
 * player commands, and three hover buttons swap a name by picking a new address from a search
 * dialog.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Collections; //Used for: IEnumerable
using System.Collections.Generic; //Used for: List
using System.Collections.ObjectModel; //Used for: ObservableCollection
using System.Collections.Specialized; //Used for: NotifyCollectionChangedAction
using System.ComponentModel; //Used for: ListSortDirection
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq.Dynamic;

using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Settings;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Resources;
using FMRTE_Framework.Converters;
using FMRTE_Framework.MemAPI.Writer;
using WelnoRia.windows;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for agent_Information.xaml
    /// </summary>
    public partial class agent_Information : basePage
    {
        public delegate void ItemPressedDelegate(KeyValuePair<int,char> item);
        public event ItemPressedDelegate EventOnItemPressed;
        public delegate void NewItemAddedDelegate();
        public event NewItemAddedDelegate EventOnItemAdded;

        private readonly ObservableCollection<Player> _GameCollection = new ObservableCollection<Player>();
        /// <summary>
        /// The agent being edited. load creates it, and save and the three name-change buttons read
        /// and write it, so those paths fail with a null reference if load has not run.
        /// </summary>
        private Agent currentA;
        private int Ptr;

        //Sort
        private GridViewColumnHeader _lastHeaderClicked;
        /// <summary>
        /// Header-sort state shared by both header click handlers: the last header clicked and the
        /// direction it was sorted in, used to flip the direction on a repeat click.
        /// </summary>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        //Method to load page
        public override void load(int ptr)
        {
            try
            {
                Ptr = ptr;
                // Every field shown below is read from this Agent, built from the pointer passed
                // in.
                currentA = new Agent(ptr);

                // The combos must have their items and SelectedValuePath ("ID") before
                // SelectedValue is set below, or the nation ID would match nothing.
                fillCombos();


                /*Info about agent */
                txtUID.Text = currentA.ID.ToString();

                txtFirstName.Text = currentA.FirstName;
                // MaxLength is set to the current name's length, so typing can't make the name
                // longer than it is now. A name of 6 letters allows at most 6. The same rule holds
                // for the last and common names.
                txtFirstName.MaxLength = txtFirstName.Text.Length;

                txtLastName.Text = currentA.LastName;
                txtLastName.MaxLength = txtLastName.Text.Length;

                txtCommonName.Text = currentA.Nickname;
                txtCommonName.MaxLength = txtCommonName.Text.Length;

                // An agent with no nation or base leaves the combo with no selection.
                if (currentA.Nation != null)
                    cmbNations.SelectedValue = currentA.Nation.ID;
                if (currentA.Based != null)
                    cmbBased.SelectedValue = currentA.Based.ID;

                //Attributes

                // Set Binding for willingness to tout players
                txtWillingness.DataContext = currentA;
                // With an Explicit trigger, typing in this box does not reach
                // WillingnessToToutPlayers. The value is written only when UpdateSource is called
                // on this binding. The fee and patience boxes below follow the same rule.
                txtWillingness.SetBinding(TextBox.TextProperty, new Binding("WillingnessToToutPlayers") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                //Fee demands
                txtFeeDemands.DataContext = currentA;
                txtFeeDemands.SetBinding(TextBox.TextProperty, new Binding("AgentFeeDemands") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                //Patience
                txtPatience.DataContext = currentA;
                txtPatience.SetBinding(TextBox.TextProperty, new Binding("Patience") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                //Born
                txtBorn.Text = currentA.Born.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));

                //Clients
                if (currentA.Clients != null && currentA.NumberOfClients > 0)
                {
                    // Columns are built before the clients are attached so the list shows the
                    // configured columns at once. With no clients, the list keeps whatever source
                    // it had.
                    reloadPlayersColumns();
                    listPlayers.ItemsSource = currentA.Clients;
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading is shown with its stack trace. Fields already filled
                // before the failure stay on screen.
                MessageBox.Show(ex.Message + " STrace " + ex.StackTrace);
            }
        }

        //Method to save. It must return a String with the result message.
        public override String save()
        {
            FMRTE_Framework.Converters.Common.SaveFields(0, this);
            // The comparison respects letter case, so an edit that only changes case is written
            // to the agent.
            if (!txtFirstName.Text.Equals(currentA.FirstName, StringComparison.Ordinal)) 
                currentA.FirstName = txtFirstName.Text;
            if (!txtLastName.Text.Equals(currentA.LastName, StringComparison.Ordinal)) 
                currentA.LastName = txtLastName.Text;
            if (!txtCommonName.Text.Equals(currentA.Nickname, StringComparison.Ordinal)) 
                currentA.Nickname = txtCommonName.Text;

            // The date is parsed with the same es-ES culture used to display it, day first.
            // "05/03/1980" reads as 5 March 1980. Text that does not parse leaves Born unchanged.
            if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out DateTime xborn))
                currentA.Born = xborn;
            // The selected item is cast straight to Nation. With nothing selected, null is
            // assigned to the agent.
            currentA.Nation = (Nation)cmbNations.SelectedItem;
            currentA.Based = (Nation)cmbBased.SelectedItem;

            // The result message comes from the localized string table at this path.
            return mainFrm.getString("/MainWindow/Attributes/AgentInformation/SaveMessage");
        }

        #region Player Events
        public agent_Information()
        {
            InitializeComponent();
            cmbNations.Items.Clear();

            EventOnItemPressed = null;
            // Column reorders by drag are caught here so the new order can be stored in the
            // settings.
            gridPlayers.Columns.CollectionChanged += PlayerColumns_CollectionChanged;
        }

        private void PlayerColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only drags are handled. The Clear and Add calls in reloadPlayersColumns raise Reset
            // and Add actions and don't change the saved order.
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                // The saved column list is reordered to match the grid. Dragging the third column
                // to the front gives OldStartingIndex 2 and NewStartingIndex 0, and the order is
                // saved so the next rebuild uses it.
                Common.sortColumns(FMRTESettings.Config.SearchPlayersColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }

        #endregion

        #region Events
        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        #endregion

        #region Delegates

        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Window mainWnd = Application.Current.TryFindResource("mainFrm") as Window;
            // A double-click opens the selected client in a new tab, but only when the main window
            // is a mainFrm and a row is selected.
            if (Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
            } 
        }
        #endregion

        public void clearEvents()
        {
            EventOnItemPressed = null;

            // ItemsSource must be cleared first, because WPF refuses Items.Clear while an
            // ItemsSource is set.
            listPlayers.ItemsSource = null;
            listPlayers.Items.Clear();
        }

        public void reloadPlayersColumns()
        {
            // The context menu is rebuilt on each column reload, so changes to the shortlists or
            // registered commands show up here.
            createPlayersContextMenu();

            // All columns are dropped and rebuilt from the settings list in its saved order.
            gridPlayers.Columns.Clear();

            //Initialize by default
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
                // When the list is missing or empty, it is filled with 11 default columns and
                // saved, so later loads and other pages sharing the list get the same defaults.
                FMRTESettings.Config.SearchPlayersColumns = new List<string>();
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

            if (FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (string column in FMRTESettings.Config.SearchPlayersColumns)
                {
                    // Null or empty entries in the settings list are skipped and add no column.
                    if (column != null && column != "")
                    {
                        GridViewColumn gridColumn = new GridViewColumn();

                        // The header text is looked up by a path built from the column name.
                        // "Contract.Club" becomes "/MainWindow/Attributes/Contract/Club/@Name". A
                        // name with '_' is split the same way, with true passed to the lookup. A
                        // plain name like "Age" goes under
                        // "/MainWindow/Attributes/Player/Age/@Name".
                        if (column.Contains('.'))
                            gridColumn.Header = mainFrm.getString("/MainWindow/Attributes/" + column.Replace('.', '/') + "/@Name");
                        else if (column.Contains('_'))
                            gridColumn.Header = mainFrm.getString("/MainWindow/Attributes/" + column.Replace('_', '/') + "/@Name", true);
                        else
                            gridColumn.Header = mainFrm.getString("/MainWindow/Attributes/Player/" + column + "/@Name");

                        // Any column whose name contains "Value" or "Fee" gets the current
                        // currency symbol appended to its header, for example "Value" plus "("
                        // symbol ")".
                        if (column.Contains("Value") || column.Contains("Fee"))
                        {
                            gridColumn.Header += "(" + Common.GetCurrentCurrencySymb() + ")";
                            // Unlike the other bound columns, this binding keeps the default mode
                            // instead of OneTime.
                            gridColumn.DisplayMemberBinding = new Binding(column);
                        }
                        else if (column == "Contract.Club")
                            gridColumn.DisplayMemberBinding = new Binding(column + ".Name")
                                {Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit};
                        else if (column.Equals("Information"))
                        {
                            // The Information column shows a template and has no
                            // DisplayMemberBinding. The header click handler recognises it by this
                            // template, not by a binding path.
                            gridColumn.CellTemplate = Application.Current.TryFindResource("CellTemplate_PlayerInf") as DataTemplate;
                        }
                        else
                            gridColumn.DisplayMemberBinding = new Binding(column) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };

                        // Columns are added in list order, which is the order the move handler
                        // keeps in the settings.
                        gridPlayers.Columns.Add(gridColumn);
                    }
                }
            }
        }

        public void SortPlayer(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                // The positions column shows text but sorts on the PositionsDescVal property. The
                // Information column is never sorted, so the method returns before touching the
                // list.
                if (sortBy.Equals("Positions.PositionsDesc"))
                    sortBy = "Positions.PositionsDescVal";
                else if (sortBy.Equals("Information"))
                    return;
                
                // An empty path means the clicked header was not matched to a column, and nothing
                // is sorted.
                if (sortBy != string.Empty)
                {
                    // Dynamic LINQ orders by the property path given as a string, and " DESC"
                    // reverses it. The ItemsSource is replaced by the ordered query, so each later
                    // sort runs on the previous result.
                    if (direction == ListSortDirection.Ascending)
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy);
                    else
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy + " DESC");
                }
            }
            catch (Exception player)
            {
                // A bad property path or sort failure is shown in a message box instead of being
                // thrown.
                MessageBox.Show(player.Message + " - " + player.Source);
            }
        }

        private void GridViewPlayerColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {

            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            ListSortDirection direction;
            GridView gridView = (sender as ListView).View as GridView;

            if (headerClicked != null)
            {
                // The Padding header is the filler to the right of the last column. Clicks on it
                // are ignored.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    // A new header always starts ascending. A second click on the same header
                    // flips the direction: ascending, then descending, then ascending again.
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string header = "";
                    for (int idx = 0; idx < gridView.Columns.Count; idx++)
                    {
                        // The column is found by comparing header text, taking the first column
                        // with the same text that has a display binding. Its binding path becomes
                        // the sort key.
                        if (gridView.Columns[idx].Header.ToString() == headerClicked.Column.Header.ToString() && gridView.Columns[idx].DisplayMemberBinding != null)
                        {
                            header = (gridView.Columns[idx].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    if (header == string.Empty)
                    {
                        // With no binding path, only the Information template column is accepted.
                        // Any other unmatched header stops here with no sort and no arrow change.
                        if (headerClicked.Column.CellTemplate == Application.Current.TryFindResource("CellTemplate_PlayerInf"))
                        {
                            header = "Information";
                        }
                        else
                            return;
                    }

                    // For Information, SortPlayer returns without sorting, but the arrow below is
                    // still set and the direction still toggles.
                    SortPlayer(header, direction, listPlayers);

                    if (direction == ListSortDirection.Ascending)
                    {
                        // The sorted header gets an up or down arrow template from this page's
                        // resources.
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }


                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        // The arrow leaves the previous header so only one column shows a sort
                        // direction.
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // The state is updated only after a handled click, so clicks on Padding or
                    // unmatched headers don't change it.
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }
        /// <summary>
        /// This handler works like GridViewPlayerColumnHeaderClickedHandler, but it matches any
        /// column with the same header text and has no template fallback. It sorts the ListView
        /// that raised the event through sortColumns, and it shares the same last-header state.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            ListSortDirection direction;
            GridView gridView = (sender as ListView).View as GridView;
            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string header = "";
                    for (int idx = 0; idx < gridView.Columns.Count; idx++)
                    {
                        if (gridView.Columns[idx].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            header = (gridView.Columns[idx].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    // The sender is passed so the sort acts on whichever list raised the click,
                    // not always listPlayers.
                    sortColumns(header, direction, sender);

                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }


                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        private void sortColumns(string header, ListSortDirection direction, object sender)
        {
            try
            {
                // Ordering follows SortPlayer's Dynamic LINQ rule, with no path remapping.
                ListView thisGrid = (ListView)sender;

                if (direction == ListSortDirection.Ascending)
                    thisGrid.ItemsSource = thisGrid.ItemsSource.AsQueryable().OrderBy(header);
                else
                    thisGrid.ItemsSource = thisGrid.ItemsSource.AsQueryable().OrderBy(header + " DESC");
            }
            catch (Exception ex)
            {
                // Failures are written to the error log instead of being shown to the user.
                mainFrm.createErrorLog(ex);
            }
        }

        private void createPlayersContextMenu()
        {
            //Player

            listPlayers.ContextMenu = null;
            // A fresh menu replaces the old one, so repeated reloads don't pile up items.
            listPlayers.ContextMenu = new ContextMenu();

            MenuItem menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            listPlayers.ContextMenu.Items.Add(menuItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/Menus/CopyIDToClipBoard/@Name", "Copy Unique ID to Clipboard");
            listPlayers.ContextMenu.Items.Add(menuItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/HistoryPoints/NewHistoryPoint/@Name"); ;
            listPlayers.ContextMenu.Items.Add(menuItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/Shortlists/AddToNew/@Name");
            listPlayers.ContextMenu.Items.Add(menuItem);

            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            menuItem.Header = mainFrm.getString("/MainWindow/Shortlists/AddToExisting/@Name");
            listPlayers.ContextMenu.Items.Add(menuItem);

            //List of Existing
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                menuItem = new MenuItem();
                menuItem.Header = mainFrm.getString("/MainWindow/Shortlists/RecentlyUsed/@Name");
                // The recent-shortlists submenu appears only when the settings hold at least one
                // shortlist, and comes after its own separator.
                listPlayers.ContextMenu.Items.Add(new Separator());
                foreach (string shlt in FMRTESettings.Config.Shortlists)
                {
                    // A shortlist whose name reads back as empty gets no entry. Each entry keeps
                    // its shortlist string in Tag for the shared add-to-shortlist handler.
                    string name = shortlists.readShortlistName(shlt);
                    if (name != "")
                    {
                        MenuItem mnu = new MenuItem();
                        mnu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        mnu.Header = mainFrm.getString("/MainWindow/Shortlists/AddTo/@Name") + " " + name;
                        mnu.Tag = shlt;
                        menuItem.Items.Add(mnu);
                    }
                }
                listPlayers.ContextMenu.Items.Add(menuItem);
            }

            //Player Commands
            Dictionary<string, List<String>> commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);
            // Commands registered for players are grouped into one submenu per category, and the
            // presets menu appears only when at least one exists.
            if (commands.Count > 0)
            {
                var menuCommands = new MenuItem {Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name")};
                
                foreach (string category in commands.Keys)
                {
                    List<string> catCommands = null;
                    if (commands.TryGetValue(category, out catCommands))
                    {
                        var menuCommandsCategory = new MenuItem();
                        menuCommandsCategory.Header = category;
                        foreach (var cmd in catCommands)
                        {
                            MenuItem cmdMenu = new MenuItem();
                            cmdMenu.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + cmd;
                            // The header shows the localized "apply" text followed by the command
                            // name, and Tag holds the bare name for the shared apply handler.
                            cmdMenu.Tag = cmd;
                            cmdMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            menuCommandsCategory.Items.Add(cmdMenu);
                        }
                        menuCommands.Items.Add(menuCommandsCategory);
                    }
                }

                listPlayers.ContextMenu.Items.Add(new Separator());
                listPlayers.ContextMenu.Items.Add(menuCommands);

            }


        }

        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            // This and the following thin handlers pass listPlayers to shared code in Common, so
            // those routines act on this list's selection.
            Common.MenuStaffApplyCommand(listPlayers, e);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            Common.MenuPlayerAddToShortList(listPlayers, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            Common.MenuAddToExistingShortlist_Click(listPlayers);
        }

        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            // A history point is saved for each selected client. The status label is set to the
            // same saved message after each one.
            if (listPlayers.SelectedItems != null)
            {
                foreach (Player a in listPlayers.SelectedItems)
                {

                    HistoryIO.SavePlayerHistory(a);

                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm mFrm = (mainFrm)Application.Current.MainWindow;
                        mFrm.statusLabel.Content = mainFrm.getString("/MainWindow/HistoryPoints/SaveMessage/@Name");
                    }
                }
            }
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            Common.MenuAddToNewShortlist_Click(listPlayers);
        }
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                object item = listPlayers.SelectedItem;
                // The list may hold players or staff, and both give their displayed name. Any
                // other item type copies nothing.
                if (item is Player)
                {
                    Player player = (Player)item;
                    Common.setClipboardText(player.DisplayedName);
                }
                else if (item is Staff)
                {
                    Staff staff = (Staff)item;
                    Common.setClipboardText(staff.DisplayedName);
                }
            }
        }
        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                object item = listPlayers.SelectedItem;
                // Players are copied by UID and staff by ID, as text.
                if (item is Player)
                {
                    Player player = (Player)item;
                    Common.setClipboardText(player.UID.ToString());
                }
                else if (item is Staff)
                {
                    Staff staff = (Staff)item;
                    Common.setClipboardText(staff.ID.ToString());
                }
            }
        }

        #region Combos
        /// <summary>
        /// Fill the nation combos
        /// </summary>
        private void fillCombos()
        {
            // Each combo's ItemsSource is cleared before Items.Clear, for the same WPF rule as in
            // clearEvents. Both combos then get their own list of all countries sorted by name.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            cmbBased.ItemsSource = null;
            cmbBased.Items.Clear();
            cmbBased.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();

            cmbNations.DisplayMemberPath = "Name";
            cmbNations.SelectedValuePath = "ID";

            cmbBased.DisplayMemberPath = "Name";
            cmbBased.SelectedValuePath = "ID";
      }

        //Mouse Events
        private void FirstName_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each name's change button is shown only while the mouse is over that name. Hidden
            // keeps its layout space, so nothing shifts on hover.
            btnChangeFirstName.Visibility = System.Windows.Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = System.Windows.Visibility.Hidden;
        }

        private void LastName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Hidden;
        }

        private void CommonName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog searches existing player first names. The choice is applied only when
                // the dialog returns true with an int.
                var wndChange = new wnd_searchNames();
                wndChange.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeFirstName/@Name");
                wndChange.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                wndChange.searchType = wnd_searchNames.SearchType.PlayerFirstName;
                var result = wndChange.ShowDialog();
                if (result == true && wndChange.returnObj is int)
                {
                    // The agent's first name is switched by pointing it at the chosen address. The
                    // box is then refilled from the agent, so save sees equal text and doesn't
                    // write the name again.
                    currentA.FirstNameAddress = (int)wndChange.returnObj;
                    txtFirstName.Text = currentA.FirstName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wndChange = new wnd_searchNames();
                wndChange.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeLastName/@Name");
                wndChange.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                wndChange.searchType = wnd_searchNames.SearchType.PlayerSecondName;
                var result = wndChange.ShowDialog();
                if (result == true && wndChange.returnObj is int)
                {
                    // Same as the first-name change, using the player second-name search and
                    // LastNameAddress.
                    currentA.LastNameAddress = (int)wndChange.returnObj;
                    txtLastName.Text = currentA.LastName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wndChange = new wnd_searchNames();
                wndChange.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeCommonName/@Name");
                wndChange.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");
                wndChange.searchType = wnd_searchNames.SearchType.PlayerCommonName;
                var result = wndChange.ShowDialog();
                if (result == true && wndChange.returnObj is int)
                {
                    // Same again for the common name, through NickNameAddress. Setting Text from
                    // code is not cut by MaxLength, so a longer chosen name shows in full.
                    currentA.NickNameAddress = (int)wndChange.returnObj;
                    txtCommonName.Text = currentA.Nickname;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
