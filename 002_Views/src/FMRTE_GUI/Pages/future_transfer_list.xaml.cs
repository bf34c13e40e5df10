/*
 * Lists scheduled future transfers, filters them, and edits the selected one. load pairs each
 * TransferDate with the TransferInfo of the same player memory address into a cached list, keeps
 * the pairs that pass MatchConditions, fills the bound collection and selects the first row.
 * Selecting a row goes through ShowTransferSettings and showTransfer, which set currentP,
 * currentT, buyer and seller and bind the detail boxes. save reads those same fields, writes date,
 * teams, player swap and contract back, and refreshes the row. Filter check boxes reset each other
 * and reload with load(1), which reuses the cached pairs.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using FMRTE_Framework;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Converters;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for future_transfer_list.xaml
    /// </summary>
    internal partial class future_transfer_list : basePage
    {
        public class PlayerData
        {
            public int Pointer { get; set; }
            public string Name { get; set; }
            public short CA { get; set; }
            public short PA { get; set; }
            public string Nation { get; set; }
            public short Age { get; set; }
            public byte IntCaps { get; set; }
            public byte IntGoals { get; set; }
            public byte S21Caps { get; set; }
            public byte S21Goals { get; set; }
        }

        /// <summary>
        /// Readonly, so the list view keeps the same instance for the page's whole life; load
        /// clears and refills it instead of replacing it.
        /// </summary>
        private readonly ObservableCollection<TransferListItem> _GameCollection = new ObservableCollection<TransferListItem>();
        /// <summary>
        /// Header and direction of the last sort, shared by both header handlers so a second click
        /// on the same header reverses the order.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked;
        /// <summary>
        /// Selection state written by showTransfer and the change buttons, then read by save; load
        /// resets all of it before rebuilding the list.
        /// </summary>
        private TransferListItem currentItem = null;
        private Transfer currentT = null;
        private Player currentP = null;
        /// <summary>
        /// Teams chosen for the edited transfer; save writes each one back only when it is not
        /// null.
        /// </summary>
        private Team buyer = null, seller = null;
        /// <summary>
        /// Starts true and is set false at the end of the first load; the filter handlers skip
        /// reloading while it is true, so control events raised during construction cause no load.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Cache of date/info pairs; null until the first load, rebuilt when load is called with 0
        /// and reused for any other value.
        /// </summary>
        private List<StaticTransfer> AllValidTransfers = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        public future_transfer_list()
        {
            isLoading = true;
            InitializeComponent();
            // Columns are removed here; loadColumns adds them back on every load.
            gridView1.Columns.Clear();
        }

        /// <summary>
        /// Exposes the backing collection so the list can be data-bound to it.
        /// </summary>
        public ObservableCollection<TransferListItem> GameCollection
        {
            get { return _GameCollection; }
        }

        /// <summary>
        /// Delegates sorting to Common, passing the previous header and direction in and receiving
        /// the updated pair back through the out parameters.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            Common.GridViewColumnHeaderClickedHandler(sender, e, _lastHeaderClicked, _lastDirection, (ListView)sender, out _lastHeaderClicked, out _lastDirection);
        }
        /// <summary>
        /// Example trace: the first click on a header sorts ascending, a second click on the same
        /// header sorts descending, and clicking a different header starts at ascending again.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler2(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView sortingGridView = ((ListView)sender).View as GridView;

            ListSortDirection direction;
            // Clicks on the filler area to the right of the last column have the Padding role and
            // are ignored.
            if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding) return;
            if (headerClicked != _lastHeaderClicked) direction = ListSortDirection.Ascending;
            else
            {
                if (_lastDirection == ListSortDirection.Ascending) direction = ListSortDirection.Descending;
                else direction = ListSortDirection.Ascending;
            }
            string binding = string.Empty;
            // Finds the column by header text and takes the property path of its
            // DisplayMemberBinding; if no header matches, the path stays empty.
            for (int i = 0; i < sortingGridView.Columns.Count; i++)
            {
                if (sortingGridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                {
                    // The cast needs a plain Binding on the column, which every column built in
                    // loadColumns has.
                    binding = ((Binding)sortingGridView.Columns[i].DisplayMemberBinding).Path.Path;
                    break;
                }
            }
            Common.SortPlayer(binding, direction, (ListView)sender);
            // The arrow templates come from this page's resources and show the current direction
            // on the clicked header.
            if (direction == ListSortDirection.Ascending) headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
            else headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
            // Removes the arrow from the previously sorted header so only one column shows a
            // direction.
            if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked) _lastHeaderClicked.Column.HeaderTemplate = null;
            _lastHeaderClicked = headerClicked;
            _lastDirection = direction;
        }
        /// <summary>
        /// Each combo holds key/value pairs: the localized text is shown through DisplayMemberPath
        /// and the key is the SelectedValue, so showTransfer selects an entry by assigning the raw
        /// contract value.
        /// </summary>
        private void fillCombos()
        {
            // Clearing first keeps repeated loads from adding the same entries again.
            cmbContractType.Items.Clear();
            cmbContractType.Items.Add(new KeyValuePair<byte, string>((byte)Contract.ContractTypeEnum.None, mainFrm.getString("RES_1573")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>((byte)Contract.ContractTypeEnum.Seasonal, mainFrm.getString("RES_1574")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>((byte)Contract.ContractTypeEnum.AmateurContract, mainFrm.getString("RES_1575")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>((byte)Contract.ContractTypeEnum.LegendContract, mainFrm.getString("RES_2328")));
            cmbContractType.Items.Add(new KeyValuePair<byte, string>((byte)Contract.ContractTypeEnum.YouthContract, mainFrm.getString("RES_1576")));
            cmbContractType.DisplayMemberPath = "Value";
            cmbContractType.SelectedValuePath = "Key";

            // Team status entries keyed by the TeamStatus enum, matched by showTransfer against
            // the future contract's TeamStatus.
            cmbTeamStatus.Items.Clear();
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable, mainFrm.getString("RES_1578")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam, mainFrm.getString("RES_1579")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation, mainFrm.getString("RES_1580")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.Backup, mainFrm.getString("RES_1581")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect, mainFrm.getString("RES_1582")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung, mainFrm.getString("RES_1583")));
            cmbTeamStatus.Items.Add(new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded, mainFrm.getString("RES_1584")));
            cmbTeamStatus.DisplayMemberPath = "Value";
            cmbTeamStatus.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Rebuilds the six list columns and the context menu on every load, so headers and the
        /// shortlist submenu reflect the current language, currency and settings.
        /// </summary>
        private void loadColumns()
        {
            gridView1.Columns.Clear();
            createPlayersContextMenu();
            GridViewColumn gridC = new GridViewColumn();
            gridC.Header = mainFrm.getString("RES_1907");
            gridC.DisplayMemberBinding = new Binding("DisplayedName");
            gridView1.Columns.Add(gridC);

            gridC = new GridViewColumn();
            gridC.Header = mainFrm.getString("RES_1585");
            gridC.DisplayMemberBinding = new Binding("TransferType");
            gridView1.Columns.Add(gridC);

            gridC = new GridViewColumn();
            gridC.Header = mainFrm.getString("RES_1586");
            gridC.DisplayMemberBinding = new Binding("BuyerTeam");
            gridView1.Columns.Add(gridC);

            gridC = new GridViewColumn();
            // The header is the resource text with the current currency symbol and a closing
            // parenthesis appended.
            gridC.Header = mainFrm.getString("RES_1587") + " " + CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
            gridC.DisplayMemberBinding = new Binding("Value");
            gridView1.Columns.Add(gridC);

            gridC = new GridViewColumn();
            gridC.Header = mainFrm.getString("RES_1588");
            Binding gcbind = new Binding("Agreed");
            // N0 shows the agreed amount with group separators and no decimal places.
            gcbind.StringFormat = "N0";
            gridC.DisplayMemberBinding = gcbind;
            gridView1.Columns.Add(gridC);

            gridC = new GridViewColumn();
            gridC.Header = "Future Date";
            // The date column shows day.month.year, with two-digit day and month and a four-digit
            // year.
            gridC.DisplayMemberBinding = new Binding("Date") { StringFormat = "dd.MM.yyyy" };
            gridView1.Columns.Add(gridC);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the list: val 0 (or no cache yet) rescans the game's transfer dates, while any
        /// other value only re-applies the filters to the cached pairs.
        /// </summary>
        public override void load(int val)
        {
            // Clean active objects
            currentItem = null;
            currentT = null;
            currentP = null;
            buyer = null;
            seller = null;

            // Fill all combobox
            fillCombos();

            // Don't know why I need to call it again.. but else the columns are missing
            loadColumns();
            // The bound collection is emptied before refilling, so the list never shows rows from
            // an earlier filter.
            _GameCollection.Clear();

            if(AllValidTransfers == null || val == 0)
            {
                // A transfer date is kept only when a TransferInfo exists for the same player;
                // dates without one never appear in the list.
                AllValidTransfers = new List<StaticTransfer>();

                foreach (TransferDate tdate in ObjectManager.TransferDates)
                {
                    // Matching is by player memory address; Find returns the first match or null.
                    Predicate<TransferInfo> findPred = t => t.Player.MemoryAddress == tdate.Player.MemoryAddress;
                    TransferInfo info = ObjectManager.TransfInfo.Find(findPred);

                    if (info != null)
                    {
                        AllValidTransfers.Add(new StaticTransfer() { Info = info, Date = tdate }
                        );
                    }
                }
            }

            // Loop over all transfer, add transfer to GUI
            foreach (StaticTransfer tc in AllValidTransfers)
            {
                // Each cached pair is tested against the current filter controls; only matches
                // become rows.
                if(MatchConditions(tc.Date, tc.Info))
                {
                    // A row is created from the player alone; its transfer is later read through
                    // the player.
                    _GameCollection.Add(new TransferListItem(tc.Date.Player));
                }
            }

            // Show first transfer
            if (_GameCollection.Count > 0)
            {
                // Selecting index 0 raises SelectionChanged, which also shows the row.
                currentItem = _GameCollection[0];
                transfersList.SelectedIndex = 0;
            }

            // Called again after selection so the detail panel collapses when no row matched and
            // still refreshes when the selected index did not change.
            ShowTransferSettings();
            isLoading = false;
        }

        /// <summary>
        /// Returns false as soon as one enabled filter rejects the transfer; unchecked filters are
        /// skipped.
        /// </summary>
        private bool MatchConditions(TransferDate tdate, TransferInfo t)
        {
            // -1 marks a missing team, which switches off that team's reputation test for this
            // transfer.
            int buyerRep = -1, sellerRep = -1;
            int transfValue = t.Value;
            DateTime matchDate = tdate.Date;

            // TryParse leaves MinValue on failure, so the date filter works only when both
            // boundary texts parse, day first, as in British English.
            DateTime dateLow = DateTime.MinValue, dateHigh = DateTime.MinValue;

            // Try localized formats
            DateTime.TryParse(txtTransferDateLow.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out dateLow);
            DateTime.TryParse(txtTransferDateHigh.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out dateHigh);

            if (t.BuyerTeam != null) buyerRep = t.BuyerTeam.Reputation;
            if (t.SellerTeam != null) sellerRep = t.SellerTeam.Reputation;

            // Example: buyer reputation 150 with the range 200 to 9999 enabled is below the low
            // bound, so the transfer is dropped.
            if ((buyerRep > -1 && chkBuyerRep.IsChecked.Value && (buyerRep < txtBuyerRepLow.Value || buyerRep > txtBuyerRepHigh.Value))) return false;
            if ((sellerRep > -1 && chkSellerRep.IsChecked.Value && (sellerRep < txtSellerRepLow.Value || sellerRep > txtSellerRepHigh.Value))) return false;
            if ((chkTransfValue.IsChecked.Value && (transfValue < txtTransfValueLow.Value || transfValue > txtTransfValueHigh.Value))) return false;
            // Bounds are inclusive: a transfer dated exactly on either boundary passes.
            if (chkTransferDate.IsChecked.Value && (dateLow != DateTime.MinValue && dateHigh != DateTime.MinValue && (matchDate < dateLow || matchDate > dateHigh))) return false;
            // Three-state filter: unchecked keeps only buyers whose club has no Finances object,
            // checked keeps only those with one, and the indeterminate state ignores it; transfers
            // without a buyer skip the test.
            if (chkPlayableLeague.IsChecked != null && t.BuyerTeam != null) { bool isLeagueTeam = t.BuyerTeam.Club.Finances != null; if (chkPlayableLeague.IsChecked.Value != isLeagueTeam) return false; }

            return true;
        }

        /// <summary>
        /// Writes the edits for the selected transfer and returns the localized success text, or an
        /// empty string when the date is rejected or an exception occurs.
        /// </summary>
        public override string save()
        {
            string res;
            try
            {
                Contract newcontract = currentP.FutureContract;

                DateTime newDate;

                // Check if we edited the transfer date
                if (DateTime.TryParse(transferDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out newDate))
                {
                    // Only a changed date is checked and written, so saving other fields keeps a
                    // date that is already close.
                    if (newDate != currentT.Date.Date)
                    {
                        // Don't set priority transfer completion date too close to the current date
                        if (newDate.Subtract(Global.IngameDate).Days < 7)
                        {
                            MessageBox.Show("Date too close to the current date\r\nNothing changed!! Next tries start at " + Global.IngameDate.AddDays(7).ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en-GB")) +
                                            ".", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                            // Returns before any other field is written.
                            return string.Empty;
                        }
                        currentT.Date.Date = newDate;
                        // The contract start is set on the transfer's current player, before any
                        // player switch further down.
                        currentT.Details.Player.FutureContract.ContractStarted = newDate;
                    }
                }

                // Update attributes based on given textbox, checkbox, or combobox values
                Common.SaveFields(0, this);

                // Check if we edited the buying team
                if (buyer != null)
                {
                    currentT.Details.BuyerTeam = buyer;
                }

                // Check if we edited the selling team
                if (seller != null)
                {
                    currentT.Details.SellerTeam = seller;
                }

                // Change transfer to a new player
                if (currentP.MemoryAddress != currentT.Details.Player.MemoryAddress)
                {
                    // Switch contract addresses. The one the previous player gets keeps its own
                    // club.
                    int c = currentP.FutureContractAddress;
                    // Example: new player with contract address A and status x, old player with B
                    // and y; after the swap the new player has B and y, the old one A and x.
                    byte bts = currentP.FutureTransferStatus;
                    currentP.FutureContractAddress = currentT.Details.Player.FutureContractAddress;
                    currentP.FutureTransferStatus = currentT.Details.Player.FutureTransferStatus;
                    currentT.Details.Player.FutureContractAddress = c;
                    currentT.Details.Player.FutureTransferStatus = bts;
                }

                // Update club pointer in the future contract
                currentP.FutureContract.ClubPointer = buyer.Club.MemoryAddress;

                // Update for possible players switches in the transfer info and in the future date transfer
                currentT.Details.Player = currentP;
                currentT.Date.Player = currentP;
                // currentT is re-read from the player so the steps below work on the transfer that
                // player now resolves to.
                currentT = currentP.Transfer;

                // Update friendly transfer flag
                if (chkArrangeFriendly.IsChecked != null)
                {
                    currentT.Details.ArrangeFriendly = chkArrangeFriendly.IsChecked.Value;
                }


                // Update the contract template
                if (currentP.HasFutureContract)
                {
                    // A date text that fails to parse keeps the stored contract date.
                    if (DateTime.TryParse(dateStarted.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out newDate)) currentP.FutureContract.ContractStarted = newDate;
                    if (DateTime.TryParse(dateExpires.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out newDate)) currentP.FutureContract.ContractExpiryDate = newDate;

                    DateTime newTransferDate = currentT.Date.Date;
                    // The span uses calendar years only and is at least 1; for example start year
                    // Y and expiry year Y+3 give 3.
                    int newYears = currentP.FutureContract.ContractExpiryDate.Year - currentP.FutureContract.ContractStarted.Year;
                    if (newYears < 1) newYears = 1;

                    // Ensure contract doesn't go backwards
                    if (currentP.FutureContract.ContractStarted.Year < newTransferDate.Year) currentP.FutureContract.ContractStarted = new DateTime(newTransferDate.Year, currentP.FutureContract.ContractStarted.Month, currentP.FutureContract.ContractStarted.Day);
                    if (currentP.FutureContract.ContractExpiryDate.Year < newTransferDate.Year) currentP.FutureContract.ContractExpiryDate = new DateTime(newTransferDate.Year + newYears, currentP.FutureContract.ContractExpiryDate.Month, currentP.FutureContract.ContractExpiryDate.Day);

                    // update clause
                    foreach (userClausule cl in clausulesStack.Children)
                        if (cl != null)
                            cl.save();
                    foreach (userContractBonus co in bonusStack.Children)
                        if (co != null)
                            co.save();
                }



                // Update the list item
                currentItem.Player = currentP;
                currentItem.Transfer = currentT;
                currentItem.UpdateTransferItem();

                // Redisplays from currentItem, so the panel shows the values as stored after
                // saving.
                ShowTransferSettings();
                res = mainFrm.getString("RES_1589");
            }
            catch (Exception exception)
            {
                mainFrm.createErrorLog(exception);
                res = string.Empty;
            }
            return res;
        }

        /// <summary>
        /// SelectedItem is null when the selection is cleared, which makes ShowTransferSettings
        /// collapse the panel.
        /// </summary>
        private void transfersList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            currentItem = (TransferListItem)transfersList.SelectedItem;
            ShowTransferSettings();
        }

        /// <summary>
        /// Shows the details panel and fills it for the current row, or hides it when no row is
        /// selected.
        /// </summary>
        private void ShowTransferSettings()
        {
            if (currentItem != null)
            {
                stackTransferInfo.Visibility = Visibility.Visible;
                showTransfer();
            }
            else stackTransferInfo.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Fills the detail panel from the selected row and sets currentP, currentT, buyer and
        /// seller, which save relies on.
        /// </summary>
        private void showTransfer()
        {
            if (currentItem == null)
                return;

            currentP = currentItem.Player;
            // The transfer is taken from the player rather than from the row.
            currentT = currentP.Transfer;
            // Cleared first, so a failure below leaves no team of the previous row for save.
            buyer = null;
            seller = null;

            try
            {
                // The extra clause and fee groups start hidden and are shown only for the case
                // tested below.
                grpAdditionalClauses.Visibility = Visibility.Collapsed;
                grpAdditionalFees.Visibility = Visibility.Collapsed;
                transferDate.Text = currentT.Date.Date.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                txtTransferFee.DataContext = currentT.Details;
                // Explicit update means the box shows the fee, but typing does not reach the
                // transfer object until something updates the binding source.
                txtTransferFee.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                lblAgreedPriceSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency1.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency2.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency3.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency4.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                lblCurrency5.Content = CurrencyConverter.GetCurrentCurrencySymb(false);

                lblPlayer.Content = currentT.Details.Player.DisplayedName;
                lblBuyer.Content = currentT.Details.BuyerTeam.Club.Name;
                buyer = currentT.Details.BuyerTeam;
                lblSeller.Content = currentT.Details.SellerTeam.Club.Name;
                seller = currentT.Details.SellerTeam;

                // Shown only when the setting is on and the transfer is not a plain transfer
                // offer.
                if (FMRTESettings.Config.ShowAdditionalFutureTransferInfo && currentT.Details.TransferType != TransferType.TransferOffer)
                {
                    grpAdditionalClauses.Visibility = Visibility.Visible;
                    grpAdditionalFees.Visibility = Visibility.Visible;

                    chkArrangeFriendly.IsChecked = currentT.Details.ArrangeFriendly;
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

                // The contract group is filled and enabled only when a future contract exists and
                // its ContractType equals 1; otherwise it is disabled and hidden.
                if (currentP.HasFutureContract == true && currentP.FutureContract.ContractType == 1)
                {
                    grpContract.Visibility = Visibility.Visible;
                    grpTransferDetails.Visibility = Visibility.Visible;
                    grpContract.Header = mainFrm.getString("RES_1590") + " (" + currentP.FutureContract.Club.Name + ")";
                    grpContract.IsEnabled = true;

                    dateStarted.Text = currentP.FutureContract.ContractStarted.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    dateExpires.Text = currentP.FutureContract.ContractExpiryDate.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en-GB"));

                    lblContractWagesSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    txtContractWages.DataContext = currentP.FutureContract;
                    txtContractWages.SetBinding(TextBox.TextProperty, new Binding("Wage") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // Selects the combo entry whose key equals the contract value, using the
                    // SelectedValuePath set in fillCombos.
                    cmbContractType.SelectedValue = currentP.FutureContract.ContractType;
                    cmbTeamStatus.SelectedValue = currentP.FutureContract.TeamStatus;

                    // Clauses are cleared and hidden together with their add button; only bonuses
                    // are rebuilt below.
                    clausulesStack.Children.Clear();
                    clausulesStack.Visibility = System.Windows.Visibility.Collapsed;
                    btnNewClausule.Visibility = System.Windows.Visibility.Collapsed;

                    bonusStack.Children.Clear();

                    // One bonus control is added per non-null bonus; each is added to the stack
                    // before load is called on it.
                    if (currentP.FutureContract.NumberOfBonus > 0 && currentP.FutureContract.Bonus != null)
                    {
                        foreach (Bonus b in currentP.FutureContract.Bonus)
                        {
                            if (b != null)
                            {
                                userContractBonus bonus = new userContractBonus();
                                bonus.bonus = b;
                                bonusStack.Children.Add(bonus);
                                bonus.Visibility = Visibility.Visible;
                                bonus.load();
                            }
                        }
                    }
                }
                else
                {
                    grpContract.IsEnabled = false;
                    grpContract.Visibility = Visibility.Collapsed;
                    grpTransferDetails.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception exception)
            {
                mainFrm.createErrorLog(exception);
            }
        }

        /// <summary>
        /// Opens the double-clicked player in a new tab of the main window, built from the row's
        /// PlayerAdd value.
        /// </summary>
        private void transfersList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Application.Current.MainWindow is mainFrm && transfersList.SelectedItem is TransferListItem)
            {
                Player p = new Player(((TransferListItem)transfersList.SelectedItem).PlayerAdd);
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(p, false);
            }
        }

        /// <summary>
        /// The context menu is rebuilt from scratch on every load, so the shortlist submenu
        /// reflects the current settings.
        /// </summary>
        private void createPlayersContextMenu()
        {
            transfersList.ContextMenu = null;
            transfersList.ContextMenu = new ContextMenu();

            MenuItem menuCopyName = new MenuItem();
            menuCopyName.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));

            menuCopyName.Header = mainFrm.getString("RES_1591");
            transfersList.ContextMenu.Items.Add(menuCopyName);
            transfersList.ContextMenu.Items.Add(new Separator());
            menuCopyName = new MenuItem();
            menuCopyName.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            menuCopyName.Header = mainFrm.getString("RES_1592", "UID");
            transfersList.ContextMenu.Items.Add(menuCopyName);

            transfersList.ContextMenu.Items.Add(new Separator());

            MenuItem menuNewHistoryPoint = new MenuItem();
            menuNewHistoryPoint.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            menuNewHistoryPoint.Header = mainFrm.getString("RES_1593");
            transfersList.ContextMenu.Items.Add(menuNewHistoryPoint);

            transfersList.ContextMenu.Items.Add(new Separator());

            MenuItem menuAddToNewShortlit = new MenuItem();
            menuAddToNewShortlit.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            menuAddToNewShortlit.Header = mainFrm.getString("RES_1594");
            transfersList.ContextMenu.Items.Add(menuAddToNewShortlit);

            MenuItem menuAddToExistingShortlit = new MenuItem();
            menuAddToExistingShortlit.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            menuAddToExistingShortlit.Header = mainFrm.getString("RES_1595");
            transfersList.ContextMenu.Items.Add(menuAddToExistingShortlit);

            // The shortlist submenu is added only when at least one shortlist file is configured;
            // files whose name reads as empty get no entry.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                MenuItem shortlistMenu;
                shortlistMenu = new MenuItem();
                shortlistMenu.Header = mainFrm.getString("RES_1596");
                transfersList.ContextMenu.Items.Add(new Separator());

                foreach (string file in FMRTESettings.Config.Shortlists)
                {
                    string slName = shortlists.readShortlistName(file);
                    if (slName != string.Empty)
                    {
                        MenuItem subShortlistMenu;
                        subShortlistMenu = new MenuItem();
                        subShortlistMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                        subShortlistMenu.Header = mainFrm.getString("RES_1597") + " " + slName;
                        // The file path travels in Tag so the click handler knows which shortlist
                        // to add to.
                        subShortlistMenu.Tag = file;

                        shortlistMenu.Items.Add(subShortlistMenu);
                    }
                }

                transfersList.ContextMenu.Items.Add(shortlistMenu);
            }
        }

        /// <summary>
        /// The two check boxes act as a pair: unchecking one checks the other.
        /// </summary>
        private void chkShowAllTransfers_Unchecked(object sender, RoutedEventArgs e)
        {
            // The null guard skips the work while the other check box has not been assigned yet,
            // as can happen while the page is still being built.
            if (chkShowUnimportantOnly != null)
                chkShowUnimportantOnly.IsChecked = true;
        }

        /// <summary>
        /// Showing all transfers turns every filter off and sets the playable league filter to
        /// indeterminate, so no condition in MatchConditions applies.
        /// </summary>
        private void chkShowAllTransfers_Checked(object sender, RoutedEventArgs e)
        {
            if (chkShowUnimportantOnly != null)
            {
                chkShowUnimportantOnly.IsChecked = false;
                SetCheckBoxValue(chkBuyerRep, false);
                SetCheckBoxValue(chkSellerRep, false);
                SetCheckBoxValue(chkTransfValue, false);
                SetCheckBoxValue(chkTransferDate, false);
                SetCheckBoxValue(chkPlayableLeague, null);

                // Reloads from the cached pairs; nothing is reloaded before the first load has
                // finished.
                if (isLoading == false)
                    load(1);
            }
        }

        /// <summary>
        /// Accepts null as the indeterminate state for three-state check boxes and ignores controls
        /// that are not assigned yet.
        /// </summary>
        private void SetCheckBoxValue(CheckBox checkbox, bool? value)
        {
            if (checkbox != null)
            {
                checkbox.IsChecked = value;
            }
        }

        /// <summary>
        /// Presets the filters: both reputation tests on with the range 0 to 9999, value and date
        /// off, and playable league unchecked, so only buyers whose club has no Finances remain.
        /// </summary>
        private void chkShowUnimportantOnly_Checked(object sender, RoutedEventArgs e)
        {
            if (chkShowAllTransfers != null)
            {
                chkShowAllTransfers.IsChecked = false;

                SetCheckBoxValue(chkBuyerRep, true);
                SetCheckBoxValue(chkSellerRep, true);
                SetCheckBoxValue(chkTransfValue, false);
                SetCheckBoxValue(chkTransferDate, false);
                SetCheckBoxValue(chkPlayableLeague, false);
                txtSellerRepLow.Text = "0";
                txtSellerRepHigh.Text = "9999";
                txtBuyerRepLow.Text = "0";
                txtBuyerRepHigh.Text = "9999";

                if (isLoading == false)
                    load(1);
            }
        }

        /// <summary>
        /// Unchecking this box turns show-all back on, which clears the filters again.
        /// </summary>
        private void chkShowUnimportantOnly_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkShowAllTransfers != null)
                chkShowAllTransfers.IsChecked = true;
        }
        /// <summary>
        /// Re-applies the current filters to the cached pairs without rescanning the game's
        /// transfer dates.
        /// </summary>
        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            if (isLoading == false)
                load(1);
        }

        /// <summary>
        /// Picks a new buying club through the search dialog; the club's first team becomes the
        /// buyer, which save then writes to the transfer.
        /// </summary>
        private void btnChangeBuyer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames snames = new wnd_searchNames();
                snames.lblTitle.Content = mainFrm.getString("RES_1598");
                snames.lblInfo.Content = mainFrm.getString("RES_1599");
                snames.searchType = wnd_searchNames.SearchType.Clubs;
                bool? result = snames.ShowDialog();
                if (result == true)
                {
                    // The dialog returns the chosen club id as an int; any other result changes
                    // nothing.
                    if (snames.returnObj is int)
                    {
                        int newClubId = (int)snames.returnObj;
                        Club club = new Club(newClubId);

                        // The label shows the new club even when it has no team and buyer keeps
                        // its previous value.
                        lblBuyer.Content = club.Name;

                        if (club.Teams != null)
                            if (club.Teams[0] != null) buyer = club.Teams[0];
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Picks a different player for the transfer; save later swaps contract address and status
        /// between that player and the old one.
        /// </summary>
        private void btnChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames snames = new wnd_searchNames();
                snames.lblTitle.Content = mainFrm.getString("RES_1600");
                snames.lblInfo.Content = mainFrm.getString("RES_1601");
                snames.searchType = wnd_searchNames.SearchType.Players;
                bool? result = snames.ShowDialog();
                if (result == true)
                {
                    if (snames.returnObj is int)
                    {
                        int newPlayerId = (int)snames.returnObj;

                        currentP = new Player(newPlayerId);
                        lblPlayer.Content = currentP;

                        // The seller becomes the first team of the player's current club; a player
                        // without a contract keeps the previous seller.
                        if (currentP.HasContract)
                            seller = currentP.Contract.Club.Teams[0];

                        lblSeller.Content = seller.Club.Name;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

        }
        /// <summary>
        /// Saves a history entry for each selected row and sets the status text for each one.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            if (transfersList.SelectedItems != null)
            {
                foreach (TransferListItem pla in transfersList.SelectedItems)
                {
                    // A Player object is built from the row's PlayerAdd value to save that
                    // player's history.
                    Player p = new Player(pla.PlayerAdd);
                    HistoryIO.SavePlayerHistory(p);
                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm main = (mainFrm)Application.Current.MainWindow;
                        main.statusLabel.Content = mainFrm.getString("RES_1564");
                    }
                }
            }
        }

        /// <summary>
        /// Adds the selected rows to the shortlist file stored in the clicked item's Tag.
        /// </summary>
        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            string file = Common.MenuPlayerAddToShortList(transfersList, e);
        }

        /// <summary>
        /// Adds the selected rows to an existing shortlist through Common.
        /// </summary>
        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            string file = Common.MenuAddToExistingShortlist_Click(transfersList);
        }

        /// <summary>
        /// Adds the selected rows to a new shortlist through Common.
        /// </summary>
        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            string file = Common.MenuAddToNewShortlist_Click(transfersList);
        }

        /// <summary>
        /// Copies the displayed name of the selected row to the clipboard; nothing happens without
        /// a selection.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (transfersList.SelectedItem != null)
            {
                TransferListItem pla = (TransferListItem)transfersList.SelectedItem;
                Common.setClipboardText(pla.DisplayedName);
            }
        }

        /// <summary>
        /// Builds a Player from the row's PlayerAdd value to read its ID, which is turned into text
        /// by concatenation and copied to the clipboard.
        /// </summary>
        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (transfersList.SelectedItem != null)
            {
                TransferListItem pla = (TransferListItem)transfersList.SelectedItem;
                Player p = new Player(pla.PlayerAdd);
                Common.setClipboardText("" + p.ID);
            }
        }

        private void btnNewClausule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                mainFrm.createErrorLog(exc);
            }
            }
        }
}
