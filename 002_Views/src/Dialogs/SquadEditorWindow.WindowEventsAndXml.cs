/*
 * Saves the settings of a dialog's search tabs to an XML file and loads them back. Each save
 * method walks its own panels and calls WriteControlTree on every GroupBox's content; that call
 * appends one element per named TextBox, numeric control, CheckBox, ComboBox or positions control
 * into a group element, and finished groups go under a section element inside a shared root.
 * Loading reads any such file, and ApplyXmlNode recursively matches each element name to a control
 * in the window and writes the attribute values back. BuildContextMenu ties these together: its
 * open and save items pick the file filter, and on save the writer, from whichever tab is
 * selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using FMRTE_GUI;
using System.ComponentModel;
using System.Xml;
using System.Windows.Media;
using Newtonsoft.Json.Linq;


namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window, System.Windows.Markup.IComponentConnector
    {
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs as the window begins to close. It cancels the close only while allowClose is not
        /// set; otherwise the window closes normally.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // flag is the negation of allowClose, so the flag branch below is the allowClose ==
            // false case.
            bool flag = !this.allowClose;
            if (flag)
            {
                // Setting Cancel keeps the window open, and the three tabs are collapsed so their
                // content disappears from view straight away.
                e.Cancel = true;
                this.CheckBoxTab.Visibility = Visibility.Collapsed;
                this.ClubTab.Visibility = Visibility.Collapsed;
                this.PlayerTab.Visibility = Visibility.Collapsed;
                // hdz is queued at Background priority rather than called here, so it runs only
                // after the dispatcher has dealt with higher-priority work already pending,
                // including the layout and render passes that apply the collapsed tabs. Null is
                // passed as its argument.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(hdz), null);
            }
        }

        /// <summary>
        /// Builds the file for PlayerTab: root element, one section element, then four group
        /// elements in a fixed order (Grid02, Canvas01, the combined Grid10, Grid11 and BottomGrid,
        /// then CheckBoxList). The document is written to disk only at the very end, so an
        /// exception in any step leaves no file behind.
        /// </summary>
        private void SavePlayersXml(string path)
        {
            GroupBox groupBox = null;
            bool flag6;
            XmlDocument xmlDocument = new XmlDocument();
            // The root is created with an empty prefix and empty namespace URI, so it carries no
            // namespace. SaveTeamsXml and SaveFormationsXml use the same root name, and LoadXml
            // never checks it.
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringTable.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            // The section element sits under the root. Its name comes from a table entry that
            // differs from the section names used by the other two save methods.
            XmlElement xmlElement = xmlDocument.CreateElement(StringTable.yo(-2054506192));
            // The first group's element name is shared with the first group written by
            // SaveTeamsXml and SaveFormationsXml.
            XmlElement xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442936));
            XmlElement xmlElement3;
            {
                // Every child of Grid02 must be a GroupBox; any other element type throws
                // InvalidCastException here and aborts the whole save.
                IEnumerator enumerator = this.Grid02.Children.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    // WriteControlTree appends into xmlElement2 and never reassigns either ref
                    // argument, so every control found in this GroupBox lands in the current
                    // group.
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            // The group is attached before xmlElement2 is pointed at a new element on the next
            // line, otherwise the finished group would be lost.
            xmlElement.AppendChild(xmlElement2);
            // The second group gathers the GroupBoxes on Canvas01, under the same
            // one-GroupBox-per-child rule.
            xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442574));
            {
                IEnumerator enumerator = this.Canvas01.Children.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            xmlElement.AppendChild(xmlElement2);
            // The third group is one element fed by three panels in turn (Grid10, Grid11,
            // BottomGrid), so their controls end up as siblings in document order.
            xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442058));
            {
                IEnumerator enumerator = this.Grid10.Children.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            {
                IEnumerator enumerator = this.Grid11.Children.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            {
                IEnumerator enumerator = this.BottomGrid.Children.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            // Attached only after all three panels have been written into it.
            xmlElement.AppendChild(xmlElement2);
            // The fourth group reads CheckBoxList.Items directly instead of walking a visual tree,
            // so it records every item in the list.
            xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442089));
            {
                IEnumerator enumerator = this.CheckBoxList.Items.GetEnumerator();
                while (flag6 = enumerator.MoveNext())
                {
                    // Every item of CheckBoxList must be a CheckBox or the cast throws.
                    CheckBox checkBox = (CheckBox)enumerator.Current;
                    // The element is named after the CheckBox's Name, which must be a valid XML
                    // element name or CreateElement throws. ApplyXmlNode later finds the item
                    // again by that name.
                    xmlElement3 = xmlDocument.CreateElement(checkBox.Name);
                    bool flag7;
                    // IsChecked is a nullable bool. The check separates the checked and unchecked
                    // states from the indeterminate null state, since Value would throw on null.
                    if (checkBox.IsChecked != null)
                    {
                        flag7 = true;
                    }
                    else
                    {
                        flag7 = false;
                    }
                    // flag6 is reused here as the tri-state test. The while condition assigns it
                    // again before the next test, so the reuse does not end the loop early.
                    flag6 = flag7;
                    if (flag6)
                    {
                        // bool.ToString writes "True" or "False" into the same attribute name that
                        // WriteControlTree uses for check boxes and numeric controls.
                        xmlElement3.SetAttribute(StringTable.yo(-2054426482), checkBox.IsChecked.Value.ToString());
                    }
                    else
                    {
                        // The indeterminate state is stored as an empty attribute value, which the
                        // load side does not match as either checked or unchecked.
                        xmlElement3.SetAttribute(StringTable.yo(-2054426482), string.Empty);
                    }
                    xmlElement2.AppendChild(xmlElement3);
                }
            }
            xmlElement.AppendChild(xmlElement2);
            documentElement.AppendChild(xmlElement);
            // XmlDocument.Save creates the file or overwrites an existing one at path.
            xmlDocument.Save(path);
        }

        /// <summary>
        /// Builds the file for CheckBoxTab: the shared root, a section element of its own, and two
        /// groups. The first is filled from Grid14; the second is filled from Grid16 and then
        /// Grid17.
        /// </summary>
        private void SaveTeamsXml(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringTable.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            // This section name is specific to this writer.
            XmlElement xmlElement = xmlDocument.CreateElement(StringTable.yo(-2054430020));
            // Reuses the first-group element name from SavePlayersXml, so that name repeats across
            // files under different sections.
            XmlElement xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442936));
            GroupBox groupBox;
            {
                // Grid14's children must all be GroupBoxes, as in the other save methods.
                IEnumerator enumerator = this.Grid14.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            xmlElement.AppendChild(xmlElement2);
            // The second group reuses the third-group name from SavePlayersXml. Grid16 and Grid17
            // are both written into it.
            xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442058));
            {
                IEnumerator enumerator = this.Grid16.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            {
                IEnumerator enumerator = this.Grid17.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            {
                IEnumerator enumerator = this.Grid17.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            // The second group is attached only after every loop feeding it has finished.
            xmlElement.AppendChild(xmlElement2);
            documentElement.AppendChild(xmlElement);
            // Written in one go at the end. Any exception thrown earlier means no file is created.
            xmlDocument.Save(path);
        }

        /// <summary>
        /// Builds the file for ClubTab: the shared root, a section element of its own, and a single
        /// group filled from FormationsGrid's GroupBoxes.
        /// </summary>
        private void SaveFormationsXml(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringTable.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            XmlElement xmlElement = xmlDocument.CreateElement(StringTable.yo(-2054429813));
            XmlElement xmlElement2 = xmlDocument.CreateElement(StringTable.yo(-2054442936));
            GroupBox groupBox;
            {
                // FormationsGrid's children must all be GroupBoxes or the cast throws.
                IEnumerator enumerator = this.FormationsGrid.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    groupBox = (GroupBox)enumerator.Current;
                    SquadEditorWindow.WriteControlTree(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref xmlElement2);
                }
            }
            xmlElement.AppendChild(xmlElement2);
            documentElement.AppendChild(xmlElement);
            xmlDocument.Save(path);
        }

        /// <summary>
        /// Loads any file written by the three save methods and applies it to the window, whichever
        /// tab is selected. Only elements whose names match a control are used; everything else is
        /// skipped.
        /// </summary>
        private void LoadXml(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, XmlDocument does not fetch any external DTD or entity that the
            // file refers to while loading.
            xmlDocument.XmlResolver = null;
            // A missing or malformed file throws here, before any control has been changed.
            xmlDocument.Load(path);
            XmlElement documentElement = xmlDocument.DocumentElement;
            XmlNode xmlNode;
            {
                // Starts at the root's children, so the root element's own attributes are never
                // applied. Each child is handled recursively by ApplyXmlNode.
                IEnumerator enumerator = documentElement.ChildNodes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    xmlNode = (XmlNode)enumerator.Current;
                    this.ApplyXmlNode(xmlNode);
                }
            }
            // reloadImages is called once, after every node has been applied, so it sees the final
            // values rather than a half-loaded state.
            this.PlayerPositions.reloadImages();
        }

        /// <summary>
        /// Applies one XML node, then recurses into its children. For each attribute it finds the
        /// control named by the element, then converts the value according to the control's type.
        /// Section and group elements normally match no control and carry no attributes, so they
        /// only pass the recursion down to the leaf elements.
        /// </summary>
        private void ApplyXmlNode(XmlNode node)
        {
            XmlAttribute xmlAttribute;
            object obj;
            CheckBox checkBox;
            // Non-element nodes such as text and comments have a null Attributes collection and
            // skip straight to the child recursion below.
            bool flag7 = node.Attributes != null;
            bool flag;
            if (flag7)
            {
                {
                    IEnumerator enumerator = node.Attributes.GetEnumerator();
                    // Each attribute triggers a fresh lookup of the same control. For the simple
                    // control types every attribute value is applied in turn, so with several
                    // attributes the last one wins.
                    while (flag = enumerator.MoveNext())
                    {
                        xmlAttribute = (XmlAttribute)enumerator.Current;
                        // FindName searches the window's name scope using the element name exactly
                        // as written in the file.
                        obj = this.FindName(node.Name);
                        bool flag8 = obj != null;
                        if (!flag8)
                        {
                            {
                                // When FindName finds nothing, CheckBoxList items are searched by
                                // Name instead. The loop does not stop at a hit, so if two items
                                // match, the last one is used.
                                IEnumerator enumerator2 = this.CheckBoxList.Items.GetEnumerator();
                                while (flag = enumerator2.MoveNext())
                                {
                                    checkBox = (CheckBox)enumerator2.Current;
                                    // This fallback comparison ignores case. A file element named
                                    // in different case from the item still matches an item in
                                    // CheckBoxList.
                                    flag = checkBox.Name.Equals(node.Name, StringComparison.InvariantCultureIgnoreCase);
                                    if (flag)
                                    {
                                        obj = checkBox;
                                    }
                                }
                            }
                        }
                        // When neither lookup finds the control, the attribute is ignored silently
                        // and loading carries on.
                        flag = obj != null;
                        if (flag)
                        {
                            // A TextBox takes the raw attribute value as its Text, with no
                            // conversion.
                            flag = obj is TextBox;
                            if (flag)
                            {
                                ((TextBox)obj).Text = xmlAttribute.Value;
                            }
                            else
                            {
                                // A numeric control gets Value only when the text parses as an
                                // int, but Text is always set. For example, "12" sets Value to 12
                                // and Text to "12", while "abc" sets only Text.
                                flag = obj is FMRTE_GUI.CustomControls.userNumericText;
                                if (flag)
                                {
                                    int num;
                                    flag = int.TryParse(xmlAttribute.Value, out num);
                                    if (flag)
                                    {
                                        ((FMRTE_GUI.CustomControls.userNumericText)obj).Value = num;
                                    }
                                    ((FMRTE_GUI.CustomControls.userNumericText)obj).Text = xmlAttribute.Value;
                                }
                                else
                                {
                                    // A ComboBox takes the attribute as an index. A non-integer
                                    // value selects index 0. A value of -1, which is what a save
                                    // writes when nothing was selected, is passed through as -1.
                                    flag = obj is ComboBox;
                                    if (flag)
                                    {
                                        int selectedIndex;
                                        flag = int.TryParse(xmlAttribute.Value, out selectedIndex);
                                        if (flag)
                                        {
                                            ((ComboBox)obj).SelectedIndex = selectedIndex;
                                        }
                                        else
                                        {
                                            ((ComboBox)obj).SelectedIndex = 0;
                                        }
                                    }
                                    else
                                    {
                                        // A CheckBox is set from two table strings compared
                                        // without regard to case: the first sets it checked, the
                                        // second unchecked, and any other value sets IsChecked to
                                        // null, the indeterminate state.
                                        flag = obj is CheckBox;
                                        if (flag)
                                        {
                                            flag = xmlAttribute.Value.Equals(StringTable.yo(-2054506247), StringComparison.InvariantCultureIgnoreCase);
                                            if (flag)
                                            {
                                                ((CheckBox)obj).IsChecked = true;
                                            }
                                            else
                                            {
                                                flag = xmlAttribute.Value.Equals(StringTable.yo(-2054506260), StringComparison.InvariantCultureIgnoreCase);
                                                if (flag)
                                                {
                                                    ((CheckBox)obj).IsChecked = false;
                                                }
                                                else
                                                {
                                                    ((CheckBox)obj).IsChecked = default(bool?);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For the positions control the attribute name
                                            // matters: each of fifteen names maps to one pos
                                            // field. The names match the ones WriteControlTree
                                            // writes, so a saved file round-trips field by field.
                                            flag = obj is FMRTE_GUI.UserControls.userPlayerPositions;
                                            if (flag)
                                            {
                                                FMRTE_GUI.UserControls.userPlayerPositions obj2 = (FMRTE_GUI.UserControls.userPlayerPositions)obj;
                                                // For example, an attribute named by the table entry
                                                // for posGK with value "5" sets posGK to 5.
                                                // Attributes with unknown names fall through every
                                                // branch and change nothing.
                                                flag = xmlAttribute.Name.Equals(StringTable.yo(-2054445001), StringComparison.InvariantCultureIgnoreCase);
                                                if (flag)
                                                {
                                                    sbyte value;
                                                    // sbyte.TryParse accepts only -128 to 127, so "300"
                                                    // or "x" leaves posGK unchanged instead of throwing.
                                                    // The same holds for every position below.
                                                    flag = sbyte.TryParse(xmlAttribute.Value, out value);
                                                    if (flag)
                                                    {
                                                        obj2.posGK = value;
                                                    }
                                                }
                                                else
                                                {
                                                    flag = xmlAttribute.Name.Equals(StringTable.yo(-2054501246), StringComparison.InvariantCultureIgnoreCase);
                                                    if (flag)
                                                    {
                                                        sbyte value2;
                                                        flag = sbyte.TryParse(xmlAttribute.Value, out value2);
                                                        if (flag)
                                                        {
                                                            obj2.posSW = value2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506288), StringComparison.InvariantCultureIgnoreCase);
                                                        if (flag)
                                                        {
                                                            sbyte value3;
                                                            flag = sbyte.TryParse(xmlAttribute.Value, out value3);
                                                            if (flag)
                                                            {
                                                                obj2.posDC = value3;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506279), StringComparison.InvariantCultureIgnoreCase);
                                                            if (flag)
                                                            {
                                                                sbyte value4;
                                                                flag = sbyte.TryParse(xmlAttribute.Value, out value4);
                                                                if (flag)
                                                                {
                                                                    obj2.posDL = value4;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506302), StringComparison.InvariantCultureIgnoreCase);
                                                                if (flag)
                                                                {
                                                                    sbyte value5;
                                                                    flag = sbyte.TryParse(xmlAttribute.Value, out value5);
                                                                    if (flag)
                                                                    {
                                                                        obj2.posDR = value5;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506293), StringComparison.InvariantCultureIgnoreCase);
                                                                    if (flag)
                                                                    {
                                                                        sbyte value6;
                                                                        flag = sbyte.TryParse(xmlAttribute.Value, out value6);
                                                                        if (flag)
                                                                        {
                                                                            obj2.posDMC = value6;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506307), StringComparison.InvariantCultureIgnoreCase);
                                                                        if (flag)
                                                                        {
                                                                            sbyte value7;
                                                                            flag = sbyte.TryParse(xmlAttribute.Value, out value7);
                                                                            if (flag)
                                                                            {
                                                                                obj2.posWBL = value7;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506329), StringComparison.InvariantCultureIgnoreCase);
                                                                            if (flag)
                                                                            {
                                                                                sbyte value8;
                                                                                flag = sbyte.TryParse(xmlAttribute.Value, out value8);
                                                                                if (flag)
                                                                                {
                                                                                    obj2.posWBR = value8;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506327), StringComparison.InvariantCultureIgnoreCase);
                                                                                if (flag)
                                                                                {
                                                                                    sbyte value9;
                                                                                    flag = sbyte.TryParse(xmlAttribute.Value, out value9);
                                                                                    if (flag)
                                                                                    {
                                                                                        obj2.posMC = value9;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506350), StringComparison.InvariantCultureIgnoreCase);
                                                                                    if (flag)
                                                                                    {
                                                                                        sbyte value10;
                                                                                        flag = sbyte.TryParse(xmlAttribute.Value, out value10);
                                                                                        if (flag)
                                                                                        {
                                                                                            obj2.posMR = value10;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506341), StringComparison.InvariantCultureIgnoreCase);
                                                                                        if (flag)
                                                                                        {
                                                                                            sbyte value11;
                                                                                            flag = sbyte.TryParse(xmlAttribute.Value, out value11);
                                                                                            if (flag)
                                                                                            {
                                                                                                obj2.posML = value11;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506356), StringComparison.InvariantCultureIgnoreCase);
                                                                                            if (flag)
                                                                                            {
                                                                                                sbyte value12;
                                                                                                flag = sbyte.TryParse(xmlAttribute.Value, out value12);
                                                                                                if (flag)
                                                                                                {
                                                                                                    obj2.posAM = value12;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506378), StringComparison.InvariantCultureIgnoreCase);
                                                                                                if (flag)
                                                                                                {
                                                                                                    sbyte value13;
                                                                                                    flag = sbyte.TryParse(xmlAttribute.Value, out value13);
                                                                                                    if (flag)
                                                                                                    {
                                                                                                        obj2.posAMR = value13;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506376), StringComparison.InvariantCultureIgnoreCase);
                                                                                                    if (flag)
                                                                                                    {
                                                                                                        sbyte value14;
                                                                                                        flag = sbyte.TryParse(xmlAttribute.Value, out value14);
                                                                                                        if (flag)
                                                                                                        {
                                                                                                            obj2.posAML = value14;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        flag = xmlAttribute.Name.Equals(StringTable.yo(-2054506398), StringComparison.InvariantCultureIgnoreCase);
                                                                                                        if (flag)
                                                                                                        {
                                                                                                            sbyte value15;
                                                                                                            flag = sbyte.TryParse(xmlAttribute.Value, out value15);
                                                                                                            if (flag)
                                                                                                            {
                                                                                                                obj2.posFC = value15;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The recursion into child nodes runs whether or not this node matched a control, so
            // controls nested at any depth in the file are reached.
            flag = !node.HasChildNodes;
            if (!flag)
            {
                {
                    IEnumerator enumerator = node.ChildNodes.GetEnumerator();
                    while (flag = enumerator.MoveNext())
                    {
                        XmlNode xmlNode = (XmlNode)enumerator.Current;
                        // The recursion is depth-first in document order, so controls are set in
                        // the same order they were written.
                        this.ApplyXmlNode(xmlNode);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the visual tree under control and appends one element to element for each matched
        /// control: TextBox, the numeric control, CheckBox, ComboBox or the positions control. Each
        /// element is named after the control's Name, which must be a valid XML name or
        /// CreateElement throws. Because it walks the visual tree, only controls present in that
        /// tree when the save runs are recorded.
        /// </summary>
        public static void WriteControlTree(int depth, DependencyObject control, ref XmlDocument document, ref XmlElement element)
        {
            int num = 0;
            // Children are visited before the control itself, so descendants' elements come before
            // their ancestor's element in the group. GetChildrenCount is re-read on each pass of
            // the loop.
            while (num < VisualTreeHelper.GetChildrenCount(control))
            {
                SquadEditorWindow.WriteControlTree(depth + 1, VisualTreeHelper.GetChild(control, num), ref document, ref element);
                num++;
            }
            // The TextBox branch is tested first, ahead of the other control types.
            bool flag = control is TextBox;
            bool flag2;
            if (flag)
            {
                TextBox textBox = (TextBox)control;
                // Detects a TextBox placed in a Grid directly inside a numeric control. Such a box
                // is treated through its owner's Name and Value instead of as a standalone text
                // box.
                flag2 = textBox.Parent is Grid && ((Grid)textBox.Parent).Parent is FMRTE_GUI.CustomControls.userNumericText;
                XmlElement xmlElement;
                if (flag2)
                {
                    FMRTE_GUI.CustomControls.userNumericText userNumericText = (FMRTE_GUI.CustomControls.userNumericText)((Grid)textBox.Parent).Parent;
                    xmlElement = document.CreateElement(userNumericText.Name);
                    xmlElement.SetAttribute(StringTable.yo(-2054426482), userNumericText.Value.ToString());
                }
                else
                {
                    // Any other TextBox is written under its own Name with its Text, using a
                    // different attribute name from the numeric and check box elements.
                    xmlElement = document.CreateElement(textBox.Name);
                    xmlElement.SetAttribute(StringTable.yo(-2054506389), textBox.Text);
                    element.AppendChild(xmlElement);
                }
            }
            else
            {
                // A numeric control writes its int Value as text. ApplyXmlNode parses it back and
                // also copies it into Text.
                flag = control is FMRTE_GUI.CustomControls.userNumericText;
                if (flag)
                {
                    FMRTE_GUI.CustomControls.userNumericText userNumericText2 = (FMRTE_GUI.CustomControls.userNumericText)control;
                    XmlElement xmlElement = document.CreateElement(userNumericText2.Name);
                    xmlElement.SetAttribute(StringTable.yo(-2054426482), userNumericText2.Value.ToString());
                    element.AppendChild(xmlElement);
                }
                else
                {
                    // A CheckBox writes "True", "False" or an empty value for null, the same
                    // encoding SavePlayersXml uses for CheckBoxList items.
                    flag2 = control is CheckBox;
                    if (flag2)
                    {
                        CheckBox checkBox = (CheckBox)control;
                        XmlElement xmlElement = document.CreateElement(checkBox.Name);
                        xmlElement.SetAttribute(StringTable.yo(-2054426482), checkBox.IsChecked.HasValue ? checkBox.IsChecked.Value.ToString() : string.Empty);
                        element.AppendChild(xmlElement);
                    }
                    else
                    {
                        // A ComboBox writes SelectedIndex as text, which is -1 when nothing is
                        // selected. Loading parses it straight back into SelectedIndex.
                        flag2 = control is ComboBox;
                        if (flag2)
                        {
                            ComboBox comboBox = (ComboBox)control;
                            XmlElement xmlElement = document.CreateElement(comboBox.Name);
                            xmlElement.SetAttribute(StringTable.yo(-2054506402), comboBox.SelectedIndex.ToString());
                            element.AppendChild(xmlElement);
                        }
                        else
                        {
                            // The positions control writes all fifteen sbyte pos fields as
                            // attributes of one element, each under the name ApplyXmlNode checks
                            // for that field.
                            flag2 = control is FMRTE_GUI.UserControls.userPlayerPositions;
                            if (flag2)
                            {
                                FMRTE_GUI.UserControls.userPlayerPositions userPlayerPositions = (FMRTE_GUI.UserControls.userPlayerPositions)control;
                                XmlElement xmlElement = document.CreateElement(userPlayerPositions.Name);
                                xmlElement.SetAttribute(StringTable.yo(-2054445001), userPlayerPositions.posGK.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054501246), userPlayerPositions.posSW.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506288), userPlayerPositions.posDC.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506279), userPlayerPositions.posDL.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506302), userPlayerPositions.posDR.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506293), userPlayerPositions.posDMC.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506307), userPlayerPositions.posWBL.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506329), userPlayerPositions.posWBR.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506327), userPlayerPositions.posMC.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506341), userPlayerPositions.posML.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506350), userPlayerPositions.posMR.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506356), userPlayerPositions.posAM.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506376), userPlayerPositions.posAML.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506378), userPlayerPositions.posAMR.ToString());
                                xmlElement.SetAttribute(StringTable.yo(-2054506398), userPlayerPositions.posFC.ToString());
                                // Appended only after all fifteen attributes are set.
                                element.AppendChild(xmlElement);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Button10's context menu with four entries: an item wired to OnLoadImagesClick,
        /// a separator, an open-settings item and a save-settings item. Both file items decide
        /// their behaviour from the selected tab at click time, not when the menu is built.
        /// </summary>
        public void BuildContextMenu()
        {
            // The old menu is dropped and a new one created, so calling this again replaces the
            // items instead of adding a second set.
            this.Button10.ContextMenu = null;
            this.Button10.ContextMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();
            menuItem = new MenuItem();
            // The first item is wired with AddHandler on MenuItem.ClickEvent. Its header text is
            // the getString result for a table key.
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(this.OnLoadImagesClick));
            menuItem.Header = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054506419));
            this.Button10.ContextMenu.Items.Add(menuItem);
            // The separator divides the first item from the two file items that follow.
            this.Button10.ContextMenu.Items.Add(new Separator());
            menuItem = new MenuItem();
            // Open handler: sets up an OpenFileDialog for the selected tab and passes the chosen
            // file to LoadXml.
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.FileName = string.Empty;
                // The dialog opens in a folder below the application's base directory, named by a
                // table entry.
                openFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + StringTable.yo(-2054505538);
                // PlayerTab, CheckBoxTab and ClubTab are checked in that order. With none
                // selected, no extension or filter is set and the dialog shows with its defaults.
                bool flag = this.PlayerTab.IsSelected;
                bool? flag2;
                if (flag)
                {
                    openFileDialog.DefaultExt = StringTable.yo(-2054508397);
                    // Filter must follow the dialog's "description|pattern" form. The getString
                    // text joined with the table suffix has to make that shape, or setting Filter
                    // throws ArgumentException.
                    openFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505571)) + StringTable.yo(-2054508414);
                }
                else
                {
                    flag = this.CheckBoxTab.IsSelected;
                    if (flag)
                    {
                        openFileDialog.DefaultExt = StringTable.yo(-2054508442);
                        openFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505667)) + StringTable.yo(-2054508459);
                    }
                    else
                    {
                        flag = this.ClubTab.IsSelected;
                        if (flag)
                        {
                            openFileDialog.DefaultExt = StringTable.yo(-2054508471);
                            openFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505764)) + StringTable.yo(-2054508488);
                        }
                    }
                }
                // ShowDialog blocks until the user closes the dialog. It returns a nullable bool.
                flag2 = openFileDialog.ShowDialog();
                bool? flag3 = flag2;
                // The negated test is true unless the result is exactly true, so cancelling or
                // closing the dialog loads nothing.
                flag = !(flag3.GetValueOrDefault() && flag3 != null);
                if (!flag)
                {
                    // LoadXml is not limited to the selected tab's controls. Whichever names
                    // appear in the file are applied.
                    this.LoadXml(openFileDialog.FileName);
                }
            }));
            // The open item's header is the getString result for another table key.
            menuItem.Header = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054506466));
            this.Button10.ContextMenu.Items.Add(menuItem);
            menuItem = new MenuItem();
            // Save handler: sets up the save dialog the same way as the open handler, then calls
            // the writer that matches the selected tab.
            menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.FileName = string.Empty;
                // Uses the same starting folder as the open dialog, so saved files appear where
                // the open dialog first looks.
                saveFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + StringTable.yo(-2054505538);
                bool flag = this.PlayerTab.IsSelected;
                bool? flag2;
                if (flag)
                {
                    saveFileDialog.DefaultExt = StringTable.yo(-2054508397);
                    saveFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505571)) + StringTable.yo(-2054508414);
                }
                else
                {
                    flag = this.CheckBoxTab.IsSelected;
                    if (flag)
                    {
                        saveFileDialog.DefaultExt = StringTable.yo(-2054508442);
                        saveFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505667)) + StringTable.yo(-2054508459);
                    }
                    else
                    {
                        flag = this.ClubTab.IsSelected;
                        if (flag)
                        {
                            saveFileDialog.DefaultExt = StringTable.yo(-2054508471);
                            saveFileDialog.Filter = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505764)) + StringTable.yo(-2054508488);
                        }
                    }
                }
                flag2 = saveFileDialog.ShowDialog();
                bool? flag3 = flag2;
                // As with opening, anything other than an exact true result means nothing is
                // written.
                bool flag4 = !(flag3.GetValueOrDefault() && flag3 != null);
                if (!flag4)
                {
                    // The selected tab is checked again after the dialog closes and picks the
                    // writer: PlayerTab uses SavePlayersXml, CheckBoxTab uses SaveTeamsXml, and
                    // ClubTab uses SaveFormationsXml. If none is selected, the chosen file name is
                    // ignored.
                    flag4 = this.PlayerTab.IsSelected;
                    if (flag4)
                    {
                        this.SavePlayersXml(saveFileDialog.FileName);
                    }
                    else
                    {
                        flag4 = this.CheckBoxTab.IsSelected;
                        if (flag4)
                        {
                            this.SaveTeamsXml(saveFileDialog.FileName);
                        }
                        else
                        {
                            flag4 = this.ClubTab.IsSelected;
                            if (flag4)
                            {
                                this.SaveFormationsXml(saveFileDialog.FileName);
                            }
                        }
                    }
                }
            }));
            // The save item's header is the getString result for a third table key, and it is
            // added last, below the open item.
            menuItem.Header = FMRTE_GUI.dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd.getString(StringTable.yo(-2054505490));
            this.Button10.ContextMenu.Items.Add(menuItem);
        }
    }
}
