/*
 * Saves the search window's filter fields to XML and restores them from XML, and lets the user
 * pick a team or division to filter on. WriteToXML_Fields walks the visual tree and turns each
 * named TextBox, numeric box, CheckBox, ComboBox and position control into one flat element. That
 * element holds a "value" attribute, or values_* attributes for positions. loadXMLFileAux does the
 * reverse: it finds each control by its element name and applies the attributes, so element names
 * and attribute keys must match on both sides. The Clear/Load/Save menu from loadContextMenu
 * routes to these, with Clear reapplying an embedded default file. The select handlers open a
 * modal wnd_searchNames and keep the chosen address in a window field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.GameObjects;
using System.Xml;
using System.IO;
using FMRTE_GUI.CustomControls;
using System.CodeDom.Compiler;

namespace FMRTE_GUI.windows
{
    partial class wnd_serach : Window
    {
        /// <summary>
        /// Applies one XML element, then all its descendants, to the window's controls; the element
        /// name is the control name. For each attribute the control is looked up and set according
        /// to its type. Attribute names are checked only for userPlayerPositions, so for the other
        /// types every attribute is applied in turn and the last one wins.
        /// </summary>
        private void loadXMLFileAux(XmlNode elem)
        {
            // Text and comment nodes have null Attributes and are skipped here, though any child
            // nodes are still visited below.
            if (elem.Attributes != null)
            {
                foreach (XmlAttribute attr in elem.Attributes)
                {
                    Object obj = this.FindName(elem.Name);

                    // When FindName finds nothing, the listPPM items are searched by name,
                    // ignoring case; if several match, the last one is kept. The foreach casts
                    // every item to CheckBox, so listPPM must hold only CheckBoxes.
                    if (obj == null) // Tries to find list checkboxes
                    {
                        foreach (CheckBox c in listPPM.Items)
                        {
                            if (c.Name.Equals(elem.Name, StringComparison.InvariantCultureIgnoreCase))
                            {
                                obj = c;
                            }
                        }
                    }

                    // Elements whose names match no control are ignored here, but their children
                    // are still visited below.
                    if (obj != null)
                    {
                        if (obj is TextBox)
                        {
                            ((TextBox)obj).Text = attr.Value;
                        }
                        else if (obj is userNumericText) 
                        {
                            // Value is set only when the attribute parses as an int, but Text is
                            // assigned the raw attribute afterwards in every case, so "abc" leaves
                            // Value unchanged and still reaches Text.
                            int number;
                            if (int.TryParse(attr.Value, out number))
                            {
                                ((userNumericText)obj).Value = number;
                            }
                            ((userNumericText)obj).Text = attr.Value;
                        }
                        else if (obj is ComboBox)
                        {
                            // A numeric index is applied as it stands, so "-1" (how an empty
                            // selection is saved) restores no selection; any non-numeric value
                            // falls back to the first entry.
                            int number;
                            if (int.TryParse(attr.Value, out number))
                            {
                                ((ComboBox)obj).SelectedIndex = number;
                            }
                            else
                            {
                                ((ComboBox)obj).SelectedIndex = 0;
                            }
                        }
                        else if (obj is CheckBox)
                        {
                            // Saved states come from concatenating a bool?, which gives "True",
                            // "False" or "" for null. The case-insensitive compare maps the first
                            // two back and anything else, including "", to the indeterminate null
                            // state.
                            if (attr.Value.Equals("TRUE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)obj).IsChecked = true;
                            }
                            else if (attr.Value.Equals("FALSE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ((CheckBox)obj).IsChecked = false;
                            }
                            else
                            {
                                ((CheckBox)obj).IsChecked = null;
                            }
                        }
                        else if (obj is userPlayerPositions)
                        {
                            // Each values_* attribute sets one position property, and this mapping
                            // must mirror the one in WriteToXML_Fields, e.g. values_a is posWBL
                            // and values_9 is posWBR. Unknown attribute names are ignored.
                            userPlayerPositions position = ((userPlayerPositions)obj);
                            if (attr.Name.Equals("values_3", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;

                                // sbyte.TryParse accepts only -128..127, so "200" or an empty
                                // string leaves the property at its current value.
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posGK = num;
                                }
                            }
                            else if (attr.Name.Equals("values_4", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posSW = num;
                                }
                            }
                            else if (attr.Name.Equals("values_5", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posDC = num;
                                }
                            }
                            else if (attr.Name.Equals("values_6", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posDL = num;
                                }
                            }
                            else if (attr.Name.Equals("values_7", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posDR = num;
                                }
                            }
                            else if (attr.Name.Equals("values_8", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posDMC = num;
                                }
                            }
                            else if (attr.Name.Equals("values_a", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posWBL = num;
                                }
                            }
                            else if (attr.Name.Equals("values_9", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posWBR = num;
                                }
                            }
                            else if (attr.Name.Equals("values_b", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posMC = num;
                                }
                            }
                            else if (attr.Name.Equals("values_c", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posMR = num;
                                }
                            }
                            else if (attr.Name.Equals("values_d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posML = num;
                                }
                            }
                            else if (attr.Name.Equals("values_g", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posAM = num;
                                }
                            }
                            else if (attr.Name.Equals("values_i", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posAMR = num;
                                }
                            }
                            else if (attr.Name.Equals("values_e", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posAML = num;
                                }
                            }
                            else if (attr.Name.Equals("values_j", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte num = 0;
                                if (sbyte.TryParse(attr.Value, out num))
                                {
                                    position.posFC = num;
                                }
                            }
                        }
                    }
                }
            }

            // Children are processed after the element's own attributes, depth first in document
            // order.
            if (elem.HasChildNodes) 
            {
                
                foreach (XmlNode obj in elem.ChildNodes)
                {
                    loadXMLFileAux(obj);
                }
            }
         }

        /// <summary>
        /// Appends one element per recognised control under obj to parent, all at the same level,
        /// so the output is flat however deeply the controls are nested. Element names come from
        /// each control's Name, which loadXMLFileAux later uses to find the control again; a round
        /// trip needs names that match and are unique.
        /// </summary>
        public void WriteToXML_Fields(int depth, DependencyObject obj, ref XmlDocument xmlDom, ref XmlElement parent) 
        {
            // Recursing before handling obj itself means a control's descendants are written
            // before it.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                WriteToXML_Fields(depth + 1, VisualTreeHelper.GetChild(obj, i), ref xmlDom, ref parent);
            }

            if (obj is TextBox)
            {
                TextBox textBox = ((TextBox)obj);
                
                XmlElement xmltextBox;

                // A TextBox whose parent is a Grid inside a userNumericText gets an element that
                // is never appended. The userNumericText writes its own element when the walk
                // reaches it, so each numeric box appears once in the output.
                if (textBox.Parent is Grid && ((Grid)textBox.Parent).Parent is userNumericText) 
                {
                    userNumericText numText = ((userNumericText)((Grid)textBox.Parent).Parent);
                    xmltextBox = xmlDom.CreateElement(numText.Name);
                    // Value is written rather than the box text, so the saved string is the parsed
                    // number.
                    xmltextBox.SetAttribute("value", numText.Value + "");
                }
                else
                {
                    xmltextBox = xmlDom.CreateElement(textBox.Name);
                    xmltextBox.SetAttribute("value", textBox.Text);
                    parent.AppendChild(xmltextBox);
                }
            }
            else if(obj is userNumericText) {
                userNumericText numText = ((userNumericText)obj);
                XmlElement xmllnumText = xmlDom.CreateElement(numText.Name);
                xmllnumText.SetAttribute("value", numText.Value + "");
                parent.AppendChild(xmllnumText);
            }
            else if (obj is CheckBox)
            {
                CheckBox checkbox = ((CheckBox)obj);

                XmlElement xmlcheckbox = xmlDom.CreateElement(checkbox.Name);
                
                // bool? concatenation yields "True", "False" or "" for null, which are exactly the
                // forms loadXMLFileAux reads back.
                xmlcheckbox.SetAttribute("value", checkbox.IsChecked + "");
                parent.AppendChild(xmlcheckbox);
            }
            else if (obj is ComboBox)
            {
                ComboBox comboBox = ((ComboBox)obj);
                
                XmlElement xmlComboBox = xmlDom.CreateElement(comboBox.Name);
                
                // SelectedIndex is -1 when nothing is selected, so that case is saved as "-1".
                xmlComboBox.SetAttribute("value", comboBox.SelectedIndex + "");
                
                parent.AppendChild(xmlComboBox);
            }
            else if (obj is userPlayerPositions)
            {

                userPlayerPositions pos = ((userPlayerPositions)obj);

                XmlElement xmluserPlayerPositions = xmlDom.CreateElement(pos.Name);
                // These attribute keys are the ones loadXMLFileAux matches; both lists must change
                // together.
                xmluserPlayerPositions.SetAttribute("values_3", pos.posGK + "");
                xmluserPlayerPositions.SetAttribute("values_4", pos.posSW + "");
                xmluserPlayerPositions.SetAttribute("values_5", pos.posDC + "");
                xmluserPlayerPositions.SetAttribute("values_6", pos.posDL + "");
                xmluserPlayerPositions.SetAttribute("values_7", pos.posDR + "");
                xmluserPlayerPositions.SetAttribute("values_8", pos.posDMC + "");
                xmluserPlayerPositions.SetAttribute("values_a", pos.posWBL + "");
                xmluserPlayerPositions.SetAttribute("values_9", pos.posWBR + "");
                xmluserPlayerPositions.SetAttribute("values_b", pos.posMC + "");
                xmluserPlayerPositions.SetAttribute("values_d", pos.posML + "");
                xmluserPlayerPositions.SetAttribute("values_c", pos.posMR + "");
                xmluserPlayerPositions.SetAttribute("values_g", pos.posAM + "");
                xmluserPlayerPositions.SetAttribute("values_e", pos.posAML + "");
                xmluserPlayerPositions.SetAttribute("values_i", pos.posAMR + "");
                xmluserPlayerPositions.SetAttribute("values_j", pos.posFC + "");

                parent.AppendChild(xmluserPlayerPositions);
            }
        }

        /// <summary>
        /// Rebuilds the filter button's menu from scratch, dropping the earlier items and their
        /// handlers and reading the headers again from getString. The menu holds Clear, a
        /// separator, Load and Save.
        /// </summary>
        public void loadContextMenu() 
        {
            btnSaveFilter.ContextMenu = null;
            btnSaveFilter.ContextMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();

            menuItem = new MenuItem();
            menuItem.Click += new RoutedEventHandler(MenuBtnFilterClear_Click);
            menuItem.Header = mainFrm.getString("STR_CLEAR");
            btnSaveFilter.ContextMenu.Items.Add(menuItem);

            btnSaveFilter.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.Click += new RoutedEventHandler(MenuBtnFilterLoad_Click);
            menuItem.Header = mainFrm.getString("STR_LOAD");
            btnSaveFilter.ContextMenu.Items.Add(menuItem);

            menuItem = new MenuItem();
            menuItem.Click += new RoutedEventHandler(MenuBtnFilterSave_Click);
            menuItem.Header = mainFrm.getString("STR_SAVE");
            btnSaveFilter.ContextMenu.Items.Add(menuItem);
        }

        /// <summary>
        /// Resets the form to defaults by applying each child of the root of the bundled
        /// save_file.xml through loadXMLFileAux.
        /// </summary>
        private void loadDefaultXMLFile()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // An absolute pack URI of the form application:,,,/ names a resource in the
            // application's own assembly.
            Uri u = new Uri("pack://application:,,,/save_file.xml", UriKind.Absolute);
            Stream stream = Application.GetResourceStream(u).Stream;
            xmlDoc.Load(stream);

            // Get the top node

            XmlElement root = xmlDoc.DocumentElement;

            foreach(XmlNode child in root.ChildNodes) 
            {
                loadXMLFileAux(child);
            }

            // Load has already read the whole stream, so it can be closed once parsing is done.
            stream.Close();
            u = null;

            // Called once after all elements are applied, so the position control is refreshed
            // only after every posXX value has been set.
            txtPositions.reloadImages();
        }

        private void MenuBtnFilterClear_Click(object sender, RoutedEventArgs e)
        {
            loadDefaultXMLFile();
        }

        /// <summary>
        /// Lets the user choose an .xml file under the searchProjects folder of the application
        /// directory and hands the path to loadXMLFile.
        /// </summary>
        private void MenuBtnFilterLoad_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.FileName = string.Empty;
            // BaseDirectory normally ends with a path separator, so plain concatenation gives a
            // subfolder path.
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "searchProjects";
            
            // The filter label depends on the active tab, and "|*.xml" supplies the pattern half
            // of the dialog's "description|pattern" filter. If none of the three tabs is selected,
            // the dialog keeps its default filter.
            if (tabPlayerrs.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_PLAYERS_FILTER") + "|*.xml";
            }
            else if (tabStaff.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_STAFF_FILTER") + "|*.xml"; 
            }
            else if (tabClubs.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_CLUBS_FILTER") + "|*.xml";
            }

            // ShowDialog returns a nullable bool; only an explicit true, meaning the user
            // confirmed, goes on to load.
            Nullable<Boolean> result = dlg.ShowDialog();
            if (result == true)
            {
                loadXMLFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Sets up the dialog the same way as the load handler, then picks the writer by the
        /// selected tab. The dialog is modal, so the tab checked after it closes is the one that
        /// was active when it opened.
        /// </summary>
        private void MenuBtnFilterSave_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = string.Empty;
            dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "searchProjects";
            
            if (tabPlayerrs.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_PLAYERS_FILTER") + "|*.xml";
            }
            else if (tabStaff.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_STAFF_FILTER") + "|*.xml"; 
            }
            else if (tabClubs.IsSelected)
            {
                dlg.DefaultExt = ".xml";
                dlg.Filter = mainFrm.getString("STR_ALL_CLUBS_FILTER") + "|*.xml";
            }
            
            Nullable<Boolean> result = dlg.ShowDialog();
            if (result == true)
            {
                if (tabPlayerrs.IsSelected) {
                    CreatePlayerXMLFile(dlg.FileName);
                }
                else if (tabStaff.IsSelected)
                {
                    CreateStaffXMLFile(dlg.FileName);
                }
                else if (tabClubs.IsSelected)
                {
                    CreateClubXMLFile(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Opens the filter menu on a normal click, placed relative to the window. It does nothing
        /// until loadContextMenu has created the menu.
        /// </summary>
        private void btnSaveFilter_Click(object sender, RoutedEventArgs e)
        {
            if (btnSaveFilter.ContextMenu != null)
            {
                btnSaveFilter.ContextMenu.PlacementTarget = this;
                btnSaveFilter.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Shows the window without blocking, then calls reloadSymb.
        /// </summary>
        internal void ShowWind() 
        {
            this.Show();
            reloadSymb();
        }

        /// <summary>
        /// Picks a club team for the staff filter. The modal picker reports the team address boxed
        /// as an Int32 in returnObj; any other result counts as no choice.
        /// </summary>
        private void btnStaffSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wnd = new wnd_searchNames();
                wnd.lblTitle.Content = mainFrm.getString("STR_SELECT_TEAM");
                wnd.lblInfo.Content = mainFrm.getString("STR_SELECT_TEAM_STAFF_LBL");
                wnd.searchType = wnd_searchNames.SearchType.Clubs;

                if (wnd.ShowDialog() == true && wnd.returnObj is Int32)
                {
                    int teamAddress = (int)wnd.returnObj;

                    Team team = new Team(teamAddress);
                    // The team type builds a lookup key, e.g. type 2 gives "STR_TYPE_2_NAME".
                    // getString answers "NOT_FOUND" when the key is missing, and then STR_UNKNOWN
                    // is used instead.
                    sbyte type = team.Type;

                    string addString = string.Empty;

                    if ((addString = mainFrm.getString("STR_TYPE_" + type + "_NAME")) != "NOT_FOUND")
                    {

                    }
                    else
                    {
                        addString = mainFrm.getString("STR_UNKNOWN");
                    }

                    // The label is appended after " - " only when it is non-empty; otherwise only
                    // the club short name is shown.
                    if (addString.Length > 0)
                    {
                        txtStaffContractTeamName.Text = team.Club.ShortName + " - " + addString;
                    }
                    else txtStaffContractTeamName.Text = team.Club.ShortName;

                    // StaffTeamPointer keeps the chosen address, while -1 marks no team. The -1 is
                    // set when the picker is cancelled or returns something other than an Int32,
                    // and the name box is cleared then too.
                    StaffTeamPointer = teamAddress;
                }
                else
                {
                    txtStaffContractTeamName.Text = string.Empty;
                    StaffTeamPointer = -1;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the picker or the Team and Club lookups is only reported in a
                // message box, not rethrown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as the staff team picker but writes to txtPlayerContractTeamName
        /// and PlayerTeamPointer.
        /// </summary>
        private void btnPlayerSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wnd = new wnd_searchNames();
                wnd.lblTitle.Content = mainFrm.getString("STR_SELECT_TEAM");
                wnd.lblInfo.Content = mainFrm.getString("STR_SELECT_TEAM_STAFF_LBL");
                wnd.searchType = wnd_searchNames.SearchType.Clubs;

                if (wnd.ShowDialog() == true && wnd.returnObj is Int32)
                {
                    int teamAddress = (int)wnd.returnObj;

                    Team team = new Team(teamAddress);
                    sbyte type = team.Type;

                    string addString = string.Empty;

                    if ((addString = mainFrm.getString("STR_TYPE_" + type + "_NAME")) != "NOT_FOUND")
                    {

                    }
                    else
                    {
                        addString = mainFrm.getString("STR_UNKNOWN");
                    }

                    if (addString.Length > 0)
                    {
                        txtPlayerContractTeamName.Text = team.Club.ShortName + " - " + addString;
                    }
                    else txtPlayerContractTeamName.Text = team.Club.ShortName;

                    PlayerTeamPointer = teamAddress;
                }
                else
                {
                    txtPlayerContractTeamName.Text = string.Empty;
                    PlayerTeamPointer = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Picks a competition for the player filter. Unlike the team pickers, cancelling keeps the
        /// previous address and name rather than clearing them.
        /// </summary>
        private void btnSelectPlayerDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wnd = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wnd.lblTitle.Content = mainFrm.getString("STR_SELECT_LEAGUE");
                wnd.lblInfo.Content = mainFrm.getString("STR_SELECT_LEAGUE_LBL");
                if (wnd.ShowDialog() == true && wnd.returnObj is Int32)
                {
                    playerDivisionAddress = (int)wnd.returnObj;
                    // A League is built from the address only to read its name for display; the
                    // address itself is what the field keeps.
                    txtDivisionName.Text = new League(playerDivisionAddress).Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same competition picker for the staff filter, storing into staffDivisionAddress and
        /// txtDivisionNameStaff; cancelling leaves both unchanged.
        /// </summary>
        private void btnSelectStaffDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wnd = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wnd.lblTitle.Content = mainFrm.getString("STR_SELECT_LEAGUE");
                wnd.lblInfo.Content = mainFrm.getString("STR_SELECT_LEAGUE_LBL");
                if (wnd.ShowDialog() == true && wnd.returnObj is Int32)
                {
                    staffDivisionAddress = (int)wnd.returnObj;
                    txtDivisionNameStaff.Text = new League(staffDivisionAddress).Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same competition picker for the club filter, storing into clubDivisionAddress and
        /// txtClubDivisionName; cancelling leaves both unchanged.
        /// </summary>
        private void btnSelectClubDivision(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames wnd = new wnd_searchNames(wnd_searchNames.SearchType.Competition);
                wnd.lblTitle.Content = mainFrm.getString("STR_SELECT_LEAGUE");
                wnd.lblInfo.Content = mainFrm.getString("STR_SELECT_LEAGUE_LBL");
                if (wnd.ShowDialog() == true && wnd.returnObj is Int32)
                {
                    clubDivisionAddress = (int)wnd.returnObj;
                    txtClubDivisionName.Text = new League(clubDivisionAddress).Name;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
