/*
 * A WPF user control that shows staff members in a list box bound to a StaffMembersViewModel held
 * in DataContext. The view model is activated on load and whenever a new one is assigned, and
 * deactivated on unload or when it is replaced. Selection changes are copied into the view model's
 * SelectedStaffMembers, and a double click passes the selection to GameObjectNavigator. The list's
 * display member path is switched by whether the view model's team is a Nation.
 */
namespace a
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using FMRTE_Framework.GameObjects;
    using Fmrte.Mvvm.ViewModels.Teams;
    
    
    /// <summary>
    /// StaffMembersView
    /// </summary>
    public partial class Acp : System.Windows.Controls.UserControl, global::IView
    {
        public Acp()
        {
            this.InitializeComponent();
            // Both Loaded and DataContextChanged call Activate, so the same view model may be
            // activated more than once when its context is set before loading.
            this.Loaded += this.StaffMembersView_Loaded;
            this.Unloaded += this.StaffMembersView_Unloaded;
            this.DataContextChanged += this.StaffMembersView_DataContextChanged;
            this.staffMembersListBox.SelectionChanged += this.StaffMembersListBox_SelectionChanged;
            this.staffMembersListBox.MouseDoubleClick += this.StaffMembersListBox_MouseDoubleClick;
            this.staffMembersListBox.Cursor = Cursors.Hand;
        }
        
        /// <summary>
        /// Adding or removing a Closed handler through IView throws NotSupportedException, so
        /// callers must not subscribe to it.
        /// </summary>
        event System.EventHandler global::IView.Closed
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }
        
        object global::IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }
        
        private void StaffMembersView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel viewModel = this.DataContext as Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel;
            if ((viewModel == null))
            {
                return;
            }
            
            viewModel.Activate();
            this.UpdateDisplayMode(viewModel);
        }
        
        private void UpdateDisplayMode(Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel viewModel)
        {
            // A null path is treated as empty so the case-insensitive comparison below has a
            // string to compare.
            string currentMode = this.staffMembersListBox.DisplayMemberPath;
            if ((currentMode == null))
            {
                currentMode = string.Empty;
            }
            
            // A Nation team gives "Other"; any other team, including a null Team, fails the cast
            // and gives "Defence".
            FMRTE_Framework.GameObjects.Nation @nation = ((object)viewModel.Team) as FMRTE_Framework.GameObjects.Nation;
            System.String mode;
            if ((@nation == null))
            {
                mode = "Defence";
            }
            else
            {
                mode = "Other";
            }
            
            // When the path already matches ignoring case, for example "defence" against
            // "Defence", it is left unchanged.
            if (string.Equals(currentMode, mode, System.StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            
            this.staffMembersListBox.DisplayMemberPath = mode;
        }
        
        private void StaffMembersView_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The new view model is activated before the old one is deactivated.
            Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel newViewModel = e.NewValue as Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel;
            if ((newViewModel != null))
            {
                newViewModel.Activate();
            }
            
            Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel oldViewModel = e.OldValue as Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel;
            if ((oldViewModel != null))
            {
                oldViewModel.Deactivate();
            }
        }
        
        private void StaffMembersView_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel viewModel = this.DataContext as Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel;
            if ((viewModel != null))
            {
                viewModel.Deactivate();
            }
        }
        
        private void StaffMembersListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                Alt listBox = this.staffMembersListBox;
                if ((listBox == null))
                {
                    return;
                }
                
                Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel viewModel = this.DataContext as Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel;
                if ((viewModel == null))
                {
                    return;
                }
                
                // The selection is copied into a new list of Staff. Cast throws
                // InvalidCastException if any selected item is not a Staff, which the catch below
                // logs.
                if ((this.staffMembersListBox.SelectedItems.Count > 0))
                {
                    viewModel.SelectedStaffMembers = this.staffMembersListBox.SelectedItems.Cast<FMRTE_Framework.GameObjects.Staff>().ToList();
                    return;
                }
                
                // With nothing selected, the view model's existing list is emptied in place rather
                // than replaced, so anything holding that same list sees it empty.
                System.Collections.Generic.List<FMRTE_Framework.GameObjects.Staff> staffMembersList = viewModel.SelectedStaffMembers;
                if ((staffMembersList != null))
                {
                    staffMembersList.Clear();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure here leaves the view
                // model's previous selection as it was.
                ExceptionLogger.Instance.Log(ex);
            }
        }
        
        private void StaffMembersListBox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Collections.IList items = this.staffMembersListBox.SelectedItems;
            if ((items == null))
            {
                return;
            }
            
            // A double click with no selected items opens nothing.
            if ((this.staffMembersListBox.SelectedItems.Count == 0))
            {
                return;
            }
            
            // The list box's live SelectedItems collection is passed, with the event sender as the
            // first argument.
            GameObjectNavigator.Open(sender, GameObjectSelection.Create(this.staffMembersListBox.SelectedItems, global::Abr.Default, false));
        }
    }
}
