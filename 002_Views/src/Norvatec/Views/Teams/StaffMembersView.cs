/*
 * A WPF user control lists staff members and keeps its view model's event subscriptions in step
 * with its lifetime. A new DataContext gets its events attached and the old one detached, Loaded
 * attaches again and refreshes the hidden columns, and Unloaded detaches. The current list
 * selection is copied into the view model's SelectedStaff, and a double-click opens an editor for
 * the selected items.
 */
namespace Norvatec.Views.Teams {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using FMRTE_Framework.GameObjects;
    using Fmrte.Mvvm.ViewModels.Teams;
    using Norvatec.Windows.Wpf.Providers;
    using Norvatec.Windows.Wpf.Services;
    using Norvatec.Windows.Wpf.Windows;
    public partial class StaffMembersView : UserControl, IView {
        public StaffMembersView() {
            this.InitializeComponent();
            this.DataContextChanged += this.StaffMembersView_DataContextChanged;
            this.Unloaded += this.StaffMembersView_Unloaded;
            this.Loaded += this.StaffMembersView_Loaded;
            this.MembersListView.MouseDoubleClick += this.MembersListView_MouseDoubleClick;
            this.MembersListView.SelectionChanged += this.MembersListView_SelectionChanged;
            this.MembersListView.ColumnsSettings = StaffColumnSet.Create();
        }
        private void StaffMembersView_Loaded(object sender, RoutedEventArgs e) {
            StaffMembersViewModel viewModel = this.DataContext as StaffMembersViewModel;
            if ((viewModel != null)) {
                this.UpdateColumns(viewModel);
                viewModel.AttachEvents();
            }
        }
        /// <summary>
        /// Both working-with-country columns are hidden unless StaffAdvanced is a Nation, in which
        /// case only the description column is hidden and the flag column shows. A null
        /// HiddenColumns is treated as empty for the ordinal comparison, and the assignment is
        /// skipped when the string already matches, as on a second load with the same nation.
        /// </summary>
        private void UpdateColumns(StaffMembersViewModel viewModel) {
            string current = this.MembersListView.HiddenColumns;
            if ((current == null)) {
                current = string.Empty;
            }
            Nation nation = (viewModel.StaffAdvanced as Nation);
            string columns;
            if ((nation == null)) {
                columns = "CoachWorkingWithCountry_DescriptionColumn,CoachWorkingWithCountry_FlagColumn";
            }
            else {
                columns = "CoachWorkingWithCountry_DescriptionColumn";
            }
            if (string.Equals(current, columns, StringComparison.Ordinal)) {
                return;
            }
            this.MembersListView.HiddenColumns = columns;
        }
        /// <summary>
        /// The new view model is attached before the old one is detached, and a null or
        /// non-matching old value ends the handler early.
        /// </summary>
        private void StaffMembersView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            StaffMembersViewModel newViewModel = (e.NewValue as StaffMembersViewModel);
            if (((object)newViewModel != null)) {
                newViewModel.AttachEvents();
            }
            StaffMembersViewModel oldViewModel = (e.OldValue as StaffMembersViewModel);
            if (((object)oldViewModel == null)) {
                return;
            }
            oldViewModel.DetachEvents();
        }
        private void StaffMembersView_Unloaded(object sender, RoutedEventArgs e) {
            StaffMembersViewModel viewModel = this.DataContext as StaffMembersViewModel;
            if ((viewModel != null)) {
                viewModel.DetachEvents();
            }
        }
        private void MembersListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                if ((this.MembersListView == null)) {
                    return;
                }
                StaffMembersViewModel viewModel = (this.DataContext as StaffMembersViewModel);
                if ((viewModel == null)) {
                    return;
                }
                // A non-empty selection replaces SelectedStaff with a new list, and Cast<Staff>
                // throws on any item that is not Staff; the catch below logs that.
                if ((this.MembersListView.SelectedItems.Count > 0)) {
                    viewModel.SelectedStaff = this.MembersListView.SelectedItems.Cast<Staff>().ToList();
                }
                else {
                    // An empty selection clears the existing list in place rather than assigning a
                    // new one, and a null list is left as it is.
                    List<Staff> selected = viewModel.SelectedStaff;
                    if ((selected != null)) {
                        selected.Clear();
                    }
                }
            }
            catch (Exception ex) {
                ServicesProvider.MainLog().WriteLogEntry(ex);
            }
        }
        private void MembersListView_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (((this.MembersListView.SelectedItems == null) || (this.MembersListView.SelectedItems.Count == 0))) {
                return;
            }
            // The selected items are turned into one game object and passed to OpenEditor, which
            // is called on the sender.
            sender.OpenEditor(this.MembersListView.SelectedItems.ToGameObject(default(TextField), false));
        }
        /// <summary>
        /// Add and remove store nothing, so handlers given to Closed are never raised.
        /// </summary>
        event EventHandler IView.Closed {
            add {
            }
            remove {
            }
        }
        /// <summary>
        /// Setting ViewModel sets DataContext, which raises DataContextChanged and so attaches the
        /// new view model's events.
        /// </summary>
        object IView.ViewModel {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
