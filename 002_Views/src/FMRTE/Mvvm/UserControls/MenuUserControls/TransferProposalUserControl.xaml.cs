/*
 * Code-behind for a transfer proposal view: pressing a mouse button on the Agent element hands
 * that item's agent to the current game's agent management.
 */
using System.Windows.Controls;

namespace FMRTE.Mvvm.UserControls.MenuUserControls
{
    /// <summary>
    /// Lógica de interacción para TransferProposalUserControl.xaml
    /// </summary>
    public partial class TransferProposalUserControl : UserControl
    {
        public TransferProposalUserControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, which creates Agent from the XAML.
            Agent.MouseDown += Agent_MouseDown;
        }

        private void Agent_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any other DataContext, or none, leaves the press ignored.
            if (Agent?.DataContext is Fmrte.Mvvm.ViewModels.Clubs.TransferProposalItemViewModel vm)
            {
                Game.Current.ManageAgentAsync(vm.Agent);
            }
        }
    }
}
