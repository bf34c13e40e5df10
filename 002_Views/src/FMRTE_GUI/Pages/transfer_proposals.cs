using System;
using FMRTE_Framework.DataManagment;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;

using FMRTE_GUI.UserControls;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for transfer_proposals.xaml.
    /// </summary>
    internal partial class transfer_proposals : basePage
    {
        Player currentP = null;
        List<TransferInfo> proposalsList;

        /// <summary>
        /// .transfer_proposals Class' Constructor.
        /// </summary>
        public transfer_proposals()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates the class.
        /// </summary>
        public override void load(int ptr)
        {
            // Everything starts hidden; showProposal reveals the offer and contract groups as
            // needed.
            grpContract.Visibility = System.Windows.Visibility.Hidden;
            grpTransferDetails.Visibility = System.Windows.Visibility.Hidden;
            grpInfo.Visibility = System.Windows.Visibility.Hidden;

            // Items are cleared first so repeated loads do not duplicate entries.
            fillCombos();

            currentP = new Player(ptr);
            currentContract = null;

            proposalsList = ObjectManager.TransfInfo.FindAll(delegate(TransferInfo p) { return p.Player.ID == currentP.ID; });
            try
            {
                // A null result throws here and is caught, leaving every group hidden.
                if (proposalsList.Count > 0)
                {
                    // No row is selected, so the details stay hidden until the user picks an
                    // offer.
                    listProposals.ItemsSource = proposalsList;

                }
                else
                    listProposals.ItemsSource = null;
            }
            catch (Exception)
            {
                return;
            }

        }

        /// <summary>
        /// Saves the fields and the contract offer and returns the memo.
        /// </summary>
        public override String save()
        {
            if (proposalsList != null)
            {
                int index = listProposals.SelectedIndex;
                if (index > -1)
                {
                    FMRTE_Framework.Converters.Common.SaveFields(0, this);
                }

                // Runs whether or not a row is selected, using the offer last shown by
                // showProposal.
                if (currentContract != null && currentContract.ContractType == 1)
                {
                    // saves contract
                    DateTime result;
                    // Parsed with pt-PT to match the day, month, year text written by
                    // showProposal. Text that fails to parse leaves the stored date unchanged.
                    if (DateTime.TryParse(this.dateStarted.Text, System.Globalization.CultureInfo.CreateSpecificCulture("pt-PT"), System.Globalization.DateTimeStyles.None, out result))
                        currentContract.ContractStarted = result;
                    if (DateTime.TryParse(this.dateExpires.Text, System.Globalization.CultureInfo.CreateSpecificCulture("pt-PT"), System.Globalization.DateTimeStyles.None, out result))
                        currentContract.ContractExpiryDate = result;

                    // Each child is cast to userClausule, so this stack must hold only those
                    // controls or the loop throws.
                    foreach (userClausule uc in this.clausulesStack.Children)
                    {
                        if (uc != null)
                        {
                            uc.save();
                        }
                    }


                    // Same rule here: bonusStack may hold only userContractBonus controls.
                    foreach (userContractBonus ub in this.bonusStack.Children)
                    {
                        if (ub != null)
                        {
                            ub.save();
                        }
                    }
                }
            }

            return mainFrm.getString("GridPageMemo");
        }

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listProposals.SelectedIndex != -1)
                showProposal(listProposals.SelectedIndex);
        }

        private void fillCombos()
        {
            cmbContractType.Items.Clear();
            cmbContractType.Items.Add(new KeyValuePair<byte, String>(6, mainFrm.getString("PlayerContractType6")));
            cmbContractType.Items.Add(new KeyValuePair<byte, String>(3, mainFrm.getString("PlayerContractType3")));
            cmbContractType.Items.Add(new KeyValuePair<byte, String>(0, mainFrm.getString("PlayerContractType")));
            cmbContractType.Items.Add(new KeyValuePair<byte, String>(1, mainFrm.getString("PlayerContractType1")));
            cmbContractType.Items.Add(new KeyValuePair<byte, String>(2, mainFrm.getString("PlayerContractType2")));
            cmbContractType.DisplayMemberPath = "Value";
            // SelectedValue is matched against the byte key, which is the value later assigned
            // from ContractType.
            cmbContractType.SelectedValuePath = "Key";
        }

        private void showProposal(int index)
        {
            if (proposalsList.Count > 0 && proposalsList[index] != null)
            {
                grpInfo.Visibility = System.Windows.Visibility.Visible;

                lblAnnualFeeSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                this.txtValue.DataContext = proposalsList[index];

                // Explicit trigger: Value changes only when UpdateSource is called on this
                // binding.
                this.txtValue.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                txtStatus.Text = "" + proposalsList[index].Status;
                lblTo.Content = "" + proposalsList[index].BuyerTeam.Club.Name;

                // contract info
                if (currentP.FutureContracts != null)
                    currentContract = currentP.FutureContracts.Find(p => p.Club.ID == proposalsList[index].BuyerTeam.Club.ID);
                else
                    currentContract = null;

                // The editor appears only for ContractType 1. Any other type, or no matching
                // offer, hides and disables it.
                if (currentContract != null && currentContract.ContractType == 1)
                {
                    grpContract.Visibility = System.Windows.Visibility.Visible;
                    grpContract.Header = mainFrm.getString("PlayerConArea") + " - " + currentContract.Club.Name + "'s contract offer";
                    grpContract.IsEnabled = true;
                    // Written as dd MM yyyy in pt-PT so save() can parse it back with the same
                    // culture.
                    this.dateStarted.Text = currentContract.ContractStarted.ToString("dd MM yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("pt-PT"));
                    this.dateExpires.Text = currentContract.ContractExpiryDate.ToString("dd MM yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("pt-PT"));
                    lblContractWagesSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.txtContractWages.DataContext = currentContract;
                    this.txtContractWages.SetBinding(TextBox.TextProperty, new Binding("Wages") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    this.cmbContractType.SelectedValue = currentContract.ContractType;
                    this.cmbTeamStatus.SelectedValue = currentContract.TeamStatus;

                    // new clausules
                    clausulesStack.Children.Clear();
                    // The list and the add button stay hidden unless the contract already holds at
                    // least one clause.
                    clausulesStack.Visibility = System.Windows.Visibility.Hidden;
                    btnNewClausule.Visibility = System.Windows.Visibility.Hidden;
                    if (currentContract.NumberOfClausules > 0 && currentContract.Clausules != null)
                    {
                        clausulesStack.Visibility = System.Windows.Visibility.Visible;
                        // The button shows only below the limit. For example, 3 of 4 clauses shows
                        // it and 4 of 4 hides it.
                        if (currentContract.NumberOfClausules < currentContract.MaxClausules)
                            btnNewClausule.Visibility = System.Windows.Visibility.Visible;
                        userClausule lb;

                        foreach (Clausule c in currentContract.Clausules)
                        {
                            if (c != null)
                            {
                                lb = new userClausule();
                                lb.clausule = c;

                                clausulesStack.Children.Add(lb);
                                lb.Visibility = System.Windows.Visibility.Visible;
                                lb.load();
                            }
                        }
                    }

                    //new bonus
                    this.bonusStack.Children.Clear();
                    if (currentContract.NumberOfBonus > 0 && currentContract.Bonus != null)
                    {
                        userContractBonus lb;

                        foreach (Bonus c in currentContract.Bonus)
                        {
                            if (c != null)
                            {
                                lb = new userContractBonus();
                                lb.bonus = c;
                                this.bonusStack.Children.Add(lb);
                                lb.Visibility = System.Windows.Visibility.Visible;
                                lb.load();
                            }
                        }
                    }
                }
                else
                {
                    grpContract.IsEnabled = false;
                    grpContract.Visibility = System.Windows.Visibility.Hidden;
                    grpTransferDetails.Visibility = System.Windows.Visibility.Hidden;
                }
            }

        }

        /// <summary>
        /// Set by showProposal and read by save() and the add-clause handler. It keeps the contract
        /// of the last shown offer.
        /// </summary>
        private FMRTE_Framework.GameObjects.Contract currentContract = null;

        private void btnNewClausule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentContract != null)
                {
                    Clausule c = currentContract.AddNewClausule();


                    // Recomputed from the new count before the null check, so the button state
                    // holds even if no clause came back.
                    if (currentContract.NumberOfClausules >= currentContract.MaxClausules)
                        btnNewClausule.Visibility = System.Windows.Visibility.Hidden;
                    else
                        btnNewClausule.Visibility = System.Windows.Visibility.Visible;
                    if (c != null)
                    {
                        userClausule lb = new userClausule();
                        lb.clausule = c;

                        clausulesStack.Children.Add(lb);
                        lb.Visibility = System.Windows.Visibility.Visible;
                        lb.load();
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged instead of propagating, leaving the page open.
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }


    }
}
