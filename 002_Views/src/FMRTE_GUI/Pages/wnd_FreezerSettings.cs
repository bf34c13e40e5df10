using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;

using FMRTE_Framework;
using System.Xml;
using FMRTE_GUI;
using System.Collections.ObjectModel;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for wnd_FreezerSettings.xaml
    /// </summary>
    internal partial class wnd_FreezerSettings : basePage
    {
        readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
        public ObservableCollection<LangInfo> LangCollection { get { return this._LangCollection; } }
        
        /// <summary>
        /// Returns the header details of a translation file. It returns null when the file has no
        /// Language element or cannot be read.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            XmlTextReader txt = null;
            XmlNodeType nType = new XmlNodeType();
            LangInfo rtn = new LangInfo();
            rtn.FileName = p;
            try
            {
                txt = new XmlTextReader(p);
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched.
                txt.XmlResolver = null;

                //move to the xml header description
                bool found = false;
                // Skips everything up to the first Language element. Elements before it are
                // ignored.
                while (txt.Read())
                {
                    nType = txt.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (txt.Name == "Language")
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                    return null;
                //get the language settings                 
                while (txt.Read())
                {
                    nType = txt.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (txt.Name == "LangName")
                            rtn.LangName = txt.GetAttribute("val");
                        else if (txt.Name == "Author")
                            rtn.Author = txt.GetAttribute("val");
                        else if (txt.Name == "Version")
                            rtn.Version = txt.GetAttribute("val");
                        else if (txt.Name == "Contact")
                            rtn.Contact = txt.GetAttribute("val");
                        else if (txt.Name == "Description")
                            rtn.Description = txt.GetAttribute("val");
                    }
                }
                return rtn;
            }
            catch (Exception ex)
            {
                // Read or parse errors are shown to the user, and the file is then treated as not
                // a translation file.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (txt != null)
                    txt.Close();
            }
        }
        public wnd_FreezerSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// fillTree must run before loadSavedSettings, because the saved tags are matched against
        /// tree items to collapse them.
        /// </summary>
        public override void load(int ptr)
        {         
            try
            {
                this.fillTree();
                this.chkIncreaseAttributes.IsChecked = FMRTESettings.Config.FreezeAttributesCanIncrease;
                this.loadSavedSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void loadSavedSettings()
        {
            // A null list means nothing was saved, so the list box is left as it is.
            if (FMRTESettings.Config.FreezerIgnorePlayerAttributes != null)
            {
                this.listSelected.Items.Clear();
                foreach (string curItem in FMRTESettings.Config.FreezerIgnorePlayerAttributes)
                {
                    if ((curItem != null) && (curItem != string.Empty))
                    {
                        ListBoxItem itm = new ListBoxItem();
                        // A dot marks a nested tag, so "X.Y" becomes the key
                        // "FMRTE_Framework.GameObjects.X/Y.Content", the same key fillTree built
                        // for that child. A plain "Y" is looked up under "Player/Y".
                        if (curItem.Contains('.'))
                        {
                            itm.Content = mainFrm.getString("FMRTE_Framework.GameObjects." + curItem.Replace('.', '/') + ".Content", true);
                        }
                        else
                        {
                            itm.Content = mainFrm.getString("FMRTE_Framework.GameObjects.Player/" + curItem + ".Content", true);
                        }
                        itm.Tag = curItem;
                        // An empty text from getString means the entry has no display text, so it
                        // is not restored. fillTree drops the same entries from the tree.
                        if ((string)itm.Content != string.Empty)
                        {
                            if (!this.checkIfListBoxContainsItemTag(curItem))
                            {
                                this.listSelected.Items.Add(itm);
                            }
                            // Hiding the tree entry stops it from being added a second time.
                            // remItemFromListBox makes it visible again.
                            TreeViewItem toDelete = findItem(itm.Tag, this.treeAvaiable.Items);
                            if (toDelete != null)
                            {
                                toDelete.Visibility = System.Windows.Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        private bool checkIfListBoxContainsItemTag(object tag)
        {
            foreach (ListBoxItem it in this.listSelected.Items)
            {
                // Tags are compared as object references here, not with Equals as in findItem.
                if (it.Tag == tag)
                {
                    return true;
                }
            }
            return false;
        }

        private void fillTree()
        {
            // The theme brush is optional. Without it the items keep the default foreground.
            SolidColorBrush br = Application.Current.TryFindResource("themeBrush") as SolidColorBrush;
            // The tree is cleared so a repeated load does not add duplicate entries.
            this.treeAvaiable.Items.Clear();
            TreeViewItem tview = new TreeViewItem();
            tview.Header = "FMRTE_Framework.GameObjects.Player";
            PropertyInfo[] player1 = typeof(FMRTE_Framework.GameObjects.Player).GetProperties();
            for (int j = 0; j < player1.Length; j++)
            {
                PropertyInfo delta1 = player1[j];
                TreeViewItem sview = new TreeViewItem();
                if (br != null)
                {
                    sview.Foreground = br;
                }
                // Properties whose type derives directly from BaseObject, or is PlayerRating,
                // become groups holding their writable properties. The listed names are left out.
                if ((delta1.PropertyType.IsClass && (delta1.PropertyType.BaseType == typeof(FMRTE_Framework.GameObjects.BaseObject) || delta1.PropertyType == typeof(FMRTE_Framework.Scouting.PlayerRating))) && (!delta1.Name.Equals("Contract") && !delta1.Name.Equals("Trait") && !delta1.Name.Equals("TraitContainer") && !delta1.Name.Equals("LoanContract") && !delta1.Name.Equals("ContractNew") && !delta1.Name.Equals("SisterClubContract") && !delta1.Name.Equals("fmDollarValueFull") && !delta1.Name.Equals("ClubHistory")) && !delta1.Name.Equals("ExcludedPlayerProperty"))
                {
                    sview.Header = mainFrm.getString("FMRTE_Framework.GameObjects." + delta1.PropertyType.Name.Replace('.', '/') + ".Content", true);
                    PropertyInfo[] player2 = delta1.PropertyType.GetProperties();
                    for (int k = 0; k < player2.Length; k++)
                    {
                        PropertyInfo delta2 = player2[k];
                        // Only writable properties can be held fixed, so read-only ones are not
                        // offered.
                        if (delta2.CanWrite)
                        {
                            System.Windows.Controls.TreeViewItem twichild = new TreeViewItem();
                            if (br != null)
                            {
                                twichild.Foreground = br;
                            }
                            twichild.Header = mainFrm.getString("FMRTE_Framework.GameObjects." + delta1.PropertyType.Name + "/" + delta2.Name + ".Content", true);
                            // Nested entries are tagged "TypeName.PropertyName", and top-level
                            // ones only "PropertyName". loadSavedSettings relies on the dot to
                            // tell the two apart when it rebuilds the text key.
                            twichild.Tag = delta1.PropertyType.Name + "." + delta2.Name;
                            // Children with no display text are not shown.
                            if ((string)twichild.Header != string.Empty)
                            {
                                sview.Items.Add(twichild);
                            }
                        }
                    }
                    // A group with no display text is dropped together with all its children.
                    if ((string)sview.Header != string.Empty)
                    {
                        this.treeAvaiable.Items.Add(sview);
                    }
                }
                else if (delta1.CanWrite && (!delta1.Name.Equals("Attributes") && !delta1.Name.Equals("InternalId") && !delta1.Name.Equals("_container") && !delta1.Name.EndsWith("_src") && !delta1.Name.StartsWith("Is_") && !delta1.Name.Equals("Name") && !delta1.Name.Equals("PlayerIDData") && !delta1.Name.Equals("ReleaseHeight")))
                {
                    if (delta1.Name.Contains('.'))
                    {
                        sview.Header = mainFrm.getString("FMRTE_Framework.GameObjects." + delta1.Name.Replace('.', '/') + ".Content", true);
                    }
                    else
                    {
                        sview.Header = mainFrm.getString("FMRTE_Framework.GameObjects.Player/" + delta1.Name + ".Content", true);
                    }
                    if (br != null)
                    {
                        sview.Foreground = br;
                    }
                    sview.Tag = delta1.Name;
                    sview.Name = delta1.Name;
                    if ((string)sview.Header != string.Empty)
                    {
                        this.treeAvaiable.Items.Add(sview);
                    }
                }
            }
        }

        public override string save()
        {
            // String array to hold the items to remove
            String[] ToRemove = new String[this.listSelected.Items.Count];
            // Add all items to the remove array
            for (int iDel = 0; iDel < this.listSelected.Items.Count; iDel++)
            {
                if ((this.listSelected.Items[iDel] as ListBoxItem).Tag != null)
                { ToRemove[iDel] = (String)(this.listSelected.Items[iDel] as ListBoxItem).Tag; }
            }
            // Clear the list so that if the user
            // clicks save without clicking load first
            // it won't break anything
            FMRTESettings.Config.FreezerIgnorePlayerAttributes = null;
            // The saved list is rebuilt in list box order, so the order the user arranged with
            // Up/Down is what gets stored.
            FMRTESettings.Config.FreezerIgnorePlayerAttributes = new List<string>();
            // Add all items to the actual save list
            foreach (String s in ToRemove)
            {
                if ((s != string.Empty) && (s != null))
                { FMRTESettings.Config.FreezerIgnorePlayerAttributes.Add(s); }
            }
            // Save the can't increase value
            if (this.chkIncreaseAttributes.IsChecked.HasValue)
            {
                FMRTESettings.Config.FreezeAttributesCanIncrease = this.chkIncreaseAttributes.IsChecked.Value;
            }
            FMRTESettings.Config.Save();
            string user_msg = mainFrm.getString("Settings/SaveToBehaviourFile.Content");
            return user_msg;
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            // -1 means nothing is selected. Index 0 cannot move up.
            if ((this.listSelected.SelectedIndex != -1) && (this.listSelected.SelectedIndex != 0))
            {
                object selItem = this.listSelected.SelectedItem;
                int index = this.listSelected.SelectedIndex;
                // Removing the item drops the selection, so it is set again at the new position.
                this.listSelected.Items.RemoveAt(index);
                this.listSelected.Items.Insert(index - 1, selItem);
                this.listSelected.SelectedIndex = index - 1;
                this.listSelected.ScrollIntoView(this.listSelected.SelectedItem);
            }
            this.listSelected.Focus();
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            // The last item cannot move down.
            if ((this.listSelected.SelectedIndex != -1) && (this.listSelected.SelectedIndex != this.listSelected.Items.Count - 1))
            {
                object selItem = this.listSelected.SelectedItem;
                int index = this.listSelected.SelectedIndex;
                this.listSelected.Items.RemoveAt(index);
                this.listSelected.Items.Insert(index + 1, selItem);
                this.listSelected.SelectedIndex = index + 1;
                this.listSelected.ScrollIntoView(this.listSelected.SelectedItem);
            }
            this.listSelected.Focus();
        }

        private void addItemToListBox()
        {
            // Group nodes carry no Tag, so only leaf attributes can be added. Collapsed items are
            // already in the list.
            if ((this.treeAvaiable.SelectedItem != null) && (((TreeViewItem)this.treeAvaiable.SelectedItem).Tag != null) && (((TreeViewItem)this.treeAvaiable.SelectedItem).Visibility == System.Windows.Visibility.Visible))
            {
                ((TreeViewItem)this.treeAvaiable.SelectedItem).Visibility = System.Windows.Visibility.Collapsed;
                ListBoxItem itm = new ListBoxItem();
                itm.Content = ((TreeViewItem)this.treeAvaiable.SelectedItem).Header;
                itm.Tag = ((TreeViewItem)this.treeAvaiable.SelectedItem).Tag;
                this.listSelected.Items.Add(itm);
            }
        }

        private void remItemFromListBox()
        {
            if (this.listSelected.SelectedItem != null)
            {
                ListBoxItem itm = (ListBoxItem)this.listSelected.SelectedItem;
                TreeViewItem toDelete = findItem(itm.Tag, this.treeAvaiable.Items);
                int index = this.listSelected.SelectedIndex;
                if (toDelete != null)
                {
                    toDelete.Visibility = System.Windows.Visibility.Visible;
                }
                this.listSelected.Items.Remove(this.listSelected.SelectedItem);
                // If the removed item was the last one, the previous item is selected. When the
                // list is now empty, index - 1 is -1, which clears the selection.
                if (this.listSelected.Items.Count <= index)
                {
                    this.listSelected.SelectedIndex = index - 1;
                }
                else
                {
                    this.listSelected.SelectedIndex = index;
                }
            }
            this.listSelected.Focus();
        }

        /// <summary>
        /// Depth-first search that returns the first item whose Tag equals the given tag, or null
        /// if none does.
        /// </summary>
        private TreeViewItem findItem(object tag, ItemCollection col)
        {
            foreach (TreeViewItem it in col)
            {
                if ((it.Tag != null) && (it.Tag.Equals(tag)))
                {
                    return it;
                }
                if (it.HasItems)
                {
                    TreeViewItem r = this.findItem(tag, it.Items);
                    if (r != null)
                    {
                        return r;
                    }
                }
            }
            return null;
        }

        private void treeAvaiable_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.addItemToListBox();
        }

        private void listSelected_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                this.remItemFromListBox();
            }
        }

        private void btnAddToIgnoreList_click(object sender, RoutedEventArgs e)
        {
            this.addItemToListBox();
        }

        private void btnRemoveFromIgnoreList_click(object sender, RoutedEventArgs e)
        {
            this.remItemFromListBox();
        }

        /// <summary>
        /// Holds the header values of one translation file. Any field not found in the file stays
        /// null.
        /// </summary>
        public class LangInfo
        {
            string _LangName;
            string _Author;
            string _Version;
            string _Contact;
            string _Description;
            string _FileName;

            public string LangName { get { return this._LangName; } set { this._LangName = value; } }
            public string Author { get { return this._Author; } set { this._Author = value; } }
            public string Version { get { return this._Version; } set { this._Version = value; } }
            public string Contact { get { return this._Contact; } set { this._Contact = value; } }
            public string Description { get { return this._Description; } set { this._Description = value; } }
            public string FileName { get { return this._FileName; } set { this._FileName = value; } }
        }
    }
}
