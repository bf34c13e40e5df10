/*
 * Edits a player's pending future transfer and, where present, the future contract that goes with
 * it, reading and writing game objects through the framework types. load takes a player pointer,
 * reads that player's Transfer and binds the text boxes to the transfer details and contract with
 * explicit update triggers, so typed values stay in the controls until save runs. The two
 * search-dialog handlers replace the buyer team, the player or the seller in the page fields
 * without touching the game data. save then writes those fields back, swapping future-contract
 * data between players when a different one was picked. load must run before save or any handler,
 * since all of them use currentP and currentT.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;
using WelnoRia.UserControls;
using WelnoRia.windows;

namespace WelnoRia.Pages
{
    /// <summary>
    /// Lógica de interacción para future_transfer.xaml
    /// </summary>
    public partial class future_transfer : basePage
    {
        /// <summary>
        /// Team that save writes as the transfer's buyer; load fills it from the transfer details,
        /// and Button_Click can replace it with the first team of another club.
        /// </summary>
        Team buyer;
        /// <summary>
        /// Player being edited; btnChangePlayer_Click can replace it, and save compares its address
        /// with the transfer's player to decide whether to swap contract data.
        /// </summary>
        Player currentP;
        /// <summary>
        /// Transfer read from currentP in load and read again from currentP near the end of save.
        /// </summary>
        Transfer currentT;
        /// <summary>
        /// Team that save writes as the seller; load fills it from the transfer, and
        /// btnChangePlayer_Click can replace it with the picked player's current club team.
        /// </summary>
        Team seller;
	int val = 0;

        public future_transfer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills both combos with key/value pairs that show the localized text and select by key,
        /// so load can set SelectedValue straight from the contract's stored codes.
        /// </summary>
        private void fillCombos()
        {
            cmbContractType.Items.Clear();
            // Keys are the stored contract-type codes, not list positions: the list shows 6, 3, 0,
            // 1, 2 in that order, so a SelectedValue of 1 picks the fourth entry.
            cmbContractType.Items.Add(
                new System.Collections.Generic.KeyValuePair<byte, string>(
                    6, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/NonContract/@Name")));
            cmbContractType.Items.Add(
                new System.Collections.Generic.KeyValuePair<byte, string>(
                    3, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/Youth/@Name")));
            cmbContractType.Items.Add(
                new System.Collections.Generic.KeyValuePair<byte, string>(
                    0, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/PartTime/@Name")));
            cmbContractType.Items.Add(
                new System.Collections.Generic.KeyValuePair<byte, string>(
                    1, mainFrm.getString("/MainWindow/PlayerContract/ContractsType/FullTime/@Name")));
            cmbContractType.Items.Add(
                new System.Collections.Generic.KeyValuePair<byte, string>(
                    2, mainFrm.getString("/MainWindow/ClubInformation/Status/@Amateur")));
            cmbContractType.DisplayMemberPath = "Value";
            cmbContractType.SelectedValuePath = "Key";

            // Team status entries are keyed by the TeamStatus enum itself, so load can assign the
            // contract's TeamStatus as the selected value.
            cmbTeamStatus.Items.Clear();
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/Indispensable/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/FirstTeam/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/SquadRotation/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.Backup,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/Backup/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/HotProspect/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/DecentYoung/@Name")));
            cmbTeamStatus.Items.Add(new System.Collections.Generic.KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded,
                mainFrm.getString("/MainWindow/Attributes/Contract/TeamStatus/NotNeeded/@Name")));
            cmbTeamStatus.DisplayMemberPath = "Value";
            cmbTeamStatus.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Rebuilds the page for the player at ptr. Bindings are cleared and the combos refilled
        /// first, so nothing from a previously shown player stays attached, and the combo items
        /// exist before their selected values are set.
        /// </summary>
        public override void load(int ptr)
        {
            Common.clearBindings(0, this);
            fillCombos();

            currentP = new Player(ptr);
            currentT = currentP.Transfer;

            try
            {
                // Both clause groups start hidden and are shown only when the setting is on and
                // the transfer is an offer.
                grpAdditionalClauses.Visibility = Visibility.Hidden;
                grpAdditionalFees.Visibility = Visibility.Hidden;

                // The date is written as a Spanish-culture short date, day first; save parses it
                // with the same culture so the text reads back unchanged.
                transferDate.Text = currentT.Date.Date.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                txtTransferFee.DataContext = currentT.Details;
                // With an explicit trigger, what the user types stays in the box until the
                // binding's source is updated explicitly; save starts by calling
                // Common.SaveFields.
                txtTransferFee.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                lblAgreedPriceSymb.Content = 
					Common.GetCurrentCurrencySymb();
                lblCurrency.Content = Common.GetCurrentCurrencySymb();
                lblCurrency1.Content = Common.GetCurrentCurrencySymb();
                lblCurrency2.Content = Common.GetCurrentCurrencySymb();
                lblCurrency3.Content = Common.GetCurrentCurrencySymb();
                lblCurrency4.Content = Common.GetCurrentCurrencySymb();
                lblCurrency5.Content = Common.GetCurrentCurrencySymb();

                // Buyer and seller are kept in fields so save writes them back even when the user
                // never changes them.
                lblPlayer.Content = currentT.Details.Player.DisplayedName;
                lblBuyer.Content = currentT.Details.BuyerTeam.Club.Name;
                buyer = currentT.Details.BuyerTeam;
                lblSeller.Content = currentT.Details.SellerTeam.Club.Name;
                seller = currentT.Details.SellerTeam;

                if (FMRTESettings.Config.ShowAdditionalFutureTransferInfo)
                {
                    if (currentT.Details.TransferType == TransferType.TransferOffer)
                    {
                        grpAdditionalClauses.Visibility = Visibility.Visible;
                        grpAdditionalFees.Visibility = Visibility.Visible;
                        chkArrangeFriendly.IsChecked = currentT.Details.ArrangeFriendly;

                        // Every fee and clause box binds to the same Details object, each to its
                        // own property, all with explicit updates.
                        txtPercentageProfitNextSale.DataContext = currentT.Details;
                        txtPercentageProfitNextSale.SetBinding(TextBox.TextProperty, new Binding("PercentageProfitNextSale") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtBuyBackPrice.DataContext = currentT.Details;
                        txtBuyBackPrice.SetBinding(TextBox.TextProperty, new Binding("BuyBackPrice") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        txtNum_Months.DataContext = currentT.Details;
                        txtNum_Months.SetBinding(TextBox.TextProperty, new Binding("MonthlyInstallmentsMonths") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtVal_Months.DataContext = currentT.Details;
                        txtVal_Months.SetBinding(TextBox.TextProperty, new Binding("MonthlyInstallmentsValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        txtNum_AfterLeagueApp.DataContext = currentT.Details;
                        txtNum_AfterLeagueApp.SetBinding(TextBox.TextProperty, new Binding("AfterLeagueAppearances") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtVal_AfterLeagueApp.DataContext = currentT.Details;
                        txtVal_AfterLeagueApp.SetBinding(TextBox.TextProperty, new Binding("AfterLeagueAppearancesValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        txtNum_PerLeagueApp.DataContext = currentT.Details;
                        txtNum_PerLeagueApp.SetBinding(TextBox.TextProperty, new Binding("PerLeagueAppearances") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtVal_PerLeagueApp.DataContext = currentT.Details;
                        txtVal_PerLeagueApp.SetBinding(TextBox.TextProperty, new Binding("PerLeagueAppearancesValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        txtNum_AfterIntApp.DataContext = currentT.Details;
                        txtNum_AfterIntApp.SetBinding(TextBox.TextProperty, new Binding("AfterInternationalAppearances") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtVal_AfterIntApp.DataContext = currentT.Details;
                        txtVal_AfterIntApp.SetBinding(TextBox.TextProperty, new Binding("AfterInternationalAppearancesValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        txtNum_MinLeagueGoals.DataContext = currentT.Details;
                        txtNum_MinLeagueGoals.SetBinding(TextBox.TextProperty, new Binding("MinimumLeagueGoals") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                        txtVal_MinLeagueGoals.DataContext = currentT.Details;
                        txtVal_MinLeagueGoals.SetBinding(TextBox.TextProperty, new Binding("MinimumLeagueGoalsValue") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    }
                }

                userContractBonus bus;
                // The contract section is shown only when the player has a future contract whose
                // type code is 1 (listed as full time in the combo); otherwise it is disabled and
                // hidden.
                if ((currentP.HasFutureContract) && currentP.FutureContract.ContractType == 1)
                {
                    grpContract.Visibility = Visibility.Visible;
                    grpTransferDetails.Visibility = Visibility.Visible;
                    grpContract.Header = mainFrm.getString("/MainWindow/PlayerContract/ContractDetails/@Name") + " (" +
                                         currentP.FutureContract.Club.Name + ")";
                    grpContract.IsEnabled = true;
                    dateStarted.Text = currentP.FutureContract.ContractStarted.ToString("d",
                                                                                        CultureInfo
                                                                                            .CreateSpecificCulture(
                                                                                                "es-ES"));
                    dateExpires.Text = currentP.FutureContract.ContractExpiryDate.ToString("d",
                                                                                           CultureInfo
                                                                                               .CreateSpecificCulture(
                                                                                                   "es-ES"));
                    lblContractWagesSymb.Content = Common.GetCurrentCurrencySymb();

                    txtContractWages.DataContext = currentP.FutureContract;
                    txtContractWages.SetBinding(TextBox.TextProperty,
                                                new Binding("WagePerWeek") {
                                                    UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit});

                    // Matched against the pair keys set in fillCombos; a code with no matching key
                    // leaves the combo without a selection.
                    cmbContractType.SelectedValue = currentP.FutureContract.ContractType;
                    cmbTeamStatus.SelectedValue = currentP.FutureContract.TeamStatus;

                    // Existing clauses are not listed; the stack is cleared and hidden along with
                    // the add button, so btnNewClausule_Click is the only way clause controls
                    // appear here.
                    clausulesStack.Children.Clear();
                    clausulesStack.Visibility = Visibility.Hidden;
                    btnNewClausule.Visibility = Visibility.Hidden;

                    bonusStack.Children.Clear();
                    // Bonuses are listed only when the count is positive and the list exists; null
                    // entries inside the list are skipped.
                    if (currentP.FutureContract.NumberOfBonus > 0 && currentP.FutureContract.Bonus != null)
                    {
                        foreach (Bonus t2 in currentP.FutureContract.Bonus)
                        {
                            if (t2 != null)
                            {
                                // Each bonus control gets its Bonus before it is added to the
                                // stack and loaded.
                                bus = new userContractBonus();
                                bus.bonus = t2;
                                bonusStack.Children.Add(bus);
                                bus.Visibility = Visibility.Visible;
                                bus.load();
                            }
                        }
                    }
                }
                else
                {
                    grpContract.IsEnabled = false;
                    grpContract.Visibility = Visibility.Hidden;
                    grpTransferDetails.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged; controls filled before the failing step keep their
                // values.
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Writes the page back to the game objects and returns the localized save message, or an
        /// empty string if any step throws, which is how a caller can tell a failed save.
        /// </summary>
        public override string save()
        {
            try
            {
                // Runs first so values still held in the explicitly bound boxes are handled before
                // the fields below are written.
                Common.SaveFields(0, this);
                Contract c = currentP.FutureContract;
                DateTime dt;
                // If the date text does not parse, both the transfer date and the contract start
                // keep their old values.
                if (DateTime.TryParse(transferDate.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out dt))
                {
                    currentT.Date.Date = dt;
                    // At this point Details.Player is still the player the transfer held; if a
                    // contract start date parses later in save, it overwrites this value on
                    // currentP's contract.
                    currentT.Details.Player.FutureContract.ContractStarted = dt;
                }

                if (buyer != null)
                    currentT.Details.BuyerTeam = buyer;

                if (seller != null)
                    currentT.Details.SellerTeam = seller;

                // A different player was picked, so the future contract address and transfer
                // status are swapped between him and the player the transfer held: the picked
                // player takes the pending move, and the previous player gets the picked player's
                // old values. The contract the previous player gets keeps its own club.
                if (currentP.MemoryAddress != currentT.Details.Player.MemoryAddress)
                {
                    // The picked player's values are held in locals because the assignments below
                    // overwrite them before they are given to the other player.
                    int f = currentP.FutureContractAddress;
                    byte f2 = currentP.FutureTransferStatus;

                    currentP.FutureContractAddress = currentT.Details.Player.FutureContractAddress;
                    currentP.FutureTransferStatus = currentT.Details.Player.FutureTransferStatus;

                    currentT.Details.Player.FutureContractAddress = f;
                    currentT.Details.Player.FutureTransferStatus = f2;
                }
                
                // The future contract now reached through currentP is pointed at the buyer's club,
                // so a club picked in Button_Click becomes the contract's club.
                currentP.FutureContract.ClubPointer = buyer.Club.MemoryAddress;
                // Both the details record and the date record are pointed at the picked player,
                // keeping the two parts of the transfer on the same player.
                currentT.Details.Player = currentP;
                currentT.Date.Player = currentP;

                // Read again from currentP after the reassignment, so the friendly flag and later
                // writes go through the transfer object the player now reports.
                currentT = currentP.Transfer;

                // An indeterminate check box (null) leaves the stored friendly flag unchanged.
                if (chkArrangeFriendly.IsChecked.HasValue)
                    currentT.Details.ArrangeFriendly = chkArrangeFriendly.IsChecked.Value;

                if (currentP.HasFutureContract)
                {
                    // Contract dates use the same Spanish-culture parsing as the transfer date;
                    // text that does not parse keeps the stored date.
                    if (DateTime.TryParse(dateStarted.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out dt))
                        currentP.FutureContract.ContractStarted = dt;
                    if (DateTime.TryParse(dateExpires.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out dt))
                        currentP.FutureContract.ContractExpiryDate = dt;

                    // Each clause and bonus control writes its own object; clause controls exist
                    // only if they were added with btnNewClausule_Click during this session.
                    foreach (userClausule t in clausulesStack.Children)
                    {
                        if (t != null)
                            t.save();
                    }
                    foreach (userContractBonus t in bonusStack.Children)
                    {
                        if (t != null)
                            t.save();
                    }
                }
                return mainFrm.getString("/MainWindow/Attributes/FutureTransfer/SaveMessage/@Name");
            }
            catch (Exception)
            {
                // Any exception makes save return an empty string instead of the save message.
                return "";
            }
        }

        /// <summary>
        /// Lets the user pick a new buyer club; the choice is only kept in the label and the buyer
        /// field until save runs.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wnd = new wnd_searchNames();
                wnd.lblTitle.Content = mainFrm.getString("/MainWindow/Attributes/FutureTransfer/ChangeBuyerClubTitle/@Name");
                wnd.lblInfo.Content = mainFrm.getString("/MainWindow/Attributes/FutureTransfer/SearchClubMessage/@Name");
                wnd.searchType = wnd_searchNames.SearchType.Clubs;
                // Only an accepted dialog that returned an int id is used; cancelling leaves buyer
                // unchanged.
                if (wnd.ShowDialog().GetValueOrDefault() && (wnd.returnObj is int))
                {
                    var id = (int)wnd.returnObj;
                    var c = new Club(id);
                    lblBuyer.Content = c.Name;
                    // The club's first team becomes the buyer; if it has none, the label shows the
                    // new club while buyer keeps its previous team.
                    if (c.Teams != null && c.Teams[0] != null)
                        buyer = c.Teams[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick another player; currentP is replaced at once, but the transfer and
        /// contracts change only in save, where the address swap happens.
        /// </summary>
        private void btnChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wnd = new wnd_searchNames();
                wnd.lblTitle.Content = mainFrm.getString("/MainWindow/Swap/SearchPlayer/@Name");
                wnd.lblInfo.Content = mainFrm.getString("/MainWindow/Swap/TypeNameOfPlayer/@Name");
                wnd.searchType = wnd_searchNames.SearchType.Players;
                if (wnd.ShowDialog().GetValueOrDefault() && (wnd.returnObj is int))
                {
                    var ptr = (int)wnd.returnObj;
                    currentP = new Player(ptr);
                    // The label gets the Player object itself, so it shows that object's string
                    // form instead of DisplayedName.
                    lblPlayer.Content = currentP;
                    // A player with a current contract brings in his club's first team as seller;
                    // otherwise seller keeps its previous team.
                    if (currentP.HasContract)
                        seller = currentP.Contract.Club.Teams[0];
                    lblSeller.Content = seller.Club.Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds a clause to the future contract and a control that edits it.
        /// </summary>
        private void btnNewClausule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Clausule cs = currentP.FutureContract.AddNewClausule();
                // The add button stays visible only while there is room, e.g. with a maximum of 3,
                // adding the third clause makes the count 3, which is not below 3, so the button
                // is hidden.
                if (currentP.FutureContract.NumberOfClausules < currentP.FutureContract.MaxClausules)
                    btnNewClausule.Visibility = Visibility.Visible;
                else
                    btnNewClausule.Visibility = Visibility.Hidden;

                // A null result adds no control.
                if (cs != null)
                {
                    var content = new userClausule();
                    content.clausule = cs;
                    clausulesStack.Children.Add(content);
                    content.Visibility = Visibility.Visible;
                    content.load();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged; a clause added to the contract before the failure
                // stays there without a control to edit it.
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
        }
    }
}
