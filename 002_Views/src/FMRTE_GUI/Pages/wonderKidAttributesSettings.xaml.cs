/*
 * Lets the user choose, for each general player position, which attribute keys the wonder-kid
 * generator treats as key and as additional attributes. load builds a tree of available attributes
 * from the public properties of six attribute classes. It then fills the position combo and loads
 * the selected position's two lists from WonderKidGenerator's static dictionaries. Moving an
 * attribute into either list collapses its tree node, and removing it shows the node again, so one
 * attribute can sit in at most one list at a time. save writes the current position's lists back
 * into the dictionaries and calls SaveToXML.
 */
namespace FMRTE_GUI.Pages
{
    using FMRTE_Framework;
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.WonderKid_Generator;
    using Microsoft.CSharp;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Xml.Linq;

    /// <summary>
    /// Interaction logic for wonderKidAttributesSettings.xaml
    /// </summary>
    internal partial class wonderKidAttributesSettings : basePage
    {
        /// <summary>
        /// Position whose lists are on screen. GK matches combo index 0, and save uses this value
        /// as the dictionary key.
        /// </summary>
        private EnumPlayerGeneralPositions currentPosition = EnumPlayerGeneralPositions.GK;
        /// <summary>
        /// Foreground for the tree nodes, read from the DefaultTextForeground resource in fillTree.
        /// If the resource is missing or is not a SolidColorBrush, it stays null and the nodes keep
        /// their default colour.
        /// </summary>
        SolidColorBrush fontColor = null;

        #region Constructor and Loading

        public wonderKidAttributesSettings()
        {
            InitializeComponent();
        }

