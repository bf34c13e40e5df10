/*
 * Shows transfer proposals in a grid, and double-clicking a row opens that proposal's player. The
 * constructor loads the XAML first, because the grid only exists after that; it then wires the
 * double-click handler and sets the grid's column layout. The view model lives in DataContext, and
 * subscribing to Closed throws.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Fmrte.Mvvm.ViewModels.Clubs;

namespace FMRTE.Views.Components.TransferOffers
{
    /// <summary>
    /// Interaction logic for TransferWindowComponent.xaml
    /// </summary>
    internal partial class TransferWindowComponent : UserControl, IView
    {
        public TransferWindowComponent()
        {
            InitializeComponent();
            TransferProposalsGrid.MouseDoubleClick += TransferProposalsGrid_MouseDoubleClick;
            TransferProposalsGrid.ColumnLayout = new GridColumnLayout(null, null);
        }

        private void TransferProposalsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // If the selection is empty or is not a TransferProposalItemViewModel, the cast yields
            // null and the double-click is ignored.
            var proposal = TransferProposalsGrid?.SelectedItem as TransferProposalItemViewModel;
            if (proposal == null)
                return;

            // The grid is passed on as the sender, together with the id of the proposal's player.
            PlayerNavigator.OpenPlayer(sender, proposal.Player.Id);
        }

        event EventHandler IView.Closed
        {
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
