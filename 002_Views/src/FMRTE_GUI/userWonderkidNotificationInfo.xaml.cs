/*
 * Shows the players named by one notification in a list view whose columns and right-click menu
 * are rebuilt from the saved settings. load first resets the columns, which also rebuilds the
 * context menu. It then keeps the global players whose IDs the notification carries and binds them
 * to the list. The menu handlers act on the list's current selection, mostly by handing the list
 * to shared helpers. A double-click asks the main window to open a tab for the selected row.
 */
using FMRTE_Framework.Settings;
using FMRTE_GUI.Pages.NotificationManager;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_GUI;
using FMRTE_GUI.Pages;

namespace FMRTE_GUI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;


    /// <summary>
    /// Interaction logic for userWonderkidNotificationInfo.xaml
    /// </summary>
    internal partial class userWonderKidNotificationInfo : UserControl
    {
        /// <summary>
        /// The notification last passed to load; it stays null until then, and load sets it back to
        /// null when given null.
        /// </summary>
        private Notification currentN = null;

        public userWonderKidNotificationInfo()
        {
            this.InitializeComponent();
            // AddHandler attaches at the list itself, so listItem_Click receives the list as
            // sender and runs for double-clicks anywhere inside it.
            listNewWonderkids.AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(this.listItem_Click));
        }

        /// <summary>
        /// Columns and menu are rebuilt on every call, even for a null notification. In that case
        /// the early return leaves the previous items and description on screen.
        /// </summary>
        internal void load(Notification n)
        {
            this.reloadColumns();

            this.currentN = n;

            if (this.currentN == null)
            {
                return;
            }

            List<int> kidsIDS = this.currentN.Objects;

            // FindAll keeps players whose ID appears in the notification's list, in the order of
            // the global collection. IDs with no player are dropped, and repeated IDs still give
            // one row. For example, IDs [12, 5, 5, 40] with only players 5 and 12 present yield
            // two rows, 5 then 12 if that is their global order. Contains scans the ID list, so
            // the cost is players times IDs.
            List<FMRTE_Framework.GameObjects.Player> kids = FMRTE_Framework.DataManagment.ObjectManager.Players.FindAll(p => kidsIDS.Contains(p.ID));

            listNewWonderkids.ItemsSource = kids;

            notificationLongDescription.Visibility = System.Windows.Visibility.Visible;
            
            notificationLongDescription.Text = this.currentN.LongDescription;
        }

        private void reloadColumns()
        {
            gridPlayers.Columns.Clear();

            // A null list and an empty list are treated alike, so removing every column brings the
            // defaults back on the next load.
            if (FMRTESettings.Config.WonderKidsNotificationColumns == null || FMRTESettings.Config.WonderKidsNotificationColumns.Count == 0)
            {
                // Na primeira vez, coloca os default
                FMRTESettings.Config.WonderKidsNotificationColumns = new List<string>();
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("DisplayedName");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("CurrentClub");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("Nat");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("Nat2");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("Age");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("Wage");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("TransferValue");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("Gsm");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("CurrentAbilityPercentIndicator");
                FMRTESettings.Config.WonderKidsNotificationColumns.Add("StrongestFoot");

                // Saving here stores the defaults, so the next load reads them from the settings.
                FMRTESettings.Config.Save();

            }
            this.loadColumns();
        }

        private void loadColumns()
        {
            // The context menu is rebuilt together with the columns, so shortlist and command
            // entries follow the current settings each time load runs.
            createPlayersContextMenu();
            GridViewColumn column = null;

            // Each non-empty entry becomes one column, in saved order. An entry is also used as
            // the binding path and the sort property name.
            foreach (string column_property in FMRTESettings.Config.WonderKidsNotificationColumns)
            {
                if (null == column_property || column_property == string.Empty)
                {
                    continue;
                }

                column = new GridViewColumn();
                
                // A dotted path keeps its dots in the binding but turns them into slashes in the
                // header key, so "Contract.Wage" looks up "%Contract/Wage/Header".
                if (column_property.Contains('.'))
                {
                    column.Header = mainFrm.getString("%" + column_property.Replace('.', '/') + "/Header");
                }
                else
                {
                    column.Header = mainFrm.getString("%" + column_property + "/Header");
                }

                // Money columns get the current currency symbol added to their header text, for
                // example "Wage ($)".
                if (column_property == "Wage" || column_property == "TransferValue")
                {
                    column.Header = column.Header + " (" + FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                    column.DisplayMemberBinding = new System.Windows.Data.Binding(column_property);
                    Wpf.Util.GridViewSort.SetPropertyName(column, column_property);
                }
                else if (column_property.Equals("CurrentAbilityPercentIndicator"))
                {
                    // This column has no DisplayMemberBinding, because WPF would use such a
                    // binding in place of the CellTemplate. It also gets no sort property name. If
                    // the resource is missing, the "as" cast leaves the template null.
                    column.Header = mainFrm.getString("%CurrentAbility/Header");
                    column.CellTemplate = Application.Current.TryFindResource("perCAHeader") as DataTemplate;
                }
                else
                {
                    column.DisplayMemberBinding = new System.Windows.Data.Binding(column_property);
                    Wpf.Util.GridViewSort.SetPropertyName(column, column_property);
                }

                gridPlayers.Columns.Add(column);
            }
        }

        /// <summary>
        /// Builds the menu in a fixed order: copy name, copy ID, new history point, the two
        /// shortlist actions, then the optional quick-shortlist and command submenus, each group
        /// after a separator.
        /// </summary>
        private void createPlayersContextMenu()
        {
            listNewWonderkids.ContextMenu = null;
            listNewWonderkids.ContextMenu = new ContextMenu();

            // Default
            MenuItem mitem = new MenuItem();
            mitem.Click += this.MenuCopyName_Click;
            mitem.Header = mainFrm.getString("%copyToClipboard/Header");
            listNewWonderkids.ContextMenu.Items.Add(mitem);

            listNewWonderkids.ContextMenu.Items.Add(new Separator());

            mitem = new MenuItem();
            mitem.Click += this.MenuCopyID_Click;
            // The second argument "ID" is passed into the exportTXT text.
            mitem.Header = mainFrm.getString("%exportTXT/Header", "ID");
            listNewWonderkids.ContextMenu.Items.Add(mitem);

            listNewWonderkids.ContextMenu.Items.Add(new Separator());

            mitem = new MenuItem();
            mitem.Click += this.MenuNewHistoryPoint_Click;
            mitem.Header = mainFrm.getString("%newHistoryPoint/Header");
            listNewWonderkids.ContextMenu.Items.Add(mitem);

            listNewWonderkids.ContextMenu.Items.Add(new Separator());

            mitem = new MenuItem();
            mitem.Click += this.MenuAddToNewShortlist_Click;
            mitem.Header = mainFrm.getString("%addSelectedPlayersToNewShortlist/Header");
            listNewWonderkids.ContextMenu.Items.Add(mitem);

            mitem = new MenuItem();
            mitem.Click += this.MenuAddToExistingShortlist_Click;
            mitem.Header = mainFrm.getString("%addSelectedPlayersToExistingShortlist/Header");
            listNewWonderkids.ContextMenu.Items.Add(mitem);

            // Add quick add to shortlist
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                MenuItem shortlistMenuItem = new MenuItem();
                shortlistMenuItem.Header = mainFrm.getString("%quicklyAddSelectedPlayersToExistingShortlist/Header");

                listNewWonderkids.ContextMenu.Items.Add(new Separator());

                // Each saved shortlist file gets a submenu entry whose Tag holds the file path for
                // MenuPlayerAddToShortList. Files whose name reads back empty are skipped, but the
                // parent item is still added even if every file is skipped.
                foreach (string shortlistFile in FMRTESettings.Config.Shortlists)
                {
                    string shortlist_name = shortlists.readShortlistName(shortlistFile);
                    if (shortlist_name == string.Empty)
                    {
                        continue;
                    }

                    MenuItem submenu = new MenuItem();
                    submenu.Click += this.MenuPlayerAddToShortList;
                    submenu.Header = mainFrm.getString("%quicklyAddSelectedPlayersToShortlist/Header") + "   " + shortlist_name;
                    submenu.Tag = shortlistFile;

                    shortlistMenuItem.Items.Add(submenu);
                }

                listNewWonderkids.ContextMenu.Items.Add(shortlistMenuItem);
            }

            // Create command sub-menu
            var lstPlayerCommands = FMRTE_Framework.ActionsCenter.ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Player);

            // Commands are grouped into one submenu per category. Each entry's Tag carries the
            // bare command name, while its header adds a prefix.
            if (lstPlayerCommands.Count > 0)
            {
                MenuItem mCommands = new MenuItem();
                mCommands.Header = mainFrm.getString("%applyCommand/Header");

                foreach (var category in lstPlayerCommands.Keys)
                {
                    List<string> commands = null;
                    if (!lstPlayerCommands.TryGetValue(category, out commands))
                    {
                        continue;
                    }

                    MenuItem mCategory = new MenuItem();
                    mCategory.Header = category;
                    
                    foreach (string cmdName in commands)
                    {
                        MenuItem mitemCmd = new MenuItem();
                        mitemCmd.Header = mainFrm.getString("%applyCommandPrefix/Header") + cmdName;
                        mitemCmd.Tag = cmdName;
                        mitemCmd.Click += MenuPlayerApplyCommand;
                        mCategory.Items.Add(mitemCmd);
                    }

                    mCommands.Items.Add(mCategory);
                }
                listNewWonderkids.ContextMenu.Items.Add(new Separator());
                listNewWonderkids.ContextMenu.Items.Add(mCommands);
            }
        }

        /// <summary>
        /// Only SelectedItem, the first selected row, is copied even when several rows are
        /// selected. Items that are neither Player nor Staff are ignored.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listNewWonderkids.SelectedItem != null)
            {
                object obj = listNewWonderkids.SelectedItem;

                if (obj is FMRTE_Framework.GameObjects.Player)
                {
                    FMRTE_Framework.GameObjects.Player ply = (FMRTE_Framework.GameObjects.Player)obj;
                    FMRTE_Framework.Converters.Common.setClipboardText(ply.DisplayedName);
                }
                else if (obj is FMRTE_Framework.GameObjects.Staff)
                {
                    FMRTE_Framework.GameObjects.Staff stf = (FMRTE_Framework.GameObjects.Staff)obj;
                    FMRTE_Framework.Converters.Common.setClipboardText(stf.DisplayedName);
                }
            }
        }

        /// <summary>
        /// Copies the ID as decimal text; the "" + ID concatenation does the conversion. Like the
        /// name copy, it uses only the first selected row.
        /// </summary>
        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listNewWonderkids.SelectedItem != null)
            {
                object obj = listNewWonderkids.SelectedItem;

                if (obj is FMRTE_Framework.GameObjects.Player)
                {
                    FMRTE_Framework.GameObjects.Player ply = (FMRTE_Framework.GameObjects.Player)obj;
                    FMRTE_Framework.Converters.Common.setClipboardText("" + ply.ID);
                }
                else if (obj is FMRTE_Framework.GameObjects.Staff)
                {
                    FMRTE_Framework.GameObjects.Staff stf = (FMRTE_Framework.GameObjects.Staff)obj;
                    FMRTE_Framework.Converters.Common.setClipboardText("" + stf.ID);
                }
            }
        }

        /// <summary>
        /// The clicked submenu's Tag holds the shortlist file path, and the event args are passed
        /// on so the shared helper can reach the clicked item.
        /// </summary>
        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            string ret = FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(this.listNewWonderkids, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            string ret = FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(this.listNewWonderkids);
        }

        /// <summary>
        /// Saves one history point for each selected row, casting each row to Player. The status
        /// label is set to the same confirmation text once per row.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.GameObjects.Player currentp = null;
            if (listNewWonderkids.SelectedItems != null)
            {
                foreach (var item in listNewWonderkids.SelectedItems)
                {
                    currentp = (FMRTE_Framework.GameObjects.Player)item;
                    FMRTE_Framework.FileIO.HistoryIO.SavePlayerHistory(currentp);

                    if (System.Windows.Application.Current.MainWindow is mainFrm)
                    {
                        ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("%playerHistoryCreated/Header");
                    }
                }
            }            
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            string ret = FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(this.listNewWonderkids);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            string result = FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(this.listNewWonderkids, e);
        }

        /// <summary>
        /// The tab opens for the list's current selection, not the exact element clicked. A
        /// double-click on empty space while a row is selected still opens that row.
        /// </summary>
        private void listItem_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.TryFindResource("SBSkinKey");

            if (System.Windows.Application.Current.MainWindow is mainFrm && (sender as ListView).SelectedItem != null)
            {
                ((mainFrm)System.Windows.Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
            }
        }
    }
}