        public override void load(int ptr)
        {
            try
            {
                // The tree must be built before showAttributes, because fillLists hides the tree
                // nodes whose keys are already selected. Any exception in these steps is shown as
                // a message box and not rethrown.
                fillTree(treeAvaiable);
                fillCombo();
                showAttributes();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void showAttributes()
        {
            List<string> special = null;
            List<string> additional = null;
            
            // A position with no entry leaves the list null, and the matching ListBox is just
            // cleared.
            WonderKidGenerator.DictionaryKeyAttributes.TryGetValue(currentPosition, out special);
            WonderKidGenerator.DictionaryAditionalKeyAttributes.TryGetValue(currentPosition, out additional);

            // clean list and show all items
            makeAllItemsVisible(treeAvaiable.Items);

            // Every node is made visible and both lists are emptied first, so nodes hidden for the
            // previous position appear again.
            specialList.Items.Clear();
            additionalList.Items.Clear();

            if (special != null)
                fillLists(special, specialList);
            
            if (additional != null)
                fillLists(additional, additionalList);
        }

        /// <summary>
        /// Each entry pairs the enum value with its localized name. DisplayMemberPath shows the
        /// name and SelectedValuePath makes SelectedValue the enum, which
        /// cmbPositions_SelectionChanged casts back.
        /// </summary>
        private void fillCombo()
        {
            cmbPositions.Items.Clear();

            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.GK, mainFrm.getString(@"common/gk/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.SW, mainFrm.getString(@"common/sw/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.CB, mainFrm.getString(@"common/cb/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.FB, mainFrm.getString(@"common/fb/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.WB, mainFrm.getString(@"common/wb/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.DM, mainFrm.getString(@"common/dm/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.M, mainFrm.getString(@"common/m/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.WM, mainFrm.getString(@"common/wm/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.AM, mainFrm.getString(@"common/am/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.WG, mainFrm.getString(@"common/wg/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.FS, mainFrm.getString(@"common/fs/description")));
            cmbPositions.Items.Add(new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.TS, mainFrm.getString(@"common/ts/description")));
            
            cmbPositions.DisplayMemberPath = "Value";
            cmbPositions.SelectedValuePath = "Key";
            cmbPositions.SelectedIndex = 0;
        }

        private void loadSavedSettings()
        {
        }

        #endregion

        #region page methods

        /// <summary>
        /// Turns stored keys into ListBoxItems whose Content is the localized text and whose Tag is
        /// the raw key. A key such as "Tackling.Tac" is looked up under
        /// "common/Tackling/Tac/description".
        /// </summary>
        private void fillLists(List<string> keyList, ListBox listSelected)
        {
            listSelected.Items.Clear();
            foreach (string key in keyList)
            {
                // Null or empty keys are skipped.
                if (key == null || key == string.Empty) continue;

                ListBoxItem l = new System.Windows.Controls.ListBoxItem();
                if (key.Contains('.'))
                {
                    l.Content = mainFrm.getString(@"common/" + key.Replace('.', '/') + @"/description", true);
                }
                else l.Content = mainFrm.getString(@"common/" + key + @"/description", true);

                if ((string)l.Content == string.Empty)
                {
                    l.Content = mainFrm.getString(@"common/" + key + @"/description", true);
                }

                // A key with no localized text is dropped from the list and its tree node stays
                // visible. If it is saved again later, it is lost from the dictionary.
                if ((string)l.Content != string.Empty)
                {
                    l.Tag = key;

                    // Duplicate keys give only one list entry, but their tree node is still
                    // collapsed.
                    if (!checkIfListBoxContainsItemTag(key, listSelected))
                    {
                        listSelected.Items.Add(l);
                    }

                    // deixar invisivel na lista Avaiable
                    TreeViewItem item = findItem(l.Tag, treeAvaiable.Items);
                    if (item != null) item.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Linear scan comparing each item's Tag with object.Equals. It assumes every entry in the
        /// list is a ListBoxItem.
        /// </summary>
        private bool checkIfListBoxContainsItemTag(object tag, ListBox list)
        {
            foreach (ListBoxItem l in list.Items)
            {
                if (object.Equals(l.Tag, tag)) return true;
            }
            return false;
        }

        private void fillTree(TreeView tree)
        {
            // Cached before the tree is filled, because fillTreeAux applies it to every node it
            // creates.
            SolidColorBrush def = Application.Current.TryFindResource("DefaultTextForeground") as SolidColorBrush;
            fontColor = def;

            tree.Items.Clear();


            // Each call adds one root node per attribute class, in this order.
            fillTreeAux(typeof(GoalKeeperAttributes), tree);

            fillTreeAux(typeof(HiddenAttributes), tree);

            fillTreeAux(typeof(MentalAttributes), tree);

            fillTreeAux(typeof(PersonalityAttributes), tree);

            fillTreeAux(typeof(PhysicalAttributes), tree);

            fillTreeAux(typeof(TechnicalAttributes), tree);
        }

        /// <summary>
        /// Builds the root node for one attribute class by reflection. A property whose type is a
        /// class deriving directly from BaseObject is expanded into one child per property of that
        /// type, tagged "TypeName.PropName". Any other property becomes one child tagged
        /// "ClassName.PropName". Nodes whose localized header is empty are not added.
        /// </summary>
        private void fillTreeAux(Type t, TreeView tree)
        {
            TreeViewItem root = new TreeViewItem();
            if (fontColor != null)
                root.Foreground = fontColor;

            // If the class name has no localized text, the root is never added to the tree, and
            // neither are its children.
            root.Header = mainFrm.getString(@"common/" + t.Name.Replace('.', '/') + @"/description", true);
            if ((string)root.Header != string.Empty)
            {
                tree.Items.Add(root);
            }

            PropertyInfo[] property = t.GetProperties();
            for (int i = 0; i < property.Length; i++)
            {
                PropertyInfo item = property[i];
                // Only the direct BaseType is checked, so a class two levels below BaseObject is
                // treated like a plain property.
                if ((item.PropertyType.IsClass) && (item.PropertyType.BaseType == typeof(BaseObject)))
                {
                    PropertyInfo[] props = item.PropertyType.GetProperties();

                    //// ex: Tackling.Tac
                    for (int j = 0; j < props.Length; j++)
                    {
                        PropertyInfo p = props[j];

                        TreeViewItem child2 = new TreeViewItem();
                        if (fontColor != null)
                            child2.Foreground = fontColor;
                        child2.Header = mainFrm.getString(@"common/" + item.PropertyType.Name + '/' + p.Name + @"/description", true);
                        // The tag uses the nested type's name, not the outer class name. These
                        // strings are what the generator dictionaries store.
                        child2.Tag = (item.PropertyType.Name + '.' + p.Name);
                        if ((string)child2.Header != string.Empty)
                        {
                            root.Items.Add(child2);
                        }
                    }

                    if ((string)root.Header != string.Empty && !tree.Items.Contains(root))
                    {
                        tree.Items.Add(root);
                    }
                }
                else // Ex: LeftFoot
                {
                    TreeViewItem child = new TreeViewItem();
                    if (fontColor != null)
                        child.Foreground = fontColor;

                    if (item.Name.Contains('.'))
                    {
                        child.Header = mainFrm.getString(@"common/" + item.Name.Replace('.', '/') + @"/description", true);
                    }
                    else
                    {
                        child.Header = mainFrm.getString(@"common/" + t.Name + '/' + item.Name + @"/description", true);
                    }

                    // child.Name is set to the bare property name.
                    child.Tag = t.Name + '.' + item.Name;
                    child.Name = item.Name;

                    if ((string)child.Header != string.Empty)
                    {
                        root.Items.Add(child);
                    }
                }

            }
        }

        /// <summary>
        /// Walks the visual tree depth-first, children before the node, and pushes every bound
        /// TextBox.Text value to its source. The first exception stops the walk; it is shown as a
        /// message box and written to the error log.
        /// </summary>
        private void SaveFields(int depth, DependencyObject obj)
        {
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    SaveFields(depth + 1, VisualTreeHelper.GetChild(obj, i));
                }
                if (obj is TextBox)
                {
                    BindingExpression be = (obj as TextBox).GetBindingExpression(TextBox.TextProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(@"Error save", @"Save Attrs", MessageBoxButton.OK, MessageBoxImage.Hand);
                mainFrm.createErrorLog(e);
            }
        }

        /// <summary>
        /// Collects the string Tag of each item in display order and skips items without a Tag. The
        /// order of the saved list follows the order on screen.
        /// </summary>
        public List<string> saveList(ListBox listSelected)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < listSelected.Items.Count; i++)
            {
                if ((listSelected.Items[i] as ListBoxItem).Tag != null)
                {
                    list.Add((string)(listSelected.Items[i] as ListBoxItem).Tag);
                }
            }
            return list;
        }

        public override string save()
        {
            // Remove followed by Add replaces the entry whether or not the key exists, since
            // Dictionary.Add throws on a duplicate key. Only the position selected at this moment
            // is written.
            WonderKidGenerator.DictionaryAditionalKeyAttributes.Remove(currentPosition);
            WonderKidGenerator.DictionaryAditionalKeyAttributes.Add(currentPosition, saveList(additionalList));
            WonderKidGenerator.DictionaryKeyAttributes.Remove(currentPosition);
            WonderKidGenerator.DictionaryKeyAttributes.Add(currentPosition, saveList(specialList));
            // Persists the dictionaries, holding every position's lists, to XML.
            WonderKidGenerator.SaveToXML();

            // The returned string is the localized page title.
            string title = mainFrm.getString(@"gui/consts/titlePageAttrs", @"Attributes");
            return title;
        }

        private void savePlayerColumns()
        {
        }

        #endregion

        #region events

        /// <summary>
        /// Adds the selected tree node only if it has a Tag, which root nodes lack, and is still
        /// visible. Nodes already in either list are collapsed, so they can't be added twice.
        /// </summary>
        private void addItemToListBox(ListBox list, TreeView tree)
        {
            if ((tree.SelectedItem != null) &&
                ((tree.SelectedItem as TreeViewItem).Tag != null) &&
                ((tree.SelectedItem as TreeViewItem).Visibility == System.Windows.Visibility.Visible))
            {
                (tree.SelectedItem as TreeViewItem).Visibility = System.Windows.Visibility.Collapsed;

                // The list item copies the node's header and tag, so fillLists, findItem and
                // saveList all work with the same key strings.
                ListBoxItem listItem = new ListBoxItem();
                listItem.Content = (tree.SelectedItem as TreeViewItem).Header;
                listItem.Tag = (tree.SelectedItem as TreeViewItem).Tag;
                list.Items.Add(listItem);
            }
        }

        /// <summary>
        /// Restores the removed attribute's tree node and then keeps the selection near the same
        /// place. For example, with 3 items and index 2 removed, Count becomes 2, which is not
        /// greater than 2, so index 1 is selected. Removing the only item sets SelectedIndex to -1,
        /// which clears the selection.
        /// </summary>
        private void remItemFromListBox(ListBox list, TreeView tree)
        {
            if (list.SelectedItem != null)
            {
                ListBoxItem item = (ListBoxItem)list.SelectedItem;
                TreeViewItem i = findItem(item.Tag, tree.Items);
                int index = list.SelectedIndex;

                if (i != null)
                    i.Visibility = System.Windows.Visibility.Visible;

                list.Items.Remove(list.SelectedItem);

                if (list.Items.Count > index)
                {
                    list.SelectedIndex = index;
                }
                else list.SelectedIndex = index - 1;
            }
            // Focus returns to the list even when nothing was selected, so a second Delete key
            // press works on it.
            list.Focus();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(specialList, treeAvaiable);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(specialList, treeAvaiable);
        }

        /// <summary>
        /// Depth-first search over the nested tree items that returns the first node whose Tag
        /// equals the given one, or null. Root nodes have a null Tag, so a null tag would match the
        /// first root.
        /// </summary>
        private TreeViewItem findItem(object tag, ItemCollection col)
        {
            foreach (TreeViewItem t in col)
            {
                if (object.Equals(t.Tag, tag))
                    return t;

                if (t.HasItems)
                {
                    TreeViewItem tt = findItem(tag, t.Items);
                    if (tt != null)
                        return tt;
                }
            }

            return null;
        }

        /// <summary>
        /// Recursively sets every node back to Visible. Used before the lists for a newly chosen
        /// position are applied.
        /// </summary>
        private void makeAllItemsVisible(ItemCollection col)
        {
            foreach (TreeViewItem t in col)
            {
                t.Visibility = System.Windows.Visibility.Visible;
                if (t.HasItems)
                {
                    makeAllItemsVisible(t.Items);
                }
            }
        }

        private void treeAvaiable_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void listSelected_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key only removes from the key-attribute list, specialList.
            if (e.Key == Key.Delete)
            {
                remItemFromListBox(specialList, treeAvaiable);
            }
        }

        private void btnAdd_Ad_Click(object sender, RoutedEventArgs e)
        {
            addItemToListBox(additionalList, treeAvaiable);
        }

        private void btnRemove_Ad_Click(object sender, RoutedEventArgs e)
        {
            remItemFromListBox(additionalList, treeAvaiable);
        }

        /// <summary>
        /// SelectedValue is null when the combo is cleared or has no selection, so nothing is
        /// reloaded then. Otherwise the lists are rebuilt from the dictionaries for the new
        /// position.
        /// </summary>
        private void cmbPositions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbPositions.SelectedValue != null)
            {
                currentPosition = (EnumPlayerGeneralPositions)cmbPositions.SelectedValue;
                showAttributes();
            }
        }

        #endregion
    }
}
