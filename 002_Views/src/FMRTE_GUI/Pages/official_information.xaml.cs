/*
 * Edits one official's record on a WPF page. load builds an Official from a pointer, reloads the
 * language resource and fills the nations combo, then startBinding copies names, ID, nation, birth
 * city and birth date into the controls and binds the numeric attribute boxes to the Official with
 * explicit update triggers. The name buttons open a search dialog whose integer result sets a name
 * address on the Official at once, while the city button only holds its pick in changedCity until
 * save. save calls Common.SaveFields, writes back birth date, nation, pending city and any edited
 * name text, and returns a localized string. load must run before save or any name button, since
 * they all use currentO.
 */
#pragma warning disable 1591

namespace FMRTE_GUI.Pages {
    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.Settings;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using FMRTE_Framework.GameObjects;
    using System.Collections.Generic;
    using System.Linq;
    using FMRTE_Framework.Converters;
    using FMRTE_GUI.windows;
    using System.Globalization;
    using System.Windows.Threading;


    /// <summary>
    /// Lógica interna para official_information.xaml
    /// </summary>
    internal partial class official_information : basePage {
        public official_information()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Official built by load; it is null until load runs, and every handler that reads or
        /// writes it depends on that.
        /// </summary>
        public Official currentO;
        private bool isGamer = false;
        /// <summary>
        /// City picked in btnChangeCity_Click; it stays null unless a pick succeeds, and save
        /// writes the birth city only when it is not null, so an untouched city keeps its stored
        /// value.
        /// </summary>
        City changedCity;

        public void reloadLang() {
            // Points the langData provider at the file named by FMRTESettings.Config.Language
            // under the application's Data/Language folder; if the resource is not found, nothing
            // changes.
            XmlDataProvider dp = this.TryFindResource("langData") as XmlDataProvider;
            if (dp != null) dp.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
        }

        private void button1_Click(object sender, RoutedEventArgs e) {

        }

        private void Page_Unloaded(object sender, RoutedEventArgs e) {

        }

        /// <summary>
        /// Blocks a typed character when Common.PositiveAndNegativeNumbersValidator rejects that
        /// text at the caret position; Handled set to true keeps it out of the box, and senders
        /// that are not TextBoxes are ignored.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            if (!(sender is TextBox)) return;

