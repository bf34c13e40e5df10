/*
 * Lets the user choose and order the columns shown in player, staff and club search results, and
 * stores those choices in the settings. The three "available" trees are built by reflecting over
 * the public properties of Player, Staff and Club, with captions from mainFrm.getString; a
 * property with no caption is left out. Saved column names are then loaded into the matching
 * "selected" list boxes, and their tree nodes are collapsed. Add, remove and move handlers keep
 * each list and its tree in step through the shared Tag value. save writes each list's tags back
 * in display order.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.GameObjects;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Xml;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using System.Management;



namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for wndFilterOptions.xaml
    /// </summary>
    internal partial class wndFilterOptions : basePage
    {
        /// <summary>
        /// Holds the details read from one XML file by checkIfIsLangFile; any detail whose element
        /// is not found stays null.
        /// </summary>
        public class LangInfo
        {
            public string LangName { get; set; }
            public string Author { get; set; }
            public string Version { get; set; }
            public string Contact { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// The path passed to checkIfIsLangFile, set before parsing starts so it is filled in
            /// whenever a LangInfo is returned.
            /// </summary>
            public string FileName { get; set; }
        }

        /// <summary>
        /// The field is readonly, so the same collection instance lives for the page's lifetime;
        /// ObservableCollection raises change notifications when items are added or removed.
        /// </summary>
        private readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
        public ObservableCollection<LangInfo> LangCollection
        {
            get
            {
                return _LangCollection;
            }
        }

        /// <summary>
        /// Check if a xml file in the directory is a language file
        /// </summary>
        private LangInfo checkIfIsLangFile(string p)
        {
            // Starts as null so the finally block can tell whether a reader was ever created
            // before it closes one.
            XmlTextReader textReader = null;
            XmlNodeType nodetype = XmlNodeType.None;
            LangInfo lInfo = new LangInfo();
            lInfo.FileName = p;
            try
            {
                textReader = new XmlTextReader(p);
                // A null resolver means external resources such as DTDs referenced by the file are
                // not fetched while reading.
                textReader.XmlResolver = null;
                // Read until end of file
                while (textReader.Read())
                {
                    nodetype = textReader.NodeType;
                    // Only the first element with this name starts the detail scan; if no such
                    // element exists, the outer loop reaches the end and null is returned.
                    if (nodetype == XmlNodeType.Element && (textReader.Name == gj.cig(-748089059)))
                    {
                        // Read the element content.
                        while (textReader.Read())
                        {
                            // This inner loop runs to the end of the whole document, not just to
                            // the end of the matched element, so matching child names anywhere
                            // after it are read, and a later match overwrites an earlier one.
                            nodetype = textReader.NodeType;
                            if (nodetype == XmlNodeType.Element)
                            {
                                if (textReader.Name == gj.cig(-748089086))
                                    lInfo.Author = textReader.GetAttribute(gj.cig(-748035234));
                                else
                                    if (textReader.Name == gj.cig(-748035568))
                                        lInfo.Version = textReader.GetAttribute(gj.cig(-748035234));
                                    else
                                        if (textReader.Name == gj.cig(-748089027))
                                            lInfo.Contact = textReader.GetAttribute(gj.cig(-748035234));
                                        else
                                            if (textReader.Name == gj.cig(-748089053))
                                                lInfo.LangName = textReader.GetAttribute(gj.cig(-748035234));
                                            else
                                                if (textReader.Name == gj.cig(-748089008))
                                                    lInfo.Description = textReader.GetAttribute(gj.cig(-748035234));
                            }
                        }
                        // Returned even when none of the five names matched, in which case only
                        // FileName is set.
                        return lInfo;

                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any read or parse error shows the message and yields null, the same result as a
                // file without the expected element; the finally block still closes the reader.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
            }
        }
        public wndFilterOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ptr argument is not used here. The trees must be filled before loadSavedSettings,
        /// because it looks up tree nodes by tag to collapse the ones already selected. The first
        /// exception stops the remaining steps.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                fillTree(typeof(Player), treeAvaiable, true);
                fillTree(typeof(Staff), treeAvaiableStaff, true);
                fillTree(typeof(Club), treeAvaiableClub, true);
                loadSavedSettings();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// The same lookup runs for players, staff and clubs against their own list and tree,
        /// differing only in the per-type key prefix. A saved name containing '.' or '_' has that
        /// character replaced by '/' inside the key, so "A.B" and "A_B" both look up "A/B". Two
        /// more keys are tried while the caption is still empty. A name with no caption is dropped
        /// and never reaches the list.
        /// </summary>
        private void loadSavedSettings()
        {
            if (FMRTESettings.Config.SearchPlayersColumns != null)
                foreach (string s in FMRTESettings.Config.SearchPlayersColumns)
                {
                    ListBoxItem lbi;
                    // Null or empty entries in the saved list are ignored rather than shown as
                    // blank rows.
                    if (s == null || (s == string.Empty))
                        continue;
                    lbi = new ListBoxItem();
                    if (s.Contains('.'))
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('.', '/') + gj.cig(-748054625), true);
                    else
                        if (s.Contains('_'))
                            lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('_', '/') + gj.cig(-748054625), true);
                        else
                            lbi.Content = mainFrm.getString(gj.cig(-748054574) + s + gj.cig(-748054625), true);
                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s + gj.cig(-748054625), true);
                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748109204) + s + gj.cig(-748054625), true);
                    if ((string)lbi.Content == string.Empty)
                        continue;

                    // The tag keeps the raw saved name, not the caption, so save writes back
                    // exactly what was loaded.
                    lbi.Tag = s;
                    if (!checkIfListBoxContainsItemTag(s, listSelected))
                        listSelected.Items.Add(lbi);

                    // Hiding the matching tree node stops the same column from being offered for
                    // adding again; findItem searches nested nodes too.
                    TreeViewItem tvi = findItem(lbi.Tag, treeAvaiable.Items);
                    if (tvi != null)
                        tvi.Visibility = Visibility.Collapsed;
                }

            if (FMRTESettings.Config.SearchStaffColumns != null)
            {
                foreach (string s in FMRTESettings.Config.SearchStaffColumns)
                {
                    ListBoxItem lbi;

                    // Staff names take the same steps as players, except that a missing caption
                    // skips the add through the if below instead of a continue.
                    if (s == null || (s == string.Empty))
                        continue;
                    lbi = new ListBoxItem();

                    if (s.Contains('.'))
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('.', '/') + gj.cig(-748054625), true);
                    else
                        if (s.Contains('_'))
                            lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('_', '/') + gj.cig(-748054625), true);
                        else
                            lbi.Content = mainFrm.getString(gj.cig(-748054535) + s + gj.cig(-748054625), true);

                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s + gj.cig(-748054625), true);
                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748109204) + s + gj.cig(-748054625), true);
                    // Only a column that got a caption is added and has its tree node hidden.
                    if ((string)lbi.Content != string.Empty)
                    {
                        lbi.Tag = s;
                        if (!checkIfListBoxContainsItemTag(s, listSelectedStaff))
                            listSelectedStaff.Items.Add(lbi);
                        TreeViewItem tvi = findItem(lbi.Tag, treeAvaiableStaff.Items);
                        if (tvi != null)
                            tvi.Visibility = Visibility.Collapsed;
                    }
                }
            }

            if (FMRTESettings.Config.SearchClubsColumns != null)
            {
                foreach (string s in FMRTESettings.Config.SearchClubsColumns)
                {
                    ListBoxItem lbi;

                    if (s == null || (s == string.Empty))
                        continue;
                    lbi = new ListBoxItem();
                    if (s.Contains('.'))
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('.', '/') + gj.cig(-748054625), true);
                    else
                        if (s.Contains('_'))
                            lbi.Content = mainFrm.getString(gj.cig(-748054663) + s.Replace('_', '/') + gj.cig(-748054625), true);
                        else
                            lbi.Content = mainFrm.getString(gj.cig(-748056571) + s + gj.cig(-748054625), true);

                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748054663) + s + gj.cig(-748054625), true);
                    // The third caption lookup, as for players and staff.
                    if ((string)lbi.Content == string.Empty)
                        lbi.Content = mainFrm.getString(gj.cig(-748109204) + s + gj.cig(-748054625), true);
                    // This name gets a fixed caption, overriding whatever the lookups above
                    // produced; fillTree uses the same caption and tag for the property with this
                    // name, so the two stay matched.
                    if (s.Equals(gj.cig(-748109249), StringComparison.InvariantCultureIgnoreCase))
                        lbi.Content = mainFrm.getString(gj.cig(-748109175), true);
                    if ((string)lbi.Content != string.Empty)
                    {
                        lbi.Tag = s;

                        if (!checkIfListBoxContainsItemTag(s, listSelectedClub))
                            listSelectedClub.Items.Add(lbi);

                        TreeViewItem tvi = findItem(lbi.Tag, treeAvaiableClub.Items);
                        if (tvi != null)
                            tvi.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Prevents a saved name that appears twice in the settings from adding two rows to the
        /// same list.
        /// </summary>
        private bool checkIfListBoxContainsItemTag(object tag, ListBox list)
        {
            ListBoxItem lbi;
            foreach (object o in list.Items)
            {
                lbi = (ListBoxItem)o;
                if (lbi.Tag == tag)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Every public property of t becomes a top-level node. A property whose type derives
        /// directly from BaseObject, or is PlayerRating, becomes a group whose children are that
        /// type's properties; any other property becomes one leaf. Tags are the column names saved
        /// by save and matched by findItem, and nodes whose caption lookup gives an empty string
        /// are not added.
        /// </summary>
        private void fillTree(Type t, TreeView tree, bool clearItems)
        {
            // The brush is optional; when the resource is missing, nodes keep their default
            // foreground.
            SolidColorBrush scb = Application.Current.TryFindResource(gj.cig(-748068742)) as SolidColorBrush;
            // Passing true lets load rebuild a tree without duplicating nodes from an earlier
            // call.
            if (clearItems)
                tree.Items.Clear();
            TreeViewItem tvi = new TreeViewItem();
            tvi.Header = gj.cig(-748096482);
            foreach (PropertyInfo pi in t.GetProperties())
            {
                TreeViewItem tvi0 = new TreeViewItem();
                if (scb != null)
                    tvi0.Foreground = scb;
                // BaseType is compared directly, so a class two levels below BaseObject takes the
                // plain-property branch below.
                if (pi.PropertyType.IsClass && ((pi.PropertyType.BaseType == typeof(BaseObject)) || (pi.PropertyType == typeof(FMRTE_Framework.Scouting.PlayerRating))))
                {
                    //add properties
                    tvi0.Header = mainFrm.getString(gj.cig(-748054663) + pi.PropertyType.Name.Replace('.', '/') + gj.cig(-748054625), true);
                    if (tvi0.Header.Equals(string.Empty))
                    {
                        // With no type caption, only the property with this name is kept, as a
                        // tagged node with no children; any other uncaptioned group gets no header
                        // and is dropped by the check below.
                        if (pi.Name.Equals(gj.cig(-748109249), StringComparison.InvariantCultureIgnoreCase))
                        {
                            tvi0.Header = mainFrm.getString(gj.cig(-748109175), true);
                            tvi0.Tag = gj.cig(-748109249);
                        }
                    }
                    else
                    {
                        foreach (PropertyInfo pi2 in pi.PropertyType.GetProperties())
                        {
                            TreeViewItem tvi1 = new TreeViewItem();
                            if (scb != null)
                                tvi1.Foreground = scb;
                            // The child caption key combines the parent type's name and the
                            // sub-property name.
                            tvi1.Header = mainFrm.getString(gj.cig(-748054663) + pi.PropertyType.Name + gj.cig(-748041315) + pi2.Name + gj.cig(-748054625), true);
                            // The child tag is the type name and the sub-property name joined by a
                            // separator, with an extra prefix when the reflected type is Team, so
                            // a column name identifies its group as well as its field.
                            if (t == typeof(Team))
                                tvi1.Tag = gj.cig(-748109185) + pi.PropertyType.Name + gj.cig(-748042822) + pi2.Name;
                            else
                                tvi1.Tag = pi.PropertyType.Name + gj.cig(-748042822) + pi2.Name;

                            // Children without a caption are left out, so a group can end up with
                            // no children while still being added.
                            if ((string)tvi1.Header != string.Empty)
                                tvi0.Items.Add(tvi1);
                        }
                    }
                    if ((string)tvi0.Header != string.Empty)
                        tree.Items.Add(tvi0);
                }
                else
                {
                    // The lookup order matches loadSavedSettings: '.' or '_' become '/', otherwise
                    // the type name and property name are combined in the key.
                    if (pi.Name.Contains('.'))
                        tvi0.Header = mainFrm.getString(gj.cig(-748054663) + pi.Name.Replace('.', '/') + gj.cig(-748054625), true);
                    else
                        if (pi.Name.Contains('_'))
                            tvi0.Header = mainFrm.getString(gj.cig(-748054663) + pi.Name.Replace('_', '/') + gj.cig(-748054625), true);
                        else
                            tvi0.Header = mainFrm.getString(gj.cig(-748054663) + t.Name + gj.cig(-748041315) + pi.Name + gj.cig(-748054625), true);
                    // If the first lookup gives an empty caption, the special property name gets
                    // its fixed caption, and any other name gets one more key tried.
                    if (tvi0.Header == string.Empty)
                        if (pi.Name.Equals(gj.cig(-748109249), StringComparison.InvariantCultureIgnoreCase))
                        {
                            tvi0.Header = mainFrm.getString(gj.cig(-748109175), true);
                        }
                        else
                        {
                            tvi0.Header = mainFrm.getString(gj.cig(-748109204) + pi.Name + gj.cig(-748054625), true);
                        }
                    if (scb != null)
                        tvi0.Foreground = scb;
                    // The tag is the bare property name, prefixed for Team, so it matches names
                    // saved from plain columns.
                    if (t == typeof(Team))
                        tvi0.Tag = gj.cig(-748109185) + pi.Name;
                    else
                        tvi0.Tag = pi.Name;
                    // Property names are valid identifiers, so they can also be used as the
                    // element name.
                    tvi0.Name = pi.Name;
                    if ((string)tvi0.Header != string.Empty)
                        tree.Items.Add(tvi0);
                }
            }
        }

        /// <summary>
        /// Builds only the player tree, in a simpler form than fillTree. The group caption and
        /// child tags use the property name rather than its type name, child captions are looked up
        /// without the second argument, children are added whether or not their caption is empty,
        /// and a plain property gets one caption lookup with no fallbacks.
        /// </summary>
        private void fillTree2()
        {
            SolidColorBrush scb = Application.Current.TryFindResource(gj.cig(-748068742)) as SolidColorBrush;
            treeAvaiable.Items.Clear();


            TreeViewItem tvi = new TreeViewItem();
            tvi.Header = gj.cig(-748096482);
            Type t = typeof(Player);

            foreach (PropertyInfo pi in t.GetProperties())
            {
                TreeViewItem tvi0 = new TreeViewItem();
                if (scb != null)
                    tvi0.Foreground = scb;
                if (pi.PropertyType.IsClass && ((pi.PropertyType.BaseType == typeof(BaseObject)) || (pi.PropertyType == typeof(FMRTE_Framework.Scouting.PlayerRating))))
                {
                    //add properties
                    tvi0.Header = mainFrm.getString(gj.cig(-748054663) + pi.Name.Replace('.', '/') + gj.cig(-748054625), true);
                    foreach (PropertyInfo pi2 in pi.PropertyType.GetProperties())
                    {
                        TreeViewItem tvi1 = new TreeViewItem();
                        if (scb != null)
                            tvi1.Foreground = scb;
                        tvi1.Header = mainFrm.getString(gj.cig(-748054663) + pi.Name + gj.cig(-748041315) + pi2.Name + gj.cig(-748054625));
                        tvi1.Tag = pi.Name + gj.cig(-748042822) + pi2.Name;

                        tvi0.Items.Add(tvi1);
                    }
                    if ((string)tvi0.Header != string.Empty)
                        treeAvaiable.Items.Add(tvi0);
                }
                else
                {
                    if (pi.Name.Contains('.'))
                        tvi0.Header = mainFrm.getString(gj.cig(-748054663) + pi.Name.Replace('.', '/') + gj.cig(-748054625), true);
                    else
                        tvi0.Header = mainFrm.getString(gj.cig(-748054574) + pi.Name + gj.cig(-748054625), true);
                    tvi0.Tag = pi.Name;
                    tvi0.Name = pi.Name;
                    if ((string)tvi0.Header != string.Empty)
                        treeAvaiable.Items.Add(tvi0);
                }
            }
        }

        /// <summary>
        /// Each helper replaces one settings list and saves the config, so the config is written
        /// three times per call. The returned string is the caption looked up for the given key.
        /// </summary>
        public override string save()
        {
            savePlayerColumns();

            saveStaffColumns();

            saveClubColumns();


            return mainFrm.getString(gj.cig(-748096473));
        }

        /// <summary>
        /// Column order in the settings follows the list box order, so moving rows with the up and
        /// down buttons changes the saved order.
        /// </summary>
        private void saveClubColumns()
        {
            // Slots whose item has a null tag stay null in the array and are skipped by the loop
            // below.
            string[] columns = new string[listSelectedClub.Items.Count];

            for (int i = 0; i < listSelectedClub.Items.Count; i++)
            {
                if ((listSelectedClub.Items[i] as ListBoxItem).Tag != null)
                    columns[i] = (string)(listSelectedClub.Items[i] as ListBoxItem).Tag;
            }
            // The old list is discarded, not edited, so columns removed in the page are dropped
            // from the settings.
            FMRTESettings.Config.SearchClubsColumns = null;
            FMRTESettings.Config.SearchClubsColumns = new List<string>();

            foreach (string s in columns)
            {
                if (s != string.Empty)
                    if (s != null)
                        FMRTESettings.Config.SearchClubsColumns.Add(s);
            }
            // Persists the config right away; staff and player columns follow the same steps on
            // their own lists.
            FMRTESettings.Config.Save();
        }

        private void saveStaffColumns()
        {
            string[] columns = new string[listSelectedStaff.Items.Count];

            for (int i = 0; i < listSelectedStaff.Items.Count; i++)
            {
                if ((listSelectedStaff.Items[i] as ListBoxItem).Tag != null)
                    columns[i] = (string)(listSelectedStaff.Items[i] as ListBoxItem).Tag;
            }
            FMRTESettings.Config.SearchStaffColumns = null;
            FMRTESettings.Config.SearchStaffColumns = new List<string>();

            foreach (string s in columns)
            {
                if (s != string.Empty)
                    if (s != null)
                        FMRTESettings.Config.SearchStaffColumns.Add(s);
            }
            FMRTESettings.Config.Save();
        }

        private void savePlayerColumns()
        {
            string[] columns = new string[listSelected.Items.Count];

            for (int i = 0; i < listSelected.Items.Count; i++)
            {
                if ((listSelected.Items[i] as ListBoxItem).Tag != null)
                    columns[i] = (string)(listSelected.Items[i] as ListBoxItem).Tag;
            }
            FMRTESettings.Config.SearchPlayersColumns = null;
            FMRTESettings.Config.SearchPlayersColumns = new List<string>();

            foreach (string s in columns)
            {
                if (s != string.Empty)
                    if (s != null)
                        FMRTESettings.Config.SearchPlayersColumns.Add(s);
            }
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Moves the selected row one place up by removing it and reinserting it at the index
        /// before. For example, with index 3 selected, the row is inserted at 2 and selection
        /// follows it to 2. Nothing moves when there is no selection (-1) or the first row is
        /// selected.
        /// </summary>
        private void listItemUP(ListBox list)
        {
            if (list.SelectedIndex != -1 && list.SelectedIndex != 0)
            {
                object p = list.SelectedItem;
                int pInd = list.SelectedIndex;
                list.Items.RemoveAt(pInd);
                list.Items.Insert(pInd - 1, p);
                list.SelectedIndex = pInd - 1;
                list.ScrollIntoView(list.SelectedItem);
            }
            // Focus goes back to the list even when nothing moved, so keyboard use, such as the
            // Delete key handlers, keeps working after a button click.
            list.Focus();
        }

        /// <summary>
        /// Mirror of listItemUP; the row at the last index, Count - 1, cannot move further down.
        /// </summary>
        private void listItemDOWN(ListBox list)
        {
            if (list.SelectedIndex != -1 && list.SelectedIndex != list.Items.Count - 1)
            {
                object p = list.SelectedItem;
                int pInd = list.SelectedIndex;
                list.Items.RemoveAt(pInd);
                list.Items.Insert(pInd + 1, p);
                list.SelectedIndex = pInd + 1;
                list.ScrollIntoView(list.SelectedItem);
            }

            list.Focus();
        }

        /// <summary>
        /// Only tree nodes with a tag can be added, so a group header without its own tag is
        /// ignored. A collapsed node is already in the list, which is how the same column is kept
        /// from being added twice.
        /// </summary>
        private void addItemToListBox(ListBox list, TreeView tree)
        {
            if (tree.SelectedItem != null && (tree.SelectedItem as TreeViewItem).Tag != null)
            {
                if ((tree.SelectedItem as TreeViewItem).Visibility != Visibility.Visible)
                    return;
                (tree.SelectedItem as TreeViewItem).Visibility = Visibility.Collapsed;
                ListBoxItem lbi = new ListBoxItem();
                // The row reuses the node's caption and tag, so findItem can later find the node
                // again when the row is removed.
                lbi.Content = (tree.SelectedItem as TreeViewItem).Header;
                lbi.Tag = (tree.SelectedItem as TreeViewItem).Tag;
                list.Items.Add(lbi);
            }
        }

        /// <summary>
        /// Removes the selected row, makes its tree node visible again so it can be re-added, and
        /// moves the selection to a neighbouring row.
        /// </summary>
        private void remItemFromListBox(ListBox list, TreeView tree)
        {
            if (list.SelectedItem != null)
            {
                ListBoxItem lbi = (ListBoxItem)list.SelectedItem;
                TreeViewItem tvi = findItem(lbi.Tag, tree.Items);
                int ind = list.SelectedIndex;
                if (tvi != null)
                    tvi.Visibility = Visibility.Visible;
                list.Items.Remove(list.SelectedItem);

                // If the removed row was the last one, the previous row is selected. For example,
                // removing index 2 of 3 rows leaves 2 rows, so index 1 is selected. Removing the
                // only row sets -1, which means no selection.
                if (!(list.Items.Count > ind))
                    list.SelectedIndex = ind - 1;
                else
                    list.SelectedIndex = ind;
            }
            list.Focus();
        }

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
        /// Depth-first search that checks a node's own tag before its children and returns the
        /// first node whose tag equals the given one. Tags are compared with Equals, so equal
        /// strings match even when they are different instances. Returns null when no node matches.
        /// </summary>
        private TreeViewItem findItem(object tag, ItemCollection col)
        {
            TreeViewItem tvi;
            foreach (object o in col)
            {
                tvi = (TreeViewItem)o;
                if (tvi.Tag != null)
                    if (tvi.Tag.Equals(tag))
                        return tvi;
                if (tvi.HasItems)
                {
                    TreeViewItem tvi2 = findItem(tag, tvi.Items);
                    if (tvi2 != null)
                        return tvi2;
                }

            }
            return null;
        }

        /// <summary>
        /// A double-click on the tree acts like the add button for players.
        /// </summary>
        private void treeAvaiable_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            addItemToListBox(listSelected, treeAvaiable);
        }

        private void listSelected_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The Delete key acts like the remove button for the player list.
            if (e.Key == System.Windows.Input.Key.Delete)
                remItemFromListBox(listSelected, treeAvaiable);
        }

        /// <summary>
        /// The staff and club handlers below repeat the player ones, each passing its own list box
        /// and tree so that tags stay paired within one type.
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

        private void listSelectedStaff_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
                remItemFromListBox(listSelectedStaff, treeAvaiableStaff);
        }

        private void treeAvaiableStaff_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            addItemToListBox(listSelectedStaff, treeAvaiableStaff);
        }

        private void btnUpClub_Click(object sender, RoutedEventArgs e)
        {
            listItemUP(listSelectedClub);
        }

        private void btnDownClub_Click(object sender, RoutedEventArgs e)
        {
            listItemDOWN(listSelectedClub);
        }

        private void btnAddClub_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(listSelectedClub, treeAvaiableClub);
        }

        private void btnRemoveClub_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(listSelectedClub, treeAvaiableClub);
        }

        private void listSelectedClub_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The Delete key acts like the remove button for the club list.
            if (e.Key == System.Windows.Input.Key.Delete)
                remItemFromListBox(listSelectedClub, treeAvaiableClub);
        }

        /// <summary>
        /// A double-click on the club tree acts like the club add button; already added nodes are
        /// collapsed and skipped by addItemToListBox.
        /// </summary>
        private void treeAvaiableClub_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            addItemToListBox(listSelectedClub, treeAvaiableClub);
        }
    }
}
