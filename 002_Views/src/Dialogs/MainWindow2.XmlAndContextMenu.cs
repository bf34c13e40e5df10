/*
 * Saves and restores the state of the window's input controls as XML, and provides the menu and
 * input cleanup around that. Saving walks the WPF visual tree with BuildXmlFromVisualTree and
 * writes one element per text box, spinner, check box, combo box or position panel into a single
 * flat parent element, each named after its control. Loading walks an XML node tree with
 * ApplyXmlAttributes and finds each control again by that element name. CreateContextMenu picks a
 * file extension and save routine from whichever of three tabs is selected, and it must run before
 * OnMenuButtonClick can open the menu. StripCurrencyFormatting is shared by the numeric text
 * handler and ParseNullableInt.
 */
namespace Dialogs
{
    using FMRTE_GUI.UserControls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Xml;
    using Microsoft.Win32;

    internal sealed partial class MainWindow2 : Window, IComponentConnector
    {
        /// <summary>
        /// Recursively applies every attribute of this node and its descendants to the control
        /// whose Name equals the element name. It mirrors the format written by
        /// BuildXmlFromVisualTree. An element with no matching control is skipped, and its children
        /// are still visited.
        /// </summary>
        private void ApplyXmlAttributes(XmlNode currentNode)
        {
            XmlAttribute value = null;
            object ctlData = null;
            // XmlNode.Attributes is null for non-element nodes such as text or comments, which the
            // recursion also reaches, so this guard keeps them from being enumerated.
            if (currentNode.Attributes != null)
            {
                foreach (XmlAttribute xa in currentNode.Attributes)
                {
                    value = xa;
                    // The control is looked up once per attribute by the element name, not the
                    // attribute name, so every attribute of one element targets the same control.
                    ctlData = FindName(currentNode.Name);

                    if (ctlData == null)
                    {
                        // When FindName does not resolve the name, the items of AttributeList are
                        // searched with a case-insensitive name match. The loop does not stop at a
                        // hit, so the last matching item wins.
                        foreach (CheckBox item in AttributeList.Items)
                        {
                            if (item.Name.Equals(currentNode.Name, StringComparison.InvariantCultureIgnoreCase))
                            {
                                ctlData = item;
                            }
                        }
                    }

                    if (ctlData != null)
                    {

                        // The branch is chosen by the runtime type of the control found. The
                        // attribute's name is ignored here, so "value" and "slindex" are both read
                        // the same way.
                        if (ctlData is TextBox)
                        {
                            ((TextBox)ctlData).Text = value.Value;
                        }
                        else if (ctlData is NumericSpinner)
                        {
                            // Value is updated only when the text is an integer, but Text always
                            // receives the raw attribute. For example, "12" sets both, while "abc"
                            // changes only the displayed text.
                            int valueint = 0;
                            if (int.TryParse(value.Value, out valueint))
                            {
                                ((NumericSpinner)ctlData).Value = valueint;
                            }
                            ((NumericSpinner)ctlData).Text = value.Value;
                        }
                        else if (ctlData is ComboBox)
                        {
                            // A saved index of -1 parses and clears the selection. Any text that
                            // is not an integer falls back to the first item.
                            int valueint = 0;
                            if (int.TryParse(value.Value, out valueint))
                            {
                                ((ComboBox)ctlData).SelectedIndex = valueint;
                            }
                            else
                            {
                                ((ComboBox)ctlData).SelectedIndex = 0;
                            }
                        }
                        else if (ctlData is CheckBox)
                        {
                            #region Check Boxes
                            // The saver writes IsChecked as "True", "False" or an empty string for
                            // an indeterminate box. The case-insensitive comparison maps these
                            // back to true, false and null. Any other text also becomes null.
                            if (value.Value.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)ctlData).IsChecked = true;
                            }
                            else if (value.Value.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)ctlData).IsChecked = false;
                            }
                            else
                            {
                                ((CheckBox)ctlData).IsChecked = null;
                            }

                            #endregion Check Boxes
                        }
                        else if (ctlData is userPlayerPositions)
                        {
                            #region User Player Positions

                            // Each attribute name selects one of fifteen position properties.
                            // Unknown attribute names are ignored.
                            userPlayerPositions tmp = (userPlayerPositions)ctlData;
                            sbyte valuesbyte;

                            // Values must parse as sbyte (-128 to 127). Text out of range or not
                            // numeric, such as "200", leaves that position unchanged.
                            if (value.Name.Equals("posGK", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posGK = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posSW", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posSW = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posDC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posDC = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posDL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posDL = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posDR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posDR = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posDMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posDMC = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posWBL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posWBL = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posWBR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posWBR = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posMC = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posMR = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posML = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posAM", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posAM = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posAMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posAMR = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posAML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posAML = valuesbyte;
                                }
                            }
                            else if (value.Name.Equals("posFC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valuesbyte = 0;
                                if (sbyte.TryParse(value.Value, out valuesbyte))
                                {
                                    tmp.posFC = valuesbyte;
                                }
                            } 
                            #endregion User Player Positions
                        }
                    }
                }
            }

            // Recursion goes depth-first through all child nodes, so a whole XmlDocument can be
            // passed in and every nested element is reached.
            if (currentNode.HasChildNodes)
            {
                foreach (XmlNode cn in currentNode.ChildNodes)
                {
                    ApplyXmlAttributes(cn);
                }
            }
        }

        /// <summary>
        /// Walks the visual tree below dpo and appends one element per recognised control to
        /// toAppend. Only controls currently present in the visual tree are reached. Children are
        /// handled before their parent, so nested controls come first. All elements go into the
        /// same toAppend, so the output is flat whatever the nesting depth.
        /// </summary>
        public static void BuildXmlFromVisualTree(int depth, DependencyObject dpo, ref XmlDocument xmlDoc, ref XmlElement toAppend)
        {
            Int32 childIndex = 0;
            XmlElement element;
            // The child count is read again on each pass of the loop, which recurses into every
            // visual child before dpo itself is examined.
            for (; childIndex < VisualTreeHelper.GetChildrenCount(dpo); childIndex++)
            {
                BuildXmlFromVisualTree(
                    depth + 1,
                    VisualTreeHelper.GetChild(dpo, childIndex),
                    ref xmlDoc,
                    ref toAppend);
            }

            // A TextBox whose parent is a Grid inside a NumericSpinner belongs to the spinner's
            // template. It is recorded under the spinner's name and Value, not its own name. The
            // NumericSpinner branch below writes the spinner's element when the traversal reaches
            // the spinner itself.
            if (dpo is TextBox)
            {
                #region Hack-fix for Team Search Textboxes
                TextBox tmpTxt = (TextBox)dpo;
                if (tmpTxt.Parent is Grid &&
                    ((Grid)tmpTxt.Parent).Parent is NumericSpinner)
                {
                    NumericSpinner tmpSpn = (NumericSpinner)((Grid)tmpTxt.Parent).Parent;
                    element = xmlDoc.CreateElement(tmpSpn.Name);
                    element.SetAttribute("value", tmpSpn.Value + "");
                } 
                #endregion Hack-fix for Team Search Textboxes
                else
                {
                    // The control's Name becomes the element name, so every matched control needs
                    // a non-empty Name that is valid as an XML name. The loader relies on the same
                    // name to find it again.
                    element = xmlDoc.CreateElement(tmpTxt.Name);
                    element.SetAttribute("value", tmpTxt.Text);
                    toAppend.AppendChild(element);
                }
            }
            else if (dpo is NumericSpinner)
            {
                NumericSpinner tmpSpn = (NumericSpinner)dpo;
                element = xmlDoc.CreateElement(tmpSpn.Name);
                // Value + "" writes the spinner value in its default string form, which the loader
                // reads back with int.TryParse.
                element.SetAttribute("value", tmpSpn.Value + "");
                toAppend.AppendChild(element);
            }
            else if (dpo is CheckBox)
            {
                CheckBox tmpChk = (CheckBox)dpo;
                element = xmlDoc.CreateElement(tmpChk.Name);
                // Concatenating a bool? gives "True" or "False", or an empty string when IsChecked
                // is null. ApplyXmlAttributes maps all three back.
                element.SetAttribute("value", tmpChk.IsChecked + "");
                toAppend.AppendChild(element);
            }
            else if (dpo is ComboBox)
            {
                ComboBox tmpBBox = (ComboBox)dpo;
                element = xmlDoc.CreateElement(tmpBBox.Name);
                // The attribute is named slindex and holds the selected index, which is -1 when
                // nothing is selected. The loader applies it as SelectedIndex.
                element.SetAttribute("slindex", tmpBBox.SelectedIndex + "");
                toAppend.AppendChild(element);
            }
            else if (dpo is userPlayerPositions)
            {
                userPlayerPositions tmpPosUser = (userPlayerPositions)dpo;
                element = xmlDoc.CreateElement(tmpPosUser.Name);
                // The attribute names here must match, ignoring case, the names tested in
                // ApplyXmlAttributes, or a position is silently not restored.
                element.SetAttribute("posGK", tmpPosUser.posGK + "");
                element.SetAttribute("posSW", tmpPosUser.posSW + "");
                element.SetAttribute("posDC", tmpPosUser.posDC + "");
                element.SetAttribute("posDL", tmpPosUser.posDL + "");
                element.SetAttribute("posDR", tmpPosUser.posDR + "");
                element.SetAttribute("posDMC", tmpPosUser.posDMC + "");
                element.SetAttribute("posWBL", tmpPosUser.posWBL + "");
                element.SetAttribute("posWBR", tmpPosUser.posWBR + "");
                element.SetAttribute("posMC", tmpPosUser.posMC + "");
                element.SetAttribute("posML", tmpPosUser.posML + "");
                element.SetAttribute("posMR", tmpPosUser.posMR + "");
                element.SetAttribute("posAM", tmpPosUser.posAM + "");
                element.SetAttribute("posAML", tmpPosUser.posAML + "");
                element.SetAttribute("posAMR", tmpPosUser.posAMR + "");
                element.SetAttribute("posFC", tmpPosUser.posFC + "");
                toAppend.AppendChild(element);
            }
        }

        /// <summary>
        /// Rebuilds the context menu of CancelButton from scratch on each call, so repeated calls
        /// replace the items instead of adding duplicates. Item headers come from
        /// MainWindow3.getString keys.
        /// </summary>
        public void CreateContextMenu()
        {
            CancelButton.ContextMenu = null;
            CancelButton.ContextMenu = new ContextMenu();

            MenuItem item = new MenuItem();

            item = new MenuItem();
            // The first entry calls LoadDefaultLayout directly, and a separator follows it.
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((sender, args) =>
            {
                LoadDefaultLayout();
            }));
            item.Header = MainWindow3.getString("TXT_CMM_RTMCFGS");
            CancelButton.ContextMenu.Items.Add(item);
            CancelButton.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            // The second entry opens a configuration file through OnOpenFileClick.
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnOpenFileClick));
            item.Header = MainWindow3.getString("TXT_CMM_DELCFGS");
            CancelButton.ContextMenu.Items.Add(item);

            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((sender, args) =>
            {
                // The save entry sets the extension and filter for the selected tab: xTSE for
                // OverviewTab, xPGE for LineupsTab and xPde for OptionsTab. If none of them is
                // selected, the dialog keeps its defaults.
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.FileName = string.Empty;
                saveDlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\XMLCFG\";
                if (OverviewTab.IsSelected)
                {
                    saveDlg.DefaultExt = ".xTSE";
                    saveDlg.Filter = MainWindow3.getString("TXT_CMM_TSE_FILTER") + "|*.xTSE";
                }
                else if (LineupsTab.IsSelected)
                {
                    saveDlg.DefaultExt = ".xPGE";
                    saveDlg.Filter = MainWindow3.getString("TXT_CMM_GDG_FILTER") + "|*.xPGE";
                }
                else if (OptionsTab.IsSelected)
                {
                    saveDlg.DefaultExt = ".xPde";
                    saveDlg.Filter = MainWindow3.getString("TXT_CMM_PED_FILTER") + "|*.xPde";
                }

                bool? result = saveDlg.ShowDialog();
                // ShowDialog returns a bool?, and only an explicit true, meaning the user
                // confirmed a file, leads to a save.
                if (result == true)
                {
                    // The tab is tested again after the dialog closes to choose between
                    // SaveLayoutXml, SaveGroupsXml and SaveSectionXml. If no listed tab is
                    // selected, nothing is written.
                    if (OverviewTab.IsSelected)
                    {
                        SaveLayoutXml(saveDlg.FileName);
                    }
                    else if (LineupsTab.IsSelected)
                    {
                        SaveGroupsXml(saveDlg.FileName);
                    }
                    else if (OptionsTab.IsSelected)
                    {
                        SaveSectionXml(saveDlg.FileName);
                    }
                }
            }));
            item.Header = MainWindow3.getString("TXT_CMM_SAVE");
            CancelButton.ContextMenu.Items.Add(item);
        }

        /// <summary>
        /// Offers the same tab-dependent extension filters as the save entry. Every confirmed
        /// choice is passed to LoadLayoutXml, whatever the file type.
        /// </summary>
        void OnOpenFileClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.FileName = string.Empty;
            openDlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\XMLCFG\";
            if (OverviewTab.IsSelected)
            {
                openDlg.DefaultExt = ".xTSE";
                openDlg.Filter = MainWindow3.getString("TXT_CMM_TSE_FILTER") + "|*.xTSE";
            }
            else if (LineupsTab.IsSelected)
            {
                openDlg.DefaultExt = ".xPGE";
                openDlg.Filter = MainWindow3.getString("TXT_CMM_GDG_FILTER") + "|*.xPGE";
            }
            else if (OptionsTab.IsSelected)
            {
                openDlg.DefaultExt = ".xPde";
                openDlg.Filter = MainWindow3.getString("TXT_CMM_PED_FILTER") + "|*.xPde";
            }

            bool? result = openDlg.ShowDialog();
            if (result == true)
            {
                LoadLayoutXml(openDlg.FileName);
            }
        }

        /// <summary>
        /// Opens the menu built by CreateContextMenu, placed relative to this window. It does
        /// nothing if that menu has not been created yet.
        /// </summary>
        void OnMenuButtonClick(object sender, RoutedEventArgs e)
        {
            if (CancelButton.ContextMenu != null)
            {
                CancelButton.ContextMenu.PlacementTarget = this;
                CancelButton.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// The window is shown first, and then the summary labels are cleared.
        /// </summary>
        internal void ShowMainWindow()
        {
            Show();
            ClearSummaryLabels();
        }

        #region TextBox Validation

        /// <summary>
        /// Normalises the text of a numeric text box on every change. It strips currency text,
        /// parses an integer, and writes it back in plain form, so " 0042 " becomes "42". If the
        /// stripped text is not an integer, the box is left exactly as typed.
        /// </summary>
        private void OnNumericTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }

            TextBox tmp = (TextBox)sender;
            string currentValue = tmp.Text;
            // The caret position is captured before Text is replaced, so it can be put back after
            // the rewrite.
            int cursorMoveLocation = tmp.CaretIndex;
            int value = 0;

            // Removing TXT_COMMON_moneyOper and TXT_COMMON_AppendZero
            currentValue = StripCurrencyFormatting(currentValue);
            if (!int.TryParse(
                    currentValue,
                    out value))
            {
                return;
            }

            // The "0" format writes digits with no group separators or decimals, keeping a leading
            // minus sign for negatives.
            tmp.Text = value.ToString("0");

            // Return cursor adjust
            tmp.CaretIndex = cursorMoveLocation;
        }

        /// <summary>
        /// Returns an int version of a value, if available, by parsing any added T$
        /// and possible trails of declined decimal
        /// </summary>
        private int? ParseNullableInt(string irregular)
        {
            // Removing TXT_COMMON_moneyOper and TXT_COMMON_AppendZero
            irregular = StripCurrencyFormatting(irregular);
            // Empty or null input is stripped to an empty string, which fails to parse and so
            // returns null, the same as any non-numeric text.
            int value = 0;
            if (int.TryParse(
                    irregular,
                    out value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removes T$, group separators and possible leftover appended zeros due to complex
        /// pattern for T$
        /// </summary>
        private string StripCurrencyFormatting(string tmp)
        {
            // Removing TXT_COMMON_moneyOper and TXT_COMMON_AppendZero
            if (string.IsNullOrEmpty(tmp))
            {
                // Null is turned into an empty string, so callers always get a non-null result
                // they can pass to int.TryParse.
                tmp = string.Empty;
            }
            else
            {
                // TXT_COMMON_moneyOper, belozek and the current culture's currency group
                // separator are deleted wherever they appear, not only at the ends. A decimal
                // separator is kept, so "1.50" does not parse as an int instead of becoming "150".
                tmp = tmp
                    .Replace(TXT_COMMON_moneyOper, string.Empty)
                    .Replace(belozek, string.Empty)
                    .Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);
            }
            
            return tmp;
        }
        #endregion TextBox Validation
    }
}
