/*
 * Shows the players of a binary shortlist file in a list view and lets the user create, open,
 * save, clear and extend shortlists through two context menus. A shortlist file holds a fixed byte
 * prefix, the save-game value, a length-prefixed UTF-16 name, two bytes, a count, and that many
 * 32-bit player IDs. The load methods read the IDs and keep the players in ObjectManager.Players
 * whose ID matches. As an IProgressOperation, viewShortList records the target path and shows a
 * wndProgressBar modally; Start then loads on a BackgroundWorker, and its completion rebuilds the
 * grid. Known shortlist paths and the last one opened live in FMRTESettings.Config and feed both
 * menus.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Settings;
using GarsaNia;
using FMRTE_Framework;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Core;
using FMRTE_GUI.Core.Exporters;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for shortlists.xaml
    /// </summary>
    internal partial class shortlists : UserControl, IProgressOperation
    {
        /// <summary>
        /// Handler signature for a click on a name or club label; the pair comes from the clicked
        /// searchListBoxItem's indexLblName or indexLblClub.
        /// </summary>
        public delegate void ItemPressedDelegate(KeyValuePair<int, char> item);
        public delegate void NewItemAddedDelegate();

        /// <summary>
        /// Players of the shortlist now shown; reloadPlayersColumns binds it as
        /// listPlayers.ItemsSource. It is null before any load and after a failed load, which
        /// collapses the Players panel.
        /// </summary>
        List<Player> playersResult;
        /// <summary>
        /// Backing fields for the IProgressOperation properties below, written by loadShortlist and
        /// viewShortList.
        /// </summary>
        int _total;
        int _current;
        string _currentText;
        bool _indeterminate;
        string _title;
        bool _isCancelationPending;
        /// <summary>
        /// Header and direction of the last sort, so a second click on the same header flips the
        /// direction and the arrow can be removed from the previous header.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Raised synchronously by the property setters, on whatever thread sets them; during Start
        /// that is the worker thread.
        /// </summary>
        public event EventHandler ProgressChanged;
        public event EventHandler ProgressTotalChanged;
        public event EventHandler ProgressIndeterminateChanged;
        public event EventHandler Complete;

        /// <summary>
        /// Initializes a new instance of the <see cref="shortlists"/> class.
        /// </summary>
        public shortlists()
        {
            this.InitializeComponent();
            _itemPressedHandler = null;

            loadContextMenu();

            // Columns are built only when a save game is loaded (CurrentSaveGame not zero) and a
            // last shortlist path is recorded. playersResult is still null here, so the grid
            // starts empty until a load runs.
            if (Global.CurrentSaveGame != 0)
            {
                if (FMRTESettings.Config.LastShortlist != null && FMRTESettings.Config.LastShortlist != string.Empty)
                {
                    reloadPlayersColumns();
                }
            }
            else
            {
                playersResult = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread. The load is skipped when the requested path equals the shown
        /// one, ignoring case, so reopening the same shortlist keeps the current list.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!currentShortList.Equals(currentShortListFname, StringComparison.InvariantCultureIgnoreCase))
            {
                // loadShortlist sets Total, Current and CurrentText from this thread, so their
                // events reach listeners off the UI thread.
                playersResult = loadShortlist(currentShortListFname);
            }
        }

        /// <summary>
        /// Runs after DoWork; with Start called from the UI thread, this is back on the UI thread,
        /// where touching the grid is allowed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Complete is raised before the grid is rebuilt, so listeners are told the work is
            // done even when the load returned null.
            OnComplete(EventArgs.Empty);

            // Repeats DoWork's comparison, so columns are rebuilt only when a load ran.
            // currentShortList is updated after the rebuild, which makes a later call with the
            // same path a no-op.
            if (!currentShortList.Equals(currentShortListFname, StringComparison.InvariantCultureIgnoreCase))
            {
                reloadPlayersColumns();
                currentShortList = currentShortListFname;
            }

            // A failed load leaves playersResult null and hides the panel; an empty but valid file
            // still shows it.
            if (playersResult != null)
            {
                Players.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                Players.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The On* methods check for no subscribers before raising, since invoking a null event
        /// throws.
        /// </summary>
        protected virtual void OnProgressChanged(EventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        protected virtual void OnProgressIndeterminateChanged(EventArgs e)
        {
            if (ProgressIndeterminateChanged != null)
            {
                ProgressIndeterminateChanged(this, e);
            }
        }

        protected virtual void OnProgressTotalChanged(EventArgs e)
        {
            if (ProgressTotalChanged != null)
            {
                ProgressTotalChanged(this, e);
            }
        }

        protected virtual void OnComplete(EventArgs e)
        {
            if (Complete != null)
            {
                Complete(this, e);
            }
        }

        /// <summary>
        /// The setter is never called; viewShortList writes _title directly, so a title change
        /// raises no event.
        /// </summary>
        public string Title
        {
            get { return _title; }
            private set { _title = value; }
        }

        /// <summary>
        /// Setting Total raises ProgressTotalChanged; loadShortlist sets it to the number of IDs in
        /// the file.
        /// </summary>
        public int Total
        {
            get { return _total; }
            private set
            {
                _total = value;
                this.OnProgressTotalChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setting Indeterminate raises ProgressIndeterminateChanged; loadShortlist sets it to
        /// false before counting.
        /// </summary>
        public bool Indeterminate
        {
            get { return _indeterminate; }
            private set
            {
                _indeterminate = value;
                OnProgressIndeterminateChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// CurrentText and Current both raise ProgressChanged, so a listener cannot tell which one
        /// changed.
        /// </summary>
        public string CurrentText
        {
            get { return _currentText; }
            private set
            {
                _currentText = value;
                this.OnProgressChanged(EventArgs.Empty);
            }
        }

        public int Current
        {
            get { return _current; }
            private set
            {
                _current = value;
                this.OnProgressChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each call makes a fresh BackgroundWorker. The worker is not set to report progress;
        /// progress flows through the property setters instead. viewShortList must first set
        /// currentShortListFname, which DoWork reads.
        /// </summary>
        public void Start()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only sets _isCancelationPending; the running load is not interrupted from here.
        /// </summary>
        public void CancelAsync()
        {
            _isCancelationPending = true;
        }

        /// <summary>
        /// Rebuilds every grid column from FMRTESettings.Config.SearchPlayersColumns, then rebinds
        /// the list. Each entry is a binding path on Player, also used to derive the localized
        /// header key. The players context menu is rebuilt too, so it reflects the current
        /// shortlist settings.
        /// </summary>
        public void reloadPlayersColumns()
        {
            showShortlistName();
            createPlayersContextMenu();
            gridPlayers.Columns.Clear();

            // With no column setting, eleven default paths are written and saved to disk, so later
            // calls find a list.
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
                FMRTESettings.Config.SearchPlayersColumns = new List<string>();
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.NAME");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.NATIONALITY");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.SECOND_NAT");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.CITIZEN_OF");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.CITY_OF_BIRTH");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.CLUB.LAST_CLUB");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.CLUB.CLUB");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.CLUB.PLN");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.DATA.DOB");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.CLUB.OVERALL");
                FMRTESettings.Config.SearchPlayersColumns.Add("Player.CLUB.WAGE");
                FMRTESettings.Config.Save();
            }

            if (FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (string att in FMRTESettings.Config.SearchPlayersColumns)
                {
                    // Blank entries are skipped rather than given a column with an empty binding.
                    if (att == string.Empty || att == null)
                        continue;

                    // Example for "Player.CLUB.WAGE": the key becomes
                    // "Column_Player/CLUB/WAGE_Header", the currency symbol is appended, and the
                    // OneTime binding below replaces the one set in the currency branch.
                    GridViewColumn gvc = new GridViewColumn();

                    // Create header
                    if (att.Contains('.'))
                        gvc.Header = mainFrm.getString("Column_" + att.Replace('.', '/') + "_Header");
                    else if (att.Contains('_'))
                        gvc.Header = mainFrm.getString("Column_" + att.Replace('_', '/') + "_Header", true);
                    else
                        gvc.Header = mainFrm.getString("Column_Player/DATA/" + att + "_Header");

                    // Add currency symbol
                    if (att.Contains("WAGE") || att.Contains("VALUE"))
                    {
                        // The symbol is placed in the header and not in each cell.
                        gvc.Header = gvc.Header + " [" + FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false) + "]";
                        gvc.DisplayMemberBinding = new Binding(att);
                    }

                    // This exact path binds to the value's LocalizedDisplay member instead of the
                    // value itself.
                    if (att == "CLUB.STAFF_CONTRACT_EXPIRES")
                    {
                        gvc.DisplayMemberBinding = new Binding(att + ".LocalizedDisplay") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                    }
                    else if (att.Equals("Player.DATA.NAME"))
                    {
                        // The name column uses the NameTemplate resource and gets no
                        // DisplayMemberBinding.
                        gvc.CellTemplate = Application.Current.TryFindResource("NameTemplate") as DataTemplate;
                    }
                    else
                    {
                        // OneTime bindings do not refresh when a player's values change; the
                        // columns must be rebuilt to show new values.
                        gvc.DisplayMemberBinding = new Binding(att) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                    }

                    gridPlayers.Columns.Add(gvc);
                }
            }

            // Set after the columns exist, so rows are generated against the new column set.
            listPlayers.ItemsSource = playersResult;
        }

        /// <summary>
        /// Stores the path that worker_DoWork loads. The title and text fields are written
        /// directly, so no progress events fire. ShowDialog blocks until the window closes.
        /// </summary>
        public void viewShortList(string f)
        {
            currentShortListFname = f;
            _title = "Loading shortlist '" + f;
            _currentText = "Reading shortlist ...";

            wndProgressBar wnd = new wndProgressBar(this);
            wnd.ShowDialog();
        }

        /// <summary>
        /// Rebuilds both context menus. The load button's menu gets the fixed New, Open, Save and
        /// Clear items, then one item per known shortlist. Menus are recreated, not edited, so
        /// items for removed shortlists disappear.
        /// </summary>
        public void loadContextMenu()
        {
            createPlayersContextMenu();

            btnLoad.ContextMenu = null;
            btnLoad.ContextMenu = new ContextMenu();

            MenuItem mnNewShortlist = new MenuItem();
            mnNewShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewShortlist_Click));
            mnNewShortlist.Header = mainFrm.getString("Shortlists_New");
            btnLoad.ContextMenu.Items.Add(mnNewShortlist);

            MenuItem mnLoadFromFile = new MenuItem();
            mnLoadFromFile.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuLoadFromFileShortlist_Click));
            mnLoadFromFile.Header = mainFrm.getString("Shortlists_Open");
            btnLoad.ContextMenu.Items.Add(mnLoadFromFile);

            MenuItem mnSaveToFile = new MenuItem();
            mnSaveToFile.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSaveShortlist_Click));
            mnSaveToFile.Header = mainFrm.getString("Shortlists_Save");
            btnLoad.ContextMenu.Items.Add(mnSaveToFile);

            btnLoad.ContextMenu.Items.Add(new Separator());

            MenuItem mnClearList = new MenuItem();
            mnClearList.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuClearListShortlist_Click));
            mnClearList.Header = mainFrm.getString("Shortlists_ClearList");
            btnLoad.ContextMenu.Items.Add(mnClearList);

            if (FMRTESettings.Config.Shortlists != null)
            {
                if (FMRTESettings.Config.Shortlists.Count > 0)
                {
                    btnLoad.ContextMenu.Items.Add(new Separator());
                }

                foreach (string item in FMRTESettings.Config.Shortlists)
                {
                    // readShortlistName returns an empty string for a missing or unreadable file,
                    // so such paths get no menu item.
                    string name = readShortlistName(item);
                    if (name != string.Empty)
                    {
                        MenuItem mn = new MenuItem();
                        mn.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuLoadShortlist_Click));
                        mn.Header = name;
                        // The Tag holds the file path that MenuLoadShortlist_Click reads back.
                        mn.Tag = item;
                        btnLoad.ContextMenu.Items.Add(mn);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Players header to the shortlist name and player count. The update is posted
        /// with BeginInvoke, so it runs later on the UI thread and reads playersResult.Count at
        /// that time. Nothing happens without a last shortlist or a loaded list.
        /// </summary>
        private void showShortlistName()
        {
            if (FMRTESettings.Config.LastShortlist != null && FMRTESettings.Config.LastShortlist != string.Empty)
            {
                if (playersResult != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                    delegate
                    (
                        object param0
                    )
                    {
                        // Example: a file named "Strikers" holding 12 players gives "<Space_SL>
                        // 'Strikers' : 12  <Space_Players>]", with the bracketed parts being
                        // localized strings.
                        Players.Header = mainFrm.getString("Space_SL") + " '" + shortlists.readShortlistName(FMRTESettings.Config.LastShortlist) + "' : " + playersResult.Count + "  " + mainFrm.getString("Space_Players") + "]";
                        return null;
                    }), null);
                }
            }
        }

        #region ContextMenus

        /// <summary>
        /// Asks for a new file, writes an empty shortlist to it, then opens it through the progress
        /// window.
        /// </summary>
        private void MenuNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = string.Empty;
            dialog.DefaultExt = ".fls";
            dialog.Filter = mainFrm.getString("Shortlists_Text") + " (.fls)|*.fls";

            Nullable<bool> result = dialog.ShowDialog();

            if (result == true)
            {
                // The stored name is the file name with ".fls" removed, for example "Strikers.fls"
                // gives "Strikers". Replace drops every occurrence of ".fls", not only the
                // trailing one.
                shortlists.createShortlist(dialog.FileName, dialog.SafeFileName.Replace(".fls", string.Empty));
                viewShortList(dialog.FileName);
            }
        }

        /// <summary>
        /// Changes the settings in memory only. FMRTESettings.Config.Save is not called here.
        /// </summary>
        public static void addShortlistToSettings(string filename)
        {
            // The duplicate check is an exact, case-sensitive string compare, so the same file
            // under another spelling is added twice. The path also becomes LastShortlist.
            try
            {
                if (FMRTESettings.Config.Shortlists == null)
                {
                    FMRTESettings.Config.Shortlists = new List<string>();
                }

                if (!FMRTESettings.Config.Shortlists.Contains(filename))
                    FMRTESettings.Config.Shortlists.Add(filename);
                FMRTESettings.Config.LastShortlist = filename;

                // The main window's shortlist menu is rebuilt so it lists the new path. Errors are
                // logged and not rethrown.
                if (Application.Current.MainWindow is mainFrm)
                {
                    ((mainFrm)Application.Current.MainWindow).createShortlistsMenu();
                }
            }
            catch (Exception e)
            {
                mainFrm.createErrorLog(e, "Adding shortlist to settings");
            }
        }

        /// <summary>
        /// Writes the shown players to a new file chosen by the user; the file's name comes from
        /// the chosen file name as in MenuNewShortlist_Click.
        /// </summary>
        private void MenuSaveShortlist_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = string.Empty;
            dialog.DefaultExt = ".fls";
            dialog.Filter = mainFrm.getString("Shortlists_Text") + " (.fls)|*.fls";

            Nullable<bool> result = dialog.ShowDialog();

            if (result == true)
            {
                shortlists.saveShortlist(dialog.FileName, dialog.SafeFileName.Replace(".fls", string.Empty), playersResult);
            }
        }

        /// <summary>
        /// Forgets every known shortlist and saves the settings. The files stay on disk, and
        /// LastShortlist is left unchanged.
        /// </summary>
        private void MenuClearListShortlist_Click(object sender, RoutedEventArgs e)
        {
            if (FMRTESettings.Config.Shortlists != null)
            {
                FMRTESettings.Config.Shortlists.Clear();
            }

            FMRTESettings.Config.Shortlists = null;
            FMRTESettings.Config.Save();
            loadContextMenu();
        }

        /// <summary>
        /// Loads on the UI thread, without the progress window or worker, then records the path and
        /// saves the settings.
        /// </summary>
        private void MenuLoadFromFileShortlist_Click(object sender, RoutedEventArgs e)
        {
            string path = string.Empty;
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.FileName = path;
            dialog.DefaultExt = ".fls";
            dialog.Filter = mainFrm.getString("Shortlists_Text") + " (.fls)|*.fls";

            Nullable<bool> result = dialog.ShowDialog();

            if (result == true)
            {
                path = dialog.FileName;
                playersResult = loadShortlist(path);

                if (FMRTESettings.Config.Shortlists == null)
                {
                    FMRTESettings.Config.Shortlists = new List<string>();
                }

                if (!FMRTESettings.Config.Shortlists.Contains(path))
                    FMRTESettings.Config.Shortlists.Add(path);
                FMRTESettings.Config.LastShortlist = path;
                FMRTESettings.Config.Save();
                loadContextMenu();
            }
            // Runs even when the dialog is cancelled; the grid is then rebuilt with the list
            // already shown.
            reloadPlayersColumns();
        }

        /// <summary>
        /// LastShortlist is set before loading, so the header built in showShortlistName names this
        /// file. The settings are not saved here.
        /// </summary>
        private void MenuLoadShortlist_Click(object sender, RoutedEventArgs e)
        {
            FMRTESettings.Config.LastShortlist = (string)((MenuItem)e.Source).Tag;
            playersResult = loadShortlist((string)((MenuItem)e.Source).Tag);
            reloadPlayersColumns();
        }
        #endregion

        #region ShortListPlayers
        /// <summary>
        /// currentShortListFname is the path asked for by viewShortList; currentShortList is the
        /// path last loaded through the worker. Both start empty, so the first viewShortList with a
        /// non-empty path always loads.
        /// </summary>
        string currentShortListFname = string.Empty;
        string currentShortList = string.Empty;

        /// <summary>
        /// Detaches item-press handlers and empties the list. ItemsSource is cleared first, because
        /// WPF throws on Items.Clear while ItemsSource is set.
        /// </summary>
        public void clearEvents()
        {
            _itemPressedHandler = null;
            playersResult = null;
            listPlayers.ItemsSource = null;
            listPlayers.Items.Clear();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// Opens the selected item in a tab of the main window; a double click with no selection
        /// does nothing.
        /// </summary>
        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var x = Application.Current.TryFindResource("mnuOpenInNew");

            if (Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
            }
        }

        /// <summary>
        /// Opens the load menu on a left click, placed relative to this control.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            if (btnLoad.ContextMenu != null)
            {
                btnLoad.ContextMenu.PlacementTarget = this;
                btnLoad.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Menu order is: copy name, copy ID, history point, add to a new shortlist, add to an
        /// existing one, a submenu with one entry per known shortlist, then player actions grouped
        /// by category.
        /// </summary>
        private void createPlayersContextMenu()
        {
            listPlayers.ContextMenu = null;
            listPlayers.ContextMenu = new System.Windows.Controls.ContextMenu();

            MenuItem mnCopyName = new MenuItem();
            mnCopyName.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            mnCopyName.Header = mainFrm.getString("mnuPlayerCopyName_Header");
            listPlayers.ContextMenu.Items.Add(mnCopyName);

            listPlayers.ContextMenu.Items.Add(new Separator());

            MenuItem mnCopyID = new MenuItem();
            mnCopyID.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            mnCopyID.Header = mainFrm.getString("mnuPlayerCopy_Header", "ID");
            listPlayers.ContextMenu.Items.Add(mnCopyID);

            listPlayers.ContextMenu.Items.Add(new Separator());

            MenuItem mnNewHistoryPoint = new MenuItem();
            mnNewHistoryPoint.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            mnNewHistoryPoint.Header = mainFrm.getString("ContextMenu_Item_NewHistoryPoint_Text");
            listPlayers.ContextMenu.Items.Add(mnNewHistoryPoint);

            listPlayers.ContextMenu.Items.Add(new Separator());

            MenuItem mnAddToNewShortlist = new MenuItem();
            mnAddToNewShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            mnAddToNewShortlist.Header = mainFrm.getString("mnuAddNew_Header");
            listPlayers.ContextMenu.Items.Add(mnAddToNewShortlist);

            MenuItem mnAddToExistingShortlist = new MenuItem();
            mnAddToExistingShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            mnAddToExistingShortlist.Header = mainFrm.getString("mnuAddTo_Header");
            listPlayers.ContextMenu.Items.Add(mnAddToExistingShortlist);

            if (FMRTESettings.Config.Shortlists != null)
            {
                if (FMRTESettings.Config.Shortlists.Count > 0)
                {
                    // The submenu is added whenever at least one path is known, even if every name
                    // read back empty and it has no entries.
                    MenuItem mnAddShortlist = new MenuItem();
                    mnAddShortlist.Header = mainFrm.getString("mnuAddShortlist_Header");

                    listPlayers.ContextMenu.Items.Add(new Separator());

                    foreach (string item in FMRTESettings.Config.Shortlists)
                    {
                        String name = shortlists.readShortlistName(item);

                        if (name != string.Empty)
                        {
                            MenuItem menuItem = new MenuItem();
                            // Each entry's Tag is the shortlist path, used by
                            // Common.MenuPlayerAddToShortList.
                            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                            menuItem.Header = mainFrm.getString("mnuPlayerAddSplit_Header") + " '" + name;
                            menuItem.Tag = item;
                            mnAddShortlist.Items.Add(menuItem);
                        }
                    }

                    listPlayers.ContextMenu.Items.Add(mnAddShortlist);
                }
            }

            // Registered player commands keyed by category; each becomes a submenu whose items
            // carry the command name in Tag for Common.MenuPlayerApplyCommand.
            Dictionary<string, List<string>> commands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);

            if (commands.Count > 0)
            {
                MenuItem mnAction = new MenuItem();
                mnAction.Header = mainFrm.getString("TT_ActionType_Player_Header");

                foreach (string category in commands.Keys)
                {
                    List<string> cmds = null;
                    if (commands.TryGetValue(category, out cmds))
                    {
                        MenuItem cat = new MenuItem();
                        cat.Header = category;
                        foreach (string cmd in cmds)
                        {
                            MenuItem commandAction = new MenuItem();
                            commandAction.Header = mainFrm.getString("mnuAction_Header") + cmd;
                            commandAction.Tag = cmd;
                            commandAction.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));

                            cat.Items.Add(commandAction);
                        }

                        mnAction.Items.Add(cat);
                    }
                }
                listPlayers.ContextMenu.Items.Add(new Separator());
                listPlayers.ContextMenu.Items.Add(mnAction);
            }
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        /// <summary>
        /// Saves one history point per selected player; the status label is set on each pass, so it
        /// shows the same text whatever the count.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                foreach (Player p in listPlayers.SelectedItems)
                {
                    HistoryIO.SavePlayerHistory(p);

                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm w = (mainFrm)Application.Current.MainWindow;
                        w.statusLabel.Content = mainFrm.getString("ContextMenu_Item_NewHistoryPoint_Done");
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
        /// Removes every selected player from the current shortlist file, then reloads the file so
        /// the grid matches what was saved.
        /// </summary>
        private void MenuRemoveFromShortList_Click(object sender, RoutedEventArgs e)
        {
            foreach (Player p in listPlayers.SelectedItems)
            {
                playersResult.Remove(p);

                // The name is read from the file on each pass, so every rewrite keeps it.
                string name = shortlists.readShortlistName(FMRTESettings.Config.LastShortlist);
                // The file is rewritten after each removed player. It is then read back, so the
                // list takes the order of ObjectManager.Players.
                shortlists.saveShortlist(FMRTESettings.Config.LastShortlist, name, playersResult);
            }

            // Reading back gives the order of ObjectManager.Players, not the order before removal.
            playersResult = loadShortlist(FMRTESettings.Config.LastShortlist);
            reloadPlayersColumns();
        }

        /// <summary>
        /// Copy name and copy ID use only the single SelectedItem, even when several rows are
        /// selected.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Player p = (Player)listPlayers.SelectedItem;
                Common.setClipboardText(p.DisplayedName);
            }
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItem != null)
            {
                Player p = (Player)listPlayers.SelectedItem;
                // The empty-string concatenation turns the numeric ID into text.
                Common.setClipboardText("" + p.ID);
            }
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Read-modify-write of the file: existing IDs are loaded, the player is appended, and the
        /// list is saved under the file's own name. Adding a player already in the file writes its
        /// ID twice; loading collapses it to one player.
        /// </summary>
        public static void addPlayerToShortList(string path, Player p)
        {
            List<Player> l = loadShortlist_stc(path);
            l.Add(p);

            saveShortlist(path, readShortlistName(path), l);
        }

        /// <summary>
        /// Same as addPlayerToShortList for many players in a single rewrite.
        /// </summary>
        public static void addPlayersToShortList(string path, List<Player> list)
        {
            List<Player> l = loadShortlist_stc(path);

            foreach (Player p in list)
            {
                l.Add(p);
            }

            saveShortlist(path, readShortlistName(path), l);
        }

        /// <summary>
        /// Instance version, so it can drive the progress properties while reading. Layout: a
        /// 14-byte prefix, a 4-byte little-endian character count, that many UTF-16 characters, two
        /// skipped bytes, a 4-byte ID count, then the IDs. Example: name "Top" and five IDs give a
        /// count of 3, 6 name bytes, and 20 ID bytes.
        /// </summary>
        public List<Player> loadShortlist(string path)
        {
            FileStream stream = null;
            try
            {
                List<Player> result = new List<Player>();

                stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                byte[] header = new byte[] { 2, 1, 102, 108, 115, 46, 1, 0, 0, 1, 192, 214, 100, 0 };
                byte[] temp = new byte[header.Length];

                // The 14 bytes read here cover the ten fixed bytes plus the save-game value that
                // saveShortlist writes after them.
                stream.Read(temp, 0, header.Length);

                bool isRightHeader = true;
                for (int j = 0; j < header.Length; j++)
                {
                    if (header[j] != temp[j])
                    {
                        isRightHeader = false;
                    }
                }

                int cLength = 0;
                string name = string.Empty;

                temp = new byte[4];
                stream.Read(temp, 0, 4);
                cLength = BitConverter.ToInt32(temp, 0);

                // The count is in characters, and each UTF-16 character takes two bytes.
                temp = new byte[cLength * 2];
                stream.Read(temp, 0, cLength * 2);

                name = Encoding.Unicode.GetString(temp);

                // Skips the two bytes that saveShortlist writes after the name.
                stream.Seek(2, SeekOrigin.Current);

                int num = 0;

                temp = new byte[4];
                stream.Read(temp, 0, 4);
                num = BitConverter.ToInt32(temp, 0);

                // Each ID is a 4-byte little-endian Int32.
                byte[] temp1 = new byte[num * 4];
                stream.Read(temp1, 0, num * 4);

                // The stream is closed before player lookup, so the file is not held during the
                // slower step.
                stream.Close();
                stream.Dispose();

                // A set removes duplicate IDs and makes each lookup constant time during the pass
                // over all players.
                HashSet<int> ids = new HashSet<int>();

                Indeterminate = false;
                this.Total = num;
                this.Current = 0;

                int to = temp1.Length;
                
                this.CurrentText = "Loading parameters ...";

                for (int i = 0; i < temp1.Length; i += 4)
                {
                    int id = 0;
                    id = BitConverter.ToInt32(temp1, i);

                    ids.Add(id);

                    // Compares the byte offset i with the step count. Trace with ten IDs (to =
                    // 40): offsets 0 and 4 fail both tests, and every offset from 8 to 36 passes.
                    // Current therefore ends at 8 of Total 10.
                    if (i - _current >= 5 || i > to - 10)
                    {
                        this.Current += 1;
                    }
                }

                this.CurrentText = "Loading players info ...";

                // The result follows the order of the loaded players, not the file order. An ID listed
                // twice gives one player, and IDs with no matching player are dropped.
                result = ObjectManager.Players.FindAll(delegate(Player p)
                {
                    return ids.Contains(p.ID);
                });
                
                return result;
            }
            catch (Exception e)
            {
                if (stream != null) stream.Dispose();
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Static copy of loadShortlist's parsing with no progress updates, for static callers such
        /// as addPlayerToShortList. Duplicates, order and failure behave the same, including the
        /// message box and null result.
        /// </summary>
        public static List<Player> loadShortlist_stc(string path)
        {
            FileStream stream = null;
            try
            {
                List<Player> result = new List<Player>();

                stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                byte[] header = new byte[] { 2, 1, 102, 108, 115, 46, 1, 0, 0, 1, 192, 214, 100, 0 };
                byte[] temp = new byte[header.Length];

                stream.Read(temp, 0, header.Length);

                bool isRightHeader = true;
                for (int j = 0; j < header.Length; j++)
                {
                    if (header[j] != temp[j])
                    {
                        isRightHeader = false;
                    }
                }

                int cLength = 0;
                string name = string.Empty;

                temp = new byte[4];
                stream.Read(temp, 0, 4);
                cLength = BitConverter.ToInt32(temp, 0);

                temp = new byte[cLength * 2];
                stream.Read(temp, 0, cLength * 2);

                name = Encoding.Unicode.GetString(temp);

                stream.Seek(2, SeekOrigin.Current);

                int num = 0;

                temp = new byte[4];
                stream.Read(temp, 0, 4);
                num = BitConverter.ToInt32(temp, 0);

                byte[] temp1 = new byte[num * 4];
                stream.Read(temp1, 0, num * 4);

                stream.Close();
                stream.Dispose();

                HashSet<int> ids = new HashSet<int>();

                for (int i = 0; i < temp1.Length; i += 4)
                {
                    int id = 0;
                    id = BitConverter.ToInt32(temp1, i);

                    ids.Add(id);
                }

                result = ObjectManager.Players.FindAll(delegate(Player p)
                {
                    return ids.Contains(p.ID);
                });

                return result;
            }
            catch (Exception e)
            {
                if (stream != null) stream.Dispose();
                MessageBox.Show(e.Message);
                return null;
            }
        }

        #region Save Methods
        /// <summary>
        /// Writes the layout that the load methods parse. Returns false after showing the error
        /// message if writing fails; success also registers the path in the settings.
        /// </summary>
        public static bool saveShortlist(string path, string name, List<Player> list)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter w = new BinaryWriter(fs))
                    {
                        w.Write(new byte[] { 2, 1, 102, 108, 115, 46, 1, 0, 0, 1 });
                        // This value is what readShortlistID reads at offset 10.
                        w.Write(FMRTE_Framework.GameObjects.Global.CurrentSaveGame);
                        // name.Length counts UTF-16 code units, matching the two bytes per
                        // character that FromStringToHex writes.
                        w.Write(FromIntToHex(name.Length));
                        w.Write(FromStringToHex(name));
                        w.Write(new byte[] { 2, 0 });
                        // The count is written before the IDs, so the loaders know how many bytes
                        // to read.
                        w.Write(FromIntToHex(list.Count));

                        foreach (Player p in list)
                        {
                            w.Write(FromIntToHex(p.ID));
                        }

                        // A trailing 4-byte zero int; the loaders stop reading before it.
                        w.Write(0);
                    }
                }
                // The path is registered in memory only; callers must save FMRTESettings.Config to
                // keep it.
                addShortlistToSettings(path);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the same layout as saveShortlist with a zero player count, giving a file that
        /// loads as an empty list.
        /// </summary>
        public static bool createShortlist(string path, string name)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter w = new BinaryWriter(fs))
                    {
                        w.Write(new byte[] { 2, 1, 102, 108, 115, 46, 1, 0, 0, 1 });
                        w.Write(FMRTE_Framework.GameObjects.Global.CurrentSaveGame);
                        w.Write(FromIntToHex(name.Length));
                        w.Write(FromStringToHex(name));
                        w.Write(new byte[] { 2, 0 });
                        w.Write(FromIntToHex(0));
                        w.Write(0);
                    }
                }
                addShortlistToSettings(path);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits a value into four little-endian bytes, low byte first. Example: 258 gives {2, 1,
        /// 0, 0}.
        /// </summary>
        private static byte[] FromIntToHex(uint value)
        {
            byte[] b = new byte[4];

            b[0] = (byte)(value & 255);
            b[1] = (byte)((value & 65280) >> 8);
            b[2] = (byte)((value & 16711680) >> 16);
            b[3] = (byte)((value & 4278190080) >> 24);

            return b;
        }

        /// <summary>
        /// Same split for int; the mask promotes the value to long, and each byte is kept after the
        /// cast, so -1 gives {255, 255, 255, 255}.
        /// </summary>
        private static byte[] FromIntToHex(int value)
        {
            byte[] b = new byte[4];

            b[0] = (byte)(value & 255);
            b[1] = (byte)((value & 65280) >> 8);
            b[2] = (byte)((value & 16711680) >> 16);
            b[3] = (byte)((value & 4278190080) >> 24);

            return b;
        }

        /// <summary>
        /// Converts string to byte array (like in hex format) with unicode encoding.
        /// </summary>
        /// <param name="value">String to convert.</param>
        /// <returns>Byte array which represents string in hex format.</returns>
        private static byte[] FromStringToHex(string value)
        {
            List<byte> bytes = new List<byte>();
            foreach (char c in value.ToCharArray())
            {
                // Low byte, then high byte, which is UTF-16 little-endian, the form
                // Encoding.Unicode decodes. Example: 'A' (65) gives {65, 0}.
                bytes.Add((byte)(c & 0xFF));
                bytes.Add((byte)(c >> 8));
            }
            return bytes.ToArray();
        }
        #endregion

        /// <summary>
        /// Reads only up to the name. Returns an empty string for a missing file or any error, and
        /// the menus skip entries with that value.
        /// </summary>
        public static string readShortlistName(string path)
        {
            FileStream stream = null;
            try
            {
                if (File.Exists(path))
                {
                    stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    byte[] header = new byte[] { 2, 1, 102, 108, 115, 46, 1, 0, 0, 1, 192, 214, 100, 0 };
                    byte[] temp = new byte[header.Length];

                    stream.Read(temp, 0, header.Length);

                    bool isRightHeader = true;
                    for (int j = 0; j < header.Length; j++)
                    {
                        if (header[j] != temp[j])
                        {
                            isRightHeader = false;
                        }
                    }

                    int cLength = 0;
                    string name = string.Empty;

                    temp = new byte[4];
                    stream.Read(temp, 0, 4);
                    cLength = BitConverter.ToInt32(temp, 0);

                    temp = new byte[cLength * 2];
                    stream.Read(temp, 0, cLength * 2);

                    name = Encoding.Unicode.GetString(temp);
                    stream.Close();
                    stream.Dispose();

                    return name;
                }
                else return string.Empty;
            }
            catch (Exception)
            {
                if (stream != null) stream.Dispose();
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the 4 bytes at offset 10, where the save functions write Global.CurrentSaveGame.
        /// Returns -1 for a missing file or any error.
        /// </summary>
        public static int readShortlistID(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    byte[] temp = new byte[4];

                    int id = 0;

                    stream.Seek(10, SeekOrigin.Begin);
                    stream.Read(temp, 0, 4);
                    id = BitConverter.ToInt32(temp, 0);

                    stream.Close();
                    stream.Dispose();

                    return id;
                }
                else return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        #endregion

        #region GridViewHeader - sorting

        /// <summary>
        /// Sorts by the clicked column. A new header starts ascending, and the same header toggles
        /// direction. The padding header is ignored.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler2(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gv = ((ListView)sender).View as GridView;
            ListSortDirection direction;

            if (headerClicked == null)
                return;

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

                string header = string.Empty;

                for (int i = 0; i < gv.Columns.Count; i++)
                {
                    // Columns are matched by header text, so two columns with equal headers
                    // resolve to the first one.
                    if (gv.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                    {
                        header = (gv.Columns[i].DisplayMemberBinding as Binding).Path.Path;

                        break;
                    }
                }

                // The binding path found above, such as "Player.CLUB.WAGE", is the sort key passed
                // to Common.SortPlayer.
                Common.SortPlayer(header, direction, (ListView)sender);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate =
                        Resources[Properties.Resources.DataGridSortUpTemplate] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                        Resources[Properties.Resources.DataGridSortDownTemplate] as DataTemplate;
                }

                // Remove arrow from previously sorted header 
                if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                {
                    // Only one header shows an arrow at a time.
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }


                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        /// <summary>
        /// Same header and direction logic as GridViewColumnHeaderClickedHandler2, but sorts
        /// through sortColumns in this class.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler_old(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gv = ((ListView)sender).View as GridView;
            ListSortDirection direction;

            if (headerClicked == null)
                return;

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

                string header = string.Empty;

                for (int i = 0; i < gv.Columns.Count; i++)
                {
                    if (gv.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                    {
                        header = (gv.Columns[i].DisplayMemberBinding as Binding).Path.Path;

                        break;
                    }
                }

                sortColumns(header, direction, sender);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate =
                        Resources[Properties.Resources.DataGridSortUpTemplate] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                        Resources[Properties.Resources.DataGridSortDownTemplate] as DataTemplate;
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

        /// <summary>
        /// Common gets the stored header and direction and writes the new ones back into the same
        /// fields through out parameters.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            Common.GridViewColumnHeaderClickedHandler(
                sender,
                e, 
                _lastHeaderClicked, 
                _lastDirection,
                (ListView)sender, 
                out _lastHeaderClicked, 
                out _lastDirection);
        }

        /// <summary>
        /// Builds a Dynamic LINQ ordering from the binding path, appending " desc" for descending.
        /// The ordered query replaces ItemsSource, so the list no longer shows playersResult
        /// itself. Errors are logged.
        /// </summary>
        private void sortColumns(string header, ListSortDirection direction, object sender)
        {
            try
            {
                ListView dataGrid = (ListView)sender;

                if (direction == ListSortDirection.Ascending)
                {
                    dataGrid.ItemsSource = dataGrid.ItemsSource.AsQueryable().OrderBy(header);
                }
                else
                {
                    dataGrid.ItemsSource = dataGrid.ItemsSource.AsQueryable().OrderBy(header + " desc");
                }
            }
            catch (Exception e)
            {
                mainFrm.createErrorLog(e);
            }
        }
        #endregion

        /// <summary>
        /// Lock-free add and remove: the combined delegate is swapped in with CompareExchange, and
        /// the loop retries if another thread changed the field between the read and the swap.
        /// </summary>
        public event ItemPressedDelegate EventOnItemPressed
        {
            add
            {
                ItemPressedDelegate _itemPressedHandler2;
                ItemPressedDelegate _itemPressedHandler1 = this._itemPressedHandler;
                do
                {
                    _itemPressedHandler2 = _itemPressedHandler1;
                    _itemPressedHandler1 = System.Threading.Interlocked.CompareExchange<ItemPressedDelegate>(ref this._itemPressedHandler, (ItemPressedDelegate)Delegate.Combine(_itemPressedHandler2, value), _itemPressedHandler1);
                } while (_itemPressedHandler1 != _itemPressedHandler2);
            }
            remove
            {
                ItemPressedDelegate _itemPressedHandler2;
                ItemPressedDelegate _itemPressedHandler1 = this._itemPressedHandler;
                do
                {
                    _itemPressedHandler2 = _itemPressedHandler1;
                    _itemPressedHandler1 = System.Threading.Interlocked.CompareExchange<ItemPressedDelegate>(ref this._itemPressedHandler, (ItemPressedDelegate)Delegate.Remove(_itemPressedHandler2, value), _itemPressedHandler1);
                } while (_itemPressedHandler1 != _itemPressedHandler2);
            }
        }

        /// <summary>
        /// Assumes the button sits in a Grid whose parent is a searchListBoxItem; any other tree
        /// makes the cast throw.
        /// </summary>
        private void lblText2_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)(((Grid)((Button)sender).Parent).Parent);
            if (_itemPressedHandler != null)
                _itemPressedHandler(new KeyValuePair<int, char>(item.indexLblName.Key, item.indexLblName.Value));
        }

        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)(((Grid)((Button)sender).Parent).Parent);
            if (_itemPressedHandler != null)
                _itemPressedHandler(new KeyValuePair<int, char>(item.indexLblClub.Key, item.indexLblClub.Value));
        }

        /// <summary>
        /// Handler chain for item presses; null when none is attached, and reset in the constructor
        /// and in clearEvents.
        /// </summary>
        private ItemPressedDelegate _itemPressedHandler;

        /// <summary>
        /// Opens a tab for each Player row only when there are fewer than 50 rows; 49 rows open,
        /// and 50 throw an FMRTE_Exception instead.
        /// </summary>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow is mainFrm)
            {
                if (listPlayers.Items.Count < 50)
                {
                    for (int i = 0; i < listPlayers.Items.Count; i++)
                    {
                        if (listPlayers.Items[i] is Player)
                        {
                            ((mainFrm)Application.Current.MainWindow).genericAddTabItem(listPlayers.Items[i], false);
                        }
                    }
                }
                else throw new FMRTE_Exception("This will open too many tabs for your computer to handle. Sorry.", Exception_Type.ERROR);
            }
        }
    }
}
