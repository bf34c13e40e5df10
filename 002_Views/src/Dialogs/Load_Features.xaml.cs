/*
 * Saves and restores the dialog's editing controls as XML and connects this to a context menu on
 * MenuButton. WriteControlsToXml walks the visual tree depth-first. For each named control it
 * handles, it adds one element to a root that the caller supplies. The element stores the
 * control's text, number, check state, selected index or fifteen position ratings as attributes.
 * ApplyXmlNode does the reverse: it recurses through a loaded XML tree, finds each control by
 * element name (falling back to ExtraCheckList) and writes the attribute values back.
 * BuildContextMenu adds the load-default, open and save entries, and their file dialogs take
 * extension and filter from the selected tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using Microsoft.Win32;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow
    {
        /// <summary>
        /// Applies one XML node and then all of its descendants to the dialog's controls: the
        /// element name picks the control and the attribute values supply its state. For ordinary
        /// controls the attribute name is never read, so every attribute of a node is applied in
        /// turn and the last one wins; only userPlayerPositions tells attributes apart by name.
        /// </summary>
        private void ApplyXmlNode(XmlNode node)
        {
            // Non-element nodes such as text or comments have null Attributes, so they go straight
            // to the child recursion below.
            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    // The lookup depends only on node.Name, so it returns the same control for
                    // every attribute of this node.
                    object control = FindName(node.Name);
                    if (control == null)
                    {
                        // When FindName finds nothing, the check boxes in ExtraCheckList are
                        // searched by case-insensitive name. The foreach casts every item, so each
                        // item of that list must be a CheckBox. The loop does not stop at a match,
                        // so if several names match, the last one is used.
                        foreach (CheckBox checkBox in ExtraCheckList.Items)
                        {
                            if (checkBox.Name.Equals(node.Name, StringComparison.InvariantCultureIgnoreCase))
                            {
                                control = checkBox;
                            }
                        }
                    }

                    // A node whose name matches no control is skipped without error, but its
                    // children are still visited below.
                    if (control != null)
                    {
                        // The type tests run in this fixed order, so a control that passes several
                        // of them is handled only by the first matching branch.
                        if (control is TextBox)
                        {
                            ((TextBox)control).Text = attribute.Value;
                        }
                        else if (control is userNumericText)
                        {
                            int number;
                            // Value is set only when the text parses as an int, but Text is always
                            // set to the raw string; for example "12a" leaves Value unchanged
                            // while the box shows "12a".
                            if (int.TryParse(attribute.Value, out number))
                            {
                                ((userNumericText)control).Value = number;
                            }

                            ((userNumericText)control).Text = attribute.Value;
                        }
                        else if (control is ComboBox)
                        {
                            int index;
                            // A non-numeric attribute resets the selection to the first item
                            // instead of keeping the current one; "3" selects the fourth item.
                            if (int.TryParse(attribute.Value, out index))
                            {
                                ((ComboBox)control).SelectedIndex = index;
                            }
                            else
                            {
                                ((ComboBox)control).SelectedIndex = 0;
                            }
                        }
                        else if (control is CheckBox)
                        {
                            // Two values, compared case-insensitively, map to checked and
                            // unchecked; any other value makes the box indeterminate by setting
                            // IsChecked to null.
                            if (attribute.Value.Equals(StringLookup.yo(-2054506247), StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)control).IsChecked = true;
                            }
                            else if (attribute.Value.Equals(StringLookup.yo(-2054506260), StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)control).IsChecked = false;
                            }
                            else
                            {
                                ((CheckBox)control).IsChecked = null;
                            }
                        }
                        else if (control is userPlayerPositions)
                        {
                            userPlayerPositions positions = (userPlayerPositions)control;
                            // Each branch pairs one attribute name with one rating field. It uses
                            // the same StringLookup.yo arguments that WriteControlsToXml writes,
                            // so a saved element maps back field by field. An attribute name that
                            // matches no branch is ignored.
                            if (attribute.Name.Equals(StringLookup.yo(-2054445001), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                // sbyte.TryParse fails both for non-numbers and for values outside
                                // -128..127, such as "200"; in either case the current rating is
                                // kept.
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posGK = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054501246), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posSW = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506288), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posDC = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506279), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posDL = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506302), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posDR = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506293), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posDMC = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506307), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posWBL = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506329), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posWBR = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506327), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posMC = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506350), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posMR = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506341), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posML = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506356), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posAM = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506378), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posAMR = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506376), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posAML = value;
                                }
                            }
                            else if (attribute.Name.Equals(StringLookup.yo(-2054506398), StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte value = 0;
                                if (sbyte.TryParse(attribute.Value, out value))
                                {
                                    positions.posFC = value;
                                }
                            }
                        }
                    }
                }
            }

            // Children are applied after the node's own attributes, so a nested element naming the
            // same control as its parent overrides the parent's value.
            if (node.HasChildNodes)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    ApplyXmlNode(child);
                }
            }
        }

        /// <summary>
        /// Adds named controls under element to root, creating each element from document. Children
        /// are visited before their parent (post-order), so for a panel holding a TextBox and then
        /// a CheckBox, both are written before anything for the panel itself. Only elements
        /// currently in the visual tree are reached. The XML element name is the control's Name, so
        /// every visited control of a handled type needs a name that is valid in XML, or
        /// CreateElement throws.
        /// </summary>
        public static void WriteControlsToXml(int depth, DependencyObject element, ref XmlDocument document,
            ref XmlElement root)
        {
            for (int index = 0; index < VisualTreeHelper.GetChildrenCount(element); index++)
            {
                WriteControlsToXml(depth + 1, VisualTreeHelper.GetChild(element, index), ref document, ref root);
            }

            if (element is TextBox)
            {
                TextBox textBox = (TextBox)element;
                // A TextBox inside a Grid inside a userNumericText belongs to that numeric
                // control, so it is not written as a plain text entry; the numeric control gets
                // its own element when the walk reaches it.
                if (textBox.Parent is Grid && ((Grid)textBox.Parent).Parent is userNumericText)
                {
                    userNumericText numeric = (userNumericText)((Grid)textBox.Parent).Parent;
                    XmlElement xmlElement = document.CreateElement(numeric.Name);
                    xmlElement.SetAttribute(StringLookup.yo(-2054426482), numeric.Value + "");
                }
                else
                {
                    // A stand-alone text box keeps its raw Text, so an empty box is written as an
                    // empty attribute.
                    XmlElement xmlElement = document.CreateElement(textBox.Name);
                    xmlElement.SetAttribute(StringLookup.yo(-2054506389), textBox.Text);
                    root.AppendChild(xmlElement);
                }
            }
            else if (element is userNumericText)
            {
                // A userNumericText is saved from Value, not Text, so text typed into it that
                // never became a number is not kept.
                userNumericText numeric = (userNumericText)element;
                XmlElement xmlElement = document.CreateElement(numeric.Name);
                xmlElement.SetAttribute(StringLookup.yo(-2054426482), numeric.Value + "");
                root.AppendChild(xmlElement);
            }
            else if (element is CheckBox)
            {
                CheckBox checkBox = (CheckBox)element;
                XmlElement xmlElement = document.CreateElement(checkBox.Name);
                // IsChecked is a bool?, so the concatenation gives "True" or "False", and an
                // indeterminate box (null) gives an empty string.
                xmlElement.SetAttribute(StringLookup.yo(-2054426482), checkBox.IsChecked + "");
                root.AppendChild(xmlElement);
            }
            else if (element is ComboBox)
            {
                ComboBox comboBox = (ComboBox)element;
                XmlElement xmlElement = document.CreateElement(comboBox.Name);
                // The index is saved, not the item text, so a file reloads the same choice only
                // while the item list keeps the same order; -1 is written when nothing is
                // selected.
                xmlElement.SetAttribute(StringLookup.yo(-2054506402), comboBox.SelectedIndex + "");
                root.AppendChild(xmlElement);
            }
            else if (element is userPlayerPositions)
            {
                userPlayerPositions positions = (userPlayerPositions)element;
                // All fifteen ratings go on one element, one attribute each. ApplyXmlNode reads
                // them back by attribute name, so attribute order does not matter; ML is written
                // before MR here but is read correctly either way.
                XmlElement xmlElement = document.CreateElement(positions.Name);
                xmlElement.SetAttribute(StringLookup.yo(-2054445001), positions.posGK + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054501246), positions.posSW + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506288), positions.posDC + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506279), positions.posDL + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506302), positions.posDR + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506293), positions.posDMC + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506307), positions.posWBL + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506329), positions.posWBR + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506327), positions.posMC + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506341), positions.posML + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506350), positions.posMR + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506356), positions.posAM + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506376), positions.posAML + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506378), positions.posAMR + "");
                xmlElement.SetAttribute(StringLookup.yo(-2054506398), positions.posFC + "");
                root.AppendChild(xmlElement);
            }
        }

        /// <summary>
        /// Builds MenuButton's context menu: a load-defaults entry, a separator, an open entry and
        /// a save entry. Assigning a fresh ContextMenu on each call discards the old entries, so
        /// calling this again does not duplicate items.
        /// </summary>
        public void BuildContextMenu()
        {
            MenuButton.ContextMenu = null;
            MenuButton.ContextMenu = new ContextMenu();
            MenuItem item = new MenuItem();
            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler((sender, e) => { LoadDefaultLineup(); }));
            item.Header = Translator.getString(StringLookup.yo(-2054506419));
            MenuButton.ContextMenu.Items.Add(item);
            MenuButton.ContextMenu.Items.Add(new Separator());
            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler(OnOpenFileClick));
            item.Header = Translator.getString(StringLookup.yo(-2054506466));
            MenuButton.ContextMenu.Items.Add(item);
            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent,
                new RoutedEventHandler((sender, e) =>
                {
                    // The save dialog is set up like the one in OnOpenFileClick: it starts in a
                    // folder below the application's base directory and takes its default
                    // extension and filter from whichever of the three tabs is selected.
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.FileName = string.Empty;
                    dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + StringLookup.yo(-2054505538);
                    if (FirstTab.IsSelected)
                    {
                        dialog.DefaultExt = StringLookup.yo(-2054505555);
                        dialog.Filter = Translator.getString(StringLookup.yo(-2054505571)) + StringLookup.yo(-2054505617);
                    }
                    else if (SecondTab.IsSelected)
                    {
                        dialog.DefaultExt = StringLookup.yo(-2054505651);
                        dialog.Filter = Translator.getString(StringLookup.yo(-2054505667)) + StringLookup.yo(-2054505714);
                    }
                    else if (ContractTab.IsSelected)
                    {
                        dialog.DefaultExt = StringLookup.yo(-2054505748);
                        dialog.Filter = Translator.getString(StringLookup.yo(-2054505764)) + StringLookup.yo(-2054505812);
                    }

                    // ShowDialog returns a nullable bool, and only an explicit true (the user
                    // confirmed) leads to a save. If none of the three tabs is selected, the
                    // dialog still opens, with no filter, and confirming saves nothing.
                    bool? result = dialog.ShowDialog();
                    if (result == true)
                    {
                        // The tab is checked again after the dialog closes, to choose SaveLineup,
                        // SaveFormation or SaveBench for the chosen path.
                        if (FirstTab.IsSelected)
                        {
                            SaveLineup(dialog.FileName);
                        }
                        else if (SecondTab.IsSelected)
                        {
                            SaveFormation(dialog.FileName);
                        }
                        else if (ContractTab.IsSelected)
                        {
                            SaveBench(dialog.FileName);
                        }
                    }
                }));
            item.Header = Translator.getString(StringLookup.yo(-2054505490));
            MenuButton.ContextMenu.Items.Add(item);
        }

        /// <summary>
        /// Lets the user pick a file to load, using the same start folder, extension and filter per
        /// tab as the save entry.
        /// </summary>
        private void OnOpenFileClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = string.Empty;
            dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + StringLookup.yo(-2054505538);
            if (FirstTab.IsSelected)
            {
                dialog.DefaultExt = StringLookup.yo(-2054505555);
                dialog.Filter = Translator.getString(StringLookup.yo(-2054505571)) + StringLookup.yo(-2054505617);
            }
            else if (SecondTab.IsSelected)
            {
                dialog.DefaultExt = StringLookup.yo(-2054505651);
                dialog.Filter = Translator.getString(StringLookup.yo(-2054505667)) + StringLookup.yo(-2054505714);
            }
            else if (ContractTab.IsSelected)
            {
                dialog.DefaultExt = StringLookup.yo(-2054505748);
                dialog.Filter = Translator.getString(StringLookup.yo(-2054505764)) + StringLookup.yo(-2054505812);
            }

            // Only a confirmed choice loads anything; the chosen path goes to LoadLineup whichever
            // tab is selected.
            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                LoadLineup(dialog.FileName);
            }
        }

        /// <summary>
        /// Show opens the window without blocking and returns at once, so UpdateCurrencyLabels runs
        /// after the window is already visible.
        /// </summary>
        internal void ShowWindow()
        {
            Show();
            UpdateCurrencyLabels();
        }
    }
}
