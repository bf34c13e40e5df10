/*
 * Shows a WPF list of players taken from the game's retirement records and offers actions on them.
 * Each `load` call rebuilds the columns and the context menu, then fills `list1` from
 * `ObjectManager.Retirements`. Sorting on header clicks is handed to `Common`, and this page keeps
 * the last header and direction between clicks. Double-clicking opens the selected player in a tab
 * of the main window. The context menu copies a player's name or ID, saves a history point for
 * each selected player, or adds the selection to a new, existing or configured shortlist.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.Converters;
namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for retire_list.xaml
    /// </summary>
    internal partial class retire_list : basePage
    {
        /// <summary>
        /// The list bound to `list1`; a new one replaces it on every `load`.
        /// </summary>
        private List<Player> playersResult = null;
        /// <summary>
        /// The sort state is passed into `Common` on each header click and written back through
        /// `out` parameters, so the next click can compare against the previous one.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;
        public retire_list()
        {
            InitializeComponent();
            // Only clears the designer columns; the real columns are added by `loadColumns` when
            // `load` runs.
            this.gridView1.Columns.Clear();
        }

        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
                Common.GridViewColumnHeaderClickedHandler(sender, e, _lastHeaderClicked, _lastDirection, list1, out _lastHeaderClicked, out _lastDirection);
        }
        private void loadColumns()
        {
            // Clearing first stops repeated `load` calls from stacking duplicate columns. The
            // context menu is rebuilt here too, so its shortlist submenu matches the current
            // settings.
            this.gridView1.Columns.Clear();
            createPlayersContextMenu();

            GridViewColumn c = new GridViewColumn();
            c.Header = mainFrm.getString("FirstName");
            c.DisplayMemberBinding = new Binding("First");
            gridView1.Columns.Add(c);

            c = new GridViewColumn();
            c.Header = mainFrm.getString("SecondName");
            c.DisplayMemberBinding = new Binding("Second");
            gridView1.Columns.Add(c);

            c = new GridViewColumn();
            c.Header = mainFrm.getString("nationality");
            // A nested path; under normal WPF binding rules a null `Nationality` or `Club` leaves
            // the cell blank rather than failing.
            c.DisplayMemberBinding = new Binding("Nationality.FullName");
            gridView1.Columns.Add(c);

            c = new GridViewColumn();
            c.Header = mainFrm.getString("ClubName");
            c.DisplayMemberBinding = new Binding("Club.FullName");
            gridView1.Columns.Add(c);
            c = new GridViewColumn();
            c.Header = mainFrm.getString("date");
            Binding b1 = new Binding("Date");
            // A fixed day/month/year pattern is used whatever the current culture.
            b1.StringFormat = "dd/MM/yyyy";
            c.DisplayMemberBinding = b1;
            gridView1.Columns.Add(c);
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        public override void load(int val)
        {
            playersResult = null;
            // The old source is detached before the new list is built and bound at the end.
            this.list1.ItemsSource = null;
            playersResult = new List<Player>();

            loadColumns();
            int ai = 0;
            // The counter is raised before the check and counts records with no player too. The
            // loop breaks once it passes 100: on the 101st record `ai` becomes 101, that record is
            // still added if it has a player, and the loop stops. So at most 101 records are
            // looked at, and fewer than 101 players appear if any have a null `Player`.
            foreach (Retire r in ObjectManager.Retirements)
            {
                ai++;
                if (r.Player != null)
                {
                    playersResult.Add(r.Player);
                }
                if (ai > 100)
                {
                    break;
                }
            }
            this.list1.ItemsSource = playersResult;
        }

        private void list1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        private void list1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The window must be a `mainFrm` and the selection a `Player`; the item that is opened
            // is read from the sending `ListView`.
            if (Application.Current.MainWindow is mainFrm && list1.SelectedItem is Player)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
            }
        }

        private void createPlayersContextMenu()
        {
            // The whole menu is replaced on each call, so handlers from earlier loads are not
            // kept.
            list1.ContextMenu = null;
            list1.ContextMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            menuItem.Header = mainFrm.getString("copyNameToClipboard");
            list1.ContextMenu.Items.Add(menuItem);
            list1.ContextMenu.Items.Add(new Separator());
            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            menuItem.Header = mainFrm.getString("copyText", "ID");
            list1.ContextMenu.Items.Add(menuItem);
            list1.ContextMenu.Items.Add(new Separator());
            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            menuItem.Header = mainFrm.getString("historyMenu");
            list1.ContextMenu.Items.Add(menuItem);
            list1.ContextMenu.Items.Add(new Separator());
            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            menuItem.Header = mainFrm.getString("addToNewShortlist");
            list1.ContextMenu.Items.Add(menuItem);
            menuItem = new MenuItem();
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            menuItem.Header = mainFrm.getString("addToExistingShortlist");
            list1.ContextMenu.Items.Add(menuItem);
            // The submenu appears only when the settings hold at least one shortlist. Entries
            // whose read name is empty get no item.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                menuItem = new MenuItem();
                menuItem.Header = mainFrm.getString("AddPlayersToShortlistTitle");
                list1.ContextMenu.Items.Add(new Separator());
                foreach (string slname in FMRTESettings.Config.Shortlists)
                {
                    string lname = shortlists.readShortlistName(slname);
                    if (lname != string.Empty)
                    {
                        MenuItem toclick = new MenuItem();
                        toclick.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        toclick.Header = mainFrm.getString("AddPlayersToShortlistBTN") + " \"" + lname + "\"";
                        // The item's `Tag` holds the configured entry, not the display name read
                        // from it.
                        toclick.Tag = slname;
                        menuItem.Items.Add(toclick);
                    }
                }
                list1.ContextMenu.Items.Add(menuItem);
            }
        }

        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            Player player = null;
            if (list1.SelectedItems != null)
            {

                // Walks the enumerator by hand and disposes it in `finally` if it is
                // `IDisposable`, which gives the same cleanup as a `foreach`.
                System.Collections.IEnumerator enu = list1.SelectedItems.GetEnumerator();
                try
                {
                    while (enu.MoveNext())
                    {
                        // The cast expects every selected item to be a `Player`, which holds for
                        // the lists built by `load`. The status label is set again for each
                        // player, so after several players it still shows one message.
                        player = (Player)enu.Current;
                        HistoryIO.SavePlayerHistory(player);
                        if (Application.Current.MainWindow is mainFrm)
                        {
                            mainFrm frm = (mainFrm)Application.Current.MainWindow;
                            frm.statusLabel.Content = mainFrm.getString("createdHistoryPoint");
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enu as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            string res = Common.MenuPlayerAddToShortList(this.list1, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            string res = Common.MenuAddToExistingShortlist_Click(this.list1);
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            string res = Common.MenuAddToNewShortlist_Click(this.list1);
        }

        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            // Copy actions act only on `SelectedItem`, which is the first selected item, whereas
            // the history action goes through every selected item.
            if (list1.SelectedItem != null)
            {
                Player player = (Player)list1.SelectedItem;
                Common.setClipboardText(player.DisplayedName);
            }
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Player player = (Player)list1.SelectedItem;
                // Joining with an empty string turns the numeric ID into text for the clipboard.
                Common.setClipboardText("" + player.ID);
            }
        }
    }
}
