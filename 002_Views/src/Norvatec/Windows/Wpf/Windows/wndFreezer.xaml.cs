/*
 * Shows the people held by the shared Freezer instance in a grid, either players or staff,
 * optionally narrowed to one club. refreshData must run first, because the freezer field stays
 * null until it does. It reloads the freezer's data, rebuilds the type combo and selects Staff.
 * showPeople, loadPlayers and loadStaff each bind the grid through filteredPeople. The freeze and
 * unfreeze helpers walk the grid's current rows, so the club filter limits what they touch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using MaterialDesignThemes.Wpf;
using Player = FMRTE_Framework.GameObjects.Player;
using Staff = FMRTE_Framework.GameObjects.Staff;
using System.ComponentModel;


namespace Norvatec.Windows.Wpf.Windows {
    /// <summary>
    /// Interaction logic for wndFreezer.xaml
    /// </summary>
    internal sealed partial class wndFreezer : UserControl {
        /// <summary>
        /// These lists hold the freezer's frozen lists as last read; they stay null until
        /// refreshData or showPeople assigns them.
        /// </summary>
        private List<Staff> staffList=null;
        private List<Player> playerList=null;
        private Freezer freezer=null;

        public wndFreezer() {
            InitializeComponent();
            dgMain.SelectionChanged+= DataGrid_SelectionChanged;
            dgMain.MouseDoubleClick +=DataGrid_MouseDoubleClick;
            // With IsCancel set, pressing Escape triggers this button.
            btnCancel.IsCancel=true;
        }


        internal void refreshData() {
            this.freezer=Freezer.GetInstance();
            this.freezer.loadData();
            setCmbBox();
            playerList=freezer.frozenPlayers;
            staffList=freezer.frozenStaffs;
            // Clearing first stops repeated refreshData calls from adding the two entries again.
            cmbType.Items.Clear();
            cmbType.Items.Add(global::Views.Localizer.Get("TEXT_Players"));
            cmbType.Items.Add(global::Views.Localizer.Get("TEXT_Staff"));
            cmbType.SelectedIndex=1;
        }

        private void showPeople() {
            // Index 0 is Players and 1 is Staff, matching the order refreshData adds them.
            if (cmbType.SelectedIndex==0) {
                playerList=freezer.frozenPlayers;
                dgMain.ItemsSource=CollectionViewSource.GetDefaultView(filteredPeople(playerList));
            } else {
                staffList=freezer.frozenStaffs;
                dgMain.ItemsSource=CollectionViewSource.GetDefaultView(filteredPeople(staffList));
            }
        }

        private void loadStaff() {
            dgMain.ColumnsSettingsKey="FreezerStaffGrid";
            // Settings and source are cleared before the count check, so an empty or null list
            // leaves an empty grid instead of the previous rows.
            dgMain.ColumnsSettings=null;
            dgMain.ItemsSource=null;
            if (staffList!=null && staffList.Count>0) {
                dgMain.ColumnsSettings=StaffColumnSet.Create();
                dgMain.ItemsSource=CollectionViewSource.GetDefaultView(filteredPeople(staffList));
            }
        }

        /// <summary>
        /// A null selection or Club.Default returns the source unchanged. Any other club gives a
        /// lazy Where that keeps people whose Club == the selection, evaluated when the grid
        /// enumerates it.
        /// </summary>
        private IEnumerable<PersonCast> filteredPeople<PersonCast>(IEnumerable<PersonCast> PeopleSource) where PersonCast : Person {
            if (cmbFilterByTeam.SelectedValue==null) {
                return PeopleSource;
            } else {
                AbstractClub selectedValue=(AbstractClub)cmbFilterByTeam.SelectedValue;
                if (Equals(selectedValue, Club.Default)) { return PeopleSource; } else return PeopleSource.Where(person => person.Club==selectedValue);
            }
        }

        private void loadPlayers() {
            dgMain.ColumnsSettingsKey="FreezerPlayersGrid";
            dgMain.ColumnsSettings=null;
            dgMain.ItemsSource=null;
            if (playerList!=null && playerList.Count>0) {
                dgMain.ColumnsSettings=PlayerColumnSet.Create();
                dgMain.ItemsSource=CollectionViewSource.GetDefaultView(filteredPeople(playerList));
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            // Closes the hosting dialog with false as the command parameter.
            DialogHost.CloseDialogCommand.Execute(false, this);
        }

        private void refreshGrid() {
            object selectedItem = dgMain.SelectedItem;
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(dgMain.ItemsSource);
            // Resetting ItemsSource to null and back makes the grid rebuild its rows; that clears
            // the selection, so it is restored afterwards.
            dgMain.ItemsSource = null;
            dgMain.ItemsSource=collectionView;
            dgMain.SelectedItem = selectedItem;
        }

        private void freezeAllPlayers() {
            // dgMain.Items holds only the rows currently shown, so people hidden by the club
            // filter are skipped.
            foreach (Player player in dgMain.Items.OfType<Player>()) {
                freezer.AddPlayer(player);
            }
        }

        private void freezeAllStaff() {
            foreach (Staff staff in dgMain.Items.OfType<Staff>()) {
                freezer.AddStaff(staff);
            }
        }

        private void unfreezeAllPlayers() {
            foreach (Player player in dgMain.Items.OfType<Player>()) {
                freezer.RemovePlayer(player);
            }
        }

        private void unfreezeAllStaff() {
            foreach (Staff staffAtDataGrid in dgMain.Items.OfType<Staff>()) {
                freezer.RemoveStaff(staffAtDataGrid);
            }
        }
    }
}
