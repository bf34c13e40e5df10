/*
 * Shows and edits the contract of a non-playing staff member. load finds the Staff in
 * ObjectManager.NonPlayingStaff by memory address, or builds one from the pointer. It then fills
 * the dates, wages and contract type, or disables the group when there is no contract. save calls
 * Common.SaveFields and then writes the parsed dates and the selected type, but only when a
 * contract exists. fillCombos rebuilds the type list on every load, so the byte keys are present
 * before SelectedValue is set.
 */
using System;
using FMRTE_Framework.DataManagment;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using System.Globalization;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// staff_contract
    /// </summary>
    partial class staff_contract : basePage
    {
        public staff_contract()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by load; save uses it without a null check, so load must run first.
        /// </summary>
        Staff currentP;

        #region event functions
        /// <summary>
        /// Loads this page's variables.
        /// </summary>
        /// <param name="ptr">Memory pointer of the current selected player object</param>
        public override void load(int ptr)
        {
            fillCombos();
            // An existing object from the cached list is preferred, and a new Staff is built only
            // when no entry has this address.
            currentP = ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == ptr);
            if (currentP == null) { currentP = new Staff(ptr); }

            //try to load contract
            try
            {
                if (currentP.HasContract) //if staff member has contract
                {
                    // The header joins the localized title, the club name and a literal suffix.
                    grpContract.Header = mainFrm.getString("lbl_grpContractTitle") + " at " + currentP.Contract.Club.Name + " %INFO";
                    grpContract.IsEnabled = true;
                    dateStarted.Text = currentP.Contract.ContractStarted.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    dateExpires.Text = currentP.Contract.ContractExpiryDate.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    lblContractWagesSymb.Content = CurrencyConverter.GetCurrentCurrencySymb(true);
                    txtContractWages.DataContext = currentP.Contract;
                    // An explicit trigger keeps typed wages out of Contract.Value until the
                    // binding source is updated.
                    txtContractWages.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Value") { UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Explicit });
                    // The value is matched against the item Keys because SelectedValuePath is
                    // "Key"; a type not among the four leaves the combo with no selection.
                    cmbContractType.SelectedValue = currentP.Contract.ContractType;
                }
                else //if not, disable 
                {
                    grpContract.IsEnabled = false;
                }
            }
            catch (Exception) //if failed, show empty values
            {
                // Any exception while loading the contract leaves these fields empty.
                dateStarted.Text = string.Empty;
                dateExpires.Text = string.Empty;
                // The binding is removed first so the blank text is not tied to the previous
                // contract.
                System.Windows.Data.BindingOperations.ClearBinding(txtContractWages, TextBox.TextProperty);
                txtContractWages.Text = string.Empty;
                cmbContractType.SelectedIndex = -1;
            }
        }

        public override string save()
        {
            Common.SaveFields(0, this);
            DateTime dt;
            // Dates are written only when there is a contract; text that does not parse leaves the
            // stored date unchanged.
            if (currentP.HasContract)
            {
                if (DateTime.TryParse(dateStarted.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out dt))
                {
                    currentP.Contract.ContractStarted = dt;
                }
                if (DateTime.TryParse(dateExpires.Text, CultureInfo.CreateSpecificCulture("en-GB"), DateTimeStyles.None, out dt))
                {
                    currentP.Contract.ContractExpiryDate = dt;
                }
            }
            // SelectedValue is null when nothing is selected, so the `is byte` test skips the
            // write in that case.
            if (currentP.HasContract && cmbContractType.SelectedValue is byte)
                currentP.Contract.ContractType = (byte)cmbContractType.SelectedValue;
            return mainFrm.getString("lbl_infoUpdated"); //return successupdate message
        }
        #endregion

        #region combo filling
        /* Feeds values to the combos. */
        private void fillCombos()
        {
            // The list is cleared first so that repeated loads do not add duplicate entries.
            cmbContractType.Items.Clear();
            // Items appear in the order they are added, and the byte key is the value written to
            // ContractType.
            cmbContractType.Items.Add(new System.Collections.Generic.KeyValuePair<byte, string>(6, mainFrm.getString("contract_type_6")));
            cmbContractType.Items.Add(new System.Collections.Generic.KeyValuePair<byte, string>(3, mainFrm.getString("contract_type_3")));
            cmbContractType.Items.Add(new System.Collections.Generic.KeyValuePair<byte, string>(0, mainFrm.getString("contract_type_0")));
            cmbContractType.Items.Add(new System.Collections.Generic.KeyValuePair<byte, string>(1, mainFrm.getString("contract_type_1")));
            //databind combos
            cmbContractType.DisplayMemberPath = "Value";
            cmbContractType.SelectedValuePath = "Key";
        }
        #endregion

        #region text filtering
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox) { }
        }

        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox) { }
        }
        #endregion

        /* Data helpers */
        public enum TransfStatus
        {
            /// <summary>
            /// Every member except LoanNone, which is zero, is a distinct single bit.
            /// </summary>
            TransListed = 0x01,
            LoanNone = 0x00,
            Loan = 0x02,
            TransNone = 0x04,
            TransByRequ = 0x08,
            TransNotForSale = 0x10,
            LoanNotFor = 0x40,
        }
    }
}
