/*
 * Edits one staff member on a WPF page. load(ptr) first looks the address up in
 * ObjectManager.Gamers and otherwise wraps it in a new Staff, then shows or hides the attribute
 * groups to match and binds each text box to a property of that object with an explicit update
 * trigger. The preset and plus/minus buttons change only the text shown in the boxes. save()
 * pushes the groups back through Common.SaveFields and writes names, birth date and nation
 * directly. currentS and isGamer are the shared state: load sets them, and startBinding, the name
 * buttons and save read them, so load has to run first. After any attribute change, updateColors
 * recolours the fields.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace FMRTE_GUI.Pages
{
    internal partial class staff_information : basePage
    {
        public staff_information()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The person being edited. It stays null until load runs, so the name buttons and save
        /// depend on load having been called. The name buttons write name addresses into it
        /// directly, while the text boxes reach it only through bindings.
        /// </summary>
        public Staff currentS;
        /// <summary>
        /// Set by load to true when the address matched an entry in ObjectManager.Gamers.
        /// startBinding and save read it to choose between the gamer mental group and the full
        /// staff attribute groups, so it must match the object type in currentS.
        /// </summary>
        private bool isGamer;
        /// <summary>
        /// Points the page's XmlDataProvider resource at the strings for the configured language,
        /// by joining a fixed prefix with FMRTESettings.Config.Language into an absolute Uri. If
        /// the resource key is not found, TryFindResource returns null and the page keeps its
        /// current strings.
        /// </summary>
        public void reloadLang()
        {
            System.Windows.Data.XmlDataProvider xmlPDataProvider = this.TryFindResource(StringCipher.Decrypt(-748032235)) as System.Windows.Data.XmlDataProvider;
            if (xmlPDataProvider != null)
                xmlPDataProvider.Source = new System.Uri(StringCipher.Decrypt(-748063394) + FMRTESettings.Config.Language, System.UriKind.Absolute);
        }
        private void button1_Click(object sender, RoutedEventArgs e) { }
        private void Page_Unloaded(object sender, RoutedEventArgs e) { }
        /// <summary>
        /// Rejects a typed character when the validator says no, because setting e.Handled to true
        /// stops the text from reaching the box. The caret index is passed along so the validator
        /// can judge the input by where it would land.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                // e.Handled is the inverse of the validator's answer: accepted text passes
                // through, and rejected text is swallowed before it reaches the TextBox.
                e.Handled = !FMRTE_Framework.Converters.Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as TextBox).CaretIndex);
                base.OnPreviewTextInput(e);
            }
        }
        /// <summary>
        /// Same as the handler above, but with the validator for non-negative numbers and no caret
        /// position. It is for fields where a minus sign never makes sense.
        /// </summary>
        private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is TextBox)
            {
                e.Handled = !FMRTE_Framework.Converters.Common.PositiveOnlyNumbersValidator(e.Text);
                base.OnPreviewTextInput(e);
            }
        }

        /// <summary>
        /// Walks the visual tree under obj depth-first and adds val to every TextBox whose Text
        /// property has a binding and whose text parses as an sbyte. Unbound boxes, such as the
        /// labels of the name fields, are never touched.
        /// </summary>
        private void incAttributes(int depth, System.Windows.DependencyObject obj, sbyte val, byte max)
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                incAttributes(depth + 1, System.Windows.Media.VisualTreeHelper.GetChild(obj, i), val, max);
            }
            if (obj is TextBox)
            {
                System.Windows.Data.BindingExpression be = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    sbyte currentValue;
                    // Text that is not a number, or that lies outside -128..127, fails TryParse,
                    // and the box is left exactly as it was.
                    if (sbyte.TryParse(((TextBox)obj).Text, out currentValue))
                    {
                        currentValue += val;
                        // The new value is written only if it stays within 1..max. With max 20, a
                        // box showing 20 stays at 20 on plus, and a box showing 1 stays at 1 on
                        // minus, because 21 and 0 fall outside the range. The cap is 20 whatever
                        // the multiplier setting is, so on the wider scale a box already reading
                        // 20 or more is not raised.
                        if (currentValue >= 1 && currentValue <= max)
                        {
                            ((TextBox)obj).Text = currentValue + "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recursive like incAttributes, but it overwrites rather than adds: every bound TextBox
        /// under obj whose current text parses as an sbyte gets val. A blank or non-numeric box
        /// keeps its text, so the presets leave it alone.
        /// </summary>
        private void setAttributes(int depth, System.Windows.DependencyObject obj, sbyte val)
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                setAttributes(depth + 1, System.Windows.Media.VisualTreeHelper.GetChild(obj, i), val);
            }
            if (obj is TextBox)
            {
                System.Windows.Data.BindingExpression be = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    sbyte currentValue;
                    // The parse result itself is discarded. The check only limits the overwrite to
                    // boxes that already hold a number.
                    if (sbyte.TryParse(((TextBox)obj).Text, out currentValue))
                    {
                        ((TextBox)obj).Text = val + "";
                    }
                }
            }
        }

        /// <summary>
        /// Raises every visible attribute by one, capped at 20, and raises CA and PA by one each,
        /// capped at 200. The groups of the other person type are walked too, but they are
        /// collapsed and their boxes are not bound for this person, so nothing changes there. Only
        /// the displayed text moves, because the explicit bindings do not write back until save
        /// pushes them.
        /// </summary>
        private void btnPlayerPlus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                incAttributes(0, grpTacicalAttributes, 1, 20);
                incAttributes(0, grpCoachingAttributes, 1, 20);
                incAttributes(0, grpMentalAttributes, 1, 20);
                incAttributes(0, grpChairmanAttributes, 1, 20);
                incAttributes(0, grpNonTactical, 1, 20);
                incAttributes(0, grpPersonality, 1, 20);
                incAttributes(0, grpGamerMentalAttributes, 1, 20);
                short caValue;
                // CA and PA are parsed as short because their range goes past what an sbyte can
                // hold. caValue is reused for PA once CA has been written back.
                if (short.TryParse(txtCA.Text, out caValue))
                {
                    // Values below 200 move up by one, so 199 becomes 200 and 200 stays 200.
                    if (caValue < 200)
                    {
                        caValue++;
                        txtCA.Text = caValue + "";
                    }
                }
                if (short.TryParse(txtPA.Text, out caValue))
                {
                    if (caValue < 200)
                    {
                        caValue++;
                        txtPA.Text = caValue + "";
                    }
                }
            }
            catch (System.Exception eb)
            {
                // Any failure during the walk is only shown to the user. The finally block below
                // still recolours the fields, so a partial change is coloured correctly.
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Mirror of the plus button: every bound attribute drops by one but never below 1, and CA
        /// and PA drop by one but never below 1.
        /// </summary>
        private void btnPlayerMinus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                incAttributes(0, grpTacicalAttributes, -1, 20);
                incAttributes(0, grpCoachingAttributes, -1, 20);
                incAttributes(0, grpMentalAttributes, -1, 20);
                incAttributes(0, grpChairmanAttributes, -1, 20);
                incAttributes(0, grpNonTactical, -1, 20);
                incAttributes(0, grpPersonality, -1, 20);
                incAttributes(0, grpGamerMentalAttributes, -1, 20);
                short caValue;
                if (short.TryParse(txtCA.Text, out caValue))
                {
                    // The guard is strictly greater than 1, so 2 becomes 1 and 1 stays 1.
                    if (caValue > 1)
                    {
                        caValue--;
                        txtCA.Text = caValue + "";
                    }
                }
                if (short.TryParse(txtPA.Text, out caValue))
                {
                    if (caValue > 1)
                    {
                        caValue--;
                        txtPA.Text = caValue + "";
                    }
                }
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Preset that fills all attributes with the top value. The coaching, mental and tactical
        /// groups follow the multiplier setting. The chairman, non-tactical, personality and gamer
        /// mental groups always get the plain 20.
        /// </summary>
        private void btnPlayerLegend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte beyond20 = 20;
                // When AttributesMultiplier is 1, the scaled groups are shown on a 1..100 range,
                // so the preset writes 100 instead of 20. Any other setting keeps 20.
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    beyond20 = 100;
                else
                    beyond20 = 20;
                setAttributes(0, grpChairmanAttributes, 20);
                setAttributes(0, grpCoachingAttributes, beyond20);
                setAttributes(0, grpMentalAttributes, beyond20);
                setAttributes(0, grpNonTactical, 20);
                setAttributes(0, grpPersonality, 20);
                setAttributes(0, grpGamerMentalAttributes, 20);
                setAttributes(0, grpTacicalAttributes, beyond20);
                // CA and PA receive fixed preset strings. This preset uses the same string for
                // both.
                txtCA.Text = StringCipher.Decrypt(-748084484);
                txtPA.Text = StringCipher.Decrypt(-748084484);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// World-class preset. The scaled groups get 80 when the multiplier is 1 and 16 otherwise,
        /// the unscaled groups always get 16, and CA and PA get their own preset strings.
        /// </summary>
        private void btnPlayerWorldClass_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 16;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 80;
                else
                    value = 16;
                setAttributes(0, grpChairmanAttributes, 16);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 16);
                setAttributes(0, grpPersonality, 16);
                setAttributes(0, grpGamerMentalAttributes, 16);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748084226);
                txtPA.Text = StringCipher.Decrypt(-748084256);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }

        /// <summary>
        /// International preset following the same pattern: 70 or 14 for the scaled groups, 14 for
        /// the rest.
        /// </summary>
        private void btnPlayerInternational_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 14;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 70;
                else
                    value = 14;
                setAttributes(0, grpChairmanAttributes, 14);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 14);
                setAttributes(0, grpPersonality, 14);
                setAttributes(0, grpGamerMentalAttributes, 14);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748084246);
                txtPA.Text = StringCipher.Decrypt(-748082148);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Professional preset: 60 or 12 for the scaled groups, 12 for the rest.
        /// </summary>
        private void btnPlayerPro_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 12;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 60;
                else
                    value = 12;
                setAttributes(0, grpChairmanAttributes, 12);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 12);
                setAttributes(0, grpPersonality, 12);
                setAttributes(0, grpGamerMentalAttributes, 12);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748082170);
                txtPA.Text = StringCipher.Decrypt(-748082168);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Average preset: 50 or 10 for the scaled groups, 10 for the rest.
        /// </summary>
        private void btnPlayerAverage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 10;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 50;
                else
                    value = 10;
                setAttributes(0, grpChairmanAttributes, 10);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 10);
                setAttributes(0, grpPersonality, 10);
                setAttributes(0, grpGamerMentalAttributes, 10);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748070026);
                txtPA.Text = StringCipher.Decrypt(-748082126);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Poor preset. The scaled value is 10 rather than five times 5, so this step of the scale
        /// is not a plain multiple of the 1..20 value.
        /// </summary>
        private void btnPlayerPoor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 5;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 10;
                else
                    value = 5;
                setAttributes(0, grpChairmanAttributes, 5);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 5);
                setAttributes(0, grpPersonality, 5);
                setAttributes(0, grpGamerMentalAttributes, 5);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748082140);
                txtPA.Text = StringCipher.Decrypt(-748070026);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Very poor preset: the scaled groups get 5 when the multiplier is 1 and 1 otherwise, and
        /// the unscaled groups get 1.
        /// </summary>
        private void btnPlayerVeryPoor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sbyte value = 1;
                if (FMRTESettings.Config.AttributesMultiplier == 1)
                    value = 5;
                else
                    value = 1;
                setAttributes(0, grpChairmanAttributes, 1);
                setAttributes(0, grpCoachingAttributes, value);
                setAttributes(0, grpMentalAttributes, value);
                setAttributes(0, grpNonTactical, 1);
                setAttributes(0, grpPersonality, 1);
                setAttributes(0, grpGamerMentalAttributes, 1);
                setAttributes(0, grpTacicalAttributes, value);
                txtCA.Text = StringCipher.Decrypt(-748082129);
                txtPA.Text = StringCipher.Decrypt(-748082140);
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
            finally
            {
                updateColors();
            }
        }
        /// <summary>
        /// Lets the user pick a different first name from the name list shown in the search dialog.
        /// The choice changes currentS at once instead of waiting for save.
        /// </summary>
        private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                windows.wnd_searchNames w = new windows.wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString(StringCipher.Decrypt(-748062344));
                w.lblInfo.Content = mainFrm.getString(StringCipher.Decrypt(-748062298));
                w.searchType = windows.wnd_searchNames.SearchType.PlayerFirstName;
                // The change is applied only when the dialog closes with true and returns an int.
                // Cancelling, or a result of any other type, leaves the name as it was.
                if (w.ShowDialog() == true && w.returnObj is int)
                {
                    // The person is re-pointed to the chosen name entry by its address, and the
                    // box is then refilled from the getter so it shows what currentS now resolves
                    // to. WPF MaxLength limits only typing, so a longer picked name still appears
                    // in full.
                    currentS.FirstNameAddress = (int)w.returnObj;
                    txtFirstName.Text = currentS.FirstName;
                }
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
        }
        /// <summary>
        /// Same flow as the first-name button, using the second-name search and writing
        /// LastNameAddress.
        /// </summary>
        private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                windows.wnd_searchNames w = new windows.wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString(StringCipher.Decrypt(-748062186));
                w.lblInfo.Content = mainFrm.getString(StringCipher.Decrypt(-748062298));
                w.searchType = windows.wnd_searchNames.SearchType.PlayerSecondName;
                if (w.ShowDialog() == true && w.returnObj is int)
                {
                    currentS.LastNameAddress = (int)w.returnObj;
                    txtLastName.Text = currentS.LastName;
                }
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
        }
        /// <summary>
        /// Same flow again, using the common-name search. The result goes to NickNameAddress and is
        /// shown through Nickname.
        /// </summary>
        private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                windows.wnd_searchNames w = new windows.wnd_searchNames();
                w.lblTitle.Content = mainFrm.getString(StringCipher.Decrypt(-748062115));
                w.lblInfo.Content = mainFrm.getString(StringCipher.Decrypt(-748062298));
                w.searchType = windows.wnd_searchNames.SearchType.PlayerCommonName;
                if (w.ShowDialog() == true && w.returnObj is int)
                {
                    currentS.NickNameAddress = (int)w.returnObj;
                    txtCommonName.Text = currentS.Nickname;
                }
            }
            catch (System.Exception eb)
            {
                System.Windows.MessageBox.Show(eb.Message);
            }
        }
        /// <summary>
        /// Keeps a money field formatted as the user types. It strips the fixed decoration strings,
        /// keeps the digits and a leading minus, parses the rest as a double, reformats it and adds
        /// the suffix. Assigning Text raises TextChanged again whenever the text differs, so the
        /// handler also runs on its own output. That stops only when formatting the output
        /// reproduces the same text.
        /// </summary>
        private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Current caret position
            int selectionIndex = textBox.CaretIndex;
            // Length of the contents of the input box
            int fieldLength = textBox.Text.Length;

            KeyConverter converter = new KeyConverter();
            string displayString = textBox.Text;
            // Removes the decoration that an earlier pass added, so that only the number the user
            // typed is left to parse.
            displayString = displayString.Replace(StringCipher.Decrypt(-748042822), string.Empty);
            displayString = displayString.Replace(StringCipher.Decrypt(-748046810), string.Empty);
            displayString = displayString.Replace(StringCipher.Decrypt(-748046795), string.Empty);
            displayString = displayString.Replace(StringCipher.Decrypt(-748046756), string.Empty);
            displayString = displayString.Replace(StringCipher.Decrypt(-748039876), string.Empty);
            for (int i = 0; i <= displayString.Length - 1; i++)
            {
                if (!char.IsDigit(displayString[i]))
                {
                    // A minus sign is kept only in the first position, so the value can be
                    // negative. A minus anywhere else is removed like any other non-digit.
                    if (i == 0 && displayString[i] == '-')
                    {
                        continue;
                    }
                    else if (i > 0)
                    {
                        displayString = displayString.Remove(i, 1);
                    }
                    else
                    {
                        displayString = displayString.Remove(i, 1);
                    }
                }
            }

            // Get the value of the input string
            double val = 0;
            // TryParse sets val to 0 when it fails, so text that cannot be parsed formats as zero.
            double.TryParse(displayString, out val);
            // Check if the input string is empty
            if (displayString != string.Empty)
            {
                displayString = string.Format(StringCipher.Decrypt(-748083778), val);
            }
            else
            {
                displayString = StringCipher.Decrypt(-748060138);
            }

            textBox.Text = displayString + StringCipher.Decrypt(-748083800);

            // Find out the length difference between input string and input box content
            int finalpos = selectionIndex + (textBox.Text.Length - fieldLength);
            // A negative result, which happens when the text shrank by more than the caret
            // position, is clamped to 0 so the caret stays in range.
            if (finalpos >= 0)
            {
                textBox.CaretIndex = finalpos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }

            e.Handled = true;
        }
        /// <summary>
        /// Same rewrite for the height field, with a single suffix string. Here every non-digit is
        /// removed, including a minus, so the value can never become negative.
        /// </summary>
        private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Current caret position
            int selectionIndex = textBox.CaretIndex;
            // Length of the contents of the input box
            int fieldLength = textBox.Text.Length;

            KeyConverter converter = new KeyConverter();
            string displayString = textBox.Text;
            displayString = displayString.Replace(StringCipher.Decrypt(-748083769), string.Empty);
            for (int i = 0; i <= displayString.Length - 1; i++)
            {
                if (!char.IsDigit(displayString, i))
                {
                    displayString = displayString.Remove(i, 1);
                    // Stepping i back after a Remove makes the next character, which has shifted
                    // into position i, get checked too. For example, "18a0" becomes "180".
                    i--;
                    continue;
                }
            }
            // Clearing the field yields the fixed default text followed by the suffix, never a
            // bare suffix.
            if (displayString == string.Empty)
            {
                displayString = StringCipher.Decrypt(-748060138);
            }

            textBox.Text = displayString + StringCipher.Decrypt(-748083769);

            // Find out the length difference between input string and input box content
            int finalpos = selectionIndex + (textBox.Text.Length - fieldLength);
            if (finalpos >= 0)
            {
                textBox.CaretIndex = finalpos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }

            e.Handled = true;
        }
        /// <summary>
        /// Identical to the height handler, with the weight suffix in place of the height suffix.
        /// </summary>
        private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Current caret position
            int selectionIndex = textBox.CaretIndex;
            // Length of the contents of the input box
            int fieldLength = textBox.Text.Length;

            KeyConverter converter = new KeyConverter();
            string displayString = textBox.Text;
            displayString = displayString.Replace(StringCipher.Decrypt(-748083762), string.Empty);
            for (int i = 0; i <= displayString.Length - 1; i++)
            {
                if (!char.IsDigit(displayString, i))
                {
                    displayString = displayString.Remove(i, 1);
                    i--;
                    continue;
                }
            }
            if (displayString == string.Empty)
            {
                displayString = StringCipher.Decrypt(-748060138);
            }

            textBox.Text = displayString + StringCipher.Decrypt(-748083762);

            // Find out the length difference between input string and input box content
            int finalpos = selectionIndex + (textBox.Text.Length - fieldLength);
            if (finalpos >= 0)
            {
                textBox.CaretIndex = finalpos;
            }
            else
            {
                textBox.CaretIndex = 0;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Rebinds the nation combo box to all countries sorted by Name. load calls it before
        /// startBinding so that the later SelectedValue assignment can find a match.
        /// </summary>
        private void fillNationsCombo()
        {
            List<KeyValuePair<string, int>> fw = new List<KeyValuePair<string, int>>();
            // ItemsSource has to be cleared first, because WPF throws when Items is changed while
            // ItemsSource is set.
            cmbNations.ItemsSource = null;
            cmbNations.Items.Clear();
            cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            cmbNations.DisplayMemberPath = StringCipher.Decrypt(-748035234);
            cmbNations.SelectedValuePath = StringCipher.Decrypt(-748059955);
        }

        /// <summary>
        /// Entry point for showing a person by memory address. It reloads the strings and the
        /// nations list, decides between gamer and staff, shows only that kind's groups, binds the
        /// boxes and recolours them. On failure, the message is shown and the error is logged.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                reloadLang();
                fillNationsCombo();
                // A match in ObjectManager.Gamers marks the person as a gamer. For gamers, only
                // the gamer mental group stays visible, and the staff groups and the dock holding
                // the attribute buttons are collapsed.
                currentS = ObjectManager.Gamers.Find(s => s.MemoryAddress == ptr);
                if (currentS != null)
                {
                    isGamer = true;
                    dockAttributes.Visibility = Visibility.Collapsed;
                    grpChairmanAttributes.Visibility = Visibility.Collapsed;
                    grpCoachingAttributes.Visibility = Visibility.Collapsed;
                    grpMentalAttributes.Visibility = Visibility.Collapsed;
                    grpNonTactical.Visibility = Visibility.Collapsed;
                    grpPersonality.Visibility = Visibility.Collapsed;
                    grpTacicalAttributes.Visibility = Visibility.Collapsed;
                    grpGamerMentalAttributes.Visibility = Visibility.Visible;
                }
                else
                {
                    // Any other address is treated as a plain staff member and wrapped in a new
                    // Staff, and the visibility settings are reversed.
                    currentS = new Staff(ptr);
                    isGamer = false;
                    grpChairmanAttributes.Visibility = Visibility.Visible;
                    grpCoachingAttributes.Visibility = Visibility.Visible;
                    grpMentalAttributes.Visibility = Visibility.Visible;
                    grpNonTactical.Visibility = Visibility.Visible;
                    grpPersonality.Visibility = Visibility.Visible;
                    grpTacicalAttributes.Visibility = Visibility.Visible;
                    dockAttributes.Visibility = Visibility.Visible;
                    grpGamerMentalAttributes.Visibility = Visibility.Collapsed;
                }

                // Binding has to come after isGamer and currentS are set, because it reads both.
                // updateColors runs after it so the colours match the freshly bound values.
                startBinding();
                updateColors();
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                // The message is shown and the error is logged. Text bindings on the page are
                // cleared by startBinding when it fails.
                mainFrm.createErrorLog(ex, StringCipher.Decrypt(-748105800));
            }
        }
        /// <summary>
        /// Fills the name, ID, nation and birth-date boxes directly. It binds the remaining boxes
        /// to currentS or to one of its attribute objects with explicit triggers, so typing never
        /// changes the person until the bindings are pushed on save. Roles, reputation, ability and
        /// caps are bound for every person. The rest depends on isGamer.
        /// </summary>
        private void startBinding()
        {
            try
            {
                txtFirstName.Text = currentS.FirstName;
                txtLastName.Text = currentS.LastName;
                txtCommonName.Text = currentS.Nickname;
                // Each name box's MaxLength is set to the length of the current name, so the user
                // cannot type a name longer than the original. "Smith", for example, allows 5
                // characters. An empty name gives 0, which in WPF means no limit.
                txtFirstName.MaxLength = txtFirstName.Text.Length;
                txtLastName.MaxLength = txtLastName.Text.Length;
                txtCommonName.MaxLength = txtCommonName.Text.Length;
                txtUID.Text = currentS.ID + "";
                cmbNations.SelectedValue = currentS.Nation.ID;
                // The birth date is formatted with a fixed format string and a specific culture.
                // save parses it back with the same culture, so the two must stay in step.
                txtBorn.Text = currentS.Born.ToString(StringCipher.Decrypt(-748062683), System.Globalization.CultureInfo.CreateSpecificCulture(StringCipher.Decrypt(-748055444)));
                txtCurrentRep.DataContext = currentS;
                txtCurrentRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060512)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtHomeRep.DataContext = currentS;
                txtHomeRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060491)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtWorldRep.DataContext = currentS;
                txtWorldRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060456)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtCA.DataContext = currentS;
                txtCA.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060517)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtPA.DataContext = currentS;
                txtPA.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060542)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // The PA-minus-CA gap is a snapshot taken when the page loads. It is written once
                // as text and is not bound, so the plus/minus and preset buttons do not update it.
                byte difPaCa = (byte)(currentS.PA-currentS.CA);
                txtDifPACA.Text = difPaCa.ToString();
                // SetBinding on a property that already has a binding replaces it, so these calls
                // leave one binding per reputation box, with the same path as before.
                txtCurrentRep.DataContext = currentS;
                txtCurrentRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060512)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtHomeRep.DataContext = currentS;
                txtHomeRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060491)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtWorldRep.DataContext = currentS;
                txtWorldRep.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060456)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtIntCaps.DataContext = currentS;
                txtIntCaps.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748058677)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtIntGoals.DataContext = currentS;
                txtIntGoals.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748058631)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtSubCaps.DataContext = currentS;
                txtSubCaps.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748058642)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtSubGoals.DataContext = currentS;
                txtSubGoals.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748060644)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                // The cast to Gamer relies on load having found this person in
                // ObjectManager.Gamers. Gamers get only their six mental boxes here, all bound to
                // GamerMentalAttributes.
                if (isGamer)
                {
                    txtHandOnApproach.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtHandOnApproach.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105767)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtDomesticPlayer.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtDomesticPlayer.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105737)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit }); txtTacConsistency.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtTacConsistency.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105746)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCPlayerLoyalty.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtCPlayerLoyalty.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748107776)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtSquadDiscipline.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtSquadDiscipline.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748107720)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtFinancialControl.DataContext = ((Gamer)currentS).GamerMentalAttributes;
                    txtFinancialControl.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748107690)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                }
                else // Personality
                {
                    txtAdaptability.DataContext = currentS.StaffPersonality;
                    txtAdaptability.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081526)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtAmbition.DataContext = currentS.StaffPersonality;
                    txtAmbition.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081497)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtControversy.DataContext = currentS.StaffPersonality;
                    txtControversy.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081452)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtLoyalty.DataContext = currentS.StaffPersonality;
                    txtLoyalty.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081466)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPressure.DataContext = currentS.StaffPersonality;
                    txtPressure.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748083702)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtProfessional.DataContext = currentS.StaffPersonality;
                    txtProfessional.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081420)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtSportsmanship.DataContext = currentS.StaffPersonality;
                    txtSportsmanship.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081439)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperament.DataContext = currentS.StaffPersonality;
                    txtTemperament.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748081379)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // Chairman Attributes
                    txtChairManBusiness.DataContext = currentS.ChairmanAttributes;
                    txtChairManBusiness.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105648)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtChairManInterference.DataContext = currentS.ChairmanAttributes;
                    txtChairManInterference.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105663)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtChairManPatience.DataContext = currentS.ChairmanAttributes;
                    txtChairManPatience.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748062668)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtChairManResources.DataContext = currentS.ChairmanAttributes;
                    txtChairManResources.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105614)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // Coaching Attributes
                    txtCoachAttAttacking.DataContext = currentS.CoachingAttributes;
                    txtCoachAttAttacking.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091969)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttDefending.DataContext = currentS.CoachingAttributes;
                    txtCoachAttDefending.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105630)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttFitness.DataContext = currentS.CoachingAttributes;
                    txtCoachAttFitness.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748070227)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttGK.DataContext = currentS.CoachingAttributes;
                    txtCoachAttGK.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105582)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttManManag.DataContext = currentS.CoachingAttributes;
                    txtCoachAttManManag.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105588)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttMental.DataContext = currentS.CoachingAttributes;
                    txtCoachAttMental.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105544)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttPlayer.DataContext = currentS.CoachingAttributes;
                    txtCoachAttPlayer.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748041673)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttTactical.DataContext = currentS.CoachingAttributes;
                    txtCoachAttTactical.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105553)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttTech.DataContext = currentS.CoachingAttributes;
                    txtCoachAttTech.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105508)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtCoachAttWorkYoung.DataContext = currentS.CoachingAttributes;
                    txtCoachAttWorkYoung.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105524)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // Non Tactical
                    txtNonTacBuying.DataContext = currentS.NonTacticalAttributes;
                    txtNonTacBuying.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105504)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtNonTacHardness.DataContext = currentS.NonTacticalAttributes;
                    txtNonTacHardness.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105444)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtNonTacMindGames.DataContext = currentS.NonTacticalAttributes;
                    txtNonTacMindGames.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105417)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtNonTacSquadRotation.DataContext = currentS.NonTacticalAttributes;
                    txtNonTacSquadRotation.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105433)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit }); 
                    // Staff Mental Attributes
                    txtMentalDetermination.DataContext = currentS.StaffMentalAttributes;
                    txtMentalDetermination.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748082872)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalJudgeCA.DataContext = currentS.StaffMentalAttributes;
                    txtMentalJudgeCA.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105389)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalJudgePA.DataContext = currentS.StaffMentalAttributes;
                    txtMentalJudgePA.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105356)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalLevelDiscipline.DataContext = currentS.StaffMentalAttributes;
                    txtMentalLevelDiscipline.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105365)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalMotivating.DataContext = currentS.StaffMentalAttributes;
                    txtMentalMotivating.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105341)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalPhysio.DataContext = currentS.StaffMentalAttributes;
                    txtMentalPhysio.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105294)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtMentalTacKnowledge.DataContext = currentS.StaffMentalAttributes;
                    txtMentalTacKnowledge.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105298)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit }); 
                    // Tactical Attributes
                    txtTacAttAttacking.DataContext = currentS.TacticalAttributes;
                    txtTacAttAttacking.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091969)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttDepth.DataContext = currentS.TacticalAttributes;
                    txtTacAttDepth.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091985)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttDirectness.DataContext = currentS.TacticalAttributes;
                    txtTacAttDirectness.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091949)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttFlamboy.DataContext = currentS.TacticalAttributes;
                    txtTacAttFlamboy.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091966)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttFlexibility.DataContext = currentS.TacticalAttributes;
                    txtTacAttFlexibility.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091908)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttFreeRoles.DataContext = currentS.TacticalAttributes;
                    txtTacAttFreeRoles.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091922)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttMarking.DataContext = currentS.TacticalAttributes;
                    txtTacAttMarking.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748088921)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttOffside.DataContext = currentS.TacticalAttributes;
                    txtTacAttOffside.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105274)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttPressing.DataContext = currentS.TacticalAttributes;
                    txtTacAttPressing.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105228)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttSittingBack.DataContext = currentS.TacticalAttributes;
                    txtTacAttSittingBack.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091854)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit }); 
                    txtTacAttTempo.DataContext = currentS.TacticalAttributes;
                    txtTacAttTempo.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748088875)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttUsePlayamker.DataContext = currentS.TacticalAttributes;
                    txtTacAttUsePlayamker.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748091860)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttUseSubs.DataContext = currentS.TacticalAttributes;
                    txtTacAttUseSubs.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748105243)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTacAttWidth.DataContext = currentS.TacticalAttributes;
                    txtTacAttWidth.SetBinding(TextBox.TextProperty,
                        new Binding(StringCipher.Decrypt(-748088871)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                }
                // The role boxes are bound for gamers and staff alike, which matches save, where
                // grpRolesAttributes is saved in both cases.
                txtRoleAssistMan.DataContext = currentS.RolesAttributes;
                txtRoleAssistMan.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105188)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtRoleCoach.DataContext = currentS.RolesAttributes;
                txtRoleCoach.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105163)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtRoleFitness.DataContext = currentS.RolesAttributes;
                txtRoleFitness.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105159)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtRoleGK.DataContext = currentS.RolesAttributes;
                txtRoleGK.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105174)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit }); 
                txtRoleManager.DataContext = currentS.RolesAttributes;
                txtRoleManager.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105149)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtRolePhysio.DataContext = currentS.RolesAttributes;
                txtRolePhysio.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105103)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtRoleScout.DataContext = currentS.RolesAttributes;
                txtRoleScout.SetBinding(TextBox.TextProperty,
                    new Binding(StringCipher.Decrypt(-748105116)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            }
            catch (System.Exception)
            {
                // Drop bindings that may still point at the previous person, then pass the error on.
                clearBindings(this);
                throw;
            }
        }
        /// <summary>
        /// Clears the Text binding of every TextBox under obj, recursing through the visual tree.
        /// startBinding uses it after a failure so that no box keeps a binding to the previous
        /// person's objects.
        /// </summary>
        private void clearBindings(System.Windows.DependencyObject obj)
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
                clearBindings(System.Windows.Media.VisualTreeHelper.GetChild(obj, i));
            if (obj is TextBox)
                BindingOperations.ClearBinding(obj, TextBox.TextProperty);
        }


        /// <summary>
        /// Writes the page back to the person. SaveFields runs on the groups that match the
        /// person's type, then the names, birth date and nation are set directly. It returns a
        /// localized message for the caller. Boxes in groups that are not saved do not write back,
        /// because their bindings use an explicit trigger.
        /// </summary>
        public override string save()
        {
            // Gamers save only the shared groups plus the gamer mental group. Staff save the
            // shared groups plus all six staff attribute groups. This has to mirror the groups
            // that startBinding bound.
            if (isGamer)
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, grpInfo);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpReputation);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpRolesAttributes);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpAbility);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpGamerMentalAttributes);
            }
            else
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, grpInfo);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpReputation);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpRolesAttributes);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpAbility);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpChairmanAttributes);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpCoachingAttributes);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpMentalAttributes);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpNonTactical);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpPersonality);
                FMRTE_Framework.Converters.Common.SaveFields(0, grpTacicalAttributes);
            }
            // The comparison is case-sensitive, so a change that only alters letter case is written
            // back too.
            if (!txtFirstName.Text.Equals(currentS.FirstName, StringComparison.Ordinal))
                currentS.FirstName = txtFirstName.Text;
            if (!txtLastName.Text.Equals(currentS.LastName, StringComparison.Ordinal))
                currentS.LastName = txtLastName.Text;
            if (!txtCommonName.Text.Equals(currentS.Nickname, StringComparison.Ordinal))
                currentS.Nickname = txtCommonName.Text;
            DateTime shit; 
            // The birth date is parsed with the same culture that startBinding used to format it.
            // If the text does not parse, Born keeps its old value rather than being reset.
            if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture(StringCipher.Decrypt(-748055444)),DateTimeStyles.None,
                out shit))
                currentS.Born = shit;
            // The nation is taken from the combo box's selected item, which load filled from
            // ObjectManager.Countries.
            currentS.Nation = (Nation)cmbNations.SelectedItem;
           var ret=mainFrm.getString(StringCipher.Decrypt(-748083515));
            return ret;
        }
        /// <summary>
        /// The change buttons for the three name fields are visible only while the mouse is over
        /// the matching name area. Enter shows the button and leave collapses it again.
        /// </summary>
        private void FirstName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = System.Windows.Visibility.Visible;
        }
        private void FirstName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeFirstName.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void LastName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Visible;
        }
        private void LastName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeLastName.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void CommonName_MouseEnter(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Visible;
        }
        private void CommonName_MouseLeave(object sender, MouseEventArgs e)
        {
            btnChangeCommonName.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Recolours every attribute group, including the collapsed ones. Info, reputation and
        /// ability are not included, so those boxes are never coloured by this method.
        /// </summary>
        private void updateColors()
        {
            FMRTE_Framework.Converters.Common.updateColors(0, grpRolesAttributes);
            FMRTE_Framework.Converters.Common.updateColors(0, grpCoachingAttributes);
            FMRTE_Framework.Converters.Common.updateColors(0, grpChairmanAttributes);
            FMRTE_Framework.Converters.Common.updateColors(0, grpTacicalAttributes);
            FMRTE_Framework.Converters.Common.updateColors(0, grpNonTactical);
            FMRTE_Framework.Converters.Common.updateColors(0, grpMentalAttributes);
            FMRTE_Framework.Converters.Common.updateColors(0, grpPersonality);
            FMRTE_Framework.Converters.Common.updateColors(0, grpGamerMentalAttributes);
        }
        /// <summary>
        /// Recolours a single box when it loses focus, so a value the user typed gets its colour
        /// without waiting for a button.
        /// </summary>
        private void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
                FMRTE_Framework.Converters.Common.updateColor((System.Windows.Controls.TextBox)sender);
        }
        /// <summary>
        /// Also recolours a box when startBinding gives it a new DataContext, which happens for
        /// every bound attribute box during load.
        /// </summary>
        private void TextBoxColoured_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (sender is TextBox)
                FMRTE_Framework.Converters.Common.updateColor((System.Windows.Controls.TextBox)sender);
        }
    }
}
