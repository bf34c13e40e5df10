/*
 * Edits one club debt through a small form. load copies the debt's lender type, amount and end
 * date into a combo box, a text box and a date field, and save writes the edited values back to
 * the same debt object. The debt field must be assigned before load runs, and load must run before
 * save so that fillCombo has filled the combo with items whose keys are the lender enum values.
 * Dates are formatted and parsed with the es-ES culture on both sides, so the text load writes
 * parses back in save. A remove button takes the control out of a parent StackPanel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userClubDebt.xaml
    /// </summary>
    public partial class userClubDebt : UserControl
    {
        /// <summary>
        /// Debt being edited. save assigns its properties directly, so the caller's object changes
        /// as soon as save runs; the null initializer means nothing is edited until a caller sets
        /// it.
        /// </summary>
        public NORVATEC_Framework.GameObjects.ClubDebt debt = null;

        #region constructor

        public userClubDebt()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        public void load()
        {
            try
            {
                // With no debt assigned the form is left as it is.
                if (debt != null)
                {
                    // The combo must be filled first: setting SelectedValue looks for an item
                    // whose Key equals the value, which needs both the items and the
                    // SelectedValuePath that fillCombo sets.
                    fillCombo();
                    txtValue.Text = "" + debt.Amount;
                    cmbType.SelectedValue = debt.LoanedFrom;

                    lblValueType.Content = NORVATEC_Framework.Converters.Common.GetCurrentCurrencySymb();
                    endDate.Text = debt.EndDate.ToString("d",
                                        CultureInfo.CreateSpecificCulture("es-ES"));
                }
            }
            catch (Exception e)
            {
                // Any failure while filling the form is shown to the user and written to the error
                // log through mainFrm instead of propagating to the caller.
                MessageBox.Show("An unexpected error occurred , please send the error.log file that was created in NORVATEC folder to support@helpdesk.example", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(e);
            }

        }


        public void save()
        {
            // Nothing is written unless a lender type is selected, so amount and date edits are
            // also dropped while the combo has no selection.
            if (cmbType.SelectedValue != null)
            {
                debt.LoanedFrom = (NORVATEC_Framework.GameObjects.MoneyLoanedFrom)cmbType.SelectedValue;
                int n = 0;
                // A non-integer entry such as "12.5", or an empty box, fails TryParse and leaves
                // Amount at its previous value.
                if (int.TryParse(txtValue.Text, out n))
                    debt.Amount = n;

                DateTime dt;
                // Text that does not parse as a date under es-ES likewise leaves EndDate
                // unchanged.
                if (DateTime.TryParse(endDate.Text,
                                       CultureInfo.CreateSpecificCulture("es-ES"),
                                       DateTimeStyles.None, out dt))
                    debt.EndDate = dt;
            }
        }

        void fillCombo()
        {
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.Bank, mainFrm.getString("/MainWindow/Attributes/Debt/Bank/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.Chairman, mainFrm.getString("/MainWindow/Attributes/Debt/Chairman/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.CompanyVoluntaryAgreement, mainFrm.getString("/MainWindow/Attributes/Debt/CompanyVoluntaryAgreement/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.GiftLoan, mainFrm.getString("/MainWindow/Attributes/Debt/GiftLoan/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.PlayersUnion, mainFrm.getString("/MainWindow/Attributes/Debt/PlayersUnion/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.StateLoan, mainFrm.getString("/MainWindow/Attributes/Debt/StateLoan/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.MoneyLoanedFrom, string>(NORVATEC_Framework.GameObjects.MoneyLoanedFrom.SupportersTrustLoan, mainFrm.getString("/MainWindow/Attributes/Debt/SupportersTrustLoan/@Name")));

            // SelectedValue then yields the enum Key, which save casts back, while the combo shows
            // the localized label stored as Value.
            cmbType.SelectedValuePath = "Key";
            cmbType.DisplayMemberPath = "Value";

        }


        #endregion

        #region events

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // Only a StackPanel parent is handled; inside any other container the click does
            // nothing.
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);

            }
        }

        #endregion

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