            e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as TextBox).CaretIndex);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Same filter as above but through the positive-only validator, which gets only the typed
        /// text and not the caret position.
        /// </summary>
        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e) {
            if (!(sender is TextBox)) return;

            e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);
            base.OnPreviewTextInput(e);
        }
        

        /// <summary>
        /// Changes the first name by pointing the Official at another existing name entry: a true
        /// dialog result carrying an int is cast to uint, stored as FirstNameAddress, and the box
        /// is refreshed from the Official's resolved FirstName.
        /// </summary>
        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e) {
            try {
                windows.wnd_searchNames t = new wnd_searchNames();
                t.lblTitle.Content = mainFrm.getString("fnj_title");
                t.lblInfo.Content   = mainFrm.getString("fnj_desc");
                t.searchType = windows.wnd_searchNames.SearchType.PlayerFirstName;

                // The is-int test guards the unboxing cast; a cancelled dialog or a result of
                // another type leaves the name as it was.
                if (t.ShowDialog() == true && t.returnObj is int) {
                    currentO.FirstNameAddress = (uint)(int)t.returnObj;
                    txtFirstName.Text = currentO.FirstName;
                }
            } catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Same flow as the first-name button, using the PlayerSecondName search and writing
        /// LastNameAddress.
        /// </summary>
        private void btnChangeLastName_Click(object sender, RoutedEventArgs e) {
            try {
                windows.wnd_searchNames t = new wnd_searchNames();
                t.lblTitle.Content = mainFrm.getString("fnj_title_ln");
                t.lblInfo.Content = mainFrm.getString("fnj_desc");
                t.searchType = windows.wnd_searchNames.SearchType.PlayerSecondName;

                if (t.ShowDialog() == true && t.returnObj is int) {
                    currentO.LastNameAddress = (uint)(int)t.returnObj;
                    txtLastName.Text = currentO.LastName;
                }
            } catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Same flow again for the common name, using the PlayerCommonName search and writing
        /// CommonNameAddress.
        /// </summary>
        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e) {
            try {
                windows.wnd_searchNames t = new wnd_searchNames();
                t.lblTitle.Content = mainFrm.getString("fnj_title_cn");
                t.lblInfo.Content = mainFrm.getString("fnj_desc");
                t.searchType = windows.wnd_searchNames.SearchType.PlayerCommonName;

                if (t.ShowDialog() == true && t.returnObj is int) {
                    currentO.CommonNameAddress = (uint)(int)t.returnObj;
                    txtCommonName.Text = currentO.CommonName;
                }
            } catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Rebuilds a money box on each change: currency symbols go, non-digits are dropped except
        /// a leading minus, the rest is parsed and written with thousands groups plus a " €"
        /// suffix. Example with comma grouping: "1234$" becomes "1234", parses to 1234 and shows as
        /// "1,234 €".
        /// </summary>
        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int txtLen = textBox.Text.Length;
            KeyConverter kc = new KeyConverter();
            string strCurrency = textBox.Text;

            strCurrency = strCurrency.Replace("¥", string.Empty);
            strCurrency = strCurrency.Replace("$", string.Empty);
            strCurrency = strCurrency.Replace("£", string.Empty);
            strCurrency = strCurrency.Replace("€", string.Empty);
            strCurrency = strCurrency.Replace("₺", string.Empty);

            // A leading '-' survives so negative values still parse; any other non-digit at index
            // 0 or later is removed.
            for (int c = 0; c <= strCurrency.Length - 1; c++) {
                if (!char.IsDigit(strCurrency[c])) {
                    if (c == 0 && strCurrency[c] != '-') {
                        strCurrency = strCurrency.Remove(c, 1);
                    } else {
                        if (c > 0) {
                            strCurrency = strCurrency.Remove(c, 1);
                        }
                    }
                }
            }

            // If parsing fails, doubleValue stays 0, so unparseable text is shown as 0.
            Double doubleValue = 0;
            Double.TryParse(strCurrency, out doubleValue);
            if (strCurrency != string.Empty) {
                // The "#,0" pattern groups thousands with the current culture's separator and
                // shows no decimals.
                strCurrency = string.Format(@"{0:#,0}", doubleValue);
            } else {
                strCurrency = "0";
            }
            
            textBox.Text = strCurrency + " €";
            // Shifts the caret by the change in length so it stays near the same digit, clamped at
            // 0. Example: caret 3 in "12345" (length 5) becomes "12,345 €" (length 8), so the
            // caret moves to 6.
            int controlSize = caretIndex + (textBox.Text.Length - txtLen);
            if (controlSize >= 0) {
                textBox.CaretIndex = controlSize;
            } else {
                textBox.CaretIndex = 0;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Height box: strips "cm", drops non-digits, shows "0" when nothing is left and appends
        /// "cm" with no space. Example: "18a0cm" becomes "18a0", the 'a' is removed, and the box
        /// shows "180cm"; the caret moves as in the currency handler.
        /// </summary>
        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int txtLen = textBox.Text.Length;
            KeyConverter kc = new KeyConverter();
            string strCurrency = textBox.Text;

            strCurrency = strCurrency.Replace("cm", string.Empty);

            for (int c = 0; c <= strCurrency.Length - 1; c++) {
                if (!Char.IsDigit(strCurrency, c)) {
                    strCurrency = strCurrency.Remove(c, 1);
                }
            }

            if (strCurrency == string.Empty) {
                strCurrency = "0";
            }

            textBox.Text = strCurrency + "cm";
            int controlSize = caretIndex + (textBox.Text.Length - txtLen);
            if (controlSize >= 0) {
                textBox.CaretIndex = controlSize;
            } else {
                textBox.CaretIndex = 0;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Weight box: same steps as the height handler but with the "kg" suffix, so "7x5kg" shows
        /// as "75kg".
        /// </summary>
        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e) {
            TextBox textBox = sender as TextBox;
            int caretIndex = textBox.CaretIndex;
            int txtLen = textBox.Text.Length;
            KeyConverter kc = new KeyConverter();
            string strCurrency = textBox.Text;

            strCurrency = strCurrency.Replace("kg", string.Empty);

            for (int c = 0; c <= strCurrency.Length - 1; c++) {
                if (!Char.IsDigit(strCurrency, c)) {
                    strCurrency = strCurrency.Remove(c, 1);
                }
            }

            if (strCurrency == string.Empty) {
                strCurrency = "0";
            }

            textBox.Text = strCurrency + "kg";
            int controlSize = caretIndex + (textBox.Text.Length - txtLen);
            if (controlSize >= 0) {
                textBox.CaretIndex = controlSize;
            } else {
                textBox.CaretIndex = 0;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Fills the nations combo with ObjectManager.Countries sorted by Name; items show Name and
        /// expose ID as SelectedValue, which startBinding uses to select the official's nation.
        /// </summary>
        private void fillNationsCombo() {
            List<KeyValuePair<string, int>> strings = new List<KeyValuePair<string, int>>();
            // ItemsSource is cleared before Items.Clear because WPF does not allow Items to be
            // changed while ItemsSource is set.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            cmbNations.DisplayMemberPath = "Name";
            cmbNations.SelectedValuePath = "ID";
        }

        /// <summary>
        /// Order matters: currentO must exist before startBinding reads it, and the combo must be
        /// filled before startBinding selects the nation by ID.
        /// </summary>
        public override void load(int ptr) {
            this.currentO = new Official(ptr);
            reloadLang();
            fillNationsCombo();
            startBinding();
        }

        private void startBinding() {
            try {
                // The names are copied as plain text, not bound; save compares the boxes with the
                // Official to decide what to write.
                txtFirstName.Text = currentO.FirstName;
                txtLastName.Text = currentO.LastName;
                txtCommonName.Text = currentO.CommonName;
                // Each name box is capped at the loaded name's length, so an edit cannot make a
                // name longer; a name that loads empty gives MaxLength 0, which WPF treats as no
                // limit.
                txtFirstName.MaxLength = txtFirstName.Text.Length;
                txtLastName.MaxLength = txtLastName.Text.Length;
                txtCommonName.MaxLength = txtCommonName.Text.Length;
                txtUID.Text = currentO.ID.ToString();
                cmbNations.SelectedValue = currentO.Nation.ID;
                // A null birth city is shown as empty text.
                txtCityOfBirth.Text = (currentO.CityOfBirth != null) ? currentO.CityOfBirth.Name : string.Empty;
                // Born is shown in the pt-BR long date format "D"; save parses it with the same
                // culture, so unedited text converts back to the same date.
                txtBorn.Text = currentO.Born.ToString("D", CultureInfo.CreateSpecificCulture(@"pt-br"));

                // Each attribute box binds to one Official property with an Explicit trigger, so
                // typed values reach the Official only when UpdateSource is called on that
                // binding, not on each keystroke or on loss of focus.
                txtRep.DataContext = currentO;
                Binding bindingRep = new Binding("Reputation");
                bindingRep.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtRep.SetBinding(TextBox.TextProperty, bindingRep);

                txtCA.DataContext = currentO;
                Binding bindingCA = new Binding("CA");
                bindingCA.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtCA.SetBinding(TextBox.TextProperty, bindingCA);

                txtPA.DataContext = currentO;
                Binding bindingPA = new Binding("PA");
                bindingPA.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtPA.SetBinding(TextBox.TextProperty, bindingPA);

                txtAllowingFlow.DataContext = currentO;
                Binding bindingAllowingFlow = new Binding("AllowingFlow");
                bindingAllowingFlow.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtAllowingFlow.SetBinding(TextBox.TextProperty, bindingAllowingFlow);

                txtDiscipline.DataContext = currentO;
                Binding bindingDiscipline = new Binding("Discipline");
                bindingDiscipline.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtDiscipline.SetBinding(TextBox.TextProperty, bindingDiscipline);

                txtImpMatches.DataContext = currentO;
                Binding bindingImpMatches = new Binding("ImportantMatches");
                bindingImpMatches.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtImpMatches.SetBinding(TextBox.TextProperty, bindingImpMatches);

                txtPressure.DataContext = currentO;
                Binding bindingPressure = new Binding("Pressure");
                bindingPressure.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtPressure.SetBinding(TextBox.TextProperty, bindingPressure);
                
                txtRefereeing.DataContext = currentO;
                Binding bindingRefereeing = new Binding("Refereeing");
                bindingRefereeing.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtRefereeing.SetBinding(TextBox.TextProperty, bindingRefereeing);

                txtRunningLine.DataContext = currentO;
                Binding bindingRunningLine = new Binding("RunningLine");
                bindingRunningLine.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtRunningLine.SetBinding(TextBox.TextProperty, bindingRunningLine);

                txtTimeKeeping.DataContext = currentO;
                Binding bindingTimeKeeping = new Binding("TimeKeeping");
                bindingTimeKeeping.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                txtTimeKeeping.SetBinding(TextBox.TextProperty, bindingTimeKeeping);

                
            } catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Picks a new birth city through the Cities search; the returned ID becomes a City held in
        /// changedCity and shown in the box, while the Official itself is only changed in save.
        /// </summary>
        private void btnChangeCity_Click(object sender, RoutedEventArgs e) {
            try {
                windows.wnd_searchNames t = new wnd_searchNames();
                t.lblTitle.Content = mainFrm.getString("fnj_title_bp");
                t.lblInfo.Content = mainFrm.getString("fnj_desc2");
                t.searchType = windows.wnd_searchNames.SearchType.Cities;

                if (t.ShowDialog() == true && t.returnObj is int) {
                    changedCity = new City((int)t.returnObj);
                    txtCityOfBirth.Text = changedCity.Name;
                }
            } catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Common.SaveFields runs first, then the values this page holds itself are written: birth
        /// date, nation, pending city and names, and the localized "cr_sc" string is returned to
        /// the caller.
        /// </summary>
        public override string save() {
            Common.SaveFields(0, this);
            DateTime dt;

            // Text that does not parse as a pt-BR date leaves Born unchanged.
            if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture("pt-br"),
                       DateTimeStyles.None, out dt)) {
                currentO.Born = dt;
            }
            
            // The nation comes from the selected combo item, which is an element of the list that
            // fillNationsCombo built from ObjectManager.Countries.
            currentO.Nation = (Nation)cmbNations.SelectedItem;
            if (changedCity != null) currentO.CityOfBirth = changedCity;

            // The comparison is case-sensitive, so an edit that only changes case (for example
            // "john" to "John") is also written.
            if (!txtFirstName.Text.Equals(currentO.FirstName, StringComparison.Ordinal))
                currentO.FirstName = txtFirstName.Text;

            if (!txtLastName.Text.Equals(currentO.LastName, StringComparison.Ordinal))
               currentO.LastName = txtLastName.Text;

            if (!txtCommonName.Text.Equals(currentO.CommonName, StringComparison.Ordinal))
                currentO.CommonName = txtCommonName.Text;

            string parString = mainFrm.getString("cr_sc");

            return parString;
        }

        /// <summary>
        /// Each pair of mouse handlers shows a change button only while the pointer is over its
        /// field; Collapsed, rather than Hidden, also frees its layout space.
        /// </summary>
        private void FirstName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeFirstName.Visibility = Visibility.Visible;
        }

        private void FirstName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeFirstName.Visibility = Visibility.Collapsed;
        }

        private void LastName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeLastName.Visibility = Visibility.Visible;
        }

        private void LastName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeLastName.Visibility = Visibility.Collapsed;
        }

        private void CommonName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeCommonName.Visibility = Visibility.Visible;
        }

        private void CommonName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeCommonName.Visibility = Visibility.Collapsed;
        }

        private void txtCityOfBirth_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeCity.Visibility = Visibility.Visible;
        }

        private void txtCityOfBirth_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            btnChangeCity.Visibility = Visibility.Collapsed;
        }
    }
}

#pragma warning restore 1591
