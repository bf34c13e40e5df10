/*
 * Edits the currency list kept in AppContext2.UserSettings. LoadCurrencies fills the combo box
 * from that list and selects the current settings currency. Choosing an item makes it the edited
 * entry and copies its fields into the text boxes. New starts a blank entry; Save either appends
 * the form's entry or updates one with the same name; Delete removes the selected entry unless
 * only one is left. Each change saves the settings and reloads the combo box, and errors from
 * Delete and Save are logged and reported in a message box.
 */
namespace Dialogs {
    using GarsaNia.Managers;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;


    /// <summary>
    /// AddEditCurrency
    /// </summary>
    internal sealed partial class CurrencyEditWindow : System.Windows.Window {

        /// <summary>
        /// The entry the form is editing. A selection or New sets it, and Save writes the text
        /// boxes into it.
        /// </summary>
        private Currency _currency = null;

        public CurrencyEditWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// Pressing the left button anywhere on the window that the controls don't handle starts a
        /// drag of the whole window.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        /// <summary>
        /// The entry point for callers: a failure while loading is logged and not shown to the
        /// user.
        /// </summary>
        public void LoadCurrenciesSafely() {
            try {
                LoadCurrencies();
            } catch (Exception ex) {
                MainWindow3.LogError(ex);
            }
        }

        private void LoadCurrencies() {
            // Clearing first keeps repeated reloads from listing an entry twice.
            CurrencyComboBox.Items.Clear();
            foreach (Currency currency in AppContext2.UserSettings.Currencies) {
                CurrencyComboBox.Items.Add(currency);
            }
            if (AppContext2.UserSettings.Currency != null) {
                // Setting SelectedItem raises SelectionChanged, which fills the text boxes when
                // that object is in the list.
                CurrencyComboBox.SelectedItem = AppContext2.UserSettings.Currency;
            }
        }

        private void CurrencyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Clearing Items raises this handler with no selection, so the null check skips that
            // case.
            if (CurrencyComboBox.SelectedItem != null) {
                _currency = (Currency)CurrencyComboBox.SelectedItem;
                ShowCurrency();
            }
        }

        private void NewButton_Click(object sender, RoutedEventArgs e) {
            // Nothing is added to the settings here; the blank entry reaches the list only through
            // Save.
            _currency = new Currency();
            NameTextBox.Text = string.Empty;
            SymbolTextBox.Text = string.Empty;
            ValueTextBox.Text = StringTable.dod(251796579);
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e) {
            try {
                if (CurrencyComboBox.Items.Count == 1 || AppContext2.UserSettings.Currencies.Count == 1) {
                    MessageBox.Show(StringTable.dod(251796590), StringTable.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (CurrencyComboBox.SelectedItem != null) {
                    AppContext2.UserSettings.Currencies.Remove((Currency)CurrencyComboBox.SelectedItem);
                    // If the removal leaves no current currency, the first remaining entry becomes
                    // current. The count check above means at least one entry always remains.
                    if (AppContext2.UserSettings.Currency == null) {
                        AppContext2.UserSettings.Currency = AppContext2.UserSettings.Currencies[0];
                    }
                    AppContext2.UserSettings.Save();
                }
                LoadCurrencies();
                // Selecting index 0 after the reload makes the form show an existing entry.
                CurrencyComboBox.SelectedIndex = 0;
            } catch (Exception ex) {
                // The message is queued on the dispatcher, so it appears after this handler
                // returns; the error is logged right away.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object state) {
                    MessageBox.Show(StringTable.dod(251874500), StringTable.dod(251872125), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                MainWindow3.LogError(ex);
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e) {
            try {
                _currency.Name = NameTextBox.Text;
                _currency.Symbol = SymbolTextBox.Text;
                double value = 0d;
                // The text box keeps the changed text, so a point is shown as the current culture's
                // decimal separator. Text that doesn't parse stores a value of 1.
                ValueTextBox.Text = ValueTextBox.Text.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (double.TryParse(ValueTextBox.Text, out value)) {
                    _currency.Value = value;
                } else {
                    _currency.Value = 1d;
                }
                // When _currency is the selected list object, its fields were already set above,
                // so Find returns that same object and a rename changes it in place.
                Currency existing = AppContext2.UserSettings.Currencies.Find(c => c.Name == NameTextBox.Text);
                if (existing == null) {
                    AppContext2.UserSettings.Currencies.Add(_currency);
                } else {
                    existing.Value = _currency.Value;
                    existing.Symbol = _currency.Symbol;
                }
                AppContext2.UserSettings.Save();
                LoadCurrencies();
            } catch (Exception ex) {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object state) {
                    MessageBox.Show(StringTable.dod(251874500), StringTable.dod(251872125), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                MainWindow3.LogError(ex);
            }
        }

        private void ShowCurrency() {
            NameTextBox.Text = _currency.Name;
            SymbolTextBox.Text = _currency.Symbol;
            ValueTextBox.Text = _currency.Value.ToString();
        }
    }
}
