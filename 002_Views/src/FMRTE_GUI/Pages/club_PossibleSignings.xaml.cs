using FMRTE_GUI.Core.WPFListView;
using FMRTE_Framework.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.Linq.Dynamic;

using FMRTE_GUI.UserControls;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Core.Exporters;
using FMRTE_GUI.windows;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Converters;
using FMRTE_Framework.FileIO;
using Microsoft.Win32;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for club_PossibleSignings.xaml
    /// </summary>
    internal partial class club_PossibleSignings : basePage
    {
        #region Members
        /// <summary>
        /// Built in load from the ptr it is given; its OtherID, not ptr, selects which players are
        /// listed.
        /// </summary>
        private Club currentC;

        /// <summary>
        /// Players whose interest list includes currentC.OtherID. Sorting never reorders this list:
        /// it replaces listPlayers.ItemsSource with an ordered query over it, and
        /// reloadPlayersColumns resets ItemsSource back to it. Null after clearEvents.
        /// </summary>
        private List<Player> playersResult;

        public delegate void ItemPressedDelegate(KeyValuePair<int, char> item);
        public delegate void NewItemAddedDelegate();

        public event ItemPressedDelegate EventOnItemPressed = null;
        public event NewItemAddedDelegate EventOnItemAdded = null;

        /// <summary>
        /// Shared by both header-click handlers. It decides whether the next click on a header
        /// flips its direction, and which header's arrow must be cleared.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        #endregion

        #region Constructors
        public club_PossibleSignings()
        {
            InitializeComponent();
            EventOnItemPressed = null;

            ListViewSorter.SetCustomSorter(listPlayers, new PlayerItemClassSorter());
            // Lets a dragged column order be stored. Clear and Add in reloadPlayersColumns also
            // raise this event and are filtered out below.
            this.gridPlayers.Columns.CollectionChanged+=new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PlayerColumns_CollectionChanged);
        }

        void PlayerColumns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Move is persisted, so rebuilding the columns never rewrites the saved order.
            // The event indices are grid column positions. They line up with SearchPlayersColumns
            // only while every entry produced a column, because null or empty entries are skipped
            // in reloadPlayersColumns.
            if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
            {
                FMRTE_Framework.Converters.Common.sortColumns(FMRTESettings.Config.SearchPlayersColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }
        #endregion
        
        #region basePage
        /// <summary>
        /// The grid is hidden first. When no player is interested it stays hidden, and the list
        /// keeps whatever ItemsSource it had before.
        /// </summary>
        public override void load(int ptr)
        {
            mainGrid.Visibility = Visibility.Hidden;
            currentC = new Club(ptr);
            playersResult = FMRTE_Framework.DataManagment.ObjectManager.Players.FindAll(p => p.InterestedClubs.Exists(c => c.ID == currentC.ID));


            // Columns, context menu and ItemsSource are rebuilt only when at least one player
            // matched.
            if (playersResult != null && playersResult.Count > 0)
            {
                reloadPlayersColumns();
                mainGrid.Visibility = Visibility.Visible;
            }


        }
        #endregion
        /// <summary>
        /// ItemsSource must be detached before Items.Clear. WPF throws InvalidOperationException
        /// when Items is changed while ItemsSource is set.
        /// </summary>
        public void clearEvents()
        {
            EventOnItemPressed = null;
            playersResult = null;
            listPlayers.ItemsSource = null;
            listPlayers.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the context menu and the columns from FMRTESettings.Config.SearchPlayersColumns, then
        /// binds the players. ItemsSource is assigned last so rows are generated against the
        /// finished column set. Assigning it also drops any sorted query from an earlier header
        /// click.
        /// </summary>
        public void reloadPlayersColumns()
        {
            createPlayersContextMenu();

            gridPlayers.Columns.Clear();
            // An empty or null column list is replaced by the defaults and saved at once, so the
            // next load reads them back.
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
                FMRTESettings.Config.SearchPlayersColumns = new List<string>();
                FMRTESettings.Config.SearchPlayersColumns.Add("TotalScoutHits");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedName");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedPosition");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedNationality");
                FMRTESettings.Config.SearchPlayersColumns.Add("ClubInterests.Club.DisplayedName");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedPosition");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedAge");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedTotalRating");
                FMRTESettings.Config.SearchPlayersColumns.Add("Value");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedPotentialRating");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedCurrentAbility");
                FMRTESettings.Config.SearchPlayersColumns.Add("DisplayedPotentialAbility");
                FMRTESettings.Config.Save();
            }
            if (FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (string property in FMRTESettings.Config.SearchPlayersColumns)
                {
                    // Null or empty names produce no column but still occupy a slot in the saved
                    // list.
                    if (property != null && property != string.Empty)
                    {

                        GridViewColumn col = new GridViewColumn();

                        // Header resource keys use slashes for path separators, e.g.
                        // "ClubInterests.Club.DisplayedName" gives
                        // "SearchPlayerField_ClubInterests/Club/DisplayedName_Property". A name
                        // containing both '.' and '_' only has its dots replaced.
                        if (property.Contains('.'))
                        {
                            col.Header = mainFrm.getString("SearchPlayerField_" + property.Replace('.', '/') + "_Property");
                        }
                        else if (property.Contains('_'))
                        {
                            col.Header = mainFrm.getString("SearchPlayerField_" + property.Replace('_', '/') + "_Property", true);
                        }
                        else
                        {
                            col.Header = mainFrm.getString("SearchPlayerField_" + property + "_Property");
                        }

                        // Substring match: any property containing "Value" or "Wage" gets the
                        // currency symbol appended to its header. This test runs before the rating
                        // check. This branch keeps the default binding mode, unlike the OneTime
                        // bindings below.
                        if (property.Contains(@"Value") || property.Contains("Wage"))
                        {
                            col.Header += " (" + CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                            col.DisplayMemberBinding = new Binding(property);
                        }
                        else if (property == "DisplayedTotalRating")
                        {
                            GridViewColumn ccc = col;
                            // OneTime with Explicit: the cell is read once when the row is
                            // generated and never written back. Later changes to the player do not
                            // refresh it.
                            Binding gcc = new Binding(property + ".Value");
                            gcc.Mode = BindingMode.OneTime;
                            gcc.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                            ccc.DisplayMemberBinding = gcc;
                        }
                        else if (property.Equals("TotalScoutHits"))
                        {
                            // This column has no DisplayMemberBinding. The header-click handler
                            // recognises it by comparing its CellTemplate with this same resource
                            // instance.
                            col.CellTemplate = Application.Current.TryFindResource("GridScoutHitsProperty") as DataTemplate;
                        }
                        else
                        {
                            GridViewColumn cc = col;
                            Binding gc = new Binding(property);
                            gc.Mode = BindingMode.OneTime;
                            gc.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                            cc.DisplayMemberBinding = gc;
                        }

                        gridPlayers.Columns.Add(col);
                    }
                }
            }

            listPlayers.ItemsSource = playersResult;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {

        }

        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {


            Application.Current.TryFindResource("MainStatusBar");
            // Opens a tab for the focused item only when the main window is a mainFrm. Otherwise
            // the double-click does nothing.
            if (Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
        }


        private void lblText2_Click(object sender, RoutedEventArgs e)
        {
            // Expects the button to sit directly in a Grid whose parent is a searchListBoxItem.
            // Any other layout throws InvalidCastException.
            searchListBoxItem item = (searchListBoxItem)((Grid)((Button)sender).Parent).Parent;
            if (EventOnItemPressed != null) EventOnItemPressed(item.indexLblName);
        }

        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)((Grid)((Button)sender).Parent).Parent;

            if (EventOnItemPressed != null) EventOnItemPressed(item.indexLblClub);
        }


        #region Menu
        /// <summary>Creates the search players context menu.</summary>
        private void createPlayersContextMenu()
        {


            // Rebuilt on every reload so shortlist entries and registered commands match the
            // current state.
            listPlayers.ContextMenu = null;

            listPlayers.ContextMenu = new ContextMenu();

            MenuItem kk = new MenuItem();
            kk.AddHandler(MenuItem.ClickEvent,new RoutedEventHandler( MenuCopyName_Click));
            kk.Header = mainFrm.getString("World_Menu_CopyPlayerName");
            listPlayers.ContextMenu.Items.Add(kk);


            listPlayers.ContextMenu.Items.Add(new Separator());

            kk = new MenuItem(); 
            kk.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            kk.Header = mainFrm.getString("World_Menu_CopyPlayerID", "ID:");
            listPlayers.ContextMenu.Items.Add(kk);

            listPlayers.ContextMenu.Items.Add(new Separator());


            // new history point
            kk = new MenuItem(); 
            kk.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            kk.Header = mainFrm.getString("World_Menu_TakeHistoryPoint");
            listPlayers.ContextMenu.Items.Add(kk);

            listPlayers.ContextMenu.Items.Add(new Separator());


            kk = new MenuItem(); 
            kk.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            kk.Header = mainFrm.getString("World_Menu_AddToNewShortlist");
            listPlayers.ContextMenu.Items.Add(kk);

            kk = new MenuItem(); 
            kk.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            kk.Header = mainFrm.getString("World_Menu_AddToShortlist");
            listPlayers.ContextMenu.Items.Add(kk);

            // Each entry's Tag holds the stored shortlist key, which MenuPlayerAddToShortList
            // reads. The header shows the name read from it. Shortlists whose name reads back
            // empty get no entry, but the parent submenu is still added.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                MenuItem vsi;
                kk = new MenuItem();
                kk.Header = mainFrm.getString("World_Menu_AddToShortlists");
                listPlayers.ContextMenu.Items.Add(new Separator());

                foreach (string shortlistName in FMRTESettings.Config.Shortlists)
                {
                    string totalvalue=shortlists.readShortlistName(shortlistName);

                    if (totalvalue != string.Empty)
                    {

                    vsi = new MenuItem();
                    vsi.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));                    
                    vsi.Header = mainFrm.getString("World_Menu_AddToShortlist") + "..." + totalvalue;
                    vsi.Tag = shortlistName;


                    kk.Items.Add(vsi);
                    }
                }



                listPlayers.ContextMenu.Items.Add(kk);
            }



            // One submenu per category, one item per command. The item's Tag carries the command
            // name for Common.MenuPlayerApplyCommand.
            Dictionary<string, List<string>> gggg = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);

            if (gggg.Count > 0)
            {
                MenuItem action = new MenuItem();

                action.Header = mainFrm.getString("World_Menu_PlayerAction");
                

                foreach (string sname in gggg.Keys)
                {
                    List<string> commands = null;
                    if (gggg.TryGetValue(sname, out commands))
                    {
                        MenuItem item = new MenuItem();
                        item.Header = sname;
                        foreach (string command in commands)
                        {

                            MenuItem item1 = new MenuItem();
                            item1.Header = mainFrm.getString("World_Menu_Apply") + command;
                            item1.Tag = command;
                            item1.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            item.Items.Add(item1);

                        }
                        action.Items.Add(item);
                    }
                }

                listPlayers.ContextMenu.Items.Add(new Separator());
                listPlayers.ContextMenu.Items.Add(action);
            }
        }

        /// <summary>Menus the player apply command.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuPlayerApplyCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        /// <summary>Menus the player add to short list.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuPlayerAddToShortList(object sender, System.Windows.RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(listPlayers, e);
        }

        /// <summary>Menus the add to existing shortlist_ click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuAddToExistingShortlist_Click(object sender, System.Windows.RoutedEventArgs e)
        {


            FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(listPlayers);
        }

        /// <summary>Menus the new history point_ click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuNewHistoryPoint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // One history point per selected row. The status label is set once per row with the
            // same text. Every selected item must be a Player, or the cast in the loop throws.
            Player P = null;
            if (this.listPlayers.SelectedItems != null)
                foreach (Player P2 in this.listPlayers.SelectedItems)
                {
                    P = P2;
                    HistoryIO.SavePlayerHistory(P);
                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm mainFrm = (mainFrm)Application.Current.MainWindow;
                        mainFrm.statusLabel.Content = mainFrm.getString("History_HistoryPointRegistered");
                    }
                }

        }

        /// <summary>Menus the add to new shortlist_ click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuAddToNewShortlist_Click(object sender, System.Windows.RoutedEventArgs e)
        {


            FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(listPlayers);
        }

        /// <summary>Menus the copy name_ click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuCopyName_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses SelectedItem only, so with several rows selected just the first selected one is
            // copied.
            if (listPlayers.SelectedItem != null)
            {
                object o = listPlayers.SelectedItem;
                if (o is Player)
                {
                    Player g = (Player)o;

                    FMRTE_Framework.Converters.Common.setClipboardText(g.DisplayedName);


                } else if (o is Staff)
                {
                    Staff s = (Staff)o;

                    FMRTE_Framework.Converters.Common.setClipboardText(s.DisplayedName);

                }

            }

        } // Menu copy_ click

        /// <summary>Menus the copy ID_ click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuCopyID_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (listPlayers.SelectedItem != null)
            {
                object o = listPlayers.SelectedItem;
                if (o is Player)
                {
                    Player g = (Player)o;

                    // Appending string.Empty turns the numeric ID into its text.
                    FMRTE_Framework.Converters.Common.setClipboardText(g.ID + string.Empty);


                } else if (o is Staff)
                {
                    Staff s = (Staff)o;

                    FMRTE_Framework.Converters.Common.setClipboardText(s.ID + string.Empty);

                }
            }
        } // Menu copy_ click
        #endregion

        #region ListView Players



        /// <summary>Sorts the player.</summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="list">The list.</param>
        public void SortPlayer(string sortBy, ListSortDirection direction, ListView list)
        {
            // sortBy is a System.Linq.Dynamic ordering expression, with " DESC" appended for
            // descending. Each sort orders the previous ItemsSource query. Because LINQ ordering
            // is stable, rows that tie keep the order of the last sort. An unknown property name
            // lands in the catch and is shown to the user.
            try
            {
                if (sortBy.Equals("DisplayedTotalRating"))
                {
                    // The rating column is ordered by LastPlayingStats.Rating rather than by the
                    // value it displays.
                    sortBy = "LastPlayingStats.Rating";
                }
                else if (sortBy.Equals("TotalScoutHits"))
                {
                    // No sort is done, but the caller still switches the arrow and stores the
                    // direction.
                    return;
                }
                if (sortBy != string.Empty)
                {
                    if (direction == ListSortDirection.Ascending)
                    {
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy);
                    }
                    else
                    {
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy + " DESC");
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message + "\r\n" + E.Source);
            }
        }



        /// <summary>Gridview column header clicked handler.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void GridViewPlayerColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {

            // sender is assumed to be the ListView whose GridView raised the click.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = (sender as ListView).View as GridView;

            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    // The same header clicked again flips direction; any other header starts
                    // ascending. For example: Age gives ascending, Age again gives descending,
                    // then Name gives ascending.
                    if (headerClicked != _lastHeaderClicked)
                    {
                        // specific header has not been clicked yet, give new header Asc-sort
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

                    string header = string.Empty;

                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        // Columns are matched by header text, so two columns with the same text
                        // resolve to the first one's binding. Template-only columns are passed
                        // over here.
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString() && gridView.Columns[i].DisplayMemberBinding != null)
                        {
                            header = (gridView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    if (header == string.Empty)
                    {
                        // Reference comparison against the resource assigned in
                        // reloadPlayersColumns. Any other template-only column leaves the arrow
                        // and the stored state unchanged.
                        if (headerClicked.Column.CellTemplate == Application.Current.TryFindResource("GridScoutHitsProperty"))
                            header = "TotalScoutHits";
                        else return;
                    }
                    SortPlayer(header, direction, listPlayers);

                    // sets icon showing sorting direction
                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderArrowAscTemplate"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderArrowDescTemplate"] as DataTemplate;
                    }

                    // removes icon in previously clicked column
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // Save last clicked column to sort
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;


                }
            }
        }

       

        /// <summary> Gridview column header clicked handler.</summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {

            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = (sender as ListView).View as GridView;

            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    if (headerClicked != _lastHeaderClicked)
                    {
                        // specific header has not been clicked yet, give new header Asc-sort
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

                    string header = string.Empty;

                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        // Expects every column to have a DisplayMemberBinding. A template-only
                        // column makes the cast below yield null.
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            header = (gridView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    sortColumns(header, direction, sender);

                    // sets icon showing sorting direction
                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderArrowAscTemplate"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate = this.Resources["HeaderArrowDescTemplate"] as DataTemplate;
                    }

                    // removes icon in previously clicked column
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // Save last clicked column to sort
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;


                }
            }
        }

        /// <summary>
        /// Same ordering as SortPlayer, but without the rating and scout-hit mapping. Failures are
        /// written to the error log instead of being shown.
        /// </summary>
        private void sortColumns(string header, ListSortDirection direction, object sender)
        {

            try
            {
                ListView list = (ListView)sender;
                if (direction == ListSortDirection.Ascending)
                {
                    list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(header);
                }
                else
                {
                    list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(header + " DESC");
                }

            }
            catch (Exception EEE)
            {
                mainFrm.createErrorLog(EEE);
            }
        }

        #endregion


        private void btnSelectAllPlayers_Click(object sender, RoutedEventArgs e)
        {
            listPlayers.SelectAll();
        }


        private void btnUnSelectAllPlayers_Click(object sender, RoutedEventArgs e)
        {
            listPlayers.UnselectAll();
        }

        private void btnExportCSVPlayers_Click(object sender, RoutedEventArgs e)
        {
            int count = 0;
            count = listPlayers.SelectedItems.Count > 0 ? listPlayers.SelectedItems.Count : 0;




            if (count > 0)
            {
                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.ShowNewFolderButton = true;
                dlg.Description = mainFrm.getString("Search_Players_Export_CSV_Select_Folder", "Search_Players_Export_CSV_Select_Folder_Description");
                System.Windows.Forms.DialogResult Result = dlg.ShowDialog();
                if (Result == System.Windows.Forms.DialogResult.OK)
                {
                    IList selectedItems = listPlayers.SelectedItems;

                    // Copied into a new list before the modal progress window opens. Every
                    // selected item must be a Player, or the cast throws.
                    List<Player> ffff = selectedItems.Cast<Player>().ToList();

                    wndProgressBar _PBar1;

                    // Start message is info text + count + start text. For example, 12 selected
                    // rows put "12" between the two strings.
                    _PBar1 = new wndProgressBar(new PlayerCSVExporter(ffff, dlg.SelectedPath, mainFrm.getString("Search_Players_Export_CSV_Start_Info", "Search_Players_Export_CSV_Start_Info_Description") + string.Empty + count + mainFrm.getString("Search_Players_Export_CSV_Start", "Search_Players_Export_CSV_Start_Description")));
                    _PBar1.ShowDialog();
                }
            }
            else
                MessageBox.Show(mainFrm.getString("Search_Players_Export_CSV_Select_Players", "Search_Players_Export_CSV_Select_Players_Description"));
        }

        private void btnExportXMLPlayers_Click(object sender, RoutedEventArgs e)
        {
            int count = 0;
            count = listPlayers.SelectedItems.Count > 0 ? listPlayers.SelectedItems.Count : 0;




            if (count > 0)
            {
                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.ShowNewFolderButton = true;
                dlg.Description = mainFrm.getString("Search_Players_Export_XML_Select_Folder", "Search_Players_Export_CSV_Select_Folder_Description");
                System.Windows.Forms.DialogResult Result = dlg.ShowDialog();
                if (Result == System.Windows.Forms.DialogResult.OK)
                {
                    IList selectedItems = listPlayers.SelectedItems;

                    List<Player> ffff = selectedItems.Cast<Player>().ToList();

                    wndProgressBar _PBar1;

                    _PBar1 = new wndProgressBar(new PlayerXMLExporter(ffff, dlg.SelectedPath, mainFrm.getString("Search_Players_Export_CSV_Start_Info", "Search_Players_Export_CSV_Start_Info_Description") + string.Empty + count + mainFrm.getString("Search_Players_Export_XML_Start", "Search_Players_Export_XML_Start_Description")));
                    _PBar1.ShowDialog();
                }
            }
            else
                MessageBox.Show(mainFrm.getString("Search_Players_Export_CSV_Select_Players", "Search_Players_Export_CSV_Select_Players_Description"));
        }


    }
}
