/*
 * Connects a staff grid to a StaffMembersViewModel held in DataContext and tracks that view
 * model's lifetime: it is activated on load or when assigned and deactivated on unload or when
 * replaced. Grid selections are copied into the view model, and a double-click opens an actions
 * view for the selected rows.
 */
using Fmrte.Banner;
using Fmrte.Mvvm.ViewModels.Teams;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE
{
    /// <summary>
    /// Interaction logic for ACP.xaml
    /// </summary>
public partial class Acp : UserControl, IView
{
    public Acp()
    {
        InitializeComponent();

        this.StaffGrid.ColumnLayout = StaffColumnLayout.Default;
        this.Loaded += this.StaffMembersView_Loaded;
        this.Unloaded += this.OnUnloaded;
        this.DataContextChanged += this.OnDataContextChanged;
        this.StaffGrid.SelectionChanged += this.StaffGrid_SelectionChanged;
        this.StaffGrid.MouseDoubleClick += this.StaffGrid_MouseDoubleClick;
    }

    private void StaffMembersView_Loaded(object sender, RoutedEventArgs e)
    {
        var viewModel = (this.DataContext as StaffMembersViewModel);
        if (viewModel == null)
            return;
        this.UpdateHeader(viewModel);
        viewModel.Activate();
    }

    private void UpdateHeader(StaffMembersViewModel viewModel)
    {
        // A null title counts as empty, and the title is only reassigned when the chosen text
        // differs by ordinal comparison.
        string current = this.StaffGrid.Title ?? string.Empty;
        // Whether Team is a Nation decides which of the two banner messages is shown.
        var isNation = (viewModel.Team as FMRTE_Framework.GameObjects.Nation) != null;
        string str = isNation ? Banners.RemoveStaffMessage2() : Banners.RemoveStaffMessage1();
        if (string.Equals(current, str, StringComparison.Ordinal))
            return;
        this.StaffGrid.Title = str;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
{
    // The new view model is activated before the old one is deactivated.
    var newVm = e.NewValue as StaffMembersViewModel;
    if (newVm != null)
        newVm.Activate();

    var oldVm = e.OldValue as StaffMembersViewModel;
    if (oldVm != null)
        oldVm.Deactivate();
}

    private void OnUnloaded(object sender, RoutedEventArgs e)
{
    var viewModel = this.DataContext as StaffMembersViewModel;
    if (viewModel == null)
        return;

    viewModel.Deactivate();
}

private void StaffGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            var viewModel = this.StaffGrid != null ? this.DataContext as StaffMembersViewModel : null;
            if (viewModel == null)
                return;

            if (this.StaffGrid.SelectedItems.Count > 0)
            {
                // Each selected item is cast to Staff; a non-Staff item throws, which the catch
                // below logs.
                viewModel.SelectStaff(this.StaffGrid.SelectedItems.Cast<FMRTE_Framework.GameObjects.Staff>().ToList<FMRTE_Framework.GameObjects.Staff>());
            }
            else
            {
                // An empty selection clears the view model's existing list instead of replacing
                // it.
                var selectedStaff = viewModel.SelectedStaff;
                if (selectedStaff != null)
                    selectedStaff.Clear();
            }
        }
        catch (Exception ex)
        {
            Logging.LogError(Logging.Logger, ex);
        }
    }

    private void StaffGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        var selectedItems = this.StaffGrid.SelectedItems;
        if (selectedItems == null || this.StaffGrid.SelectedItems.Count == 0)
            return;
        // All selected rows go into one ActionsView, which is raised through Views.OnViews.
        var views = new ActionsView(this.StaffGrid.SelectedItems, OpenAction.Default, false);
        Views.OnViews(sender, views);
    }

    event EventHandler IView.Closed
    {
        // The accessors store no handlers, so Closed never notifies anyone.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => this.DataContext;
        // Setting the view model through IView raises DataContextChanged, which runs the
        // activation logic above.
        set => this.DataContext = value;
    }
}
}
