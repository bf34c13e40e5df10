/*
 * Shows and edits one club's finances. load(ptr) builds a Club from the given value, binds the
 * finance text boxes to its Finances object, creates one user control per sponsor and per club
 * debt in a type range, and fills the benefactor combo and the embargo dates. save() writes the
 * page back through Common.SaveFields, each child control's own save and the combo and date
 * fields. The two methods share currentC, which load sets and save reads, so load has to run
 * first. Both methods catch every exception, log it with mainFrm.createErrorLog and show an error
 * box.
 */
using FMRTE_Framework.Converters;
using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.GameModels;
using System.Globalization;
using FMRTE_Framework.Basics;
using FMRTE_Framework.DatabaseObjects;

namespace WelnoRia.Pages
{
    public partial class club_finances : basePage
    {
        /// <summary>
        /// Set by load and read by save; it stays null until load runs.
        /// </summary>
        Club currentC;

        public club_finances()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception x)
            {
                // The error box is queued on the UI dispatcher with BeginInvoke, so it appears
                // later, while the log below is written at once.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(arg => { System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); return null; }), null);
                mainFrm.createErrorLog(x);
            }
        }

        public override void load(int ptr)
        {
            try
            {
                // The combo is filled before SelectedValue is set further down, so that value can
                // match one of the keys. Clearing it first stops repeated loads from adding the
                // same items again.
                fillCombo();

                currentC = new Club(ptr);
                // If Finances is null or not valid, nothing is bound, cleared or filled.
                if (currentC.Finances != null && currentC.Finances.IsValid)
                {
                    System.Windows.Data.Binding binding = null;

                    txtPercentage.DataContext = currentC.Finances;
                    // With an Explicit trigger, typing changes only the text box; Finances is
                    // updated only when UpdateSource is called on the binding.
                    txtPercentage.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("TransferRevenueMadeAvailable") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    txtBalance.DataContext = currentC.Finances;
                    txtBalance.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Balance") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    txtBudgetRemain.DataContext = currentC.Finances;
                    txtBudgetRemain.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("RemainingTransferBudget") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    txtBudgetSeason.DataContext = currentC.Finances;
                    txtBudgetSeason.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("SeasonTransferBudget") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    txtWageBudget.DataContext = currentC.Finances;
                    txtWageBudget.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("WageBudget") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    // OneWay makes the wage-used figure display-only, so no edit to that box can
                    // reach WageBudgetUsed.
                    binding = new System.Windows.Data.Binding("WageBudgetUsed") { Mode = System.Windows.Data.BindingMode.OneWay };
                    txtWageUsed.DataContext = currentC.Finances;
                    txtWageUsed.SetBinding(TextBox.TextProperty, binding);

                    lblBalanceSymb.Content = Common.GetCurrentCurrencySymb();
                    lblBudgetRemainSymb.Content = Common.GetCurrentCurrencySymb();
                    lblBudgetSeasonSymb.Content = Common.GetCurrentCurrencySymb();
                    lblWageBudgetSymb.Content = Common.GetCurrentCurrencySymb();
                    lblWageUsedSymb.Content = Common.GetCurrentCurrencySymb();

                    // The ticket-price symbol labels are also set here, although no ticket-price
                    // box is bound in this method.
                    lblAvgSeasonTicketPriceSymb.Content = Common.GetCurrentCurrencySymb();
                    lblAvgMatchTicketPriceSymb.Content = Common.GetCurrentCurrencySymb();

                    // Both stacks are emptied before they are rebuilt, so loading the page again
                    // does not pile up controls from the earlier load.
                    sponsorsStack.Children.Clear();
                    loansStack.Children.Clear();

                    if (currentC.NumberOfSponsors > 0 && currentC.Sponsors != null)
                        foreach (Sponsor sponsor in currentC.Sponsors)
                        {
                            // The inclusive range check depends on the order of the
                            // TeamSponsorType members; a sponsor whose type lies outside
                            // PitchBoardFar..ShirtRight gets no control.
                            if (sponsor.Type >= TeamSponsorType.PitchBoardFar && sponsor.Type <= TeamSponsorType.ShirtRight)
                            {
                                WelnoRia.UserControls.userSponsor u = new WelnoRia.UserControls.userSponsor();
                                u.sponsor = sponsor;
                                sponsorsStack.Children.Add(u);
                                // The control is added to the stack and given its sponsor before
                                // load() is called on it.
                                u.load();
                            }
                        }

                    List<ClubDebt> clubsDebtsC = null;

                    // Debts are matched to this club by MemoryAddress, and entries with a null
                    // Club are skipped. FindAll returns an empty list rather than null when
                    // nothing matches.
                    if (ObjectManager.ClubsDebts != null)
                        clubsDebtsC = ObjectManager.ClubsDebts.FindAll(c => c.Club != null && c.Club.MemoryAddress == currentC.MemoryAddress);

                    if (clubsDebtsC != null)
                        foreach (ClubDebt debt in clubsDebtsC)
                            if (debt.LoanedFrom <= TeamSponsorType.ShirtRight && debt.LoanedFrom >= TeamSponsorType.PitchBoardFar)
                            {
                                WelnoRia.UserControls.userClubDebt u = new WelnoRia.UserControls.userClubDebt();
                                u.debt = debt;
                                loansStack.Children.Add(u);
                                u.load();
                            }

                    // SelectedValuePath is "Key", so this selects the item whose byte key equals
                    // SugarDaddy. A value with no matching key leaves nothing selected.
                    cmbSugarDaddy.SelectedValue = currentC.Finances.SugarDaddy;

                    // The short-date pattern of the es-ES culture puts the day before the month.
                    // save parses with the same culture, so the round trip does not depend on the
                    // machine's own culture.
                    embargoStarts.Text = currentC.Finances.EmbargoStartDate.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                    embargoEnds.Text = currentC.Finances.EmbargoEndDate.ToString("d", CultureInfo.CreateSpecificCulture("es-ES"));
                }
            }
            catch (Exception x)
            {
                System.Windows.MessageBox.Show("An unexpected error occurred , please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                mainFrm.createErrorLog(x);
            }
        }

        private void fillCombo()
        {
            // Four entries: key 0 is a blank entry, and keys 1 to 3 take their display text from
            // mainFrm.getString lookups.
            cmbSugarDaddy.Items.Clear();
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)0, " "));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)1, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Foreground/@Name")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)2, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Background/@Name")));
            cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)3, mainFrm.getString("/MainWindow/ClubFinances/SugarDaddy/Underwriter/@Name")));
            cmbSugarDaddy.SelectedValuePath = "Key";
            cmbSugarDaddy.DisplayMemberPath = "Value";
        }

        public override string save()
        {
            try
            {
                if (currentC.Finances != null)
                {
                    // This call runs first, before the combo, the child controls and the dates are
                    // written.
                    Common.SaveFields(0, this);

                    // The check is needed because unboxing a null SelectedValue to byte would
                    // throw.
                    if (cmbSugarDaddy.SelectedItem != null)
                    {
                        currentC.Finances.SugarDaddy = (byte)cmbSugarDaddy.SelectedValue;
                    }

                    // Each child control writes back its own sponsor or debt. The cast in the
                    // foreach assumes the stacks hold only the control types that load adds.
                    foreach (WelnoRia.UserControls.userSponsor u in this.sponsorsStack.Children)
                        u.save();

                    foreach (WelnoRia.UserControls.userClubDebt u in loansStack.Children)
                        u.save();

                    DateTime embarStart;
                    DateTime embarEnd;

                    // If the text is empty or cannot be parsed, TryParse fails and the stored date
                    // is left unchanged.
                    if (DateTime.TryParse(embargoStarts.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out embarStart))
                        currentC.Finances.EmbargoStartDate = embarStart;
                    if (DateTime.TryParse(embargoEnds.Text, CultureInfo.CreateSpecificCulture("es-ES"), DateTimeStyles.None, out embarEnd))
                        currentC.Finances.EmbargoEndDate = embarEnd;
                }
                // The localized confirmation is returned on success. On an exception the method
                // returns an empty string instead.
                return mainFrm.getString("/MainWindow/ClubFinances/SaveMessage/@Name");

            }
            catch (Exception x)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(arg => { System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); return null; }), null);
                mainFrm.createErrorLog(x);
                return "";
            }
        }
    }
}
