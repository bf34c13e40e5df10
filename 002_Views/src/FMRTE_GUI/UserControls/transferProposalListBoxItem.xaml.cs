/*
 * List item that shows one transfer proposal. Assigning Proposal stores it and fills the type,
 * player, seller club, buyer club and value labels from it in one step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI;
using System.Windows.Media.Effects;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for transferProposalListBoxItem.xaml
    /// </summary>
    partial class transferProposalListBoxItem : UserControl
    {
        TransferInfo proposal;

        public TransferInfo Proposal
        {
            get { return proposal; }
            // The labels are refreshed only here, so later changes inside the same TransferInfo
            // are not shown. Assigning null stores the field and then throws at proposal.Player.
            set { proposal = value;
                lblType.Content = mainFrm.getString("proposal");
                lblPerson.Content = proposal.Player.DisplayedName;
                lblFrom.Content = proposal.SellerTeam.Club.ShortName;
                lblTo.Content = proposal.BuyerTeam.Club.ShortName;
                lblValue.Content = proposal.Value; }
        }

        public transferProposalListBoxItem() { InitializeComponent(); }
    }
}
