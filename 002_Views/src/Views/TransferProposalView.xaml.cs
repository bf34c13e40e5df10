/*
 * IView control that hands the double-clicked selection's player to StaffDoubleClickHandler.p,
 * keeping its view model in DataContext.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Fmrte.Mvvm.ViewModels.Clubs;
using Norvatec.Windows.Wpf.Pages;

namespace Views;

internal partial class TransferProposalView
	: UserControl, IView
{
	public TransferProposalView()
	{
		InitializeComponent();
		// Subscribes only after InitializeComponent, because the named element exists once the
		// markup has loaded.
		ViewModel.MouseDoubleClick += ViewModel_OnMouseDoubleClick;
	}
	
	private void ViewModel_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		// An empty selection, or an item of another type, ignores the click.
		if (ViewModel?.SelectedItem is not TransferProposalItemViewModel viewModel)
		{
			return;
		}
		
		// The proposal's player opens in its own tab.
		StaffDoubleClickHandler.p(sender, viewModel.Player);
	}

	event System.EventHandler IView.Closed
	{
		add { }
		remove { }
	}

	object IView.ViewModel
	{
		get => DataContext;
		set => DataContext = value;
	}
}
