/*
 * Edits one club loan. load fills the lender combo and copies the amount, lender and end date from
 * the shared debt object into the inputs, and save writes them back. The end date is both shown
 * and parsed in day-first en-GB format, so the text round-trips. Any field whose text fails to
 * parse keeps its previous value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;

namespace FMRTE_GUI.UserControls {
    /// <summary>
    /// Interaction logic for userClubDebt.xaml
    /// </summary>
    internal partial class userClubDebt : UserControl {
        /// <summary>
        /// Must be assigned before load or save. load does nothing while it is null.
        /// </summary>
        public ClubDebt debt = null;

        public userClubDebt() {
            InitializeComponent();
        }

        public void load() {
            try {
                if (debt != null) {
                    fillCombo();
                    txtValue.Text = "" + debt.Amount;
                    // The combo is filled first so that the lender enum can match an item's Key.
                    cmbType.SelectedValue = debt.LoanedFrom;
                    lblValueType.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
                    endDate.Text = debt.EndDate.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                } //if
            } catch(Exception ex) {
                MessageBox.Show("An error occured while loading the loan.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            } //try
        } //load

        public void save() {
            // Nothing is saved unless a lender is selected.
            if (cmbType.SelectedValue != null) {
                debt.LoanedFrom = (MoneyLoanedFrom)cmbType.SelectedValue;
                int amount = 0;
                // Text that is not a whole number or is too large for an int, such as "1.5",
                // leaves Amount unchanged.
                if (int.TryParse(txtValue.Text, out amount)) {
                    debt.Amount = amount;
                } //if
                DateTime date = default(DateTime);
                // Parsing with the same en-GB culture used in load reads the day before the month,
                // which matches the displayed text.
                if (DateTime.TryParse(endDate.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out date)) {
                    debt.EndDate = date;
                } //if
            } //if
        } //save

        private void fillCombo() {
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.Bank, mainFrm.getString("Bank")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.Chairman, mainFrm.getString("Chairman")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.CompanyVoluntaryAgreement, mainFrm.getString("Company Voluntary Agreement (CVA)")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.GiftLoan, mainFrm.getString("Gift")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.PlayersUnion, mainFrm.getString("Players Union")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.StateLoan, mainFrm.getString("State Loan")));
            cmbType.Items.Add(new KeyValuePair<MoneyLoanedFrom, string>(MoneyLoanedFrom.SupportersTrustLoan, mainFrm.getString("Supporters Trust Loan")));

            cmbType.SelectedValuePath = "Key";
            cmbType.DisplayMemberPath = "Value";
        }

        /// <summary>
        /// Removes the row only when its parent is a StackPanel. The debt object itself is left
        /// untouched.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e) {
            if (this.Parent is StackPanel) {
                (this.Parent as StackPanel).Children.Remove(this);
            } //if
        } //btnRemove_Click

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            //Do nothing
        } //cmbType_SelectionChanged
    } //userClubDebt
} //namespace
