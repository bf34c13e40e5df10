#pragma warning disable 1591

namespace WelnoRia.Pages
{
    using FMRTE_Framework.Common;
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using WelnoRia.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for transfer_centre.xaml
    /// </summary>
    public partial class transfer_centre : basePage
    {
        Club currentC;
        List<TransferInfo> proposalsList;

        public transfer_centre()
        {
            InitializeComponent();
        }
        public override void load(int ptr)
        {
            currentC = new Club(ptr);
            // Matching is done by club ID, so a proposal naming this club on either side is
            // included. FindAll returns an empty list, not null, when nothing matches.
            proposalsList = ObjectManager.TransfInfo.FindAll(p => p.SellerTeam.Club.ID == currentC.ID || p.BuyerTeam.Club.ID == currentC.ID);
            try
            {
                // With no proposals, nothing gets selected and showProposal never runs, so the
                // list and the detail fields are cleared here instead.
                listProposals.ItemsSource = proposalsList;
                if (proposalsList != null && proposalsList.Count > 0)
                {
                    // Setting index 0 raises SelectionChanged, which fills the detail fields
                    // through showProposal.
                    listProposals.SelectedIndex = 0;
                }
                else
                {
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
        public override string save()
        {
            if (proposalsList != null)
            {
                int oldSelect = listProposals.SelectedIndex;
                // Fields are saved only while a proposal is selected. The same message is returned
                // whether or not anything was saved.
                if (oldSelect > -1)
                {
                    Common.SaveFields(0, this);
                }
            }
            return mainFrm.getString("/MainWindow/Affiliations/SaveMessage");
        }
        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 occurs when the selection is cleared or the list is rebound, so it is
            // ignored.
            if (listProposals.SelectedIndex != -1)
            {
                showProposal(listProposals.SelectedIndex);
            }
        }

        private void showProposal(int index)
        {
            // The list index maps directly into proposalsList, because that list is the
            // ItemsSource.
            if (proposalsList.Count > 0 && proposalsList[index] != null)
            {
                lblAnnualFeeSymb.Content = Common.GetCurrentCurrencySymb();
                this.txtValue.DataContext = proposalsList[index];

                // The binding is rebuilt for each selection. With an Explicit trigger, edits stay
                // in the TextBox until UpdateSource is called on it.
                txtValue.SetBinding(TextBox.TextProperty, new Binding("Value"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});
                 txtStatus.Text=proposalsList [index].Status.ToString () ;

                // The label shows the buying club's name, or an empty string if that name is null.
                lblTo.Content = proposalsList [index].BuyerTeam .Club .Name ?? "";
            }
        }

        private void initList()
        {
            // Items can only be edited directly while ItemsSource is unset. This method leaves a
            // single header row coloured with the CustomListBox_HeaderColor resource and with its
            // picture hidden.
            listProposals.Items.Clear();
            transferProposalListBoxItem listItem = new transferProposalListBoxItem();

            SolidColorBrush backgroundBrush = (SolidColorBrush)Application.Current.FindResource("CustomListBox_HeaderColor");
            listItem.Background = backgroundBrush;
            listItem.pic.Visibility = Visibility.Collapsed;

            listProposals.Items.Add(listItem);
        }
    }
}
