using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Teams;
using Norvatec.Windows.Wpf.Controls;

namespace Norvatec.Windows.Wpf.Views.Teams {
    /// <summary>
    /// StaffMembersView
    /// </summary>
    public partial class StaffMembersView : System.Windows.Controls.UserControl, global::IView {
        /// <summary>
        /// StaffMembersView Constructor
        /// </summary>
        public StaffMembersView() {
            InitializeComponent();
            staffGrid.ColumnProvider = StaffColumns.Default;
            staffGrid.SelectionChanged += OnSelectionChanged;
            staffGrid.MouseDoubleClick += OnMouseDoubleClick;
            Loaded += StaffMembersView_Loaded;
            Unloaded += OnUnloaded;
            DataContextChanged += OnDataContextChanged;
        }

        private void StaffMembersView_Loaded(object sender, RoutedEventArgs e) {
            StaffMembersViewModel viewModel = DataContext as StaffMembersViewModel;
            if (viewModel == null) {
                return;
            }
            UpdateLayoutKey(viewModel);
            viewModel.Attach();
        }

        private void UpdateLayoutKey(StaffMembersViewModel viewModel) {
            string current = staffGrid.LayoutKey ?? string.Empty;
            string layoutKey = viewModel.Team is Nation ? ls.Aaut(52880) : ls.Aaut(50179);
            if (string.Equals(current, layoutKey, StringComparison.Ordinal)) {
                return;
            }
            staffGrid.LayoutKey = layoutKey;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            StaffMembersViewModel newViewModel = e.NewValue as StaffMembersViewModel;
            if (newViewModel != null) {
                newViewModel.Attach();
            }
            StaffMembersViewModel oldViewModel = e.OldValue as StaffMembersViewModel;
            if (oldViewModel != null) {
                oldViewModel.Detach();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e) {
            StaffMembersViewModel viewModel = DataContext as StaffMembersViewModel;
            if (viewModel == null) {
                return;
            }
            viewModel.Detach();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                StaffMembersViewModel viewModel = staffGrid != null ? DataContext as StaffMembersViewModel : null;
                if (viewModel == null) {
                    return;
                }
                if (staffGrid.SelectedItems.Count > 0) {
                    viewModel.SelectedStaff = staffGrid.SelectedItems.Cast<Staff>().ToList();
                } else {
                    System.Collections.Generic.List<Staff> selectedStaff = viewModel.SelectedStaff;
                    if (selectedStaff != null) {
                        selectedStaff.Clear();
                    }
                }
            } catch (Exception ex) {
                Logging.Current.LogException(ex);
            }
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            System.Collections.IList selectedItems = staffGrid.SelectedItems;
            if (selectedItems == null || staffGrid.SelectedItems.Count == 0) {
                return;
            }
            GameObjectEditor.Open(sender, EditorRequest.Create(staffGrid.SelectedItems, EditorMode.Default, false));
        }

        event EventHandler global::IView.Closed {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }

        object global::IView.ViewModel {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
