/*
 * Fills a player list from a notification and builds its columns and context menu from user
 * settings. ShowNotification rebuilds the columns first. It then resolves the notification's
 * object IDs to players from Database.Players and binds them. InitializeColumns seeds and saves a
 * default column set when the setting is empty, then InitListColumns creates one column per entry
 * and rebuilds the context menu each time. The column list in AppContext2.UserSettings is shared
 * state whose entries serve both as binding paths and as keys for header text. Double-clicking the
 * list opens the selected object in a tab of the main window when that window is a MainWindow3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using FMRTE_Framework.GameObjects;

using FMRTE_GUI.Pages.NotificationManager;
using FMRTE_GUI.Pages;

namespace Dialogs
{
    /// <summary>
    /// InteraSo pour wonderkids.xaml
    /// </summary>
    internal sealed partial class WonderKid : UserControl
    {
        public WonderKid()
        {
            InitializeComponent();


            // A double-click anywhere on the list acts on the current SelectedItem, which need not
            // be the row under the pointer; with no selection nothing happens.
            NotificationList.AddHandler(Control.MouseDoubleClickEvent,
                new System.Windows.RoutedEventHandler(
                    delegate(object sender, System.Windows.RoutedEventArgs e)
                    {
                        System.Windows.Application.Current.TryFindResource(FMRTE_GUI.Properties.Resources.PlayerWindowStyle);
                        // The tab opens only when the application's main window is a MainWindow3;
                        // under any other main window the double-click does nothing.
                        if (System.Windows.Application.Current.MainWindow is MainWindow3 && (sender as ListView).SelectedItem != null)
                        {
                            ((MainWindow3)System.Windows.Application.Current.MainWindow).ShowObjectTab((sender as ListView).SelectedItem, false, string.Empty);
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Holds the last notification passed to ShowNotification; a null call leaves it null.
        /// </summary>
        private Notification _notificationObject = null;

        /// <summary>
        /// Columns and the context menu are rebuilt before the null check, so a null source still
        /// refreshes them but leaves the previous rows and description text in place.
        /// </summary>
        internal void ShowNotification(Notification source)
        {
            InitializeColumns();

            this._notificationObject = source;

            if (this._notificationObject == null)
                return;

            List<int> playersInfo = this._notificationObject.Objects;
            // Keeps every player whose ID appears in Objects, in Database.Players order rather
            // than the notification's order. IDs with no matching player are dropped, and repeated
            // IDs give one row: Objects [5, 3, 5] with players 3 and 5 stored in that order yields
            // rows 3 and 5. List.Contains is a linear scan, so the cost grows with players times
            // IDs.
            List<Player> playersList = Database.Players.FindAll(new Predicate<Player>(delegate(Player p) { return playersInfo.Contains(p.ID); }));
            // A new List is bound on every call, so a sort set on the default collection view of
            // the previous list does not carry over.
            this.NotificationList.ItemsSource = playersList;

            this.DescriptionText.Visibility = System.Windows.Visibility.Visible;
            this.DescriptionText.Text = this._notificationObject.LongDescription;
        }

        private void InitializeColumns()
        {
            // Cleared first because this runs on every ShowNotification; without it, columns would
            // pile up on each call.
            this.NotificationColumns.Columns.Clear();

            // A non-null, non-empty setting is taken as the user's choice and used unchanged; only
            // a missing or empty list is replaced by the defaults below.
            if (AppContext2.UserSettings.WonderKidsNotificationColumns != null && AppContext2.UserSettings.WonderKidsNotificationColumns.Count > 0)
            {
                this.InitListColumns();
                return;
            }

            // The defaults are written into the settings and saved, so later calls take the early
            // return above. Dotted entries are nested property paths, and the two skill entries
            // are resource strings that get special header handling.
            AppContext2.UserSettings.WonderKidsNotificationColumns = new List<string>();
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("DisplayedName");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("BirthDate");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("Languages.English");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("Languages.French");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("Nationality");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add(FMRTE_GUI.Properties.Resources.UiDataCurrentSkill);
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add(FMRTE_GUI.Properties.Resources.UiDataPotentialSkill);
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("LevelOrdered");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("PotentialLevelOrdered");
            AppContext2.UserSettings.WonderKidsNotificationColumns.Add("LeadershipOrdered");
            AppContext2.UserSettings.Save();

            this.InitListColumns();
        }

        private void InitListColumns()
        {
            string colName = null;
            // The menu is rebuilt here so that both branches of InitializeColumns get a fresh one
            // alongside the columns.
            this.InitContextualMenu();

            GridViewColumn col = null;
            bool isSub;

            foreach (string s in AppContext2.UserSettings.WonderKidsNotificationColumns)
            {
                colName = s;

                // Null or empty entries are skipped, so blanks in the saved list never produce
                // empty columns.
                isSub = colName != null && colName != string.Empty;

                if (isSub)
                {
                    col = new GridViewColumn();

                    // The header is looked up through a key built from the entry. For
                    // Languages.English the dots become slashes and the key is UiDataCustomers +
                    // Languages/English + UiDataName; undotted entries use the UiData prefix
                    // instead.
                    if (colName.Contains('.'))
                    {
                        col.Header = MainWindow3.getString(FMRTE_GUI.Properties.Resources.UiDataCustomers + colName.Replace('.', '/') + FMRTE_GUI.Properties.Resources.UiDataName);
                    }
                    else
                    {
                        col.Header = MainWindow3.getString(FMRTE_GUI.Properties.Resources.UiData + colName + FMRTE_GUI.Properties.Resources.UiDataName);
                    }

                    // Skill columns append the current evaluation method name in parentheses to
                    // the header, then are bound and made sortable like ordinary columns.
                    if (colName == FMRTE_GUI.Properties.Resources.UiDataCurrentSkill || colName == FMRTE_GUI.Properties.Resources.UiDataPotentialSkill)
                    {
                        col.Header += string.Concat(
                            "(",
                            ValueFormatter.GetSelectedEvaluationMethodName(false),
                            ")");
                        col.DisplayMemberBinding = new System.Windows.Data.Binding(colName);
                        Wpf.Util.GridViewSort.SetPropertyName(col, colName);
                    }
                    else if (colName.Equals(FMRTE_GUI.Properties.Resources.UiDataPosition))
                    {
                        // The position column swaps the looked-up header for a fixed one and draws
                        // cells through a template resource; no binding and no sort property name
                        // are set on it.
                        col.Header = FMRTE_GUI.Properties.Resources.UiDataPositions;
                        col.CellTemplate = System.Windows.Application.Current.TryFindResource(FMRTE_GUI.Properties.Resources.DataGridPosCellTemplate) as System.Windows.DataTemplate;
                    }
                    else
                    {
                        // The entry serves both as binding path and as sort property name, so it
                        // must be a property path that resolves on Player.
                        col.DisplayMemberBinding = new System.Windows.Data.Binding(colName);
                        Wpf.Util.GridViewSort.SetPropertyName(col, colName);
                    }

                    this.NotificationColumns.Columns.Add(col);
                }
            }
        }

        private void InitContextualMenu()
        {
            // The menu is replaced wholesale, so shortlists and registered actions added since the
            // last column rebuild show up only after the next one.
            this.NotificationList.ContextMenu = null;
            this.NotificationList.ContextMenu = new ContextMenu();
            MenuItem mnu;

            #region Copy Menu
            mnu = new MenuItem();
            mnu.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(this.CopyName));
            mnu.Header = MainWindow3.getString(FMRTE_GUI.Properties.Resources.MnuCtxCopyName);
            this.NotificationList.ContextMenu.Items.Add(mnu);

            this.NotificationList.ContextMenu.Items.Add(new Separator()); // Separator
            
            mnu = new MenuItem();
            mnu.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(this.CopyID));
            mnu.Header = MainWindow3.GetStringOrDefault(FMRTE_GUI.Properties.Resources.MnuCtxCopyIDPart1, FMRTE_GUI.Properties.Resources.MnuCtxCopyIDPart2);
            this.NotificationList.ContextMenu.Items.Add(mnu);

            this.NotificationList.ContextMenu.Items.Add(new Separator()); // Separator

            mnu = new MenuItem();
            mnu.AddHandler(MenuItem.ClickEvent, (System.Windows.RoutedEventHandler)((s, e) =>
            {
                // Saves history for every selected row, not just SelectedItem. The foreach casts
                // each item to Player, which matches the List<Player> that ShowNotification binds.
                if (this.NotificationList.SelectedItems != null)
                    foreach (Player p in this.NotificationList.SelectedItems)
                    {
                        FMRTE_Framework.FileIO.HistoryIO.SavePlayerHistory(p);
                        // The status label is set once per saved player, and only when the main
                        // window is a MainWindow3.
                        if (System.Windows.Application.Current.MainWindow is MainWindow3)
                        {
                            MainWindow3 window = (MainWindow3)System.Windows.Application.Current.MainWindow;
                            window.CountLabel.Content = MainWindow3.getString(FMRTE_GUI.Properties.Resources.PlayerClipboardCopied);
                        }
                    }
            }));
            mnu.Header = MainWindow3.getString(FMRTE_GUI.Properties.Resources.MenuCopyPlayerHistory);
            this.NotificationList.ContextMenu.Items.Add(mnu);

            this.NotificationList.ContextMenu.Items.Add(new Separator()); // Separator

            #region Copy to custom list Menu
            mnu = new MenuItem();
            mnu.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(this.CopyListView));
            // This item copies everything the list shows; the next one copies only the selected
            // rows.
            mnu.Header = MainWindow3.getString("Copy/DisplayedContent");
            this.NotificationList.ContextMenu.Items.Add(mnu);

            mnu = new MenuItem();
            mnu.AddHandler(MenuItem.ClickEvent, (System.Windows.RoutedEventHandler)((s, e) =>
            {
                PropertyPathHelper.CopySelectedListViewContent(this.NotificationList);
            }));
            mnu.Header = MainWindow3.getString(FMRTE_GUI.Properties.Resources.MnuCtxCopySelectedContent);
            this.NotificationList.ContextMenu.Items.Add(mnu);
            #endregion Copy to custom list Menu

            #endregion Copy Menu

            #region Move to shortlists Menu
            // The shortlist submenu and its separator are added only when at least one shortlist
            // entry is stored.
            if (AppContext2.UserSettings.Shortlists != null && 
                AppContext2.UserSettings.Shortlists.Count > 0)
            {
                 mnu = new MenuItem();
                mnu.Header = MainWindow3.getString("Shortlist/Menu/AddToShortname");

                this.NotificationList.ContextMenu.Items.Add(new Separator()); // Separator

                string shortlistName = string.Empty;

                // Foreach
                foreach (string name in AppContext2.UserSettings.Shortlists)
                {
                    // Entries whose name reads back empty get no item, so the submenu is still
                    // added even if every entry is skipped.
                    shortlistName = FMRTE_GUI.Pages.shortlists.readShortlistName(name);
                    if (shortlistName == string.Empty)
                        continue;

                    MenuItem copyTo = new MenuItem();
                    copyTo.AddHandler(MenuItem.ClickEvent,
                       new RoutedEventHandler(delegate(object sender, RoutedEventArgs e)
                       {
                           PropertyPathHelper.CopyToShortlist(this.NotificationList, e);
                       }));
                    copyTo.Header = MainWindow3.getString("Shortlist/Menu/AddToShortname") + " " + "\"" + shortlistName;
                    // Tag keeps the raw settings entry while the header shows the name read from
                    // it. The click args passed to CopyToShortlist have this item as their source.
                    copyTo.Tag = name;
                    mnu.Items.Add(copyTo);
                }
                this.NotificationList.ContextMenu.Items.Add(mnu);
            }
            #endregion Move to shortlists Menu

            #region Custom actions
            // Player-targeted commands grouped by category; when there are none, no Actions Center
            // menu or separator is added.
            Dictionary<string, List<string>> registeredCommands = FMRTE_Framework.ActionsCenter.ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Player);

            if (registeredCommands.Count > 0)
            {
                MenuItem categoriesMenu = new MenuItem();
                categoriesMenu.Header = MainWindow3.getString("Menu/ActionsCenter");

                foreach (string category in registeredCommands.Keys)
                {
                    List<string> commands;

                    // Keys come from the same dictionary being iterated, so this lookup always
                    // succeeds.
                    if (registeredCommands.TryGetValue(category, out commands))
                    {
                        MenuItem categoryMenu = new MenuItem();
                        categoryMenu.Header = category;

                        foreach (string command in commands)
                        {
                            MenuItem commandItem = new MenuItem();
                            commandItem.Header = MainWindow3.getString("Menu/ActionsCenter/Command") + command;
                            // Tag holds the bare command name while the header adds a localized
                            // prefix; executeCustomAction receives the click args whose source is
                            // this item.
                            commandItem.Tag = command;
                            commandItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(
                                delegate(object sender, RoutedEventArgs e)
                                {
                                    PropertyPathHelper.executeCustomAction(this.NotificationList, e);
                                }));

                            categoryMenu.Items.Add(commandItem);
                        }

                        categoriesMenu.Items.Add(categoryMenu);
                    }
                }

                this.NotificationList.ContextMenu.Items.Add(new Separator()); // Separator
                this.NotificationList.ContextMenu.Items.Add(categoriesMenu);
            }
            #endregion Custom actions
        }

        /// <summary>
        /// Acts only on the single SelectedItem, so the other rows of a multi-row selection are
        /// ignored. An item that is neither Player nor Staff copies nothing.
        /// </summary>
        private void CopyName(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.NotificationList.SelectedItem != null)
            {
                object selItem = this.NotificationList.SelectedItem;
                if (selItem is Player)
                {
                    Player player = (Player)selItem;
                    PropertyPathHelper.CopyToClipboard(player.DisplayedName);
                }
                else if (selItem is Staff)
                {
                    Staff staff = (Staff)selItem;
                    PropertyPathHelper.CopyToClipboard(staff.DisplayedName);
                }
            }
        }

        private void CopyID(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.NotificationList.SelectedItem != null)
            {
                object selItem = this.NotificationList.SelectedItem;
                if (selItem is Player)
                {
                    Player player = (Player)selItem;
                    // Concatenating with an empty string turns the int ID into its decimal text,
                    // so 1234 is copied as "1234".
                    PropertyPathHelper.CopyToClipboard(player.ID + string.Empty);
                }
                else if (selItem is Staff)
                {
                    Staff Staff = (Staff)selItem;
                    PropertyPathHelper.CopyToClipboard(Staff.ID + string.Empty);
                }
            }
        }

        private void CopyListView(object sender, System.Windows.RoutedEventArgs e)
        {
            PropertyPathHelper.CopyListViewContent(this.NotificationList);
        }
    }
}
