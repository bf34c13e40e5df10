/*
 * Shows and edits one club's finances on a WPF page. load builds a Club from a pointer and binds
 * the finance text boxes to its Finances object. It also fills the sponsor and loan stacks with
 * one user control per qualifying entry, and sets the sugar-daddy combo and the embargo date
 * boxes. save writes the page back: it calls Common.SaveFields, the combo value, each sponsor and
 * loan control's own save, and the parsed embargo dates. Both methods share currentC, so load must
 * run before save. Failures are caught, reported in a message box and logged through
 * mainFrm.createErrorLog.
 */
using System;
using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Threading;
using System.Windows.Input;
using FMRTE_GUI.Pages;


namespace FMRTE_GUI.Pages
{
    internal partial class club_finances : basePage
    {
        /// <summary>
        /// Set only by load and read by save; until load runs it is null, so an early save throws
        /// inside its try and returns an empty string.
        /// </summary>
        private Club currentC;

        public club_finances()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The message box is queued on the dispatcher at Normal priority, so it appears
                // after the constructor returns; the error log below is written first. The
                // callback returns null because DispatcherOperationCallback must return an object.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate {                    
                    System.Windows.MessageBox.Show("An error has occured, next time something like this happens, please capture the technical details to show the developers !",
                        "Title", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);

