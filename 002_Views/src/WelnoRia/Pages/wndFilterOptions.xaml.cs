/*
 * Builds a settings page where the user picks and orders the columns for player, staff and club
 * searches. On load, fillTree uses reflection on Player, Staff and Club to fill three trees with
 * localized column names, tagging each entry with its property path. loadSavedSettings then copies
 * the saved column lists from FMRTESettings.Config into three list boxes and collapses the
 * matching tree entries. The click, double-click and Delete-key handlers move entries between each
 * tree and its list: adding collapses the tree entry, removing shows it again, and up/down reorder
 * the list. save writes each list's tags back to the config in list order, so the tag is the
 * shared key across settings, trees and lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using FMRTE_Framework.Settings;

namespace WelnoRia.Pages
{
    public partial class wndFilterOptions : basePage
    {
        /// <summary>
        /// Holds the metadata that checkIfIsLangFile reads from a language XML file, plus the path
        /// it was read from.
        /// </summary>
        public class LangInfo
        {
            public string LangName { get; set; }
            public string Author { get; set; }
            public string Version { get; set; }
            public string Contact { get; set; }
            public string Description { get; set; }
            public string FileName { get; set; }
        }

        /// <summary>
        /// Readonly, so the collection instance never changes; callers only add or remove items,
        /// and ObservableCollection raises change notifications for them.
        /// </summary>
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
        public ObservableCollection<LangInfo> LangCollection
        {
            get
            {
                return _LangCollection;
            }
        }

        public wndFilterOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scans the XML file for the first LangInfo element and returns its metadata, or null if
        /// there is none. After that element the inner loop reads every later element to the end of
        /// the document, not just its children. For each AuthorName, Version, Contact, LangName or
        /// Description element it stores the Name attribute, and a later element of the same name
        /// overwrites an earlier one. A read or parse error is shown in a message box and yields
        /// null, so callers must handle null in both cases.
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            var l = new LangInfo();
            l.FileName = p;
            try
            {
                using (XmlTextReader reader = new XmlTextReader(p))
                {
                    // With no resolver, the reader does not fetch external resources such as DTDs
                    // or entities that the file refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        XmlNodeType nType = reader.NodeType;
                        if (nType == XmlNodeType.Element)
                        {
                            if (reader.Name == "LangInfo")
                            {
                                while (reader.Read())
                                {
                                    nType = reader.NodeType;
                                    if (nType == XmlNodeType.Element)
                                    {
                                        if (reader.Name == "AuthorName")
                                        {
                                            l.Author = reader.GetAttribute("Name");
                                        }
                                        else if (reader.Name == "Version")
                                        {
                                            l.Version = reader.GetAttribute("Name");
                                        }
                                        else if (reader.Name == "Contact")
                                        {
                                            l.Contact = reader.GetAttribute("Name");
                                        }
                                        else if (reader.Name == "LangName")
                                        {
                                            l.LangName = reader.GetAttribute("Name");
                                        }
                                        else if (reader.Name == "Description")
                                        {
                                            l.Description = reader.GetAttribute("Name");
                                        }
                                    }
                                }
                                // Returns as soon as one LangInfo block has been read; a file with
                                // no LangInfo element falls through to the null below.
                                return l;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// The trees must be filled before loadSavedSettings runs, because it finds the tree
        /// entries by tag and collapses them. If it ran first, findItem would search empty or
        /// soon-to-be-cleared trees. Any exception stops the remaining steps and only shows its
        /// message.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                // Passing true clears each tree first, so calling load again rebuilds the trees
                // instead of appending duplicates.
                fillTree(typeof(Player), treeAvaiable,true);
                fillTree(typeof(Staff), treeAvaiableStaff,true);
                fillTree(typeof(Club), treeAvaiableClub,true);

                loadSavedSettings();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }
        private void loadSavedSettings()
        {
            //check if we have saved search settings
            if (FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (string columnName in FMRTESettings.Config.SearchPlayersColumns)
                {
                    // Null and empty entries in the saved list are skipped.
                    string c = columnName;
                    if (c != null && c != "")
                    {
                        ListBoxItem item = new ListBoxItem();
                        // Only the first dot or underscore rule that applies is used;
                        // "Foo.Bar_Baz" contains a dot, so only the dot is replaced, giving
                        // Foo/Bar_Baz.
                        if (c.Contains('.'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('.', '/') + "/@Name", true);
                        else if (c.Contains('_'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('_', '/') + "/@Name", true);
                        else
                            item.Content = mainFrm.getString("/MainWindow/Attributes/Player/" + c + "/@Name", true);

                        // An empty result means no text was found, so the lookup is retried
                        // without the type prefix and then in the ClubInformation section.
                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c + "/@Name", true);

                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/ClubInformation/" + c + "/@Name", true);

                        if ((string)item.Content != "")
                        {
                            item.Tag = c;
                            // The duplicate check keeps a repeated saved tag, or a second call to
                            // load, from adding the same column twice, because the lists are never
                            // cleared here.
                            if(!checkIfListBoxContainsItemTag(c,listSelected))
                                listSelected.Items.Add(item);

                            // Collapses the matching tree entry so the column cannot be added
                            // again. When no entry has this tag, the list item is still kept.
                            TreeViewItem treeItem = findItem(item.Tag, treeAvaiable.Items);
                            if (treeItem != null)
                                treeItem.Visibility = System.Windows.Visibility.Collapsed;
                        }

                    }
                }
            }

            // The staff section repeats the player rules against the staff list and tree, with
            // Staff as the default type in the path.
            if (FMRTESettings.Config.SearchStaffColumns != null)
            {
                foreach (string columnName in FMRTESettings.Config.SearchStaffColumns)
                {
                    string c = columnName;
                    if (c != null && c != "")
                    {
                        ListBoxItem item = new ListBoxItem();
                        if (c.Contains('.'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('.', '/') + "/@Name", true);
                        else if (c.Contains('_'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('_', '/') + "/@Name", true);
                        else
                            item.Content = mainFrm.getString("/MainWindow/Attributes/Staff/" + c + "/@Name", true);

                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c + "/@Name", true);

                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/ClubInformation/" + c + "/@Name", true);

                        if ((string)item.Content != "")
                        {
                            item.Tag = c;
                            if (!checkIfListBoxContainsItemTag(c, listSelectedStaff))
                                listSelectedStaff.Items.Add(item);

                            TreeViewItem treeItem = findItem(item.Tag, treeAvaiableStaff.Items);
                            if (treeItem != null)
                                treeItem.Visibility = System.Windows.Visibility.Collapsed;
                        }

                    }
                }
            }

            //Club settings
            if (FMRTESettings.Config.SearchClubsColumns != null)
            {
                // The club section follows the same rules with Club as the default type, plus the
                // manager label override below.
                foreach (string columnName in FMRTESettings.Config.SearchClubsColumns)
                {
                    string c = columnName;
                    if (c != null && c != "")
                    {
                        ListBoxItem item = new ListBoxItem();
                        if (c.Contains('.'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('.', '/') + "/@Name", true);
                        else if (c.Contains('_'))
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c.Replace('_', '/') + "/@Name", true);
                        else
                            item.Content = mainFrm.getString("/MainWindow/Attributes/Club/" + c + "/@Name", true);

                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/Attributes/" + c + "/@Name", true);

                        // Clubs fall back to the ClubInformation section, as players and staff
                        // do.
                        if ((string)item.Content == "")
                            item.Content = mainFrm.getString("/MainWindow/ClubInformation/" + c + "/@Name", true);

                        // FirstTeamManager always shows the manager job label, whatever the
                        // earlier lookups returned, matching the header fillTree gives that tree
                        // entry.
                        if (c.Equals("FirstTeamManager",StringComparison.InvariantCultureIgnoreCase))
                        {
                            item.Content = mainFrm.getString("/MainWindow/JobType/Manager/@Name", true);
                        }
                        if ((string)item.Content != "")
                        {
                            item.Tag = c;
                            if (!checkIfListBoxContainsItemTag(c, listSelectedClub))
                                listSelectedClub.Items.Add(item);

                            TreeViewItem treeItem = findItem(item.Tag, treeAvaiableClub.Items);
                            if (treeItem != null)
                                treeItem.Visibility = System.Windows.Visibility.Collapsed;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Compares tags with object.Equals, so string tags match by value. It only looks at the
        /// list's top-level items.
        /// </summary>
        private bool checkIfListBoxContainsItemTag(object tag, ListBox list)
        {
            foreach (ListBoxItem item in list.Items)
	        {
                if (object.Equals(item.Tag, tag))
                    return true;
	        }
            return false;
        }

        /// <summary>
        /// Adds one tree entry per public property of t that has a localized label; entries with an
        /// empty label are not added. Properties whose type is a class deriving directly from
        /// BaseObject, or is PlayerRating, become group nodes with one child per property of that
        /// type. All other properties become leaf entries. The Tag set here is the column key that
        /// is saved and later matched by findItem. Group nodes get no Tag, except FirstTeamManager,
        /// so addItemToListBox ignores them.
        /// </summary>
        private void fillTree(Type t,TreeView tree,bool clearItems)
        {
            // The brush is optional; when the resource is missing, items keep their default
            // foreground.
            System.Windows.Media.SolidColorBrush brush = Application.Current.TryFindResource("AttributeName_TextColor") as System.Windows.Media.SolidColorBrush;
            if (clearItems)
            {
                tree.Items.Clear();
            }
            TreeViewItem rootItem = new TreeViewItem();
            rootItem.Header = "ROOT";
            foreach (PropertyInfo p in t.GetProperties())
            {

                TreeViewItem objectItem = new TreeViewItem();
                if (brush != null)
                    objectItem.Foreground = brush;
                // Only a direct BaseObject base type counts; a class two levels below BaseObject
                // falls through to the leaf branch.
                if (p.PropertyType.IsClass && (p.PropertyType.BaseType == typeof(BaseObject) || p.PropertyType == typeof(PlayerRating)))
                {
                    // The group label is looked up by the property's type name, not by the
                    // property name, so two properties of the same type share one label.
                    objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.PropertyType.Name.Replace('.', '/') + "/@Name", true);
                    // With no label for the type, only FirstTeamManager is kept, as a single leaf
                    // with the manager label and its own tag; any other such property keeps an
                    // empty header and is dropped below.
                    if (objectItem.Header.Equals(String.Empty))
                    {
                        if (p.Name.Equals("FirstTeamManager", StringComparison.InvariantCultureIgnoreCase))
                        {
                            objectItem.Header = mainFrm.getString("/MainWindow/JobType/Manager/@Name", true);
                            objectItem.Tag = "FirstTeamManager";
                        }
                    }
                    else
                    {
                        foreach (PropertyInfo cp in p.PropertyType.GetProperties())
                        {
                            TreeViewItem childItem = new TreeViewItem();
                            if (brush != null)
                                childItem.Foreground = brush;
                            // A child of type Foo with property Bar gets the label
                            // /MainWindow/Attributes/Foo/Bar/@Name and the tag "Foo.Bar"; when t
                            // is Team, the tag becomes "Team[0].Foo.Bar".
                            childItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.PropertyType.Name + "/" + cp.Name + "/@Name", true);
                            if (t == typeof(Team))
                                childItem.Tag = "Team[0]." + p.PropertyType.Name + "." + cp.Name;
                            else
                                childItem.Tag = p.PropertyType.Name + "." + cp.Name;
                            // Children without a label are left out, but the group itself is still
                            // added if its own label exists, even with no children.
                            if ((string)childItem.Header != "")
                                objectItem.Items.Add(childItem);
                        }
                    }
                    if ((string)objectItem.Header != "")
                        tree.Items.Add(objectItem);
                }
                else
                {
                    // Uses the same dot/underscore/type-prefix lookup order as loadSavedSettings,
                    // so a saved tag maps back to the same label. For example, property Bar on
                    // Player looks up /MainWindow/Attributes/Player/Bar/@Name.
                    if (p.Name.Contains('.'))
                        objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.Name.Replace('.', '/') + "/@Name", true);
                    else if (p.Name.Contains('_'))
                        objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.Name.Replace('_', '/') + "/@Name", true);
                    else
                        objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + t.Name + "/" + p.Name + "/@Name", true);

                    // If there is no attribute text, fall back to the manager label or the
                    // ClubInformation section. loadSavedSettings uses the same fallbacks.
                    if (objectItem.Header==string.Empty)
                    {
                        if (p.Name.Equals("FirstTeamManager", StringComparison.InvariantCultureIgnoreCase))
                        {
                            objectItem.Header = mainFrm.getString("/MainWindow/JobType/Manager/@Name", true);
                        }
                        else
                            objectItem.Header = mainFrm.getString("/MainWindow/ClubInformation/" + p.Name + "/@Name", true);
                    }
                   
                    if (brush != null)
                        objectItem.Foreground = brush;
                    // Leaf tags are the bare property name, prefixed with "Team[0]." when building
                    // from Team.
                    if (t == typeof(Team))
                        objectItem.Tag = "Team[0]." + p.Name;
                    else
                        objectItem.Tag = p.Name;

                    objectItem.Name = p.Name;
                    if ((string)objectItem.Header != "")
                        tree.Items.Add(objectItem);
                }

            }
        }

        /// <summary>
        /// Player-only variant of fillTree that always clears treeAvaiable. It differs in a few
        /// ways: group labels come from the property name rather than its type name, child labels
        /// use the property name in their path, and children are added even with an empty label. It
        /// has none of the FirstTeamManager or ClubInformation fallbacks.
        /// </summary>
        private void fillTree2()
        {
            System.Windows.Media.SolidColorBrush brush = Application.Current.TryFindResource("AttributeName_TextColor") as System.Windows.Media.SolidColorBrush;
            treeAvaiable.Items.Clear();
            TreeViewItem rootItem = new TreeViewItem();
            rootItem.Header = "ROOT";
            foreach (PropertyInfo p in typeof(Player).GetProperties())
            {
                
                TreeViewItem objectItem = new TreeViewItem();
                if(brush!=null)
                    objectItem.Foreground = brush;
                if (p.PropertyType.IsClass && (p.PropertyType.BaseType == typeof(BaseObject) || p.PropertyType == typeof(PlayerRating)))
                {
                    objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.Name.Replace('.', '/') + "/@Name", true);
                    foreach (PropertyInfo cp in p.PropertyType.GetProperties())
                    {
                        TreeViewItem childItem = new TreeViewItem();
                        if (brush != null)
                            childItem.Foreground = brush;
                        // This lookup passes no second argument, unlike the other getString calls
                        // in this page.
                        childItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.Name + "/" + cp.Name + "/@Name");
                        childItem.Tag = p.Name + "." + cp.Name;
                        objectItem.Items.Add(childItem);
                    }
                    if ((string)objectItem.Header != "")
                        treeAvaiable.Items.Add(objectItem);
                }
                else
                {
                    if (p.Name.Contains('.'))
                        objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + p.Name.Replace('.', '/') + "/@Name", true);
                    else
                        objectItem.Header = mainFrm.getString("/MainWindow/Attributes/" + typeof(Player).Name + "/" + p.Name + "/@Name", true);

                    objectItem.Tag = p.Name;
                    objectItem.Name = p.Name;
                    if ((string)objectItem.Header != "")
                        treeAvaiable.Items.Add(objectItem);
                }
                
            }
        }

        /// <summary>
        /// Saves the player, staff and club lists in that order and returns the localized save
        /// message for the caller to show. Each helper calls Config.Save itself, so the config is
        /// written three times.
        /// </summary>
        public override string save()
        {
            savePlayerColumns();
            saveStaffColumns();
            saveClubColumns();
            return mainFrm.getString("/MainWindow/Settings/ClubSettings/SaveMessage/@Name");
        }

        /// <summary>
        /// Copies the list's tags, in list order, into a fresh SearchClubsColumns list and saves
        /// it. Items with a null tag leave a null slot in the array, and null or empty slots are
        /// filtered out. The list order is the saved order, which is why the up/down buttons
        /// matter.
        /// </summary>
        private void saveClubColumns()
        {
            string[] c = new string[listSelectedClub.Items.Count];
            for (int i = 0; i < listSelectedClub.Items.Count; i++)
            {
                if ((listSelectedClub.Items[i] as ListBoxItem).Tag != null)
                    c[i] = (string)(listSelectedClub.Items[i] as ListBoxItem).Tag;
            }

            // The saved list is replaced rather than cleared, so entries removed from the list box
            // do not survive in the config.
            FMRTESettings.Config.SearchClubsColumns = null;
            FMRTESettings.Config.SearchClubsColumns = new List<string>();
            foreach (string p in c)
            {
                if (p != "" && p != null)
                    FMRTESettings.Config.SearchClubsColumns.Add(p);
            }
           
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Same steps as saveClubColumns, writing the staff list into SearchStaffColumns.
        /// </summary>
        private void saveStaffColumns()
        {
            string[] c = new string[listSelectedStaff.Items.Count];
            for (int i = 0; i < listSelectedStaff.Items.Count; i++)
            {
                if ((listSelectedStaff.Items[i] as ListBoxItem).Tag != null)
                    c[i] = (string)(listSelectedStaff.Items[i] as ListBoxItem).Tag;
            }

            FMRTESettings.Config.SearchStaffColumns = null;
            FMRTESettings.Config.SearchStaffColumns = new List<string>();
            foreach (string p in c)
            {
                if (p != "" && p != null)
                    FMRTESettings.Config.SearchStaffColumns.Add(p);
            }
           
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Same steps as saveClubColumns, writing the player list into SearchPlayersColumns.
        /// </summary>
        private void savePlayerColumns()
        {
            string[] c = new string[listSelected.Items.Count];
            for (int i = 0; i < listSelected.Items.Count; i++)
            {
                if ((listSelected.Items[i] as ListBoxItem).Tag != null)
                    c[i] = (string)(listSelected.Items[i] as ListBoxItem).Tag;
            }

            FMRTESettings.Config.SearchPlayersColumns = null;
            FMRTESettings.Config.SearchPlayersColumns = new List<string>();
            foreach (string p in c)
            {
                if (p != "" && p!=null)
                    FMRTESettings.Config.SearchPlayersColumns.Add(p);
            }
            
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Moves the selected item one place up by removing it and inserting it again. For example,
        /// an item at index 3 ends at index 2 and stays selected. Nothing moves when there is no
        /// selection or the item is already first.
        /// </summary>
        private void listItemUP(ListBox list)
        {
            if (list.SelectedIndex != -1 && list.SelectedIndex != 0)
            {
                var selectedItem = list.SelectedItem;
                var selectedIndex = list.SelectedIndex;
                list.Items.RemoveAt(selectedIndex);
                list.Items.Insert(selectedIndex - 1, selectedItem);
                list.SelectedIndex = selectedIndex - 1;
                list.ScrollIntoView(list.SelectedItem);
            }
            // Focus returns to the list either way, so the Delete key handler keeps working after
            // a button click.
            list.Focus();
        }

        private void listItemDOWN(ListBox list)
        {
            // Mirrors listItemUP; the last item, at index Count - 1, cannot move down.
            if (list.SelectedIndex != -1 && list.SelectedIndex != list.Items.Count - 1)
            {
                var selectedItem = list.SelectedItem;
                var selectedIndex = list.SelectedIndex;
                list.Items.RemoveAt(selectedIndex);
                list.Items.Insert(selectedIndex + 1, selectedItem);
                list.SelectedIndex = selectedIndex + 1;
                list.ScrollIntoView(list.SelectedItem);
            }
            list.Focus();
        }

        /// <summary>
        /// Acts only on a visible tree entry that has a tag. This excludes group nodes and entries
        /// already added, which are collapsed. The entry is collapsed before its header and tag are
        /// copied into a new list item, so the same column cannot be added twice.
        /// </summary>
        private void addItemToListBox(ListBox list, TreeView tree)
        {
            if (tree.SelectedItem != null && ((TreeViewItem)tree.SelectedItem).Tag != null && ((TreeViewItem)tree.SelectedItem).Visibility == System.Windows.Visibility.Visible)
            {
                ((TreeViewItem)tree.SelectedItem).Visibility = System.Windows.Visibility.Collapsed;
                ListBoxItem item = new ListBoxItem();
                item.Content = ((TreeViewItem)tree.SelectedItem).Header;
                item.Tag = ((TreeViewItem)tree.SelectedItem).Tag;
                list.Items.Add(item);
            }
            
        }

        /// <summary>
        /// Removes the selected list item and shows its tree entry again, found by tag anywhere in
        /// the tree, so the column can be re-added. A tag with no tree entry is still removed from
        /// the list.
        /// </summary>
        private void remItemFromListBox(ListBox list,TreeView tree)
        {
            if (list.SelectedItem != null)
            {
                ListBoxItem item = (ListBoxItem)list.SelectedItem;
                TreeViewItem treeItem = findItem(item.Tag,tree.Items);
                int selectedIndex = list.SelectedIndex;

                if(treeItem!=null)
                    treeItem.Visibility = System.Windows.Visibility.Visible;

                list.Items.Remove(list.SelectedItem);
                // Keeps the selection at the same index, or on the new last item if the removed
                // item was last. With three items, removing index 2 leaves a count of 2, so index
                // 1 is selected. Removing the only item sets the index to -1, which clears the
                // selection.
                if (!(list.Items.Count > selectedIndex))
                    list.SelectedIndex = selectedIndex - 1;
                else
                    list.SelectedIndex = selectedIndex;
            }

            list.Focus();
        }

        /// <summary>
        /// The player, staff and club handlers differ only in which list and tree they pass to the
        /// shared helpers.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            listItemUP(listSelected);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            listItemDOWN(listSelected);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(listSelected, treeAvaiable);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(listSelected, treeAvaiable);
        }

        /// <summary>
        /// Depth-first search that returns the first TreeViewItem whose Tag equals the given tag,
        /// checking each item before its children; null if none matches. Every item in the
        /// collection must be a TreeViewItem, as fillTree builds them.
        /// </summary>
        private TreeViewItem findItem(object tag, System.Windows.Controls.ItemCollection col)
        {
            foreach (TreeViewItem item in col)
            {
                // Untagged group nodes are not matched themselves, but their children are still
                // searched below.
                if (item.Tag != null)
                    if (item.Tag.Equals(tag))
                        return item;
                if (item.HasItems)
                {
                    TreeViewItem tItem = findItem(tag, item.Items);
                    if (tItem != null)
                        return tItem;
                }
            }
            return null;
        }

        /// <summary>
        /// A double-click adds the selected entry just as the Add button does. A double-click on a
        /// group node does nothing, because it has no tag.
        /// </summary>
        private void treeAvaiable_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addItemToListBox(listSelected, treeAvaiable);
        }

        /// <summary>
        /// The Delete key removes the selected column, the same as the Remove button.
        /// </summary>
        private void listSelected_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                remItemFromListBox(listSelected, treeAvaiable);
            }
        }

        /// <summary>
        /// Staff handlers, using the staff list and tree.
        /// </summary>
        private void btnUpStaff_Click(object sender, RoutedEventArgs e)
        {
            listItemUP(listSelectedStaff);
        }

        private void btnDownStaff_Click(object sender, RoutedEventArgs e)
        {
            listItemDOWN(listSelectedStaff);
        }

        private void btnAddStaff_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(listSelectedStaff, treeAvaiableStaff);
        }

        private void btnRemoveStaff_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(listSelectedStaff, treeAvaiableStaff);
        }

        private void listSelectedStaff_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                remItemFromListBox(listSelectedStaff, treeAvaiableStaff);
            }
        }

        private void treeAvaiableStaff_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addItemToListBox(listSelectedStaff, treeAvaiableStaff);
        }

        //Club
        private void btnUpClub_Click(object sender, RoutedEventArgs e)
        {
            listItemUP(listSelectedClub);
        }

        private void btnDownClub_Click(object sender, RoutedEventArgs e)
        {
            listItemDOWN(listSelectedClub);
        }

        /// <summary>
        /// Club handlers, using the club list and tree.
        /// </summary>
        private void btnAddClub_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(listSelectedClub, treeAvaiableClub);
        }

        private void btnRemoveClub_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(listSelectedClub, treeAvaiableClub);
        }

        private void listSelectedClub_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                remItemFromListBox(listSelectedClub, treeAvaiableClub);
            }
        }

        private void treeAvaiableClub_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            addItemToListBox(listSelectedClub, treeAvaiableClub);
        }


        
    }
}
