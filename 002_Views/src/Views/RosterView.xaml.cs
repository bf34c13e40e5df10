/*
 * Shows the players or staff held by the shared FreezeManager in a list, lets the user freeze or
 * unfreeze the selected entries or every listed entry, and closes as a MaterialDesign dialog. Load
 * must run first: it takes the FreezeManager instance and its two lists, then fills the type
 * combo. Every handler checks that combo's index (0 players, 1 staff) to pick the collection, the
 * list's settings key and its context provider. An address combo narrows either collection through
 * FilterPersons, and after each freeze change the list source is reset so its rows redraw.
 */
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using MaterialDesignThemes.Wpf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    ///     Logica di interazione per RosterView.xaml.
    /// </summary>
    internal partial class RosterView : UserControl
    {
        #region Fields

        /// <summary>
        /// Copies of the FreezeManager's lists, refreshed in Load and ReloadPersons.
        /// </summary>
        private List<Staff> _staff;
        private List<Player> _players;

        /// <summary>
        /// Null until Load runs, so the handlers that use it depend on Load having been called.
        /// </summary>
        private FreezeManager _freezeManager;

        #endregion Fields

        public RosterView()
        {
            InitializeComponent();
            // Keeps the freeze and unfreeze buttons in step with the frozen state of the current
            // selection.
            lstPersons.SelectionChanged += LstPersons_SelectionChanged;
            // With IsCancel set, pressing Escape raises the cancel button's Click like a mouse
            // click.
            btnCancel.IsCancel = true;
        }

        internal void Load()
        {
            _freezeManager = FreezeManager.Instance;
            _players = _freezeManager.Players;
            _staff = _freezeManager.Staff;
            LoadAddresses();

            // The string-table entry is tried as a resource key; if no string resource is found,
            // the entry itself is used as the label.
            string playersText = Application.Current.TryFindResource(StringTable.Get(12014)) as string ?? StringTable.Get(12014);
            string staffText = Application.Current.TryFindResource(StringTable.Get(9926)) as string ?? StringTable.Get(9926);

            cmbType.Items.Clear();
            cmbType.Items.Add(playersText);
            cmbType.Items.Add(staffText);
            // Index 0 is the players entry and index 1 the staff entry; the handlers below rely on
            // this order.
            cmbType.SelectedIndex = 0;
        }

        private void ReloadPersons()
        {
            // Rebuilds the list from the manager's current collections with the address filter
            // applied, discarding the previous source.
            if (cmbType.SelectedIndex == 0)
            {
                _players = _freezeManager.Players;
                lstPersons.ItemsSource = FilterPersons(_players).ToList();
            }
            else
            {
                _staff = _freezeManager.Staff;
                lstPersons.ItemsSource = FilterPersons(_staff).ToList();
            }
        }

        private void ShowStaff()
        {
            // The source and context provider are cleared first, so an empty or null staff list
            // leaves an empty list with no provider.
            lstPersons.ItemsSource = null;
            lstPersons.ContextProvider = null;
            lstPersons.SettingsKey = StringTable.Get(10105);

            if (_staff == null || _staff.Count <= 0)
                return;

            lstPersons.ItemsSource = FilterPersons(_staff).ToList();
            // Staff share one StaffContextProvider instance, while ShowPlayers creates a new
            // PlayerContextProvider on each call.
            lstPersons.ContextProvider = StaffContextProvider.Instance;
        }

        #region Search

        /// <summary>
        /// Without a selected address, or with Address.Undefined, the input is returned unfiltered;
        /// otherwise the filter is lazy, and callers run it once through ToList.
        /// </summary>
        private IEnumerable<T> FilterPersons<T>(IEnumerable<T> persons) where T : Person
        {
            if (cmbAddress.SelectedValue == null)
                return persons;

            var address = (Address)cmbAddress.SelectedValue;
            if (address.Equals(Address.Undefined))
                return persons;

            return persons.Where(person => MatchesAddress(person, address));
        }

        #endregion

        private void ShowPlayers()
        {
            lstPersons.ItemsSource = null;
            lstPersons.ContextProvider = null;
            lstPersons.SettingsKey = StringTable.Get(8319);

            if (_players == null || _players.Count <= 0)
                return;

            lstPersons.ItemsSource = FilterPersons(_players).ToList();
            lstPersons.ContextProvider = new PlayerContextProvider(null, null);
        }

        #region Update Selection

        private void LstPersons_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both buttons are hidden first, so a null or non-BaseObject selection leaves neither
            // visible.
            btnFreeze.Visibility = Visibility.Collapsed;
            btnUnfreeze.Visibility = Visibility.Collapsed;

            if (lstPersons.SelectedItem == null)
                return;

            var selected = lstPersons.SelectedItem as BaseObject;
            if (selected == null)
                return;

            // Only the primary SelectedItem decides the button shown, even when several rows are
            // selected.
            if (_freezeManager.IsFrozen(selected))
                btnUnfreeze.Visibility = Visibility.Visible;
            else
                btnFreeze.Visibility = Visibility.Visible;
        }

        #endregion

        private void CmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbType.SelectedItem == null)
                return;

            // The address list is reloaded before the persons are shown, so filtering uses the
            // addresses that match the new type.
            LoadAddresses();

            if (cmbType.SelectedIndex == 0)
                ShowPlayers();

            if (cmbType.SelectedIndex == 1)
                ShowStaff();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the enclosing DialogHost and passes true as the close parameter.
            DialogHost.CloseDialogCommand.Execute(true, this);
        }

        private void BtnFreeze_Click(object sender, RoutedEventArgs e)
        {
            // Each selected BaseObject is frozen; the button swap repeats per item, and with no
            // valid item the buttons stay as they were.
            if (lstPersons.SelectedItems != null)
            {
                foreach (object item in lstPersons.SelectedItems)
                {
                    var person = item as BaseObject;
                    if (person != null)
                    {
                        _freezeManager.Freeze(person);
                        btnFreeze.Visibility = Visibility.Collapsed;
                        btnUnfreeze.Visibility = Visibility.Visible;
                    }
                }
            }

            RefreshList();
        }

        private void RefreshList()
        {
            // Setting ItemsSource to null and back to the same enumerable makes the list
            // regenerate its rows. That also clears the selection, so the single SelectedItem is
            // saved and restored, while any other selected rows are not.
            object selectedItem = lstPersons.SelectedItem;
            IEnumerable itemsSource = lstPersons.ItemsSource;
            lstPersons.ItemsSource = null;
            lstPersons.ItemsSource = itemsSource;
            lstPersons.SelectedItem = selectedItem;
        }

        private void BtnUnfreeze_Click(object sender, RoutedEventArgs e)
        {
            if (lstPersons.SelectedItems != null)
            {
                foreach (object item in lstPersons.SelectedItems)
                {
                    var person = item as BaseObject;
                    if (person != null)
                    {
                        _freezeManager.Unfreeze(person);
                        btnUnfreeze.Visibility = Visibility.Collapsed;
                        btnFreeze.Visibility = Visibility.Visible;
                    }
                }
            }

            RefreshList();
        }

        private void BtnFreezeAll_Click(object sender, RoutedEventArgs e)
        {
            // Both freeze-all and unfreeze-all act on the rows currently listed, so a chosen
            // address limits which persons are changed.
            if (cmbType.SelectedItem != null)
            {
                if (cmbType.SelectedIndex == 0)
                    FreezeAllPlayers();

                if (cmbType.SelectedIndex == 1)
                    FreezeAllStaff();
            }

            RefreshList();
        }

        private void BtnUnfreezeAll_Click(object sender, RoutedEventArgs e)
        {
            if (cmbType.SelectedItem != null)
            {
                if (cmbType.SelectedIndex == 0)
                    UnFreezeAllPlayers();

                if (cmbType.SelectedIndex == 1)
                    UnFreezeAllStaff();
            }

            RefreshList();
        }

        private void BtnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Selected entries are unfrozen and the list is rebuilt from the manager's collections
            // before the final refresh.
            if (lstPersons.SelectedItems != null)
            {
                foreach (object item in lstPersons.SelectedItems)
                {
                    var person = item as BaseObject;
                    if (person != null)
                        _freezeManager.Unfreeze(person);
                }

                ReloadPersons();
            }

            RefreshList();
        }

        #region Freeze All

        private void FreezeAllPlayers()
        {
            // Items holds the filtered rows being shown; OfType skips any row that is not a
            // Player.
            IEnumerable<Player> players = lstPersons.Items.OfType<Player>();
            foreach (Player player in players)
                _freezeManager.Freeze(player);
        }

        private void FreezeAllStaff()
        {
            IEnumerable<Staff> staff = lstPersons.Items.OfType<Staff>();
            foreach (Staff member in staff)
                _freezeManager.Freeze(member);
        }

        #endregion

        #region Unfreeze All

        private void UnFreezeAllPlayers()
        {
            IEnumerable<Player> players = lstPersons.Items.OfType<Player>();
            foreach (Player player in players)
                _freezeManager.Unfreeze(player);
        }

        private void UnFreezeAllStaff()
        {
            IEnumerable<Staff> staff = lstPersons.Items.OfType<Staff>();
            foreach (Staff member in staff)
                _freezeManager.Unfreeze(member);
        }

        #endregion

        private void CmbAddress_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the filter changed, so the current type's list is rebuilt without reloading the
            // addresses.
            if (cmbType.SelectedItem == null)
                return;

            if (cmbType.SelectedIndex == 0)
                ShowPlayers();

            if (cmbType.SelectedIndex == 1)
                ShowStaff();
        }
    }
}
