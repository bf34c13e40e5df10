/*
 * Lets the user pick and order the columns shown for a team's players. fillTree uses reflection
 * over the public properties of Player to build a tree of available columns, labelled through
 * mainFrm.getString. loadSavedSettings then puts the saved column keys into listSelected and hides
 * the matching tree nodes, so it depends on fillTree having run first. Adding and removing move
 * entries between tree and list by toggling node visibility, the up and down buttons reorder the
 * list, and save writes the list's tags back, in order, to
 * FMRTESettings.Config.TeamPlayersColumns. It also holds a reader that pulls metadata out of
 * language XML files.
 */
using FMRTE_Framework.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using FMRTE_Framework.GameObjects;
using System.Collections.ObjectModel;
using System;
using System.Reflection;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for wndClubSettings.xaml
    /// </summary>
    internal partial class wndClubSettings : basePage
    {
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();

        public wndClubSettings()
        {
            InitializeComponent();
            
        }

        public ObservableCollection<LangInfo> LangCollection
        {
            get { return _LangCollection; }
        }

        /// <summary>
        /// Streams the file with XmlTextReader instead of loading it whole. It first scans for a
        /// LangFile element, then reads every element that follows and takes the "value" attribute
        /// of Author, Version, Contact, Lang and Description; a later duplicate overwrites an
        /// earlier one. Any exception, such as a missing file or malformed XML, is shown to the
        /// user and gives null, and the finally block closes the reader on every path.
        /// </summary>
        LangInfo checkIfIsLangFile(string p)
        {
            XmlTextReader inf = null;
            try
            {
                inf = new XmlTextReader(p);
                // With no resolver, the reader does not fetch external resources such as DTDs or
                // entities referenced by the file.
                inf.XmlResolver = null;
                XmlNodeType ns = XmlNodeType.None;
                LangInfo info = new LangInfo();
                info.FileName = p;
                bool found = false;

                while (inf.Read())
                {
                    ns = inf.NodeType;
                    if (ns == XmlNodeType.Element && (inf.Name == "LangFile"))
                    {
                        found = true;
                        break;
                    }
                }

                // A file without a LangFile element is not treated as a language file. A file that
                // has one but lacks metadata elements still returns a LangInfo whose missing
                // fields are null.
                if (!found)
                    return null;

                // Reading resumes right after LangFile, so matching elements before it are
                // ignored.
                while (inf.Read())
                {
                    ns = inf.NodeType;
                    if (ns == XmlNodeType.Element)
                    {
                        if (inf.Name == "Author")
                        {
                            info.Author = inf.GetAttribute("value");
                        }
                        else if (inf.Name == "Version")
                        {
                            info.Version = inf.GetAttribute("value");
                        }
                        else if (inf.Name == "Contact")
                        {
                            info.Contact = inf.GetAttribute("value");
                        }
                        else if (inf.Name == "Lang")
                        {
                            info.LangName = inf.GetAttribute("value");
                        }
                        else if (inf.Name == "Description")
                        {
                            info.Description = inf.GetAttribute("value");
                        }
                    }
                }

                return info;
            }
            catch (Exception ioEx)
            {
                MessageBox.Show(ioEx.Message);
                return null;
            }
            finally
            {
                if (inf != null)
                    inf.Close();
            }

        }

        /// <summary>
        /// The ptr argument is not used here. Errors from either step are only shown, so the page
        /// may be left half filled.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                fillTree();
                loadSavedSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void loadSavedSettings()
        {
            // With no saved list, the selection simply starts empty.
            if (FMRTESettings.Config.TeamPlayersColumns != null)
            {
                foreach (string column in FMRTESettings.Config.TeamPlayersColumns)
                {
                    if (column != null && column != string.Empty)
                    {
                        var listitem = new ListBoxItem();
                        // Keys with a dot name a property of a nested type and map to the same
                        // resource key fillTree uses, e.g. "PlayerRating.X" becomes
                        // "Type.PlayerRating/Property.X.Name".
                        if (column.Contains('.'))
                            listitem.Content = mainFrm.getString("Type." + column.Replace(".", "/Property.") + ".Name", true);
                        else
                            listitem.Content = mainFrm.getString("Property." + column + ".Name", true);
                        listitem.Tag = column;

                        // Keys whose label resolves to an empty string are skipped, matching the
                        // filter in fillTree. Because they never reach the list, the next save
                        // drops them.
                        if ((string)listitem.Content != string.Empty)
                        {
                            // This compares Tag objects with == on object, which is a reference
                            // comparison, whereas findItem uses Equals.
                            if (!checkIfListBoxContainsItemTag(column))
                                listSelected.Items.Add(listitem);
                            // Hiding the tree node keeps the same column from being added a second
                            // time through addItemToListBox.
                            TreeViewItem ti = findItem(listitem.Tag, treeAvaiable.Items);

                            if (ti != null)
                            {
                                ti.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        private bool checkIfListBoxContainsItemTag(object tag)
        {
            ListBoxItem item = null;
            foreach (ListBoxItem lbi in listSelected.Items)
            {
                item = lbi;
                if (item.Tag == tag)
                    return true;
            }
            return false;
        }

        private void fillTree()
        {
            // If the resource is not found, brush is null and nodes keep their default foreground.
            SolidColorBrush brush = Application.Current.TryFindResource("SystemForm") as SolidColorBrush;
            treeAvaiable.Items.Clear();
            TreeViewItem trig = new TreeViewItem();
            trig.Header = "Player";
            Type t = typeof(Player);

            foreach (PropertyInfo property in t.GetProperties())
            {
                TreeViewItem item = new TreeViewItem();

                if (brush != null)
                    item.Foreground = brush;

                // A property whose type is a class deriving directly from BaseObject, or is
                // PlayerRating, becomes a group node with one child per property of that type.
                // Children are tagged "TypeName.PropertyName". The group itself gets no Tag, so
                // addItemToListBox cannot add it.
                if (property.PropertyType.IsClass && (property.PropertyType.BaseType == typeof(BaseObject) || property.PropertyType == typeof(FMRTE_Framework.Scouting.PlayerRating)))
                {
                    item.Header = mainFrm.getString("Type." + property.PropertyType.Name.Replace('.', '/') + ".Name", true);
                    foreach (var inf in property.PropertyType.GetProperties())
                    {
                        TreeViewItem sub = new TreeViewItem();
                        if (brush != null)
                            sub.Foreground = brush;
                        sub.Header = mainFrm.getString("Type." + property.PropertyType.Name + "/Property." + inf.Name + ".Name", true);

                        sub.Tag = property.PropertyType.Name + "." + inf.Name;
                        if ((string)sub.Header != string.Empty)
                            item.Items.Add(sub);
                    }
                    // A group is kept only if its own label resolves, even if none of its children
                    // did.
                    if ((string)item.Header != string.Empty)
                        treeAvaiable.Items.Add(item);

                }
                else
                {
                    if (property.Name.Contains('.'))
                        item.Header = mainFrm.getString("Type." + property.Name.Replace('.', '/') + ".Name", true);
                    else
                        item.Header = mainFrm.getString("Property." + property.Name + ".Name", true);
                    if (brush != null)
                        item.Foreground = brush;
                    // The tag is the key stored in settings and matched by findItem.
                    item.Tag = property.Name;
                    item.Name = property.Name;
                    if ((string) item.Header != string.Empty)
                        treeAvaiable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Collects the list's tags in display order. Null tags leave null slots in the array,
        /// which are filtered out together with empty strings before the settings are replaced and
        /// saved. It returns the localized status-bar text.
        /// </summary>
        public override string save()
        {
            string[] columns = new string[listSelected.Items.Count];
            for (int i = 0; i < listSelected.Items.Count; i++)
            {
                if ((listSelected.Items[i] as ListBoxItem).Tag != null)
                {
                    columns[i] = (string)(listSelected.Items[i] as ListBoxItem).Tag;
                }
            }
            FMRTESettings.Config.TeamPlayersColumns = null;
            FMRTESettings.Config.TeamPlayersColumns = new List<string>();
            foreach (string col in columns)
            {
                if (col != string.Empty && col != null)
                    FMRTESettings.Config.TeamPlayersColumns.Add(col);
            }

            FMRTESettings.Config.Save();
            return mainFrm.getString("tipStatusBarSaved");
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no item is selected or the first item is selected. From index
            // 2, the item is removed and reinserted at 1, and the selection follows it.
            if (listSelected.SelectedIndex != -1 && listSelected.SelectedIndex != 0)
            {
                object item = listSelected.SelectedItem;
                int index = listSelected.SelectedIndex;
                listSelected.Items.RemoveAt(index);
                listSelected.Items.Insert(index - 1, item);
                listSelected.SelectedIndex = index - 1;
                listSelected.ScrollIntoView(listSelected.SelectedItem);

            }
            // Focus goes back to the list so keyboard use can continue after a button click.
            listSelected.Focus();
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound is the last index, so moving down from the last item does nothing.
            if (listSelected.SelectedIndex != -1 && listSelected.SelectedIndex != listSelected.Items.Count - 1)
            {
                object item = listSelected.SelectedItem;
                int index = listSelected.SelectedIndex;
                listSelected.Items.RemoveAt(index);
                listSelected.Items.Insert(index + 1, item);
                listSelected.SelectedIndex = index + 1;
                listSelected.ScrollIntoView(listSelected.SelectedItem);

            }
            listSelected.Focus();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox();
        }

        private void addItemToListBox()
        {
            // Only a selected node that has a Tag (a leaf column, not a group) and is still
            // visible (not yet added) can be added. It is then hidden and mirrored as a list item
            // with the same header and tag.
            if (treeAvaiable.SelectedItem != null && ((TreeViewItem)treeAvaiable.SelectedItem).Tag != null && ((TreeViewItem)treeAvaiable.SelectedItem).Visibility == Visibility.Visible)
            {
                ((TreeViewItem)treeAvaiable.SelectedItem).Visibility = Visibility.Collapsed;

                var item = new ListBoxItem();
                item.Content = ((TreeViewItem)treeAvaiable.SelectedItem).Header;
                item.Tag = ((TreeViewItem)treeAvaiable.SelectedItem).Tag;
                listSelected.Items.Add(item);
            }
        }

        /// <summary>
        /// Removes the selected entry and makes its tree node visible again so it can be re-added.
        /// </summary>
        private void remItemFromListBox()
        {
            if (listSelected.SelectedItem != null)
            {
                var item = (ListBoxItem)listSelected.SelectedItem;
                var ti = findItem(item.Tag, treeAvaiable.Items);
                var ind = listSelected.SelectedIndex;
                if (ti != null)
                {
                    ti.Visibility = Visibility.Visible;
                }

                listSelected.Items.Remove(listSelected.SelectedItem);
                // Selection stays at the same index, or moves back one if the last item was
                // removed. With three items, removing index 2 leaves a count of 2, so index 1 is
                // selected. Emptying the list sets the index to -1, which means no selection.
                if (listSelected.Items.Count <= ind)
                    listSelected.SelectedIndex = ind - 1;
                else
                    listSelected.SelectedIndex = ind;
            }
            listSelected.Focus();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox();
        }

        /// <summary>
        /// Depth-first search through all levels, returning the first node whose Tag equals the
        /// given tag by value through Equals. It returns null if none matches.
        /// </summary>
        private TreeViewItem findItem(object tag, ItemCollection col)
        {
            TreeViewItem vi = null;
            TreeViewItem vt;
            foreach (TreeViewItem item in col)
            {
                vi = item;
                if (vi.Tag != null && vi.Tag.Equals(tag))
                    return vi;

                if (vi.HasItems)
                {
                    vt = findItem(tag, vi.Items);
                    if (vt != null)
                    {
                        return vt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Double-clicking a tree node takes the same path as the Add button, with the same checks.
        /// </summary>
        private void treeAvaiable_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addItemToListBox();
        }

        /// <summary>
        /// The Delete key removes the selected entry, the same as the Remove button.
        /// </summary>
        private void listSelected_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                remItemFromListBox();
            }
        }

        /// <summary>
        /// Plain data holder filled by checkIfIsLangFile. A field stays null when its element is
        /// absent or has no "value" attribute.
        /// </summary>
        public class LangInfo
        {
            private string _langName;
            public string LangName
            {
                get { return _langName; }
                set { _langName = value; }
            }
            private string _Author;
            public string Author
            {
                get { return _Author; }
                set { _Author = value; }
            }
            private string _Version;
            public string Version
            {
                get { return _Version; }
                set { _Version = value; }
            }
            private string _Contact;
            public string Contact
            {
                get { return _Contact; }
                set { _Contact = value; }
            }
            private string _Description;
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            private string _filename;
            public string FileName
            {
                get { return _filename; }
                set { _filename = value; }
            }
        }
    }
}