                mainFrm.createErrorLog(ex);
            }
        }

        public override void load(int ptr)
        {
            try
            {

                // The combo items and SelectedValuePath must exist before SelectedValue is
                // assigned further down, or the club's value would match no item.
                this.fillCombo();

                this.currentC = new Club(ptr);
                // When Finances is null or not valid, nothing is bound. The stacks then keep
                // whatever an earlier load put in them, while the combo items are rebuilt with no
                // selection.
                if ((currentC.Finances != null) && (currentC.Finances.IsValid())) 
                {
                    // Load the finances
                    Binding myBinding = null;
                    this.txtPercentage.DataContext = currentC.Finances;
                    // With an Explicit trigger, typed text reaches Finances only when UpdateSource
                    // is called on the binding; nothing in load does so.
                    this.txtPercentage.SetBinding(TextBox.TextProperty,
                        new Binding("TransferRevenueMadeAvailable")
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                        });

                    this.txtBalance.DataContext = currentC.Finances;
                    this.txtBalance.SetBinding(TextBox.TextProperty,
                        new Binding("Balance")
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                        });

                    this.txtBudgetRemain.DataContext = currentC.Finances;
                    this.txtBudgetRemain.SetBinding(TextBox.TextProperty,
                        new Binding("RemainingTransferBudget")
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                        });

                    this.txtBudgetSeason.DataContext = currentC.Finances;
                    this.txtBudgetSeason.SetBinding(TextBox.TextProperty,
                        new Binding("SeasonTransferBudget")
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                        });

                    this.txtWageBudget.DataContext = currentC.Finances;
                    this.txtWageBudget.SetBinding(TextBox.TextProperty,
                        new Binding("WageBudget")
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                        });

                    // The wage budget used is shown read-only: OneWay never pushes edits back, so
                    // this box needs no Explicit trigger.
                    myBinding = new Binding("WageBudgetUsed");
                    myBinding.Mode = BindingMode.OneWay;
                    this.txtWageUsed.DataContext = currentC.Finances;
                    this.txtWageUsed.SetBinding(TextBox.TextProperty, myBinding);

                    // Every currency label gets the same symbol; the percentage box has no symbol
                    // label.
                    this.lblBalanceSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblBudgetRemainSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblBudgetSeasonSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblWageBudgetSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblWageUsedSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblTickPriceSymb1.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblTickPriceSymb2.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    this.lblStadiumRentalSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(false);

                    // Load the sponsors
                    this.sponsorsStack.Children.Clear();
                    // Both stacks are cleared so a repeated load on the same page does not append
                    // duplicate controls.
                    this.loansStack.Children.Clear();

                    // Sponsors are listed only when the count is positive and the collection
                    // exists.
                    if ((this.currentC.NumberOfSponsors > 0) && (this.currentC.Sponsors != null))
	                {
                        foreach (Sponsor s in this.currentC.Sponsors)
                        {
                            // Only sponsor types 1 to 7 get a control; a type of 0 or 8 is skipped
                            // and so is never written back by save.
                            if (((byte)s.Type >= 1)
                                &&
                                ((byte)s.Type <= 7))
                                {
                                    UserControls.userSponsor sp = new UserControls.userSponsor();
                                    sp.sponsor = s;

                                    this.sponsorsStack.Children.Add(sp);

                                    sp.load();
                                }
                        }
	                }
                    
                    if (this.currentC.Loans != null)
                    {
                        foreach (ClubDebt s in this.currentC.Loans)
                        {
                            // Loans follow the same 1 to 7 rule, here on the lender field.
                            if (((byte)s.LoanedFrom <= 7)
                                &&
                                ((byte)s.LoanedFrom >= 1))
                                {
                                    UserControls.userClubDebt sp = new UserControls.userClubDebt();
                                    sp.debt = s;

                                    this.loansStack.Children.Add(sp);

                                    sp.load();
                                }
                        }
                    }

                    // Matched against each item's Key through SelectedValuePath; a value with no
                    // matching key leaves the combo unselected.
                    this.cmbSugarDaddy.SelectedValue = this.currentC.Finances.SugarDaddy;

                    // Dates are shown as two-digit day, two-digit month and four-digit year joined
                    // by dashes. save tries this exact format first.
                    this.embargoStarts.Text = this.currentC.Finances.EmbargoStartDate.ToString("dd-MM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                    this.embargoEnds.Text = this.currentC.Finances.EmbargoEndDate.ToString("dd-MM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                    // save reads back only the start and end dates, so edits to the appeal date
                    // box are not written.
                    this.embargoAppealDate.Text = this.currentC.Finances.EmbargoAppealDate.ToString("dd-MM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));

                    // Club ticket prices finances
                    this.txtAvgMatchTicketPrice.DataContext = currentC.Finances;
                    // The ticket and rental boxes use Explicit triggers like the balance and
                    // budget boxes above.
                    this.txtAvgMatchTicketPrice.SetBinding(TextBox.TextProperty,
                      new Binding("AverageMatchTicketPrice")
                      {
                          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                      });

                    this.txtAvgSeasonTicketPrice.DataContext = currentC.Finances;
                    this.txtAvgSeasonTicketPrice.SetBinding(TextBox.TextProperty,
                      new Binding("AverageSeasonTicketPrice")
                      {
                          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                      });

                    this.txtStadiumRental.DataContext = currentC.Finances;
                    this.txtStadiumRental.SetBinding(TextBox.TextProperty,
                      new Binding("StadiumRentalPerYear")
                      {
                          UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                      });
                }
            }
            catch (Exception ex)
            {
                // Here the message box is shown at once, unlike in the constructor and save, which
                // queue it on the dispatcher.
                MessageBox.Show("An error has occured, next time something like this happens, please capture the technical details to show the developers !",
                    "Title", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Each item is a KeyValuePair whose Key is the enum value as a byte and whose Value is the
        /// display text. Three texts come from mainFrm.getString, and None shows as dashes.
        /// </summary>
        private void fillCombo()
        {
            this.cmbSugarDaddy.Items.Clear();
            int i = this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)(Club.SugarDaddyType.None), "----"));

            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)(Club.SugarDaddyType.Positive), mainFrm.getString("frmClubFinitemPos")));
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)(Club.SugarDaddyType.Negative), mainFrm.getString("frmClubFinitemNeg")));
            this.cmbSugarDaddy.Items.Add(new KeyValuePair<byte, string>((byte)(Club.SugarDaddyType.Both), mainFrm.getString("frmClubFinitemBoth")));

            // Because Key is a byte, SelectedValue holds a boxed byte, which save can unbox with a
            // plain byte cast.
            this.cmbSugarDaddy.SelectedValuePath = "Key";
            this.cmbSugarDaddy.DisplayMemberPath = "Value";
        }

        public override string save()
        {
            try
            {
                // When Finances is null nothing is written, yet the success text is still
                // returned.
                if (this.currentC.Finances != null)
                {

                    // Runs before the combo, sponsor, loan and date writes that follow.
                    FMRTE_Framework.Converters.Common.SaveFields(0, this);
                    
                    // This check guards the unboxing cast; with no selection, SugarDaddy keeps its
                    // current value.
                    if (this.cmbSugarDaddy.SelectedItem != null)
                    {
                        currentC.Finances.SugarDaddy = (byte)this.cmbSugarDaddy.SelectedValue;
                    }

                    // The cast in the foreach holds because load adds only userSponsor controls to
                    // this stack.
                    foreach (UserControls.userSponsor u in this.sponsorsStack.Children)
                    {
                        u.save();
                    }

                    foreach (UserControls.userClubDebt u in this.loansStack.Children)
                    {
                        u.save();
                    }

                    DateTime d;
                    // The exact format matches what load wrote. The general en-US parse is a
                    // fallback for other typed forms. If both fail, the stored date is left
                    // unchanged.
                    if (DateTime.TryParseExact(this.embargoStarts.Text, "dd-MM-yyyy", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out d)
                        || DateTime.TryParse(this.embargoStarts.Text, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out d))
                    {
                        this.currentC.Finances.EmbargoStartDate = d;
                    }

                    // d is reused; TryParseExact overwrites it before any use, so the start date
                    // cannot leak in.
                    if (DateTime.TryParseExact(this.embargoEnds.Text, "dd-MM-yyyy", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out d)
                        || DateTime.TryParse(this.embargoEnds.Text, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out d))
                    {
                        this.currentC.Finances.EmbargoEndDate = d;
                    }
                }
                // The success text is looked up through mainFrm.getString by key.
                return mainFrm.getString("frmBasePageSaveSuccess");
            }
            catch (Exception ex)
            {                
                // As in the constructor, the message is queued and the log written at once.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate {                    
                    System.Windows.MessageBox.Show("An error has occured, next time something like this happens, please capture the technical details to show the developers !",
                        "Title", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);

                mainFrm.createErrorLog(ex);
                // An empty string, instead of the success text, signals the failure to the caller.
                return string.Empty;
            }
        }
    }
}
