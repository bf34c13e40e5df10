using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.Settings;

namespace Norvatec.Windows.Wpf.Windows {
    /// <summary>
    /// The freezer list's handlers: the list shows the frozen players or staff, filtered by club;
    /// the buttons freeze or unfreeze the selected rows or every row shown.
    /// </summary>
    internal sealed partial class wndFreezer {
        private void setCmbBox() {
            IEnumerable<AbstractClub> clubs = freezer.frozenPlayers.Select(player => (AbstractClub)player.Club)
                .Concat(freezer.frozenStaffs.Select(member => (AbstractClub)member.Club))
                .Where(club => club != null).Distinct().OrderBy(club => club.Name);
            cmbFilterByTeam.ItemsSource = new[] { (AbstractClub)Club.Default }.Concat(clubs).ToList();
            cmbFilterByTeam.DisplayMemberPath = nameof(AbstractClub.Name);
            cmbFilterByTeam.SelectedIndex = 0;
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (freezer == null) {
                return;
            }
            if (cmbType.SelectedIndex == 0) {
                loadPlayers();
            } else {
                loadStaff();
            }
        }

        private void cmbFilterByTeam_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (freezer != null && cmbType.SelectedIndex >= 0) {
                showPeople();
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            bool selected = dgMain.SelectedItems.Count > 0;
            btnFreeze.IsEnabled = selected;
            btnUnfreeze.IsEnabled = selected;
            btnRemove.IsEnabled = selected;
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (dgMain.SelectedItem is BaseObject gameObject) {
                MainWindow.GetInstance()?.ShowObjectDetails(gameObject);
            }
        }

        private void btnFreeze_Click(object sender, RoutedEventArgs e) {
            foreach (object item in dgMain.SelectedItems.Cast<object>().ToList()) {
                if (item is Player player) {
                    freezer.AddPlayer(player);
                } else if (item is Staff member) {
                    freezer.AddStaff(member);
                }
            }
            refreshGrid();
        }

        private void btnUnfreeze_Click(object sender, RoutedEventArgs e) {
            foreach (object item in dgMain.SelectedItems.Cast<object>().ToList()) {
                if (item is Player player) {
                    freezer.RemovePlayer(player);
                } else if (item is Staff member) {
                    freezer.RemoveStaff(member);
                }
            }
            refreshGrid();
        }

        private void btnFreezeAll_Click(object sender, RoutedEventArgs e) {
            freezeAllPlayers();
            freezeAllStaff();
            refreshGrid();
        }

        private void btnUnfreezeAll_Click(object sender, RoutedEventArgs e) {
            unfreezeAllPlayers();
            unfreezeAllStaff();
            showPeople();
        }

        /// <summary>
        /// Unfreezes the selected rows and drops them from the list.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e) {
            btnUnfreeze_Click(sender, e);
            showPeople();
        }
    }

    /// <summary>
    /// The columns of the freezer's player and staff lists.
    /// </summary>
    internal static class PlayerColumnSet {
        public static ColumnsSettings Create() => new ColumnsSettings {
            Columns = new List<ColumnSetting> {
                new ColumnSetting(nameof(Person.DisplayedName), false, ColumnConverter.None),
                new ColumnSetting(nameof(Player.Club) + "." + nameof(AbstractClub.Name), false, ColumnConverter.None),
                new ColumnSetting(nameof(Person.Age), false, ColumnConverter.None),
                new ColumnSetting(nameof(Player.CA), false, ColumnConverter.None),
                new ColumnSetting(nameof(Player.PA), false, ColumnConverter.None)
            }
        };
    }

    internal static class StaffColumnSet {
        public static ColumnsSettings Create() => new ColumnsSettings {
            Columns = new List<ColumnSetting> {
                new ColumnSetting(nameof(Person.DisplayedName), false, ColumnConverter.None),
                new ColumnSetting(nameof(Person.Club) + "." + nameof(AbstractClub.Name), false, ColumnConverter.None),
                new ColumnSetting(nameof(Person.Age), false, ColumnConverter.None)
            }
        };
    }
}
