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

namespace FMRTE_GUI
{

    internal sealed partial class wndFreezer : PopupWindow
    {
        List<Staff> storedStaff;
        List<Player> storedPlayer;

        ListSortDirection direction = ListSortDirection.Ascending;
        GridViewColumnHeader lastHeaderClicked = null;

        MenuItem MenuAddToStaffTV;
        MenuItem MenuAddToStaffStaffSearch;

        public wndFreezer()
        {
            InitializeComponent();
            // With IsCancel set, pressing Escape activates this button, so it runs btnCancel_Click
            // just like a mouse click.
            btnCancel.IsCancel = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove requires the left mouse button to be held, so it is called only from the
            // left-button-down override. Pressing on any part of the window not handled by a child
            // control drags the window.
            this.DragMove();
        }

        void UpdateFreezeAllStatus()
        {
            // Only one of the two all-buttons is visible at a time, chosen by comparing freezer
            // counts rather than the stored list. If both counts are zero they are equal, so
            // Unfreeze All is the one shown.
            if (player_db.freezer.frozenPlayers.Count == player_db.freezer.GetPlayers().Count)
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

        void UpdateFreezeAllStatusForStaff()
        {
            if (staff_db.freezer.frozenStaffs.Count == staff_db.freezer.GetStaffs().Count)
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
        /// The menu is rebuilt from scratch on every call, replacing the previous one, so handlers
        /// and headers always reflect the current action lists.
        /// </summary>
        void InitializePlayerContextMenu()
        {
            list1.ContextMenu = null;

            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            // FindResource throws if "ContextMenuStyle" cannot be found from this window.
            list1.ContextMenu.Style = (Style)this.FindResource("ContextMenuStyle");
            // Create First Item
            MenuItem item = new MenuItem();
            item.Click += MenuCopyName_Click;
            item.Header = L.Get("¬COPY_NAME");
            var item1 = list1.ContextMenu.Items.Add(item);
            var sep = list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuCopyID_Click;
            item.Header = L.Get("CM_COPY", "ID");
            list1.ContextMenu.Items.Add(item);
            var sep1 = list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuNewHistoryPoint_Click;
            item.Header = L.Get("¤NEW_HISTORY_POINT");
            var item_nhp = list1.ContextMenu.Items.Add(item);

            list1.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.Click += MenuAddToNewShortlist_Click;
            item.Header = L.Get("¬SHORTLIST_ADD_SELECTED_TO_NEW");
            var item_a1 = list1.ContextMenu.Items.Add(item);

            item = new MenuItem();
            item.Click += MenuAddToExistingShortlist_Click;
            item.Header = L.Get("¬SHORTLIST_ADD_SELECTED_TO_EXISTING");
            var item_a2 = list1.ContextMenu.Items.Add(item);

            // A null quickyActions counts as empty, so the submenu and its separator are skipped.
            if ((ActionManager.quickyActions?.Count ?? 0) > 0)
            {
                item = new MenuItem();
                item.Header = L.Get("o_9332_Performance_in_each_competition");
                var item_sep = list1.ContextMenu.Items.Add(new Separator());
                foreach (var actionName in ActionManager.quickyActions)
                {
                    // The header uses only the text before the first '#', while Tag keeps the
                    // whole string for the handler. For example, "A#x" shows as "A". An entry that
                    // starts with '#' has an empty name and gets no item.
                    var name = (actionName.Split('#'))[0];
                    if (name != "")
                    {
                        MenuItem in_item = new MenuItem();
                        in_item.Click += MenuPlayerAddToShortList;
                        in_item.Header = L.Get("CM_ADD_TO_EXISTING_SHORTLIST") + " " + name;
                        in_item.Tag = actionName;
                        var item_qs = item.Items.Add(in_item);
                    }
                }
                // The parent item is added even if every entry was skipped, leaving it with no
                // children.
                var item_qa = list1.ContextMenu.Items.Add(item);


            }

            // Each category key becomes a submenu, with one item per value. The value goes in Tag
            // so the click handler can tell which action was chosen.
            var actions = ActionManager.GetActions(FMRTE_Framework.ActionsCenter.DestinationType.DT_PlayersToStaff);
            if (actions.Count > 0)
            {
                MenuItem menuActions = new MenuItem();
                menuActions.Header = L.Get("PP_BUTTON_APPLY_ACTION_ON");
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
                            smi.Header = L.Get("AS_PASS_TO") + val;
                            smi.Tag = val;
                            smi.Click += MenuPlayerApplyCommand;
                            catMenu.Items.Add(smi);
                        }
                        menuActions.Items.Add(catMenu);
                    }
                }
                // The separator is added only together with the actions menu, so no separator ever
                // ends the menu.
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(menuActions);
            }
        }

        void MenuStaffApplyCommand(Object sender, RoutedEventArgs e)
        {
            string cmdName = UIHelper.GetCmdNameForListContextMenu(list1, e);
        }

