/*
 * A WPF page lists the transfer proposals for one player and, for a selected proposal, shows the
 * buying club's contract offer. load hides the three groups, builds the contract type combo, wraps
 * the pointer in a Player and filters ObjectManager.TransfInfo by that player's UID. Selecting an
 * entry runs showProposal. It binds the proposal value and looks for the player's offer from the
 * buyer's club, and only an offer of contract type 1 fills the contract group with dates, wages,
 * clauses and bonuses. save writes through Common.SaveFields, the date boxes and each clause and
 * bonus control, and btnNewClausule adds a clause to the shown contract.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Resources;
using FMRTE_Framework.Converters;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using WelnoRia.UserControls;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Interaction logic for transfer_proposals.xaml
    /// </summary>
    public partial class transfer_proposals : basePage
    {
        Player currentP = null;
        /// <summary>
        /// Holds the proposals whose player UID matches currentP. It is null before the first load,
        /// and after that it is a list that may be empty.
        /// </summary>
        List<TransferInfo> proposalsList = null;
        /// <summary>
        /// The contract shown in the contract group. It is null unless the selected proposal has a
        /// matching offer of type 1, and save and btnNewClausule act only when it is set.
        /// </summary>
        Contract currentContract = null;

        public transfer_proposals()
        {
            this.InitializeComponent();
        }

        #region OVERRIDES
        public override void load(int ptr)
        {
            // All three groups start collapsed. Only showProposal makes grpInfo and grpContract
            // visible again, and nothing on this page shows grpTransferDetails.
            this.grpContract.Visibility = System.Windows.Visibility.Collapsed;
            this.grpTransferDetails.Visibility = System.Windows.Visibility.Collapsed;
            this.grpInfo.Visibility = System.Windows.Visibility.Collapsed;

            fillCombos();
            currentP = new Player(ptr);
            // Clearing the contract keeps save from writing the previous player's offer before a
            // proposal is chosen.
            currentContract = null;

            // This runs outside the try block. Every proposal needs a non-null Player, because the
            // predicate reads p.Player.UID for each one.
            proposalsList = ObjectManager.TransfInfo.FindAll(p => p.Player.UID == currentP.UID);
            try
            {
                // FindAll gives an empty list, not null, when nothing matches. In that case
                // ItemsSource is cleared here.
                if (proposalsList.Count > 0)
                {
                    listProposals.ItemsSource = proposalsList;
                }
                else listProposals.ItemsSource = null;
            }
            catch (Exception) { }

            
        }

        public override string save()
        {
            // Nothing is written unless load has run, and the returned message is the same either
            // way.
            if (proposalsList != null)
            {
                int index = listProposals.SelectedIndex;
                // Common.SaveFields runs only while a proposal is selected, which is when
                // showProposal has bound txtValue.
                if (index > -1)
                {
                    Common.SaveFields(0, this);
                }

                if (currentContract != null)
                {
                    DateTime date;
                    // Dates are parsed with the es-ES culture, the same culture showProposal uses
                    // to print them, so the day comes before the month. Text that fails to parse
                    // leaves the stored date unchanged.
                    if (DateTime.TryParse(dateStarted.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out date))
                        currentContract.ContractStarted = date;

                    if (DateTime.TryParse(dateExpires.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out date))
                        currentContract.ContractExpiryDate = date;

                    // foreach casts every child to the control type, so each stack must hold only
                    // the control type that showProposal and btnNewClausule put into it.
                    foreach (userClausule s in clausulesStack.Children)
                    {
                        if (s != null) s.save();
                    }
                    foreach (userContractBonus s in bonusStack.Children)
                    {
                        if (s != null) s.save();
                    }
                }
            }
            return mainFrm.getString("/MainWindow/Affiliations/SaveMessage");
        }
        #endregion

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 means the selection was cleared, for example when load replaces
            // ItemsSource, and it is skipped.
            if (listProposals.SelectedIndex != -1)
            {
                showProposal(listProposals.SelectedIndex);
            }
        }

        private void fillCombos()
        {
            // Items are cleared first so repeated loads do not add the five entries again. Each
            // entry pairs a byte key with a localized name, and the Key path lets showProposal
            // select by the contract's ContractType.
            cmbContractType.Items.Clear();
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(6, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/NonContract/@Name")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/Youth/@Name")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(0, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/PartTime/@Name")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/FullTime/@Name")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("/MainWindow/ClubInformation/Status/@Amateur")));
            
            cmbContractType.DisplayMemberPath = "Value";
            cmbContractType.SelectedValuePath = "Key";
        }

        private void showProposal(int index)
        {
            // The index comes from the list's SelectedIndex, so it falls within proposalsList
            // while the list is bound to it.
            if (proposalsList.Count > 0 
                && proposalsList[index] != null)
            {
                grpInfo.Visibility = System.Windows.Visibility.Visible;
                lblAnnualFeeSymb.Content = Common.GetCurrentCurrencySymb();
                txtValue.DataContext = proposalsList[index];
                txtValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStatus.Text = ""+proposalsList[index].Status;
                // The ?? replaces only a null Name, so BuyerTeam and its Club must be non-null.
                lblTo.Content = proposalsList[index].BuyerTeam.Club.Name ?? "";
                // ?. gives null when the player has no ContractOffer list. Otherwise Find returns
                // the first offer whose club ID equals the buyer's club ID, or null.
                currentContract = currentP.ContractOffer?.Find(p => p.Club.ID == proposalsList[index].BuyerTeam.Club.ID);

                // Only a found offer with ContractType 1 fills the contract group. Every other
                // case takes the else branch, which clears currentContract so that save and
                // btnNewClausule skip it.
                if (currentContract != null 
                    && currentContract.ContractType == 1)
                {
                    grpContract.Visibility = System.Windows.Visibility.Visible;
                    grpContract.Header = mainFrm.getString("/MainWindow/PlayerContract/ContractDetails/@Name") + " (" + currentContract.Club.Name + ")";
                    grpContract.IsEnabled = true;

                    // Dates are printed with the es-ES short date pattern so that save can parse
                    // the same text back with that culture.
                    dateStarted.Text = currentContract.ContractStarted.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                    dateExpires.Text = currentContract.ContractExpiryDate.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                    lblContractWagesSymb.Content = Common.GetCurrentCurrencySymb();

                    txtContractWages.DataContext = currentContract;
                    txtContractWages.SetBinding(TextBox.TextProperty, new Binding("WagePerWeek") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    
                    cmbContractType.SelectedValue = currentContract.ContractType;
                    cmbTeamStatus.SelectedValue = currentContract.TeamStatus;

                    // The stack is cleared so that switching proposals does not keep the previous
                    // contract's controls. With no clauses, the stack and the add button stay
                    // hidden. Otherwise the button shows only while NumberOfClausules is below
                    // MaxClausules.
                    clausulesStack.Children.Clear();
                    clausulesStack.Visibility = System.Windows.Visibility.Collapsed;
                    btnNewClausule.Visibility = System.Windows.Visibility.Collapsed;
                    if (currentContract.NumberOfClausules > 0
                        && currentContract.Clausules != null)
                    {
                        clausulesStack.Visibility = System.Windows.Visibility.Visible;
                        if (currentContract.NumberOfClausules < currentContract.MaxClausules) btnNewClausule.Visibility = System.Windows.Visibility.Visible;
                        foreach (Clausule c in currentContract.Clausules)
                        {
                            if (c != null)
                            {
                                // Each control gets its clause before its load runs.
                                userClausule uc = new userClausule() { clausule = c };
                                clausulesStack.Children.Add(uc);
                                uc.Visibility = System.Windows.Visibility.Visible;
                                uc.load();
                            }
                        }
                    }

                    // Bonuses follow the same steps as clauses, but bonusStack keeps its current
                    // visibility.
                    bonusStack.Children.Clear();
                    if (currentContract.NumberOfBonus > 0 
                        && currentContract.Bonus != null)
                    {
                        foreach (Bonus b in currentContract.Bonus)
                        {
                            if (b != null)
                            {
                                userContractBonus ub = new userContractBonus() { bonus = b };
                                bonusStack.Children.Add(ub);
                                ub.Visibility = System.Windows.Visibility.Visible;
                                ub.load();
                            }
                        }
                    }                    
                }
                else
                {
                    currentContract = null;
                    grpContract.IsEnabled = false;
                    grpContract.Visibility = System.Windows.Visibility.Collapsed;
                    grpTransferDetails.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void btnNewClausule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentContract != null)
                {
                    // The button's visibility is refreshed from the count after adding, whether or
                    // not a clause comes back. For a maximum of 4, the button hides once the count
                    // reaches 4.
                    Clausule c = currentContract.AddNewClausule();
                    if (currentContract.NumberOfClausules < currentContract.MaxClausules) btnNewClausule.Visibility = System.Windows.Visibility.Visible;
                    else btnNewClausule.Visibility = System.Windows.Visibility.Collapsed;
                    if (c != null)
                    {
                        userClausule uc = new userClausule() { clausule = c };
                        clausulesStack.Children.Add(uc);
                        uc.Visibility = System.Windows.Visibility.Visible;
                        uc.load();
                    }  
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and also logged, unlike in load, whose catch ignores them.
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }
    }
}
