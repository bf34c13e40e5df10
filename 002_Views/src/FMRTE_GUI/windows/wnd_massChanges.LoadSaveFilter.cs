/*
 * Saves and restores the mass-change window's filter controls as XML, matching each XML element to
 * a control by name. WriteToXML_Fields walks a visual tree and appends one element per recognised
 * control, holding either a single "value" attribute or fifteen position attributes.
 * loadXMLFileAux walks an XML tree the other way and pushes those attribute values back into the
 * control with the same name. The save button's context menu, built by loadContextMenu and opened
 * by btnSaveFilter_Click, offers clear, load and save. Clear re-applies a bundled default file,
 * while load and save go through file dialogs whose filter text follows the selected tab.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.IO;

using Microsoft.Win32;



using FMRTE_GUI.UserControls;
using FMRTE_GUI.CustomControls;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
        #region Load & Save Filter

        /// <summary>
        /// Reload Default Values from Lists
        /// </summary>
        private void loadDefaultXMLFile()
        {
            // Resetting works by re-applying a stored filter rather than clearing each control, so
            // any control that the default file does not name keeps its current value.
            XmlDocument xmlDom = new XmlDocument();
            // Relative URI resolved as an application resource, so the default file must be built
            // into the application rather than read from disk.
            Uri uri = new Uri(@"language/filters/players_default.xml", UriKind.Relative);
            // GetResourceStream returns null when no resource matches the URI, and reading Stream
            // would then throw, so the default file must exist.
            Stream stream = Application.GetResourceStream(uri).Stream;

            xmlDom.Load(stream);

            // Root
            XmlElement root = xmlDom.DocumentElement;

            // Load XML
            foreach (XmlNode node in root.ChildNodes)
            {
                // Each top-level element is handled recursively, so the file may nest control
                // elements under grouping elements at any depth.
                loadXMLFileAux(node);
            }

            stream.Close();
            uri = null;

            // Runs only after every element has been applied, so the position control's images are
            // refreshed once, from its final values.
            txtPositions.reloadImages();
        }

        /// <summary>
        /// Load XML Filter Auxiliar.
        /// </summary>
        /// <param name="elem">XML Element.</param>
        private void loadXMLFileAux(XmlNode elem)
        {
            // Text and whitespace nodes have null Attributes, so only elements reach the matching
            // logic; their children are still visited below.
            if (elem.Attributes != null)
            {
                // check manual fields
                foreach (XmlAttribute attr in elem.Attributes)
                {
                    // Lookup is repeated for every attribute, and every attribute goes to the same
                    // control. For single-value controls each attribute overwrites the last, so a
                    // file written by WriteToXML_Fields, with one "value" attribute, sets the
                    // control exactly once.
                    object ctrl = this.FindName(elem.Name);

                    // Controls the window cannot find by name are looked for among the items of
                    // listPPM, which only works because that list is searched directly rather than
                    // through the name scope.
                    if (ctrl == null)
                    {
                        // The foreach casts every item to CheckBox, so listPPM must hold only
                        // CheckBox items or the loop throws.
                        foreach (CheckBox chk in listPPM.Items)
                        {
                            // The match ignores case and the loop does not stop on a hit, so if
                            // two boxes share a name ignoring case, the last one is used.
                            if (chk.Name.Equals(elem.Name, StringComparison.InvariantCultureIgnoreCase))
                            {
                                ctrl = chk;
                            }
                        }
                    }

                    // Elements naming no known control are silently ignored, as are controls of a
                    // type none of the branches below handles.
                    if (ctrl != null)
                    {
                        if (ctrl is TextBox)
                        {
                            ((TextBox)ctrl).Text = attr.Value;
                        }

                        else if (ctrl is userNumericText)
                        {
                            // Both Value and Text are set: "12" sets Value to 12 and Text to "12",
                            // while "abc" leaves Value unchanged but still puts "abc" into Text.
                            int val;

                            if (int.TryParse(attr.Value, out val))
                            {
                                ((userNumericText)ctrl).Value = val;
                            }

                            ((userNumericText)ctrl).Text = attr.Value;
                        }

                        else if (ctrl is ComboBox)
                        {
                            // The file stores the selected index, not the item text, so a saved
                            // filter depends on the combo's items keeping the same order.
                            int val;

                            // A value that is not an integer, such as an empty string, resets the
                            // selection to the first item.
                            if (int.TryParse(attr.Value, out val))
                            {
                                ((ComboBox)ctrl).SelectedIndex = val;
                            }
                            else
                            {
                                ((ComboBox)ctrl).SelectedIndex = 0;
                            }
                        }

                        else if (ctrl is CheckBox)
                        {
                            // Any value other than true or false in either case leaves the box
                            // indeterminate. Saving writes the nullable's ToString, which gives
                            // "True", "False", or an empty value for an indeterminate box.
                            if (attr.Value.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)ctrl).IsChecked = true;
                            }
                            else if (attr.Value.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)ctrl).IsChecked = false;
                            }
                            else
                            {
                                ((CheckBox)ctrl).IsChecked = null;
                            }
                        }

                        else if (ctrl is userPlayerPositions)
                        {
                            // Each position is stored as its own attribute on one element, and the
                            // attribute name picks the property, with case ignored.
                            userPlayerPositions ctrlPos = (userPlayerPositions)ctrl;

                            if (attr.Name.Equals("posGK", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                // Parsing as sbyte accepts -128 to 127; "200" or "x" fails and
                                // leaves that position's current value in place.
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posGK = val;
                                }
                            }
                            else if (attr.Name.Equals("posSW", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posSW = val;
                                }
                            }
                            else if (attr.Name.Equals("posDC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posDC = val;
                                }
                            }
                            else if (attr.Name.Equals("posDL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posDL = val;
                                }
                            }
                            else if (attr.Name.Equals("posDR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posDR = val;
                                }
                            }
                            else if (attr.Name.Equals("posDMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posDMC = val;
                                }
                            }
                            else if (attr.Name.Equals("posWBL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posWBL = val;
                                }
                            }
                            else if (attr.Name.Equals("posWBR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posWBR = val;
                                }
                            }
                            else if (attr.Name.Equals("posMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posMC = val;
                                }
                            }
                            else if (attr.Name.Equals("posMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posMR = val;
                                }
                            }
                            else if (attr.Name.Equals("posML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posML = val;
                                }
                            }
                            else if (attr.Name.Equals("posAM", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posAM = val;
                                }
                            }
                            else if (attr.Name.Equals("posAMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posAMR = val;
                                }
                            }
                            else if (attr.Name.Equals("posAML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posAML = val;
                                }
                            }
                            else if (attr.Name.Equals("posFC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (sbyte.TryParse(attr.Value, out val))
                                {
                                    ((userPlayerPositions)ctrl).posFC = val;
                                }
                            }
                        }
                    }
                }
            }

            // child nodes
            if (elem.HasChildNodes)
            {
                // Recursion continues under every node, including ones that matched a control, so
                // control elements nested inside another element are still applied.
                foreach (XmlNode child in elem.ChildNodes)
                {
                    loadXMLFileAux(child);
                }
            }
        }

        /// <summary>
        /// Auxiliar function to Create XML Document for Filter.
        /// </summary>
        public static void WriteToXML_Fields(int depth, DependencyObject obj, ref XmlDocument xmlDom, ref XmlElement parent)
        {
            // Children are written before the object itself, so in the output a container's inner
            // controls come before the container; every element is appended flat to the same
            // parent, whatever its depth.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                WriteToXML_Fields(depth + 1, VisualTreeHelper.GetChild(obj, i), ref xmlDom, ref parent);
            }

            // The checks run in order and only the first matching type is written, so a control
            // that fits more than one type is written by the earliest branch.
            if (obj is TextBox)
            {
                TextBox txt = (TextBox)obj;

                // A TextBox sitting in a Grid directly inside a userNumericText gets no element
                // appended here; the numeric control is written by its own branch when the
                // recursion returns to it, storing Value rather than the raw text.
                if (txt.Parent is Grid && ((Grid)txt.Parent).Parent is userNumericText)
                {
                    userNumericText val = (userNumericText)((Grid)txt.Parent).Parent;

                    XmlElement fvalue = xmlDom.CreateElement(val.Name);
                    fvalue.SetAttribute("value", val.Value.ToString());
                }
                else
                {
                    // Element names come from control Name, so every TextBox reached by the walk
                    // needs a name that is a valid XML name, or CreateElement throws.
                    XmlElement fvalue = xmlDom.CreateElement(txt.Name);
                    fvalue.SetAttribute("value", txt.Text);

                    parent.AppendChild(fvalue);
                }
            }

            else if (obj is userNumericText)
            {
                userNumericText val = (userNumericText)obj;

                XmlElement fvalue = xmlDom.CreateElement(val.Name);
                // Value is stored as a number, which loadXMLFileAux parses back with int.TryParse
                // and also copies into Text.
                fvalue.SetAttribute("value", val.Value.ToString());

                parent.AppendChild(fvalue);
            }

            else if (obj is CheckBox)
            {
                CheckBox chk = (CheckBox)obj;

                XmlElement fvalue = xmlDom.CreateElement(chk.Name);
                // A nullable bool's ToString gives "True" or "False", and an empty string when the
                // box is indeterminate, which loading turns back into null.
                fvalue.SetAttribute("value", chk.IsChecked.ToString());

                parent.AppendChild(fvalue);
            }

            else if (obj is ComboBox)
            {
                ComboBox cbo = (ComboBox)obj;

                XmlElement fvalue = xmlDom.CreateElement(cbo.Name);
                // The index is stored rather than the text; an empty selection writes "-1", which
                // loading passes straight back to SelectedIndex.
                fvalue.SetAttribute("value", cbo.SelectedIndex.ToString());

                parent.AppendChild(fvalue);
            }

            else if (obj is userPlayerPositions)
            {
                userPlayerPositions ctrl = (userPlayerPositions)obj;

                // All fifteen positions go on a single element, which is the layout loadXMLFileAux
                // expects when it matches attribute names.
                XmlElement fvalue = xmlDom.CreateElement(ctrl.Name);
                fvalue.SetAttribute("posGK", ctrl.posGK.ToString());
                fvalue.SetAttribute("posSW", ctrl.posSW.ToString());
                fvalue.SetAttribute("posDC", ctrl.posDC.ToString());
                fvalue.SetAttribute("posDL", ctrl.posDL.ToString());
                fvalue.SetAttribute("posDR", ctrl.posDR.ToString());
                fvalue.SetAttribute("posDMC", ctrl.posDMC.ToString());
                fvalue.SetAttribute("posWBL", ctrl.posWBL.ToString());
                fvalue.SetAttribute("posWBR", ctrl.posWBR.ToString());
                fvalue.SetAttribute("posMC", ctrl.posMC.ToString());
                fvalue.SetAttribute("posML", ctrl.posML.ToString());
                fvalue.SetAttribute("posMR", ctrl.posMR.ToString());
                fvalue.SetAttribute("posAM", ctrl.posAM.ToString());
                fvalue.SetAttribute("posAML", ctrl.posAML.ToString());
                fvalue.SetAttribute("posAMR", ctrl.posAMR.ToString());
                fvalue.SetAttribute("posFC", ctrl.posFC.ToString());

                parent.AppendChild(fvalue);
            }
        }

        /// <summary>
        /// Load context menu to button save filters.
        /// </summary>
        public void loadContextMenu()
        {
            // The menu is rebuilt from scratch on each call, so calling this again does not
            // duplicate items or handlers and picks up the current language strings.
            btnSaveFilter.ContextMenu = null;
            btnSaveFilter.ContextMenu = new ContextMenu();

            MenuItem mi_item = new MenuItem();
            mi_item = new MenuItem();
            // Menu order is Clear, a separator, Load, then Save; headers come from
            // mainFrm.getString by key.
            mi_item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterClear_Click));
            mi_item.Header = mainFrm.getString("wndOptions_btnFilterClear");
            btnSaveFilter.ContextMenu.Items.Add(mi_item);

            btnSaveFilter.ContextMenu.Items.Add(new Separator());

            mi_item = new MenuItem();
            mi_item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterLoad_Click));
            mi_item.Header = mainFrm.getString("wndOptions_btnFilterLoad");
            btnSaveFilter.ContextMenu.Items.Add(mi_item);

            mi_item = new MenuItem();
            mi_item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuBtnFilterSave_Click));
            mi_item.Header = mainFrm.getString("wndOptions_btnFilterSave");
            btnSaveFilter.ContextMenu.Items.Add(mi_item);
        }

        /// <summary>
        /// Clear Filter
        /// </summary>
        private void MenuBtnFilterClear_Click(object sender, RoutedEventArgs e)
        {
            loadDefaultXMLFile();
        }

        /// <summary>
        /// Load Filter
        /// </summary>
        private void MenuBtnFilterLoad_Click(object sender, RoutedEventArgs e)
        {
            // The filter string has the form "label(.xml)|*.xml"; the label key follows whichever
            // of the players, staff or clubs tab is selected.
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.FileName = string.Empty;
            openDlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\data\filters";

            if (this.tabPlayerrs.IsSelected)
            {
                openDlg.DefaultExt = ".xml";
                openDlg.Filter = mainFrm.getString("wndOptions_btnFilterPlayerXML") + "(.xml)|*.xml";
            }
            else if (this.tabStaff.IsSelected)
            {
                openDlg.DefaultExt = ".xml";
                openDlg.Filter = mainFrm.getString("wndOptions_btnFilterStaffXML") + "(.xml)|*.xml";
            }
            else if (this.tabClubs.IsSelected)
            {
                openDlg.DefaultExt = ".xml";
                openDlg.Filter = mainFrm.getString("wndOptions_btnFilterClubXML") + "(.xml)|*.xml";
            }

            // ShowDialog returns a nullable bool; only true, meaning the user confirmed a file,
            // leads to loading, while false or null does nothing.
            Nullable<bool> result = openDlg.ShowDialog();

            if (result == true)
            {
                // Only the chosen path is passed on; loadXMLFile does the reading and applying.
                loadXMLFile(openDlg.FileName);
            }
        }

        /// <summary>
        /// Save Filter
        /// </summary>
        private void MenuBtnFilterSave_Click(object sender, RoutedEventArgs e)
        {
            // Set up like the load dialog, with the same starting folder and the same
            // tab-dependent filter label.
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.FileName = string.Empty;
            dlgSave.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + @"\data\filters";

            if (this.tabPlayerrs.IsSelected)
            {
                dlgSave.DefaultExt = ".xml";
                dlgSave.Filter = mainFrm.getString("wndOptions_btnFilterPlayerXML") + "(.xml)|*.xml";
            }
            else if (this.tabStaff.IsSelected)
            {
                dlgSave.DefaultExt = ".xml";
                dlgSave.Filter = mainFrm.getString("wndOptions_btnFilterStaffXML") + "(.xml)|*.xml";
            }
            else if (this.tabClubs.IsSelected)
            {
                dlgSave.DefaultExt = ".xml";
                dlgSave.Filter = mainFrm.getString("wndOptions_btnFilterClubXML") + "(.xml)|*.xml";
            }

            Nullable<bool> result = dlgSave.ShowDialog();

            if (result == true)
            {
                // The tab is checked again after the dialog closes to choose which writer builds
                // the file; if none of the three tabs is selected, nothing is written.
                if (this.tabPlayerrs.IsSelected)
                {
                    CreatePlayerXMLFile(dlgSave.FileName);
                }
                else if (this.tabStaff.IsSelected)
                {
                    CreateStaffXMLFile(dlgSave.FileName);
                }
                else if (this.tabClubs.IsSelected)
                {
                    CreateClubXMLFile(dlgSave.FileName);
                }
            }
        }

        /// <summary>
        /// A normal click opens the context menu built by loadContextMenu, so the save options
        /// appear without a right click.
        /// </summary>
        private void btnSaveFilter_Click(object sender, RoutedEventArgs e)
        {
            // Until loadContextMenu has run there is no menu, and the click does nothing.
            if (this.btnSaveFilter.ContextMenu != null)
            {
                // Placing the menu against the window sets where the menu opens on screen.
                this.btnSaveFilter.ContextMenu.PlacementTarget = this;
                this.btnSaveFilter.ContextMenu.IsOpen = true;
            }
        }

        #endregion

        /// <summary>
        /// Shows the window first and then calls reloadSymb, so reloadSymb runs against a window
        /// that is already shown.
        /// </summary>
        internal void ShowWind()
        {
            Show();
            reloadSymb();
        }
    }
}
