/*
 * Copies the state of the filter controls into XML files and later pushes saved values back into
 * the same controls. Saving walks each GroupBox's content with WriteControlNode, which searches
 * the visual tree and writes one element per text box, spinner, check box, combo box or
 * position-ratings control, naming the element after the control; section and subsection elements
 * only group them. Loading runs the other way: LoadPositionsXml hands each top-level node to
 * ApplyXmlNode, which finds the control by the element's name and converts the attribute text back
 * into its value. The two range helpers test ratings against inclusive bounds, and OnClosing turns
 * a close into a hide when hideOnClose is set.
 */
namespace Dialogs
{
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.Scouting;
    using FMRTE_GUI.UserControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Xml;

    internal sealed partial class frmDataExportSettings_Transferencias : Window, IComponentConnector
    {
        /// <summary>
        /// Both bounds are inclusive: with min 60 and max 80, a rating of 60 or 80 passes and 81
        /// fails. isCurrentRating picks ActualRating when true and PotentialRating when false, and
        /// the other value is never read. If min is greater than max, no rating can pass and the
        /// result is false.
        /// </summary>
        private bool IsPositionalRatingInRange(PlayerPositionalRating rating, int minRating, int maxRating, bool isCurrentRating)
        {
            if (isCurrentRating)
            {
                if ((rating.ActualRating <= maxRating) && (rating.ActualRating >= minRating))
                {
                    return true;
                }
            }
            else if ((rating.PotentialRating <= maxRating) && (rating.PotentialRating >= minRating))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same inclusive test as IsPositionalRatingInRange, applied to a PlayerRating. For
        /// example, PotentialRating 150 with bounds 140 to 160 and isCurrentRating false returns
        /// true whatever ActualRating holds.
        /// </summary>
        private bool IsRatingInRange(PlayerRating player, int minRating, int maxRating, bool isCurrentRating)
        {
            if (isCurrentRating)
            {
                if ((player.ActualRating <= maxRating) && (player.ActualRating >= minRating))
                {
                    return true;
                }
            }
            else if ((player.PotentialRating <= maxRating) && (player.PotentialRating >= minRating))
            {
                return true;
            }
            return false;
        }

        private void ApplyFilter(ref sbyte value, ref List<Player> players)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// When hideOnClose is false the handler does nothing and the window closes normally.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.hideOnClose)
            {
                // Cancelling keeps the window object and its control values alive, so it can be
                // shown again with the same filter settings.
                e.Cancel = true;
                // These three tabs stay collapsed when the window is shown again unless other code
                // makes them visible.
                this.ClubsTab.Visibility = Visibility.Collapsed;
                this.ForwardTab.Visibility = Visibility.Collapsed;
                this.AttackTab.Visibility = Visibility.Collapsed;
                // Hide is queued at Background priority instead of being called here, because WPF
                // does not allow changing a window's visibility while its Closing event is
                // running; the queued call runs after this handler has returned.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (System.Windows.Threading.DispatcherOperationCallback)delegate (object param0) {
                    this.Hide();
                    return null;
                }, null);
            }
        }

        /// <summary>
        /// Builds a root, one section element and four subsections, then saves. The first three
        /// subsections come from tree walks over GroupBox panels; the fourth is written straight
        /// from the items of CheckBoxList rather than through WriteControlNode. The whole document
        /// is built in memory first, so if a walk throws, no file is written; Save replaces any
        /// file already at the path.
        /// </summary>
        private void SaveTacticsXml(string FileToWrite)
        {
            XmlDocument document = new XmlDocument();
            // The root is created with an empty prefix and empty namespace, so it carries no
            // namespace declaration.
            document.AppendChild(document.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));
            XmlElement documentElement = document.DocumentElement;
            XmlElement newChild = document.CreateElement(ResourceStrings.dod(251916767));
            XmlElement xmlElement = document.CreateElement(ResourceStrings.dod(251863811));
            // Every child of these panels must be a GroupBox, since the foreach cast throws
            // InvalidCastException otherwise; each box's Content is where the visual-tree walk
            // starts.
            foreach (GroupBox box in this.AttackGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            // The previous subsection is already attached to newChild, so pointing xmlElement at a
            // fresh element does not lose it.
            xmlElement = document.CreateElement(ResourceStrings.dod(251866517));
            foreach (GroupBox box in this.Canvas1.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            // Three panels feed this one subsection, so their controls end up as sibling elements;
            // the loader doesn't mind, because it matches by element name alone.
            xmlElement = document.CreateElement(ResourceStrings.dod(251863945));
            foreach (GroupBox box in this.DefenceGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            foreach (GroupBox box in this.Grid11.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            foreach (GroupBox box in this.ForwardGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            xmlElement = document.CreateElement(ResourceStrings.dod(251863658));
            // Each check box becomes an element named after it. A bool concatenated with "" gives
            // "True" or "False", and an indeterminate box (IsChecked null) is saved with an empty
            // attribute value.
            foreach (CheckBox box2 in CheckBoxList.Items)
            {
                XmlElement element4 = document.CreateElement(box2.Name);
                if (box2.IsChecked.HasValue)
                {
                    element4.SetAttribute(ResourceStrings.dod(251885261), box2.IsChecked.Value + "");
                }
                else
                {
                    element4.SetAttribute(ResourceStrings.dod(251885261), string.Empty);
                }
                xmlElement.AppendChild(element4);
            }
            newChild.AppendChild(xmlElement);
            documentElement.AppendChild(newChild);
            document.Save(FileToWrite);
        }

        /// <summary>
        /// Same layout as SaveTacticsXml, with its own section element and two subsections whose
        /// tag names are the same ones the tactics file uses for its first and third subsections.
        /// </summary>
        private void SaveMidfieldXml(string filePath)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));
            XmlElement documentElement = document.DocumentElement;
            XmlElement newChild = document.CreateElement(ResourceStrings.dod(251880568));
            // Controls under the inc panel form the first subsection.
            XmlElement xmlElement = document.CreateElement(ResourceStrings.dod(251863811));
            foreach (GroupBox box in this.inc.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            // This subsection collects the controls of the panels walked below and is attached to
            // the section once they are done.
            xmlElement = document.CreateElement(ResourceStrings.dod(251863945));
            foreach (GroupBox box in this.Grid16.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            foreach (GroupBox box in this.FullBackGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            foreach (GroupBox box in this.FullBackGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            documentElement.AppendChild(newChild);
            document.Save(filePath);
        }

        /// <summary>
        /// Smallest of the save formats: one section holding one subsection built from the
        /// goalkeeper panel.
        /// </summary>
        private void SaveGoalkeeperXml(string filePath)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));
            XmlElement documentElement = document.DocumentElement;
            XmlElement newChild = document.CreateElement(ResourceStrings.dod(251880751));
            XmlElement xmlElement = document.CreateElement(ResourceStrings.dod(251863811));
            foreach (GroupBox box in this.GoalkeeperGroups.Children)
            {
                WriteControlNode(0, (DependencyObject)box.Content, ref document, ref xmlElement);
            }
            newChild.AppendChild(xmlElement);
            documentElement.AppendChild(newChild);
            document.Save(filePath);
        }

        /// <summary>
        /// Loads any file made by the save methods, since section names are ignored and
        /// ApplyXmlNode recurses into every element. A missing file or malformed XML makes Load
        /// throw before any control is changed.
        /// </summary>
        private void LoadPositionsXml(string filePath)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities the file refers to.
            document.XmlResolver = null;
            document.Load(filePath);
            XmlElement documentElement = document.DocumentElement;
            foreach (XmlNode node in documentElement.ChildNodes)
            {
                ApplyXmlNode(node);
            }
            // Called once, after every node has been applied, so the positions control refreshes
            // its images from the final values.
            this.PlayerPositions.reloadImages();
        }

        /// <summary>
        /// Applies the node's own attributes first, then recurses into each child, depth-first in
        /// document order. Root-level sections and subsections normally match no control and carry
        /// no attributes, so they only pass the recursion down. The control is looked up again for
        /// every attribute, and each attribute is converted by the type of the control found.
        /// </summary>
        private void ApplyXmlNode(XmlNode node)
        {
            XmlAttribute attribute = null;
            object control = null;
            if (node.Attributes != null)
            {
                IEnumerator enumerator = node.Attributes.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        attribute = (XmlAttribute)enumerator.Current;
                        // FindName searches the window's name scope, so an element reaches a
                        // control only when its name matches the control's x:Name; renaming a
                        // control in XAML stops older files from restoring it.
                        control = this.FindName(node.Name);
                        if (control == null)
                        {
                            // Fallback for check boxes held in CheckBoxList, compared ignoring
                            // case; the loop never breaks, so if several names match, the last one
                            // in the list wins.
                            foreach (CheckBox box in CheckBoxList.Items)
                            {
                                if (box.Name.Equals(node.Name, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    control = box;
                                }
                            }
                        }
                        if (control != null)
                        {
                            // For text boxes, spinners, combo boxes and check boxes the
                            // attribute's name is not checked; whichever attribute is being read
                            // supplies the value.
                            if (control is TextBox)
                            {
                                ((TextBox)control).Text = attribute.Value;
                                continue;
                            }
                            if (control is NumericSpinner)
                            {
                                int num;
                                // Value changes only when the text parses as an int, e.g. "12"
                                // sets Value to 12; Text is assigned the raw string either way.
                                if (int.TryParse(attribute.Value, out num))
                                {
                                    ((NumericSpinner)control).Value = num;
                                }
                                ((NumericSpinner)control).Text = attribute.Value;
                                continue;
                            }
                            if (control is ComboBox)
                            {
                                int num2;
                                // A stored "-1", written when nothing was selected, parses and
                                // clears the selection again; non-numeric text falls back to index
                                // 0.
                                if (int.TryParse(attribute.Value, out num2))
                                {
                                    ((ComboBox)control).SelectedIndex = num2;
                                }
                                else
                                {
                                    ((ComboBox)control).SelectedIndex = 0;
                                }
                                continue;
                            }
                            if (control is CheckBox)
                            {
                                // Matching ignores case; a value equal to neither of the two
                                // strings leaves the box indeterminate with IsChecked null.
                                if (attribute.Value.Equals(ResourceStrings.dod(251793781), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ((CheckBox)control).IsChecked = true;
                                }
                                else if (attribute.Value.Equals(ResourceStrings.dod(251793728), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ((CheckBox)control).IsChecked = false;
                                }
                                else
                                {
                                    ((CheckBox)control).IsChecked = null;
                                }
                                continue;
                            }
                            // Here each attribute names one position, so the attribute-name ids
                            // must stay the same as those WriteControlNode writes; the order of
                            // the attributes in the file does not matter.
                            if (control is FMRTE_GUI.UserControls.userPlayerPositions)
                            {
                                FMRTE_GUI.UserControls.userPlayerPositions positions = (FMRTE_GUI.UserControls.userPlayerPositions)control;
                                if (attribute.Name.Equals(ResourceStrings.dod(251861260), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // sbyte covers -128 to 127; a value such as "200" or "x" fails
                                    // TryParse and leaves that position's current value unchanged
                                    // instead of writing zero.
                                    sbyte result = 0;
                                    if (sbyte.TryParse(attribute.Value, out result))
                                    {
                                        positions.posGK = result;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251801297), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num4 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num4))
                                    {
                                        positions.posSW = num4;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793740), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num6 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num6))
                                    {
                                        positions.posDC = num6;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793749), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num8 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num8))
                                    {
                                        positions.posDL = num8;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793758), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num10 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num10))
                                    {
                                        positions.posDR = num10;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793703), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num12 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num12))
                                    {
                                        positions.posDMC = num12;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793713), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num14 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num14))
                                    {
                                        positions.posWBL = num14;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793723), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num16 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num16))
                                    {
                                        positions.posWBR = num16;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793669), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num18 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num18))
                                    {
                                        positions.posMC = num18;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793678), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num20 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num20))
                                    {
                                        positions.posMR = num20;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793687), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num22 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num22))
                                    {
                                        positions.posML = num22;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793888), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num24 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num24))
                                    {
                                        positions.posAM = num24;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793898), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num26 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num26))
                                    {
                                        positions.posAMR = num26;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793908), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num28 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num28))
                                    {
                                        positions.posAML = num28;
                                    }
                                    continue;
                                }
                                if (attribute.Name.Equals(ResourceStrings.dod(251793918), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    sbyte num30 = 0;
                                    if (sbyte.TryParse(attribute.Value, out num30))
                                    {
                                        positions.posFC = num30;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed when it supports IDisposable, just as foreach
                    // would do, and the finally block also runs when a control setter throws
                    // partway through.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            if (node.HasChildNodes)
            {
                // Children are applied after the node's own attributes and in document order, so a
                // later element naming the same control overrides an earlier one.
                IEnumerator enumerator2 = node.ChildNodes.GetEnumerator();
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        XmlNode current = (XmlNode)enumerator2.Current;
                        this.ApplyXmlNode(current);
                    }
                }
                finally
                {
                    IDisposable disposable2 = enumerator2 as IDisposable;
                    if (disposable2 != null)
                    {
                        disposable2.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Walks the visual tree in post-order: every child of currentObj is visited first, then
        /// currentObj itself. Only the five control types below add elements; panels, borders and
        /// labels add nothing but are still searched. The walk also continues below a matched
        /// control, so controls inside it are written before it. Parts created by templates exist
        /// in the visual tree only after the content has been laid out, so an unloaded window
        /// yields fewer elements.
        /// </summary>
        public static void WriteControlNode(int level, DependencyObject currentObj, ref XmlDocument doc, ref XmlElement currentElem)
        {
            XmlElement newChild;
            int num = 0;
            while (num < VisualTreeHelper.GetChildrenCount(currentObj))
            {
                WriteControlNode(level + 1, VisualTreeHelper.GetChild(currentObj, num), ref doc, ref currentElem);
                num++;
            }
            // Element order in the file follows the depth-first visiting order, not the layout on
            // screen.
            if (currentObj is TextBox)
            {
                TextBox item = (TextBox)currentObj;

                // the text box inside a spinner is skipped; the spinner writes its own value
                if (!(item.Parent is Grid && ((Grid)item.Parent).Parent is NumericSpinner))
                {
                    newChild = doc.CreateElement(item.Name);
                    newChild.SetAttribute(ResourceStrings.dod(251793863), item.Text);
                    currentElem.AppendChild(newChild);
                }
            }
            else if (currentObj is NumericSpinner)
            {
                NumericSpinner spinner = (NumericSpinner)currentObj;
                newChild = doc.CreateElement(spinner.Name);
                // The spinner's Value is stored as text, which ApplyXmlNode parses back with
                // int.TryParse.
                newChild.SetAttribute(ResourceStrings.dod(251885261), spinner.Value + "");
                currentElem.AppendChild(newChild);
            }
            else if (currentObj is CheckBox)
            {
                CheckBox box = (CheckBox)currentObj;
                newChild = doc.CreateElement(box.Name);
                newChild.SetAttribute(ResourceStrings.dod(251885261), box.IsChecked.HasValue ? box.IsChecked.Value + "" : string.Empty);
                currentElem.AppendChild(newChild);
            }
            else if (currentObj is ComboBox)
            {
                ComboBox box2 = (ComboBox)currentObj;
                newChild = doc.CreateElement(box2.Name);
                // SelectedIndex is -1 when nothing is selected, and that -1 is saved and restored
                // unchanged.
                newChild.SetAttribute(ResourceStrings.dod(251793874), box2.SelectedIndex + "");
                currentElem.AppendChild(newChild);
            }
            else if (currentObj is FMRTE_GUI.UserControls.userPlayerPositions)
            {
                // All fifteen position values become attributes of one element. ML and MR are
                // written in a different order from the one they are checked in when loading,
                // which is harmless because the loader matches by attribute name.
                FMRTE_GUI.UserControls.userPlayerPositions positions = (FMRTE_GUI.UserControls.userPlayerPositions)currentObj;
                newChild = doc.CreateElement(positions.Name);
                newChild.SetAttribute(ResourceStrings.dod(251861260), positions.posGK + "");
                newChild.SetAttribute(ResourceStrings.dod(251801297), positions.posSW + "");
                newChild.SetAttribute(ResourceStrings.dod(251793740), positions.posDC + "");
                newChild.SetAttribute(ResourceStrings.dod(251793749), positions.posDL + "");
                newChild.SetAttribute(ResourceStrings.dod(251793758), positions.posDR + "");
                newChild.SetAttribute(ResourceStrings.dod(251793703), positions.posDMC + "");
                newChild.SetAttribute(ResourceStrings.dod(251793713), positions.posWBL + "");
                newChild.SetAttribute(ResourceStrings.dod(251793723), positions.posWBR + "");
                newChild.SetAttribute(ResourceStrings.dod(251793669), positions.posMC + "");
                newChild.SetAttribute(ResourceStrings.dod(251793687), positions.posML + "");
                newChild.SetAttribute(ResourceStrings.dod(251793678), positions.posMR + "");
                newChild.SetAttribute(ResourceStrings.dod(251793888), positions.posAM + "");
                newChild.SetAttribute(ResourceStrings.dod(251793908), positions.posAML + "");
                newChild.SetAttribute(ResourceStrings.dod(251793898), positions.posAMR + "");
                newChild.SetAttribute(ResourceStrings.dod(251793918), positions.posFC + "");
                currentElem.AppendChild(newChild);
            }
        }
    }
}
