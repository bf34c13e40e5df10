/*
 * Edits a player's pending future transfer in game memory through a WPF page. load(ptr) wraps the
 * player at that address, reads its transfer and future contract, fills the combo boxes and binds
 * text boxes to those objects with explicit update triggers, so typed values do not reach the
 * objects until their bindings are updated explicitly. The buyer, seller and currentP fields hold
 * the choices made in the two search-dialog handlers until save writes them back. save checks the
 * mail date against the in-game date, runs the framework's page save, writes teams, swaps
 * future-contract data when the player changed, and adjusts contract dates, clauses and bonuses.
 * load must run first, because save and every handler read the fields it sets.
 */
using FMRTE_Framework.Settings;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for future_transfer.xaml
    /// </summary>
    partial class future_transfer : basePage
    {
        public future_transfer()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Team that save writes as the transfer's buyer. load sets it from the transfer, and
        /// Button_Click replaces it with the first team of the chosen club; save skips the write
        /// while it is null.
        /// </summary>
        FMRTE_Framework.GameObjects.Team buyer;
        /// <summary>
        /// Player shown on the page. load wraps the pointer it is given, btnChangePlayer_Click
        /// replaces it, and save points the transfer at it.
        /// </summary>
        FMRTE_Framework.GameObjects.Player currentP;
        /// <summary>
        /// Transfer read from currentP in load; save reads it again from currentP after moving the
        /// transfer's player and date records onto that player.
        /// </summary>
        FMRTE_Framework.GameObjects.Transfer currentT;
        /// <summary>
        /// Team that save writes as the seller. It comes from the transfer in load and from the new
        /// player's contract club in btnChangePlayer_Click.
        /// </summary>
        FMRTE_Framework.GameObjects.Team seller;

        /// <summary>
        /// Rebuilds both combos as key/value pairs, showing the localised text from
        /// mainFrm.getString and using the key as the selected value. Clearing first keeps repeated
        /// loads from adding duplicates. load selects entries through SelectedValue, so a contract
        /// type or team status with no matching key leaves that combo with no selection.
        /// </summary>
        private void fillCombos()
        {
            this.cmbContractType.Items.Clear();
            this.cmbContractType.Items.Add(new KeyValuePair<byte, string>(6,mainFrm.getString("veteran")));
            this.cmbContractType.Items.Add(new KeyValuePair<byte, string>(3, mainFrm.getString("amateur")));
            
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(0, mainFrm.getString("Permanent")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(1, mainFrm.getString("Full-Time")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>(2, mainFrm.getString("Part-Time")));
            cmbContractType.DisplayMemberPath = "Value";
            cmbContractType.SelectedValuePath = "Key";

            cmbTeamStatus.Items.Clear();
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.Indispensable, mainFrm.getString("Indispensable")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.FirstTeam, mainFrm.getString("1st Team")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.SquadRotation, mainFrm.getString("Squad Rotation")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.Backup, mainFrm.getString("Backup")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.HotProspect, mainFrm.getString("Hot Prospect")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.DecentYoung, mainFrm.getString("Decent Young")));
            cmbTeamStatus.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.NotNeeded, mainFrm.getString("Not Needed")));
            cmbTeamStatus.DisplayMemberPath = "Value";
            cmbTeamStatus.SelectedValuePath = "Key";
        }

        public override void load(int ptr)
        {
            // Cleared before any new binding is set, so a reload starts from an empty page state.
            FMRTE_Framework.Converters.Common.clearBindings(0, this);
            this.fillCombos();
            // The player and its transfer are read outside the try block, so an exception here
            // leaves load without the message box and error log below.
            currentP = new FMRTE_Framework.GameObjects.Player(ptr);

            currentT = currentP.Transfer;

            try
            {
                // Both groups start collapsed and are shown only when the check below passes, so a
                // reload for another transfer type does not keep them visible from an earlier
                // load.
                this.grpAdditionalClauses.Visibility = System.Windows.Visibility.Collapsed;
                this.grpAdditionalFees.Visibility = System.Windows.Visibility.Collapsed;


                // Day-first en-GB text, which save parses back with the same culture, so 05/03 is
                // read as the fifth of March and not as the third of May.
                this.transferDate.Text = currentT.Date.Date.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));

                this.txtTransferFee.DataContext = currentT.Details;
                // With an explicit trigger, a typed fee stays in the box until its binding is
                // updated explicitly. Every bound box on this page follows the same pattern.
                txtTransferFee.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Value"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                this.lblAgreedPriceSymb.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency1.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency2.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency3.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency4.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency5.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);

                this.lblPlayer.Content = currentT.Details.Player.DisplayedName;
                this.lblBuyer.Content = currentT.Details.BuyerTeam.Club.Name;
                // Holding the current teams here means save writes back the same teams when
                // neither search dialog is used.
                this.buyer = currentT.Details.BuyerTeam;
                this.lblSeller.Content = currentT.Details.SellerTeam.Club.Name;
                this.seller = currentT.Details.SellerTeam;

                // The clause and fee groups are filled only when the setting is on and the
                // transfer is a transfer offer. Otherwise those boxes stay unbound and collapsed.
                if(FMRTESettings.Config.ShowAdditionalFutureTransferInfo && currentT.Details.TransferType == FMRTE_Framework.GameObjects.TransferType.TransferOffer)
                {
                    this.grpAdditionalClauses.Visibility = System.Windows.Visibility.Visible;
                    this.grpAdditionalFees.Visibility = System.Windows.Visibility.Visible;


                    // Set directly rather than bound, so save copies the checkbox back by hand.
                    this.chkArrangeFriendly.IsChecked = currentT.Details.ArrangeFriendly;

                    this.txtPercentageProfitNextSale.DataContext = currentT.Details;
                    txtPercentageProfitNextSale.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("PercentageProfitNextSale"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtBuyBackPrice.DataContext = currentT.Details;
                    txtBuyBackPrice.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("BuyBackPrice"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtNum_Months.DataContext = currentT.Details;
                    txtNum_Months.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MonthlyInstallmentsMonths"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtVal_Months.DataContext = currentT.Details;
                    txtVal_Months.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MonthlyInstallmentsValue"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtNum_AfterLeagueApp.DataContext = currentT.Details;
                    txtNum_AfterLeagueApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("AfterLeagueAppearances"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtVal_AfterLeagueApp.DataContext = currentT.Details;
                    txtVal_AfterLeagueApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("AfterLeagueAppearancesValue"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtNum_PerLeagueApp.DataContext = currentT.Details;
                    txtNum_PerLeagueApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("PerLeagueAppearances"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtVal_PerLeagueApp.DataContext = currentT.Details;
                    txtVal_PerLeagueApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("PerLeagueAppearancesValue"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtNum_AfterIntApp.DataContext = currentT.Details;
                    txtNum_AfterIntApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("AfterInternationalAppearances"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtVal_AfterIntApp.DataContext = currentT.Details;
                    txtVal_AfterIntApp.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("AfterInternationalAppearancesValue"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtNum_MinLeagueGoals.DataContext = currentT.Details;
                    txtNum_MinLeagueGoals.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MinimumLeagueGoals"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    this.txtVal_MinLeagueGoals.DataContext = currentT.Details;
                    txtVal_MinLeagueGoals.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("MinimumLeagueGoalsValue"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                }


                // The contract group appears only when a future contract exists and its type code
                // is 1 (Full-Time).
                if (currentP.HasFutureContract == true && currentP.FutureContract.ContractType == 1)
                {
                    this.grpContract.Visibility = System.Windows.Visibility.Visible;
                    this.grpTransferDetails.Visibility = System.Windows.Visibility.Visible;
                    // Header is the localised word for "Future", a dash and the name of the future
                    // contract's club.
                    this.grpContract.Header = mainFrm.getString("Future") + " - " + currentP.FutureContract.Club.Name;
                    this.grpContract.IsEnabled = true;
                    
                    // Same en-GB format as the transfer date, so save can parse both contract
                    // dates back.
                    this.dateStarted.Text = currentP.FutureContract.ContractStarted.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    this.dateExpires.Text = currentP.FutureContract.ContractExpiryDate.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    



                    this.lblContractWagesSymb.Content = FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.txtContractWages.DataContext = currentP.FutureContract;
                    txtContractWages.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Wage"){ UpdateSourceTrigger = UpdateSourceTrigger.Explicit});

                    // Matches the byte and TeamStatus keys added in fillCombos.
                    this.cmbContractType.SelectedValue = currentP.FutureContract.ContractType;
                    this.cmbTeamStatus.SelectedValue = currentP.FutureContract.TeamStatus;
                    // load builds no clause controls. clausulesStack gets children only from
                    // btnNewClausule_Click, and save saves whatever that handler added.
                    this.clausulesStack.Children.Clear();
                    this.clausulesStack.Visibility = System.Windows.Visibility.Collapsed;
                    this.btnNewClausule.Visibility = System.Windows.Visibility.Collapsed;
                    this.bonusStack.Children.Clear();

                    // A bonus control is built only when the count is positive, the list exists
                    // and the entry is not null. Each control gets its Bonus before load() is
                    // called, and save later calls save() on every child of bonusStack.
                    if (currentP.FutureContract.NumberOfBonus > 0 && currentP.FutureContract.Bonus != null)
                        foreach (FMRTE_Framework.GameObjects.Bonus B in currentP.FutureContract.Bonus)
                            if (B != null)
                            {
                                FMRTE_GUI.UserControls.userContractBonus b = new FMRTE_GUI.UserControls.userContractBonus();
                                b.bonus = B;
                                this.bonusStack.Children.Add(b);
                                b.Visibility = System.Windows.Visibility.Visible;
                                b.load();
                            }
                }
                else
                {
                    // Only the visible state changes here. save still runs its contract block
                    // whenever HasFutureContract is true, whatever this group shows.
                    this.grpContract.IsEnabled = false;
                    this.grpContract.Visibility = System.Windows.Visibility.Collapsed;
                    this.grpTransferDetails.Visibility = System.Windows.Visibility.Collapsed;
                }


            }
            catch (Exception e)
            {
                // The error is shown and logged, and controls filled before the failure keep their
                // values.
                MessageBox.Show(e.Message);
                mainFrm.createErrorLog(e);
            };
        }

        /// <summary>
        /// Returns a status string: the localised "Save OK" on success, a hint about extending
        /// dates when the mail date is refused, and an empty string when any exception is thrown.
        /// The steps run in order: date check, framework page save, date write, team write,
        /// optional player swap, club pointer, moving the transfer to currentP, the friendly flag,
        /// then contract dates, clauses and bonuses.
        /// </summary>
        public override string save()
        {
            string retVal = "";

            try
            {
                FMRTE_Framework.GameObjects.Contract futCont = this.currentP.FutureContract;

                bool cancel = false;

                DateTime mailDate;
                // The seven-day check runs only when the text parses and differs from the stored
                // date. Text that is unchanged or does not parse skips it and leaves cancel false.
                if (DateTime.TryParse(this.transferDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out mailDate) == true && mailDate != this.currentT.Date.Date)
                {
                    TimeSpan ts = mailDate.Subtract(FMRTE_Framework.GameObjects.Global.IngameDate);
                    // TimeSpan.Days counts whole days. With both dates at midnight, an in-game
                    // date of 01/01 and a mail date of 08/01 give 7 and are accepted, while 09/01
                    // gives 8 and is refused. Dates earlier than the in-game date give a negative
                    // count and pass.
                    if (ts.Days <= 7)
                    {
                        cancel = false;
                        // The transfer date and the future contract's start are written together,
                        // so both agree on the new date.
                        currentT.Date.Date = mailDate;
                        currentT.Details.Player.FutureContract.ContractStarted = mailDate;
                    }
                    else
                    {
                        // The latest allowed date, the in-game date plus seven days, is computed
                        // only for the warning text.
                        DateTime last = FMRTE_Framework.GameObjects.Global.IngameDate;
                        last = last.AddDays(7);
                        MessageBox.Show("Warning, mail date to far in the future!\n(should be at most 7 days after last game date- last date possible = " + last.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB")) + ")", "Warning", MessageBoxButton.OK, MessageBoxImage.Hand);
                        // With cancel set, nothing below runs, so no bound field, team or date is
                        // written and this hint is returned instead of "Save OK".
                        retVal = ("(Visit 'Modify future dates' menu to possibly extend due period.)");
                        cancel = true;
                    }
                }
                if (cancel == false)
                {
                    // The framework's page-wide save runs only after the date check has passed.
                    FMRTE_Framework.Converters.Common.SaveFields(0, this);

                    // The text is parsed again because the check above may have been skipped. If
                    // it fails, only the two date writes below are skipped, and the team, player
                    // and contract writes still go ahead.
                    if (DateTime.TryParse(this.transferDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out mailDate) == false)
                        cancel = true;
                    if (cancel == false)
                    {
                        currentT.Date.Date = mailDate;
                        currentT.Details.Player.FutureContract.ContractStarted = mailDate;
                    }
                    // The null checks keep the teams already on the transfer when no team was
                    // captured.
                    if (this.buyer != null)
                            currentT.Details.BuyerTeam = buyer;
                    if (this.seller != null)
                        currentT.Details.SellerTeam = seller;

                    // When another player was chosen, the two players swap future-contract
                    // addresses and transfer status. The previous player takes over whatever
                    // future contract the chosen player had, with its own club, and the chosen
                    // player gets the one this transfer used.
                    if (currentP.MemoryAddress != currentT.Details.Player.MemoryAddress)
                    {
                        // The swap goes through temporaries. If currentP holds contract address A
                        // and status 2 and the transfer's player holds B and 0, currentP ends with
                        // B and 0 and the other player with A and 2.
                        int tmpAddress = currentP.FutureContractAddress;
                        byte tmpStatus = currentP.FutureTransferStatus;
                        currentP.FutureContractAddress = currentT.Details.Player.FutureContractAddress;
                        currentP.FutureTransferStatus = currentT.Details.Player.FutureTransferStatus;
                        currentT.Details.Player.FutureContractAddress = tmpAddress;
                        currentT.Details.Player.FutureTransferStatus = tmpStatus;
                    }
                    // The future contract is pointed at the buying club, so a buyer picked in
                    // Button_Click also becomes the contract's club.
                    currentP.FutureContract.ClubPointer = buyer.Club.MemoryAddress;
                    

                    // The transfer's detail and date records now name currentP. The transfer is
                    // then read again from currentP, so the writes that follow go to that player's
                    // transfer.
                    currentT.Details.Player = currentP;
                    currentT.Date.Player = currentP;

                    currentT = currentP.Transfer;
                    

                    // The checkbox is written back whenever it holds a value, whether or not load
                    // filled it from this transfer.
                    if (this.chkArrangeFriendly.IsChecked.HasValue)
                    {
                        currentT.Details.ArrangeFriendly = this.chkArrangeFriendly.IsChecked.Value;
                    }

                    if (this.currentP.HasFutureContract == true)
                    {
                        // Dates that do not parse leave the stored start or expiry as they were.
                        if (DateTime.TryParse(this.dateStarted.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out mailDate) == true)
                            currentP.FutureContract.ContractStarted = mailDate;
                        if (DateTime.TryParse(this.dateExpires.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out mailDate) == true)
                            currentP.FutureContract.ContractExpiryDate = mailDate;

                        //get duration in years
                        DateTime mailDate2 = currentT.Date.Date;
                        // Worked from the edited dates before any shift. A start in year Y and an
                        // expiry in Y+3 give 3, while a start and expiry in the same year give 0,
                        // which is raised to 1.
                        int duration = currentP.FutureContract.ContractExpiryDate.Year - currentP.FutureContract.ContractStarted.Year;
                        if (duration < 1)
                            duration = 1;

                        //set new dates per player date
                        if (currentP.FutureContract.ContractStarted.Year < mailDate2.Year)
                            currentP.FutureContract.ContractStarted = new DateTime(mailDate2.Year, currentP.FutureContract.ContractStarted.Month, currentP.FutureContract.ContractStarted.Day);
                        // Dates earlier than the transfer year keep their month and day. With a
                        // transfer in year T and a duration of 3, an old expiry moves to T+3. A 29
                        // February moved into a non-leap year makes the DateTime constructor
                        // throw, and the catch turns that into an empty return.
                        if (currentP.FutureContract.ContractExpiryDate.Year < mailDate2.Year)
                            currentP.FutureContract.ContractExpiryDate = new DateTime(mailDate2.Year + duration, currentP.FutureContract.ContractExpiryDate.Month, currentP.FutureContract.ContractExpiryDate.Day);


                        // Each stack child is cast to the control type and saves its own clause or
                        // bonus.
                        foreach (FMRTE_GUI.UserControls.userClausule uc in this.clausulesStack.Children)
                            if (uc != null)
                                uc.save();

                        foreach (FMRTE_GUI.UserControls.userContractBonus uc in this.bonusStack.Children)
                            if (uc != null)
                                uc.save();

                    }
                    
                    // Reached only when the date check passed, even if the second parse skipped
                    // the date writes.
                    retVal = (mainFrm.getString("Save OK"));
                }
            }
            catch (Exception e) { retVal = string.Empty; };
            return retVal;
        }

        /// <summary>
        /// Picks a new buyer through the club search dialog, whose returnObj must be an int
        /// pointer. The label always shows the chosen club. buyer changes only when the club has a
        /// Teams list with a non-null first entry, and nothing is written until save. Errors are
        /// shown but not logged.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wind = new FMRTE_GUI.windows.wnd_searchNames();
                wind.lblTitle.Content = mainFrm.getString("Select a new buyer");
                wind.lblInfo.Content = mainFrm.getString("(Player will be temporarily transferred to this club)");
                wind.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Clubs;
                if (wind.ShowDialog() == true && wind.returnObj is int)
                {
                    int ptr = (int)wind.returnObj;
                    FMRTE_Framework.GameObjects.Club c = new FMRTE_Framework.GameObjects.Club(ptr);
                    this.lblBuyer.Content = c.Name;
                    if (c.Teams != null && c.Teams[0] != null)
                        this.buyer = c.Teams[0];
                }
            }
            catch (Exception xc)
            {
                MessageBox.Show(xc.Message);
            }
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Replaces currentP with the player chosen in the search dialog. seller becomes the first
        /// team of that player's contract club only when the player has a contract, otherwise it
        /// keeps its earlier team. The transfer is untouched until save, where the differing memory
        /// address triggers the contract swap.
        /// </summary>
        private void btnChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var wind = new FMRTE_GUI.windows.wnd_searchNames();
                wind.lblTitle.Content = mainFrm.getString("Select a new player");
                wind.lblInfo.Content = mainFrm.getString("(This will override any current selected transfer details)");
                wind.searchType = FMRTE_GUI.windows.wnd_searchNames.SearchType.Players;
                if (wind.ShowDialog() == true && wind.returnObj is int)
                {
                    int ptr = (int)wind.returnObj;
                    this.currentP = new FMRTE_Framework.GameObjects.Player(ptr);
                    this.lblPlayer.Content = this.currentP;
                    if (this.currentP.HasContract)
                        this.seller = this.currentP.Contract.Club.Teams[0];
                    this.lblSeller.Content = this.seller.Club.Name;
                }
            }
            catch (Exception xc)
            {
                MessageBox.Show(xc.Message);
            }
        }

        /// <summary>
        /// AddNewClausule runs first, so the count check sees the new clause. With a maximum of 3,
        /// a third clause hides the button and a second leaves it visible. A control is built only
        /// for a non-null clause, and save saves every control added here. Errors are shown and
        /// logged.
        /// </summary>
        private void btnNewClausule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FMRTE_Framework.GameObjects.Clausule c = this.currentP.FutureContract.AddNewClausule();
                if (this.currentP.FutureContract.NumberOfClausules >= this.currentP.FutureContract.MaxClausules)
                    this.btnNewClausule.Visibility = System.Windows.Visibility.Collapsed;
                else
                    this.btnNewClausule.Visibility = System.Windows.Visibility.Visible;
                if (c != null)
                {
                    FMRTE_GUI.UserControls.userClausule uc = new FMRTE_GUI.UserControls.userClausule();
                    uc.clausule = c;
                    this.clausulesStack.Children.Add(uc);
                    uc.Visibility = System.Windows.Visibility.Visible;
                    uc.load();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                mainFrm.createErrorLog(exc);
            }
        }

    }
}
