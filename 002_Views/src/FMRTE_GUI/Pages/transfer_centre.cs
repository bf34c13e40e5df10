using System;
using FMRTE_Framework.DataManagment;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for transfer_centre.xaml.
    /// </summary>
    internal partial class transfer_centre : basePage
    {
        public transfer_centre()
        {
            InitializeComponent();
        }

        Club currentC = null;
        List<TransferInfo> proposalsList;

        /// <summary>
        /// Updates the class.
        /// </summary>
        public override void load(int ptr)
        {
            currentC = new Club(ptr);

            // Matches the club as seller or as buyer, so both outgoing and incoming offers appear.
            proposalsList = ObjectManager.TransfInfo.FindAll(delegate(TransferInfo p) { return p.SellerTeam.Club.ID == currentC.ID || p.BuyerTeam.Club.ID == currentC.ID; });
            try
            {
                listProposals.ItemsSource = proposalsList;
                if (proposalsList != null && proposalsList.Count > 0)
                {
                    // Selecting the first row raises SelectionChanged, which fills the detail
                    // fields for that offer.
                    listProposals.SelectedIndex = 0;

                }
                else
                {
                    // With no offer nothing is selected, so the detail fields are cleared here.
                    this.txtValue.DataContext = null;
                    txtStatus.Text = "";
                    lblTo.Content = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Saves the fields and returns the memo.
        /// </summary>
        public override String save()
        {
            if (proposalsList != null)
            {
                int index = listProposals.SelectedIndex;
                // Fields are written only while an offer is selected. The memo is returned either
                // way.
                if (index > -1)
                {
                    FMRTE_Framework.Converters.Common.SaveFields(0, this);

                }

            }

            return mainFrm.getString("GridPageMemo");
        }

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listProposals.SelectedIndex != -1)
                showProposal(listProposals.SelectedIndex);
        }

        private void showProposal(int index)
        {
            if (proposalsList.Count > 0 && proposalsList[index] != null)
            {
                lblAnnualFeeSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                this.txtValue.DataContext = proposalsList[index];

                // Explicit trigger: typing never changes Value, and the text reaches the offer
                // only when UpdateSource is called. Rebinding on each selection drops unsent edits
                // to the previous offer.
                this.txtValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStatus.Text = "" + proposalsList[index].Status;
                lblTo.Content = "" + proposalsList[index].BuyerTeam.Club.Name;
            }

        }

        private void initList()
        {
            listProposals.Items.Clear();
            FMRTE_GUI.UserControls.transferProposalListBoxItem item1 =
                    new FMRTE_GUI.UserControls.transferProposalListBoxItem();
            // FindResource throws if the key is missing, and the cast needs a SolidColorBrush.
            SolidColorBrush bc = (SolidColorBrush)(Application.Current.FindResource("ApplicationHighlightBrushKey"));
            item1.Background = bc;
            item1.pic.Visibility = System.Windows.Visibility.Hidden;
            
            listProposals.Items.Add(item1);

        }

    }
}
