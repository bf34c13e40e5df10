/*
 * Shows one TransferInfo in a list: assigning Proposal stores the object and fills all five labels
 * right away, so the labels reflect the moment of assignment and do not follow later changes to
 * the object.
 */
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace WelnoRia.UserControls {
    /// <summary>
    /// Interaction logic for transferProposalListBoxItem.xaml
    /// </summary>
    public partial class transferProposalListBoxItem : UserControl {

        TransferInfo proposal;

        public transferProposalListBoxItem() {
            InitializeComponent();
        }

        public TransferInfo Proposal {
            get {
                return proposal;
            }
            set {
                proposal = value;
                // The type label always gets the localized Transfer caption, whatever the proposal
                // holds.
                lblType.Content = mainFrm.getString("/MainWindow/TransferCenter/TransferProposal/TransferType/Transfer/@Name");
                lblPerson.Content = proposal.Player.DisplayedName;
                lblFrom.Content = proposal.SellerTeam.Club.ShortName;
                lblTo.Content = proposal.BuyerTeam.Club.ShortName;
                lblValue.Content = proposal.Value;
            }
        }

    }
}