        void MenuPlayerApplyCommand(Object sender, RoutedEventArgs e)
        {
            string cmdName = UIHelper.GetPlayerCmdNameForListContextMenu(list1, e);
        }

        void MenuPlayerAddToShortList(Object sender, RoutedEventArgs e)
        {
            string cmdName = UIHelper.GetCmdNameForShortlistListContextMenu(list1, e);
        }
        void MenuAddToExistingShortlist_Click(Object sender, RoutedEventArgs e)
        {
            UIHelper.AddSelectedPlayerOrStaffToExistingShortlist(list1);
        }

        void MenuAddToNewShortlist_Click(Object sender, RoutedEventArgs e)
        {
            UIHelper.AddSelectedPlayerOrStaffToNewShortlist(list1);
        }

        void MenuCopyID_Click(Object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItems != null && list1.SelectedItems.Count > 0)
            {
                var list = list1.SelectedItems;
                var items = list.Cast<Person>();
                // This needs every selected item to be a Person, or Cast throws while joining.
                // UIDs 12 and 345 give "12, 345".
                var result = string.Join(", ", items.Select(p => p.UID.ToString()));

                UIHelper.SetClipBoard(result);
            }
        }

        void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // The sort state is passed in and written back through out parameters, so the next
            // header click can compare against the last header and direction.
            UIHelper.GridViewColumnHeaderClickedHandler(sender, e, lastHeaderClicked, direction, (ListView)sender,
                out lastHeaderClicked, out direction);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        void InitializeStaffContextMenu()
        {
            list1.ContextMenu = null;
            list1.ContextMenu = new System.Windows.Controls.ContextMenu();

            list1.ContextMenu.Style = (Style)this.FindResource("ContextMenuStyle");
            // Create First Item
            MenuItem item = new MenuItem();
            item.Click += MenuCopyName_Click;
            item.Header = L.Get("¬COPY_NAME");
            var item1 = list1.ContextMenu.Items.Add(item);

            // Add a Seprator after first item
            var sep = list1.ContextMenu.Items.Add(new Separator());

            // These items are kept in fields, and their headers are not set here.
            MenuAddToStaffStaffSearch = new MenuItem();
            MenuAddToStaffStaffSearch.Click += MenuSwapNationalJob_Click;
            var addStaffNationalJob = list1.ContextMenu.Items.Add(MenuAddToStaffStaffSearch);

            MenuAddToStaffTV = new MenuItem();
            MenuAddToStaffTV.Click += MenuSwapClubJob_Click;
            list1.ContextMenu.Items.Add(MenuAddToStaffTV);

            var actions = ActionManager.GetActions(FMRTE_Framework.ActionsCenter.DestinationType.DT_StaffToStaff);
            if (actions.Count > 0)
            {
                MenuItem menuActions = new MenuItem();

                menuActions.Header = L.Get("PP_BUTTON_APPLY_ACTION_ON");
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
                            smi.Header = L.Get("AS_PASS_TO") + val;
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

        internal void SyncWithDatabase()
        {
            list1.ItemsSource = storedStaff;
            storedPlayer = player_db.freezer.GetPlayers();
            storedStaff = staff_db.freezer.GetStaffs();
            cmbType.Items.Clear();
            // Clearing first stops repeated syncs from piling up duplicate entries. Index 0 is the
            // player entry and index 1 is the coach entry.
            int i1 = cmbType.Items.Add(L.Get("¬PLAYER"));
            int i2 = cmbType.Items.Add(L.Get("¶COACH"));
            cmbType.SelectedIndex = 0;
            // A row is selected only when the list has items, so an empty list keeps no selection.
            if (list1.Items != null && list1.Items.Count > 0)
                list1.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// This adds every player from the snapshot taken in SyncWithDatabase. The button swap then
        /// depends on the freezer's own counts.
        /// </summary>
        void FreezeAllPlayers()
        {
            foreach (var player in storedPlayer)
                player_db.freezer.AddPlayer(player);
            UpdateFreezeAllStatus();
        }

        void FreezeAllStaff()
        {
            foreach (var staff in storedStaff)
                staff_db.freezer.AddStaff(staff);
            UpdateFreezeAllStatusForStaff();
        }

        void UnfreezeAllPlayers()
        {
            foreach (var player in storedPlayer)
                player_db.freezer.RemovePlayer(player);
            UpdateFreezeAllStatus();
        }

        void UnfreezeAllStaff()
        {
            foreach (var staff in storedStaff)
                staff_db.freezer.RemoveStaff(staff);
            UpdateFreezeAllStatusForStaff();
        }

        bool IsSelectedPlayer(Player p)
        {
            // A Player must be selected here. A null selection throws NullReferenceException and a
            // Staff selection throws InvalidCastException. Matching is by UID, not by reference.
            return p.UID == ((Player)list1.SelectedItem).UID;
        }

        bool IsSelectedStaff(Staff p)
        {
            // Like IsSelectedPlayer, this needs a Staff to be selected and matches by UID.
            return p.UID == ((Staff)list1.SelectedItem).UID;
        }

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
