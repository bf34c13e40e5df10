/*
 * Provides a WPF control for picking one attribute of a Player or Coach object and showing its
 * value in a text box. The constructor stores the object type and fills the combo with a caption
 * string followed by AttrbiuteItem entries whose texts come from StringTable. Choosing an entry in
 * the combo stores it as Item. ShowAttributeList switches between a picking mode, where the combo
 * is shown and reselects the entry matching Item, and a display mode, where the info grid is
 * shown. Refresh then points the value box at MainWindow2.currentObject and binds its text to the
 * item's AttributeName, one-way when the item is read-only and two-way otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norvatec.Windows.Wpf.MiniFmrte;

namespace Views
{
    public partial class AttributeEditor : UserControl
    {
        /// <summary>
        /// Built once, when the class is first used, and shared by every editor instance. Because
        /// it is a set, it keeps each distinct text only once.
        /// </summary>
        static HashSet<string> AttributeNames = new HashSet<string> 
        { 
            StringTable.Get(40144), 
            StringTable.Get(39980), 
            StringTable.Get(40445), 
            StringTable.Get(40429), 
            StringTable.Get(40144), 
            StringTable.Get(40401), 
            StringTable.Get(40384), 
            StringTable.Get(40399), 
            StringTable.Get(40353) 
        };

        /// <summary>
        /// Backing store for Item, the attribute currently chosen. It stays null until a
        /// selection-change event or a caller sets it.
        /// </summary>
        private AttrbiuteItem Progression;
        /// <summary>
        /// Decides which list LoadAttributes builds. Changing it later through Type does not
        /// rebuild the combo.
        /// </summary>
        private AttributeObjectType objectType;

        /// <summary>
        /// The type must be stored before LoadAttributes runs, because LoadAttributes reads
        /// objectType to pick the list. InitializeComponent must come first so that combo exists.
        /// </summary>
        public AttributeEditor(AttributeObjectType type)
        {
            InitializeComponent();
            objectType = type;
            LoadAttributes();
        }

        /// <summary>
        /// Loads the list while objectType still holds its default value, since no type has been
        /// given yet. Setting Type afterwards does not reload the list.
        /// </summary>
        public AttributeEditor()
        {
            InitializeComponent();
            LoadAttributes();
        }

        private void LoadAttributes()
        {
            // Player builds the player list and Coach builds the staff list. Official calls
            // LoadOfficialAttributes. Any other value leaves the combo as markup created it.
            if (objectType == AttributeObjectType.Player)
                LoadPlayerAttributes();
            else if (objectType == AttributeObjectType.Official)
                LoadOfficialAttributes();
            else if (objectType == AttributeObjectType.Coach)
                LoadStaffAttributes();

            // Index 0 is the plain caption string in the lists built here. Selecting it leaves
            // Item unchanged, because the selection handler ignores anything that is not an
            // AttrbiuteItem.
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// The selection flag reports the value box's enabled state, not whether Item is set. A
        /// non-null Item alone does not make this true.
        /// </summary>
        public bool IsItemSelected
        {
            get
            {
                return txtValue.IsEnabled;
            }
        }

        /// <summary>
        /// Rebuilds the combo for player objects. Entry 0 is a caption string, and every later
        /// entry is an AttrbiuteItem created with the current objectType. Some entries pass an
        /// extra true argument, and the rest use the two-argument constructor.
        /// </summary>
        private void LoadPlayerAttributes()
        {
            // Clearing first means a second call replaces the list instead of appending to it.
            combo.Items.Clear();
            // A plain string, not an AttrbiuteItem, so it can be shown and selected without ever
            // becoming Item.
            combo.Items.Add(StringTable.Get(19968));
            // The order of these additions is the order shown in the drop-down. ShowAttributeList
            // finds entries by AttributeName, not by position.
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(19976), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46638), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(47054), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(47032), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(47009), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46783), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46759), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46763), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46736), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46812), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46815), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46786), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46774), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(30857), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(30723), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(31182), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(31041), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45326), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45821), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45801), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45781), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(26559), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(24755), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(26451), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32094), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20470), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20353), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20341), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20395), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46464), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46423), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46398), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46816), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(47020), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46929), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46882), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46879), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(27594), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(27559), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(27487), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(26270), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20213), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20207), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20175), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20140), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45786), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45731), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45702), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45649), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45155), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45131), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45100), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45552), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(31478), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(31449), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(19791), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(19729), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45308), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45274), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45241), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45215), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32383), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32546), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(30912), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(30889), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45532), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45396), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45365), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45355), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(13303), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(13276), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(13104), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(27604), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20109), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20074), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20035), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20001), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46748), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46715), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46680), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46643), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(20280), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(48688), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(48687), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(48648), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45630), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45572), objectType));
        }

        private void LoadOfficialAttributes()
        {
        }

        /// <summary>
        /// Rebuilds the combo for Coach objects using the same layout as the player list: a caption
        /// string at index 0, then AttrbiuteItem entries.
        /// </summary>
        private void LoadStaffAttributes()
        {
            combo.Items.Clear();
            // The caption entry that SelectedIndex 0 points to at the end of this method.
            combo.Items.Add(StringTable.Get(46077));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46053), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46056), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34181), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34134), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34066), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34077), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34050), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34054), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34062), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34545), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34548), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34555), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36044), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36028), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36014), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35997), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35977), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35937), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35910), objectType, true));
            // Adds an entry built from the same StringTable text as an earlier one. When
            // ShowAttributeList matches by name, its loop keeps going after the first hit, so the
            // later matching entry ends up selected.
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46056), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35932), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35923), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35320), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35303), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35281), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34269), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34229), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36674), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36682), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36659), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36666), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36646), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34937), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34848), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34920), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34845), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34882), objectType, true));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34530), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34501), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34472), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34443), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34413), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36487), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36452), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36419), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36385), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36353), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36123), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36601), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36565), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36531), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36524), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46038), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(46005), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45997), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45960), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45927), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34604), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34568), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32996), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32961), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32955), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34379), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34347), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34310), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34785), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34780), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45918), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45883), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(45853), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36085), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36048), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35890), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35887), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35850), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36332), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36299), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34744), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34708), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34673), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34671), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34637), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36264), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36230), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36194), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36160), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36159), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36838), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36802), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36772), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36737), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36735), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(36630), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35061), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(35027), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34994), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(34965), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32894), objectType));
            combo.Items.Add(new AttrbiuteItem(StringTable.Get(32832), objectType));
            // Selects the caption entry. LoadAttributes sets index 0 again right after this method
            // returns.
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// The setter only stores the value. The list already in the combo stays as it is until a
        /// loader runs again.
        /// </summary>
        public AttributeObjectType Type
        {
            get
            {
                return objectType;
            }
            set
            {
                objectType = value;
            }
        }

        /// <summary>
        /// Reading and writing Item uses the Progression field directly. Assigning it does not
        /// refresh the label or rebind the value box; Refresh has to be called for that.
        /// </summary>
        public AttrbiuteItem Item
        {
            get
            {
                return Progression;
            }
            set
            {
                Progression = value;
            }
        }

        /// <summary>
        /// Binds textBox.Text to the property named by item.AttributeName on the text box's
        /// DataContext. The binding has no explicit source, so it resolves against whatever
        /// DataContext the box has when it is evaluated. The item must be non-null, because the
        /// fallback path reads and writes it too.
        /// </summary>
        public void ApplyItemBinding(TextBox textBox, AttrbiuteItem item)
        {
            BindingMode c;
            try
            {
                // For example, a ReadOnly item gets OneWay: the box follows the source value, but
                // typing in it never writes back. A writable item gets TwoWay, so edits flow into
                // the source property.
                c = item.ReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;

                // The binding takes its path from the item's AttributeName. The display text shown
                // in the combo is not used.
                var sdf = new Binding(item.AttributeName);
                sdf.Mode = c;
                textBox.SetBinding(TextBox.TextProperty, sdf);
            }
            catch
            {
                // The fallback writes ReadOnly back onto the item. Any later ApplyItemBinding
                // call for the same instance therefore binds one-way from the start.
                item.ReadOnly = true;
                // The binding is rebuilt from scratch so that nothing from the failed attempt is
                // reused. OneWay matches the ReadOnly flag that was just set.
                var sdf = new Binding(item.AttributeName);
                sdf.Mode = BindingMode.OneWay;
                textBox.SetBinding(TextBox.TextProperty, sdf);
            }
        }

        /// <summary>
        /// True enters picking mode: the combo is visible and the info grid is hidden. False enters
        /// display mode: the combo is hidden, and the grid is shown only when an attribute has been
        /// chosen.
        /// </summary>
        public bool ShowAttributeList
        {
            set
            {
                bool a;
                if (value)
                {
                    // Collapsed, not Hidden, so the grid gives up its layout space to the combo.
                    gridAttributeInfo.Visibility = Visibility.Collapsed;
                    combo.Visibility = Visibility.Visible;

                    // Without a current Item there is nothing to reselect, so the combo keeps
                    // whatever selection it already has.
                    a = Item != null;

                    if (a)
                    {
                        // The loop scans every entry and skips the caption string. It does not
                        // stop at the first match, so when several entries match, the last one
                        // wins.
                        foreach (var item in combo.Items)
                        {
                            if (item is AttrbiuteItem)
                            {
                                // Names are compared case-insensitively with the invariant
                                // culture, so an Item built elsewhere matches a list entry even
                                // when the casing differs, for example "Speed" and "speed".
                                a = string.Equals(((AttrbiuteItem)item).AttributeName, Item.AttributeName, StringComparison.InvariantCultureIgnoreCase);

                                // Selecting the list's own instance keeps the combo's highlight in
                                // step with Item, even when Item is a different object with the
                                // same name.
                                if (a)
                                    combo.SelectedItem = item;
                            }
                        }
                    }
                }
                else
                {
                    // Display mode always hides the combo, whether or not an attribute has been
                    // chosen.
                    combo.Visibility = Visibility.Collapsed;

                    // The branch depends only on whether an attribute has been chosen. It does not
                    // depend on the current selection in the combo.
                    a = Item == null;

                    if (a)
                    {
                        gridAttributeInfo.Visibility = Visibility.Collapsed;
                        // With nothing chosen, the combo falls back to its caption entry, so the
                        // next switch to picking mode starts there.
                        combo.SelectedIndex = 0;
                    }
                    else
                    {
                        // The grid holds lblAttributeName and txtValue, which Refresh fills.
                        gridAttributeInfo.Visibility = Visibility.Visible;
                    }
                }
            }
            // Only Visible counts as true; both Hidden and Collapsed report false.
            get
            {
                if (combo.Visibility == Visibility.Visible)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Shows the chosen attribute of the object the mini window follows: its name, and its
        /// value bound to that object.
        /// </summary>
        public void Refresh()
        {
            // Returning early leaves the label and the value box showing whatever they held
            // before.
            if (Item == null)
                return;
            // The label shows whatever the item's ToString returns, which can differ from
            // AttributeName, the text used for the binding path.
            lblAttributeName.Content = Item.ToString();
            // Setting the DataContext here makes the binding path resolve against the object
            // currently followed by the main window. Each Refresh picks up that object afresh.
            txtValue.DataContext = MainWindow2.currentObject;
            // Rebinding on every Refresh replaces any earlier binding on Text, so changing Item
            // and calling Refresh switches the box to the new property.
            ApplyItemBinding(txtValue, Item);
        }

        /// <summary>
        /// Stores the chosen entry as Item when it is an AttrbiuteItem. A null selection, such as
        /// the one that follows Items.Clear, or the caption string leaves the previous Item in
        /// place.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The type test keeps the cast from failing on the caption string at index 0.
            if (combo.SelectedItem != null && combo.SelectedItem is AttrbiuteItem)
                Item = (AttrbiuteItem)combo.SelectedItem;
        }
    }
}
