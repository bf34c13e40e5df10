/*
 * Shows the players of a shortlist file in a sortable grid and manages those files: the button
 * menu creates, opens, saves and forgets lists, and the grid's context menu copies data, records
 * history points, adds players to lists and applies registered commands. A list is loaded by
 * viewShortList or a menu handler through loadShortlist, which reads the player UIDs from the
 * binary file and matches them against ObjectManager.Players. reloadPlayersColumns then rebuilds
 * the columns from FMRTESettings.Config.SearchPlayersColumns and binds the grid to playersResult.
 * The static helpers write one binary layout for new and updated lists and record each written
 * path in FMRTESettings.Config.Shortlists and LastShortlist, which both context menus read to
 * offer recent shortlists. Column sorting keeps the last clicked header and direction in instance
 * fields, so a repeated click toggles the order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using FMRTE_Framework.Settings;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_Framework;
using WelnoRia.UserControls;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Logica di interazione per shortlists.xaml
    /// </summary>
    public partial class shortlists : UserControl
    {
        /// <summary>
        /// Signature of the handlers behind EventOnItemPressed; the pair comes from the key and
        /// value that a searchListBoxItem holds for its name or club label.
        /// </summary>
        public delegate void ItemPressedDelegate(KeyValuePair<int, char> item);
        public delegate void NewItemAddedDelegate();
        #region Variables

        /// <summary>
        /// Path of the shortlist last shown through viewShortList; it starts empty, so the first
        /// viewShortList call with any non-empty path always loads it.
        /// </summary>
        private string currentShortList = "";
        /// <summary>
        /// Players of the loaded shortlist and the ItemsSource of listPlayers; null means no list
        /// is loaded, which viewShortList uses to collapse the Players panel.
        /// </summary>
        private List<Player> playersResult;

        /// <summary>
        /// Sort state shared by the header click handlers: a click on this same header again flips
        /// _lastDirection instead of restarting at ascending.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked = null;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Backing delegate for EventOnItemPressed; the add and remove accessors combine into it,
        /// and clearEvents drops every subscriber at once by setting it to null.
        /// </summary>
        private ItemPressedDelegate io = null;
        #endregion

        #region Events
        public event ItemPressedDelegate EventOnItemPressed
        {
            add { io += value; }
            remove { io -= value; }
        }
        #endregion

        public shortlists()
        {
            InitializeComponent();

            // The context menu is built even when no game is loaded; its recent-shortlist entries
            // come only from the paths saved in settings.
            io = null;
            loadContextMenu();
            // Columns and menus are built only when game data is loaded and a last shortlist is
            // set; playersResult is not loaded here, so the grid binds to whatever the field holds
            // at this point.
            if (ObjectManager.DataLoaded == Offsets.GameLoadedStatus.Loaded)
            {
                if (FMRTESettings.Config.LastShortlist != null && FMRTESettings.Config.LastShortlist != "")
                {
                    reloadPlayersColumns();
                }
            }
            else
            {
                playersResult = null;
            }
        }

        public void reloadPlayersColumns()
        {
            // The header and the player context menu are rebuilt on every call, so any change to
            // the settings' shortlist list shows up after a reload.
            showShortlistName();
            createPlayersContextMenu();

            // Columns are removed and recreated rather than updated, so a changed column list in
            // settings takes effect on the next call.
            gridPlayers.Columns.Clear();
            // An empty or missing column list is replaced by a default set and saved at once, so
            // later calls and sessions find the same columns.
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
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
                foreach (string field in FMRTESettings.Config.SearchPlayersColumns)
                {
                    if (field != null && field != "")
                    {
                        GridViewColumn c = new GridViewColumn();
                        // Header lookup key from the field path: "Contract.Club" becomes
                        // /MainWindow/Attributes/Contract/Club/@Name, a field with underscores has
                        // them turned into slashes (with the extra true argument), and a plain
                        // field such as "Age" becomes /MainWindow/Attributes/Player/Age/@Name.
                        if (field.Contains('.'))
                            c.Header = mainFrm.getString("/MainWindow/Attributes/" + field.Replace('.', '/') + "/@Name");
                        else if (field.Contains('_'))
                            c.Header = mainFrm.getString("/MainWindow/Attributes/" + field.Replace('_', '/') + "/@Name", true);
                        else
                            c.Header = mainFrm.getString("/MainWindow/Attributes/Player/" + field + "/@Name");

                        // Money columns get the current currency symbol in brackets after the
                        // header text, for example a header "Value" followed by "(" + symbol +
                        // ")".
                        if (field.Contains("Value") || field.Contains("Fee"))
                        {
                            c.Header += "(" + Common.GetCurrentCurrencySymb() + ")";
                            c.DisplayMemberBinding = new Binding(field);
                        }

                        // Club shows the club's Name, the Information column uses the
                        // CellTemplate_PlayerInf template from application resources, and the
                        // others bind the field path directly; OneTime bindings mean cells do not
                        // follow later changes to a player until the grid is rebuilt.
                        if (field == "Contract.Club")
                            c.DisplayMemberBinding = new Binding(field + ".Name") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        else if (field.Equals("Information"))
                        {
                            c.CellTemplate = Application.Current.TryFindResource("CellTemplate_PlayerInf") as DataTemplate;
                        }
                        else
                            c.DisplayMemberBinding = new Binding(field) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };

                        gridPlayers.Columns.Add(c);
                    }
                }
            }
            // The grid shows the list object itself, so the rows reflect playersResult as it is at
            // this moment.
            listPlayers.ItemsSource = playersResult;
        }

        public void viewShortList(string f)
        {
            // The comparison ignores case, so the same path typed in another case does not reload;
            // when the path differs, the list is loaded before columns are rebuilt so the header
            // can show its player count.
            if (!currentShortList.Equals(f, StringComparison.InvariantCultureIgnoreCase))
            {
                playersResult = loadShortlist(f);
                reloadPlayersColumns();
                currentShortList = f;
            }

            // The Players panel is hidden when loading failed, because loadShortlist returns null
            // on any error.
            if (playersResult != null) Players.Visibility = System.Windows.Visibility.Visible;
            else Players.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region ContextMenu

        public void loadContextMenu()
        {
            // The player context menu is rebuilt together with the button menu so both reflect the
            // same recent-shortlist list.
            createPlayersContextMenu();
            btnLoad.ContextMenu = null;
            btnLoad.ContextMenu = new ContextMenu();

            MenuItem newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/NewShortlist/@Name");
            btnLoad.ContextMenu.Items.Add(newItem);

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuLoadFromFileShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/LoadShortlist/@Name");
            btnLoad.ContextMenu.Items.Add(newItem);

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSaveShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/SaveAsShortlist/@Name");
            btnLoad.ContextMenu.Items.Add(newItem);

            btnLoad.ContextMenu.Items.Add(new Separator());

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuClearListShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/ClearList/@Name");
            btnLoad.ContextMenu.Items.Add(newItem);

            // Every saved path whose name can be read gets an entry tagged with its path;
            // readShortlistName returns "" for a missing or unreadable file, and such entries are
            // left out.
            if (FMRTESettings.Config.Shortlists != null)
            {
                if(FMRTESettings.Config.Shortlists.Count > 0)
                    btnLoad.ContextMenu.Items.Add(new Separator());
                
                foreach (string a in FMRTESettings.Config.Shortlists)
                {
                    string name = readShortlistName(a);
                    if (name != "")
                    {
                        newItem = new MenuItem();
                        newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuLoadShortlist_Click));
                        newItem.Header = name;
                        newItem.Tag = a;
                        btnLoad.ContextMenu.Items.Add(newItem);
                    }
                }
            }
        }

        private void showShortlistName()
        {
            // Header format is "<title> - <list name> (<count> <label>)"; for a list of 12 players
            // the count part reads "(12 " followed by the localized label. Nothing changes when no
            // list is loaded or no last shortlist is recorded.
            if (FMRTESettings.Config.LastShortlist != null && FMRTESettings.Config.LastShortlist != "" && playersResult != null)
            {
                Players.Header = mainFrm.getString("/MainWindow/Shortlists/@Name") + " - " + readShortlistName(FMRTESettings.Config.LastShortlist) + " (" + playersResult.Count + " " + mainFrm.getString("/MainWindow/Shortlists/TotalPlayers/@Name") + ")";
            }
        }

        #region Event
        private void MenuNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog d = new Microsoft.Win32.SaveFileDialog();
            d.FileName = "";
            d.DefaultExt = ".slf";
            d.Filter = mainFrm.getString("/MainWindow/Shortlists/FilesDialogFileType/@Name") + " (.slf)|*.slf";

            bool? result = d.ShowDialog();
            if (result == true)
            {
                // The list name is the chosen file name with ".slf" removed, so "Targets.slf" is
                // stored as "Targets"; createShortlist also records the path as LastShortlist
                // before viewShortList loads the new, empty list.
                createShortlist(d.FileName, d.SafeFileName.Replace(".slf", ""));
                string filename = d.FileName;
                viewShortList(filename);
            }
        }

        /// <summary>
        /// Records a shortlist path in settings once, marks it as the last used list and rebuilds
        /// the main window's shortlist menu. It does not call Save, so the settings persist only
        /// when a caller or later action saves them; failures are written to the error log instead
        /// of being thrown.
        /// </summary>
        public static void addShortlistToSettings(string filename)
        {
            try
            {
                if (FMRTESettings.Config.Shortlists == null)
                    FMRTESettings.Config.Shortlists = new List<string>();
                if (!FMRTESettings.Config.Shortlists.Contains(filename))
                    FMRTESettings.Config.Shortlists.Add(filename);

                FMRTESettings.Config.LastShortlist = filename;

                if (Application.Current.MainWindow is mainFrm)
                {
                    mainFrm m = (mainFrm)Application.Current.MainWindow;
                    m.createShortlistsMenu();
                }
            }
            catch (System.Exception exc)
            {
                mainFrm.createErrorLog(exc, "shortlists.addShortlistToSettings()");
            }
        }

        private void MenuSaveShortlist_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog d = new Microsoft.Win32.SaveFileDialog();
            d.FileName = "";
            d.DefaultExt = ".slf";
            d.Filter = mainFrm.getString("/MainWindow/Shortlists/FilesDialogFileType/@Name") + " (.slf)|*.slf";

            bool? result = d.ShowDialog();
            if (result == true)
            {
                // Writes the players currently shown under the chosen file and name; the grid is
                // not reloaded, since its content is unchanged.
                saveShortlist(d.FileName, d.SafeFileName.Replace(".slf", ""), playersResult);
                string filename = d.FileName;
            }
        }

        private void MenuClearListShortlist_Click(object sender, RoutedEventArgs e)
        {
            // Forgets every recorded shortlist path and saves the settings at once; the files
            // themselves are not touched, and the player context menu keeps its old entries until
            // it is rebuilt.
            if (FMRTESettings.Config.Shortlists != null)
                FMRTESettings.Config.Shortlists.Clear();

            FMRTESettings.Config.Shortlists = null;
            FMRTESettings.Config.Save();
            loadContextMenu();
        }

        private void MenuLoadFromFileShortlist_Click(object sender, RoutedEventArgs e)
        {
            string filename = "";
            Microsoft.Win32.OpenFileDialog d = new Microsoft.Win32.OpenFileDialog();
            d.FileName = "";
            d.DefaultExt = ".slf";
            d.Filter = mainFrm.getString("/MainWindow/Shortlists/FilesDialogFileType/@Name") + " (.slf)|*.slf";

            // Show open file dialog box
            bool? result = d.ShowDialog();
            if (result == true)
            {
                filename = d.FileName;
                // The chosen file is loaded, recorded in settings, saved and added to the button
                // menu.
                playersResult = loadShortlist(filename);
                if (FMRTESettings.Config.Shortlists == null)
                    FMRTESettings.Config.Shortlists = new List<string>();
                if (!FMRTESettings.Config.Shortlists.Contains(filename))
                    FMRTESettings.Config.Shortlists.Add(filename);

                FMRTESettings.Config.LastShortlist = filename;
                FMRTESettings.Config.Save();
                loadContextMenu();
            }

            // Runs even when the dialog is cancelled, in which case the grid is simply rebuilt
            // with the list already shown.
            reloadPlayersColumns();
        }

        private void MenuLoadShortlist_Click(object sender, RoutedEventArgs e)
        {
            // The menu entry's Tag holds the file path. currentShortList is not updated here, so
            // viewShortList still compares against the path it loaded itself.
            FMRTESettings.Config.LastShortlist = (string)((MenuItem)e.Source).Tag;
            playersResult = loadShortlist((string)((MenuItem)e.Source).Tag);
            reloadPlayersColumns();
        }
        #endregion

        public void clearEvents()
        {
            // Removes all item-pressed subscribers and detaches the grid from its list;
            // ItemsSource is cleared before Items.Clear because Items cannot be cleared directly
            // while a source is bound.
            io = null;
            playersResult = null;
            listPlayers.ItemsSource = null;
            listPlayers.Items.Clear();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The item opened is the one selected in the sending ListView; nothing happens when no
            // row is selected or when the main window is not a mainFrm.
            mainFrm main = Application.Current.TryFindResource("mainFrm") as mainFrm;

            if (Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
            {
                mainFrm ma = (mainFrm)Application.Current.MainWindow;
                ma.genericAddTabItem((sender as ListView).SelectedItem, false);
            }
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            if (btnLoad.ContextMenu != null)
            {
                // The menu is placed relative to this whole control, not to the button, and opened
                // by code on a normal click.
                btnLoad.ContextMenu.PlacementTarget = this;
                btnLoad.ContextMenu.IsOpen = true;
            }
        }

        private void createPlayersContextMenu()
        {
            // A new menu replaces the old one on each call, so entries never pile up when columns
            // are reloaded.
            listPlayers.ContextMenu = null;
            listPlayers.ContextMenu = new ContextMenu();
            
            MenuItem newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            listPlayers.ContextMenu.Items.Add(newItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Menus/CopyIDToClipBoard/@Name", "Copy Unique ID to Clipboard");
            listPlayers.ContextMenu.Items.Add(newItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            newItem.Header = mainFrm.getString("/MainWindow/HistoryPoints/NewHistoryPoint/@Name");
            listPlayers.ContextMenu.Items.Add(newItem);

            listPlayers.ContextMenu.Items.Add(new Separator());

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/AddToNew/@Name");
            listPlayers.ContextMenu.Items.Add(newItem);

            newItem = new MenuItem();
            newItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            newItem.Header = mainFrm.getString("/MainWindow/Shortlists/AddToExisting/@Name");
            listPlayers.ContextMenu.Items.Add(newItem);

            MenuItem shortlists;

            // The recent-shortlist submenu appears only when settings hold at least one path; each
            // entry's Tag is the file path that MenuPlayerAddToShortList receives.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                shortlists = new MenuItem();
                shortlists.Header = mainFrm.getString("/MainWindow/Shortlists/RecentlyUsed/@Name");
                listPlayers.ContextMenu.Items.Add(new Separator());

                MenuItem newSubItem;
                foreach (string s in FMRTESettings.Config.Shortlists)
                {
                    string name = readShortlistName(s);
                    if (name != "")
                    {
                        newSubItem = new MenuItem();
                        newSubItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        newSubItem.Header = mainFrm.getString("/MainWindow/Shortlists/AddTo/@Name") + " " + name;
                        newSubItem.Tag = s;
                        shortlists.Items.Add(newSubItem);
                    }
                }
                listPlayers.ContextMenu.Items.Add(shortlists);
            }
            // Commands registered for player targets, grouped by category name; each category
            // becomes a submenu, and each command entry carries the command name in its Tag for
            // MenuPlayerApplyCommand.
            Dictionary<string, List<string>> commands = ActionsCenter.ActionManager.listRegisteredCommandsWithCategory(ActionsCenter.DestinationType.Player);

            if (commands.Count > 0)
            {
                shortlists = new MenuItem();
                shortlists.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                foreach (string k in commands.Keys)
                {
                    List<string> value = null;
                    if (commands.TryGetValue(k, out value))
                    {
                        MenuItem newCategoryPreset = new MenuItem();
                        newCategoryPreset.Header = k;

                        foreach (string v in value)
                        {
                            MenuItem newSubItem = new MenuItem();
                            newSubItem.Header = mainFrm.getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + v;
                            newSubItem.Tag = v;
                            newSubItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));

                            newCategoryPreset.Items.Add(newSubItem);
                        }

                        shortlists.Items.Add(newCategoryPreset);
                    }
                }

                listPlayers.ContextMenu.Items.Add(new Separator());
                listPlayers.ContextMenu.Items.Add(shortlists);
            }
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        /// <summary>
        /// Saves a history point for each selected player; the status label is set again for each
        /// player, ending with the same message.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                mainFrm main;

                foreach (Player p in listPlayers.SelectedItems)
                {
                    FMRTE_Framework.FileIO.HistoryIO.SavePlayerHistory(p);

                    if (Application.Current.MainWindow is mainFrm)
                    {
                        main = (mainFrm)Application.Current.MainWindow;
                        main.statusLabel.Content = mainFrm.getString("/MainWindow/HistoryPoints/SaveMessage/@Name");
                    }
                }
            }
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            Common.MenuPlayerAddToShortList(listPlayers, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            Common.MenuAddToExistingShortlist_Click(listPlayers);
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            Common.MenuAddToNewShortlist_Click(listPlayers);
        }

        /// <summary>
        /// Each selected player is removed from the list in memory and the file is rewritten under
        /// its current name; the list is then read back from the file, so the grid shows exactly
        /// what was saved.
        /// </summary>
        private void MenuRemoveFromShortList_Click(object sender, RoutedEventArgs e)
        {
            foreach (Player p in listPlayers.SelectedItems)
            {
                playersResult.Remove(p);
                string name = readShortlistName(FMRTESettings.Config.LastShortlist);
                saveShortlist(FMRTESettings.Config.LastShortlist, name, playersResult);
            }

            playersResult = loadShortlist(FMRTESettings.Config.LastShortlist);
            reloadPlayersColumns();
        }

        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Player p = (Player)listPlayers.SelectedItem;

                // Only the single SelectedItem is copied, even when several rows are selected.
                Common.setClipboardText(p.DisplayedName);
            }
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Player p = (Player)listPlayers.SelectedItem;

                Common.setClipboardText("" + p.UID);
            }
        }

        #region static functions

        /// <summary>
        /// Adds one player by loading the whole file, appending and rewriting it; a player already
        /// present ends up twice in the file but once after loading, since loadShortlist collects
        /// UIDs in a set.
        /// </summary>
        public static void addPlayerToShortList(string path, Player p)
        {
            List<Player> playersResult = loadShortlist(path);
            playersResult.Add(p);
            saveShortlist(path, readShortlistName(path), playersResult);
        }

        /// <summary>
        /// Same load-append-rewrite step as addPlayerToShortList, but the file is written once for
        /// the whole batch.
        /// </summary>
        public static void addPlayersToShortList(string path, List<Player> list)
        {
            List<Player> playersResult = loadShortlist(path);

            foreach (Player p in list)
                playersResult.Add(p);

            saveShortlist(path, readShortlistName(path), playersResult);
        }

        /// <summary>
        /// Reads a shortlist file and returns the loaded players whose UID appears in it. The
        /// layout read is: a 14-byte header, a 4-byte name length in characters, the name in
        /// UTF-16, 2 bytes skipped, a 4-byte player count and then 4 bytes per UID. Any error shows
        /// a message box and returns null.
        /// </summary>
        public static List<Player> loadShortlist(string path)
        {
            FileStream fs = null;
            try
            {
                List<Player> p = new List<Player>();

                fs = new FileStream(path, FileMode.Open, FileAccess.Read);

                byte[] intro = new byte[] { 0x02, 0x01, 0x66, 0x6c, 0x73, 0x2e, 0x01, 0x00, 0x00, 0x01, 0xc0, 0xd6, 0x64, 0x00 };
                byte[] reading = new byte[intro.Length];

                // The header is read only to move the stream past it; the bytes in reading are not
                // used afterwards.
                fs.Read(reading, 0, intro.Length);

                int availableBytes = 0;

                string str = "";

                byte[] bytes = new byte[4];

                fs.Read(bytes, 0, 4);
                availableBytes = BitConverter.ToInt32(bytes, 0);

                // The length counts characters of two bytes each, so a stored length of 5 means 10
                // bytes of name follow.
                bytes = new byte[availableBytes * 2];

                fs.Read(bytes, 0, availableBytes * 2);

                str = Encoding.Unicode.GetString(bytes);

                // Skips the two bytes written between the name and the player count.
                fs.Seek(2, SeekOrigin.Current);
                
                int playersToRead = 0;
                bytes = new byte[4];

                fs.Read(bytes, 0, 4);

                playersToRead = BitConverter.ToInt32(bytes, 0);
                byte[] tmpBytePlayers;
                HashSet<int> UIDPlayers = new HashSet<int>();

                // A count of 3 reads 12 bytes, one 4-byte UID per player.
                tmpBytePlayers = new byte[playersToRead * 4];

                fs.Read(tmpBytePlayers, 0, playersToRead * 4);
                // The stream is closed before matching, so the file is free while the player list
                // is scanned.
                fs.Close();
                fs.Dispose();

                // Each UID goes into a set, so repeated UIDs in the file collapse to one.
                for (int i = 0; i < tmpBytePlayers.Length; i += 4)
                {
                    int tmp = 0;
                    tmp = ProcessManager.ReadInt32(tmpBytePlayers, i);
                    UIDPlayers.Add(tmp);
                }

                // Players are matched by scanning the loaded player list, so the result follows
                // ObjectManager.Players order, not file order, and UIDs with no loaded player are
                // dropped.
                for (int i = 0; i < ObjectManager.Players.Count; i++)
                {
                    Player pTmp = ObjectManager.Players[i];

                    int id = (int)pTmp.UID;

                    if (UIDPlayers.Contains(id))
                        p.Add(pTmp);

                }

                return p;
            }
            catch (Exception e)
            {
                if (fs != null) fs.Dispose();
                System.Windows.MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes a shortlist file: fixed header bytes, Global.CurrentSaveGame, name length and
        /// UTF-16 name, two zero bytes, player count, one 4-byte UID per player, and a final int 0
        /// (four zero bytes through BinaryWriter.Write(int)). On success the path is recorded via
        /// addShortlistToSettings; on any error a message box is shown and false returned.
        /// </summary>
        public static bool saveShortlist(string path, string name, List<Player> list)
        {
            try
            {
                // OpenOrCreate opens an existing file in place and writes from its start.
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter w = new BinaryWriter(fs))
                    {
                        byte[] intro = new byte[] { 0x02, 0x01, 0x66, 0x6c, 0x73, 0x2e, 0x01, 0x00, 0x00, 0x01 };
                        w.Write(intro);
                        w.Write(Global.CurrentSaveGame);
                        // Name length is stored as a character count in four little-endian bytes,
                        // matching the char-count read in loadShortlist.
                        w.Write(shortlists.FromIntToHex(name.Length));
                        w.Write(shortlists.FromStringToHex(name));
                        w.Write(new byte[] { 0x00, 0x00 });
                        w.Write(shortlists.FromIntToHex(list.Count));
                        foreach (Player p in list)
                        {
                            w.Write(shortlists.FromIntToHex(p.UID));
                        }
                        w.Write(0x00);
                    }
                }

                addShortlistToSettings(path);

                return true;
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates a shortlist file with the same layout as saveShortlist but a player count of
        /// zero, then records its path in settings; errors show a message box and return false.
        /// </summary>
        public static bool createShortlist(string path, string name)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter w = new BinaryWriter(fs))
                    {
                        byte[] intro = new byte[] { 0x02, 0x01, 0x66, 0x6c, 0x73, 0x2e, 0x01, 0x00, 0x00, 0x01 };
                        w.Write(intro);
                        w.Write(Global.CurrentSaveGame);
                        w.Write(shortlists.FromIntToHex(name.Length));
                        w.Write(shortlists.FromStringToHex(name));
                        w.Write(new byte[] { 0x00, 0x00 });
                        w.Write(shortlists.FromIntToHex(0));
                        w.Write(0x00);
                    }
                }
                addShortlistToSettings(path);
                return true;
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
                return false;
            }
        }


        /// <summary>
        /// Splits a value into four bytes, lowest first; 0x12345678 becomes 78 56 34 12.
        /// </summary>
        private static byte[] FromIntToHex(UInt32 value)
        {
            return new byte[] { ((byte)(value & 0xFF)), ((byte)((value & 0xFF00) >> 8)), ((byte)((value & 0xFF0000) >> 16)), ((byte)((value & 0xFF000000) >> 24)) };
        }

        /// <summary>
        /// Signed overload with the same byte order; 300 becomes 2C 01 00 00, and a negative value
        /// keeps its two's-complement bytes.
        /// </summary>
        private static byte[] FromIntToHex(int value)
        {
            return new byte[] { ((byte)(value & 0xFF)), ((byte)((value & 0xFF00) >> 8)), ((byte)((value & 0xFF0000) >> 16)), ((byte)((value & 0xFF000000) >> 24)) };
        }

        /// <summary>
        /// Each char contributes its low byte followed by its high byte, matching the Encoding.Unicode
        /// decode on read. Example: "AB" becomes 41 00 42 00.
        /// </summary>
        private static byte[] FromStringToHex(string value)
        {
            List<byte> bytes = new List<byte>();

            foreach (char c in value.ToCharArray())
            {
                bytes.Add((byte)c);
                bytes.Add((byte)(c >> 8));
            }

            return bytes.ToArray();
        }


        /// <summary>
        /// Reads only the list name, using the same header, length and UTF-16 steps as
        /// loadShortlist; a missing file or any read error yields "", which the menu builders treat
        /// as "leave this entry out".
        /// </summary>
        public static string readShortlistName(string path)
        {
            FileStream fs = null;
            try
            {
                if (File.Exists(path))
                {
                    fs = new FileStream(path, FileMode.Open, FileAccess.Read);

                    byte[] intro = new byte[] { 0x02, 0x01, 0x66, 0x6c, 0x73, 0x2e, 0x01, 0x00, 0x00, 0x01, 0xc0, 0xd6, 0x64, 0x00 };
                    byte[] reading = new byte[intro.Length];

                    fs.Read(reading, 0, intro.Length);

                    int availableBytes = 0;

                    string str = "";

                    byte[] bytes = new byte[4];
                    fs.Read(bytes, 0, 4);
                    availableBytes = BitConverter.ToInt32(bytes, 0);

                    bytes = new byte[availableBytes * 2];

                    fs.Read(bytes, 0, availableBytes * 2);

                    str = Encoding.Unicode.GetString(bytes);

                    fs.Close();
                    fs.Dispose();

                    return str;
                }
                return "";
            }
            catch (Exception e)
            {
                if (fs != null) fs.Dispose();
                return "";
            }
        }

        /// <summary>
        /// Sort handler that passes the chosen column to Common.SortPlayer. A click on a new header
        /// sorts ascending, a repeat click on the same header flips the direction, and clicks on
        /// the padding header are ignored.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler2(object sender, RoutedEventArgs e)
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

                    // The clicked column is found by comparing header text, so with two equal
                    // headers the first match supplies the binding path used as the sort key.
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            header = (gridView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

                    Common.SortPlayer(header, direction, (sender as ListView));

                    if (direction == ListSortDirection.Ascending)
                    {
                        // The arrow templates come from this control's resources; the previous
                        // header's arrow is removed when another header is clicked.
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


                    // Stored only after sorting, so the next click on this header is compared
                    // against the direction just applied.
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Same header logic as GridViewColumnHeaderClickedHandler2, but sorting goes through
        /// sortColumns in this class.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler_old(object sender, RoutedEventArgs e)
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

                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            header = (gridView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                            break;
                        }
                    }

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

        /// <summary>
        /// Lets Common handle the click and write the new header and direction back into the fields
        /// through the out parameters, keeping the toggle state here.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            Common.GridViewColumnHeaderClickedHandler(sender, e, _lastHeaderClicked, _lastDirection, sender as ListView, out _lastHeaderClicked, out _lastDirection);
        }

        /// <summary>
        /// Sorts by a dynamic LINQ key string, for example "Age" or "Age DESC", and replaces
        /// ItemsSource with the ordered query; a bad key is written to the error log instead of
        /// being thrown.
        /// </summary>
        private void sortColumns(String header, ListSortDirection direction, object sender)
        {
            try
            {
                ListView v = (ListView)sender;
                if (direction == ListSortDirection.Ascending)
                    v.ItemsSource = v.ItemsSource.AsQueryable().OrderBy(header);
                else
                    v.ItemsSource = v.ItemsSource.AsQueryable().OrderBy(header + " DESC");
            }
            catch (Exception er)
            {
                 mainFrm.createErrorLog(er);
            }
        }

        private void lblText2_Click(object sender, RoutedEventArgs e)
        {
            // Walks from the clicked button to its Grid and then to the enclosing
            // searchListBoxItem, so the button must sit directly in a Grid inside that item.
            searchListBoxItem item = (searchListBoxItem)((Grid)((Button)sender).Parent).Parent;
            if (io != null) io(new KeyValuePair<int, char>(item.indexLblName.Key, item.indexLblName.Value));
        }
        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)((Grid)((Button)sender).Parent).Parent;
            // Raises the item-pressed event with the club label's key and value instead of the
            // name label's.
            if (io != null) io(new KeyValuePair<int, char>(item.indexLblClub.Key, item.indexLblClub.Value));
        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if(Application.Current.MainWindow is mainFrm)
            {
                // Opens a tab for each Player row only when the list has fewer than 50 rows: 49
                // rows open 49 tabs, while 50 or more throw an FMRTE_Exception and open none.
                if (listPlayers.Items.Count < 50)
                {
                    for (int i = 0; i < listPlayers.Items.Count; i++)
                    {
                        if(listPlayers.Items[i] is Player)
                        {
                            ((mainFrm)Application.Current.MainWindow).genericAddTabItem(listPlayers.Items[i], false);
                        }
                    }
                }
                else
                {
                    throw new FMRTE_Exception("Too many players", Exception_Type.ERROR);
                }
            }
        }
        #endregion
    }
}
