using System;
using FMRTE_Framework.DataManagment;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userPlayerFilter.xaml
    /// </summary>
    internal partial class userPlayerFilter : UserControl
    {
        /// <summary>
        /// currentObj holds the attribute tag, or for a club the tag plus "_ID". txtValue and
        /// txtValueMax are the min and max inputs placed in valuePanel.
        /// </summary>
        public object currentObj = null;
        public SearchType currentSearchType;
        public CompareTypes compareType;
        public Control txtValue = null;
        public Control txtValueMax = null;

        /// <summary>
        /// The attribute menu is filled once per row, at construction.
        /// </summary>
        public userPlayerFilter()
        {
            InitializeComponent();
            fillComboWithPlayerProps();
        }

        /// <summary>
        /// Builds the attribute menu from Player's public properties by reflection. A new Player
        /// property appears here without changes to this control, as long as its header text is not
        /// empty.
        /// </summary>
        private void fillComboWithPlayerProps()
        {
            var type = typeof (Player);

            var properties = type.GetProperties();

            // BaseType is compared exactly, so only classes deriving directly from BaseObject get
            // a submenu. A class two levels below BaseObject is listed as a single item.
            foreach (var prop in properties)
                if (prop.PropertyType.IsClass &&
                    (prop.PropertyType.BaseType == typeof (BaseObject)
                     || prop.PropertyType == typeof (PlayerRating)))
                {
                    var m = new MenuItem();

                    // '.' becomes '/' in the resource key, so a type name "A.B" is looked up as
                    // "PROP_A/B_Header".
                    m.Header = mainFrm.getString("PROP_" +
                                               prop.PropertyType.Name.Replace('.', '/') + "_Header", true);

                    var innerProps = prop.PropertyType.GetProperties();

                    foreach (var innerProp in innerProps)
                    {
                        var m2 = new MenuItem();
                        m2.Click += MnItem_Click;
                        m2.Header = mainFrm.getString("PROP_" + prop.PropertyType.Name + "_" + innerProp.Name + "_Header");

                        // The tag is the path "Outer.Inner" that load and getSearchType receive.
                        m2.Tag = prop.Name + "." + innerProp.Name;
                        // The inner item whose header equals the ScoutRating header text is left
                        // out of the submenu.
                        if ((string) m2.Header != mainFrm.getString("PROP_Player_ScoutRating_Header"))
                            m.Items.Add(m2);
                    }
                    cmbOrAnd.ContextMenu.Items.Add(m);
                }
                else
                {
                    var m = new MenuItem();
                    if (prop.Name.Contains('.'))
                        m.Header = mainFrm.getString("PROP_" +
                                                   prop.Name.Replace('.', '/') + "_Header", true);
                    else
                        m.Header = mainFrm.getString("PROP_Player_" + prop.Name + "_Header", true);

                    m.Click += MnItem_Click;
                    m.Tag = prop.Name;
                    m.Name = prop.Name;

                    // Items whose header text comes back empty are not added to the menu.
                    if ((string) m.Header != String.Empty)
                        cmbOrAnd.ContextMenu.Items.Add(m);
                }
        }

        private void MnItem_Click(object sender, RoutedEventArgs e)
        {
            // e.Source is the item actually clicked, so its Tag is the path of the chosen
            // attribute.
            load(((MenuItem) e.Source).Tag);
        }

        private void btnChangeFilter(object sender, RoutedEventArgs e)
        {
            if (cmbOrAnd.ContextMenu != null)
            {
                // The menu opens relative to the whole row instead of the button.
                cmbOrAnd.ContextMenu.PlacementTarget = this;
                cmbOrAnd.ContextMenu.IsOpen = true;
            }
        }

        public void load(object item)
        {
            // Holds the chosen tag. load casts item to string below, so a tag of any other type
            // throws.
            currentObj = item;

            //change combo header name

            if (((string) item).Contains('.'))
                cmbOrAnd.Content = mainFrm.getString("PROP_" + ((string) item).Replace('.', '/') + "_Header", true);
            else
                cmbOrAnd.Content = mainFrm.getString("PROP_Player_" + item + "_Header", true);

            //remove current control - if it exists
            if (txtValue != null && txtValue.Parent != null)
                valuePanel.Children.Remove(txtValue);
            // Old inputs are taken out before new ones are built, so switching the attribute never
            // leaves two sets of inputs in the panel.
            if (txtValueMax != null && txtValueMax.Parent != null)
                valuePanel.Children.Remove(txtValueMax);

            //create an appropriate ui object depending on the type in the player object
            var type = getSearchType(item);

            // A tag that matches no Player property leaves the row with no value input, and the
            // comparison list stays as it was.
            if (type != null)
            {
                switch (type.Name)
                {
                    case "TeamStatus":
                        currentSearchType = SearchType.TeamStatus;
                        txtValue = new ComboBox();
                        txtValue.Height = 21;
                        txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                        ((ComboBox) txtValue).Items.Clear();
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.Indispensable, mainFrm.getString("Indispensable"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.FirstTeam, mainFrm.getString("First Team"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.SquadRotation, mainFrm.getString("Squad Rotation"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.Backup, mainFrm.getString("Backup"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.HotProspect, mainFrm.getString("Hot Prospect"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.DecentYoung, mainFrm.getString("Decent Young"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<TeamStatus, string>(TeamStatus.NotNeeded, mainFrm.getString("Not Needed"))
                            );
                        ((ComboBox) txtValue).DisplayMemberPath = "Value";
                        ((ComboBox) txtValue).SelectedValuePath = "Key";
                        ((ComboBox) txtValue).SelectedIndex = 0;
                        break;
                    case "EnumPlayerGeneralPositions":
                        currentSearchType = SearchType.PlayerGeneralPositions;
                        txtValue = new ComboBox();
                        txtValue.Height = 21;
                        txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.GK, "GK")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.SW, "SW")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.CB, "CB")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions, string>(EnumPlayerGeneralPositions.FB, "FB")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.WB, "WB")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.DM, "DM")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.M, "M")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.AM, "AM")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.WG, "WG")
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<EnumPlayerGeneralPositions,
                                string>(EnumPlayerGeneralPositions.FS, "FS")
                            );
                        ((ComboBox) txtValue).DisplayMemberPath = "Value";
                        ((ComboBox) txtValue).SelectedValuePath = "Key";
                        ((ComboBox) txtValue).SelectedIndex = 0;
                        break;
                    // No DisplayMemberPath is set, so each continent shows its ToString text. The
                    // value read back later is its Name.
                    case "Continent":
                        currentSearchType = SearchType.Continent;
                        txtValue = new ComboBox();
                        txtValue.Height = 21;
                        txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                        ((ComboBox) txtValue).ItemsSource = ObjectManager.Continents;
                        ((ComboBox) txtValue).SelectedIndex = 0;
                        break;
                    case "CountryEUMember":
                        currentSearchType = SearchType.CountryEUMember;
                        txtValue = new ComboBox();
                        txtValue.Height = 21;
                        txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<CountryEUMember, string>(CountryEUMember.Yes, mainFrm.getString("Yes"))
                            );
                        ((ComboBox) txtValue).Items.Add(
                            new KeyValuePair<CountryEUMember, string>(CountryEUMember.No, mainFrm.getString("No"))
                            );
                        ((ComboBox) txtValue).DisplayMemberPath = "Value";
                        ((ComboBox) txtValue).SelectedValuePath = "Key";
                        ((ComboBox) txtValue).SelectedIndex = 0;
                        break;
                    case "Boolean":
                        currentSearchType = SearchType.Bool;

                        // The combo is built only when the main window is a mainFrm. Otherwise no
                        // new combo is created for this row.
                        if (Application.Current.MainWindow is mainFrm)
                        {
                            txtValue = new ComboBox();
                            txtValue.Height = 21;
                            txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                            ((ComboBox) txtValue).Items.Add(
                                new KeyValuePair<Boolean, string>(true, mainFrm.getString("Present"))
                                );
                            ((ComboBox) txtValue).Items.Add(
                                new KeyValuePair<Boolean, string>(false, mainFrm.getString("Not present"))
                                );
                            ((ComboBox) txtValue).DisplayMemberPath = "Value";
                            ((ComboBox) txtValue).SelectedValuePath = "Key";
                            ((ComboBox) txtValue).SelectedIndex = 0;
                        }
                        break;
                    case "Club":
                        currentSearchType = SearchType.Club;

                        if (Application.Current.MainWindow is mainFrm)
                        {
                            txtValue = new ComboBox();
                            txtValue.Height = 21;
                            txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                            ((ComboBox) txtValue).ItemsSource = ObjectManager.Clubs.OrderBy(c => c.Name).ToList();
                            ((ComboBox) txtValue).SelectedIndex = 0;
                        }

                        // For a club the filter key becomes the tag plus "_ID", so "Club" becomes
                        // "Club_ID". currentObj carries this name to the search instead of the
                        // menu tag.
                        var s = (item as string) + "_ID";

                        currentObj = s;

                        break;
                    case "DateTime":
                        currentSearchType = SearchType.DateTime;

                        txtValue = new DatePicker()
                                       {SelectedDate = new DateTime(1900, 1, 1)};
                        txtValueMax = new DatePicker()
                                          {SelectedDate = new DateTime(1900, 1, 1)};
                        break;
                    case "Nation":
                        // Only the property named Nationality gets the nation list. Any other
                        // Nation-typed property falls back to two free text boxes compared as a
                        // string.
                        if ((string) item == "Nationality")
                        {
                            txtValue = new ComboBox();
                            txtValue.Height = 21;
                            txtValue.Style = (Style) Application.Current.FindResource("buttonStyle");
                            ((ComboBox) txtValue).ItemsSource = null;
                            ((ComboBox) txtValue).Items.Clear();
                            ((ComboBox) txtValue).ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
                            ((ComboBox) txtValue).DisplayMemberPath = "Name";
                            ((ComboBox) txtValue).SelectedValuePath = "Name";
                            ((ComboBox) txtValue).SelectedIndex = 0;
                            currentSearchType = SearchType.Nation;
                        }
                        else
                        {
                            currentSearchType = SearchType.String;
                            txtValue = new TextBox()
                                           {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                            txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        }
                        break;
                    case "SByte":
                        currentSearchType = SearchType.SByte;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                    case "Double":
                        currentSearchType = SearchType.Double;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                    case "Byte":
                        currentSearchType = SearchType.Byte;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                    case "Int32":
                        currentSearchType = SearchType.Int32;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                    case "Int16":
                        currentSearchType = SearchType.Int16;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                    // Any type without its own case is handled as Int32, so its text is parsed as
                    // an int when the filter is read.
                    default:
                        currentSearchType = SearchType.Int32;
                        txtValue = new TextBox()
                                       {Height = double.NaN, Width = double.NaN, Visibility = Visibility.Visible};
                        txtValueMax = new TextBox() {Height = double.NaN, Width = double.NaN};
                        break;
                }

                // An element may have only one logical parent, so it is inserted only when it is
                // not already in a panel.
                if (txtValue != null && txtValue.Parent == null)
                    valuePanel.Children.Insert(0, txtValue);

                // Index 2 puts the max box after txtValue (index 0) and lblAnd (index 1), so the
                // row reads min, label, max. Insert throws if the panel holds fewer than two
                // children, so txtValue must already be in the panel.
                if (txtValueMax != null && txtValueMax.Parent == null)
                    valuePanel.Children.Insert(2, txtValueMax);
                fillCombos();
            }
        }

        private void fillCombos()
        {
            // Clearing drops the previous attribute's comparisons. Every case adds only
            // KeyValuePair<CompareTypes, string> items, which the SelectionChanged handler casts
            // to.
            cmbCompareType.Items.Clear();
            switch (currentSearchType)
            {
                case SearchType.DateTime:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.GreaterThanOrEqual,
                                                               mainFrm.getString("Greater than or equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.LessThanOrEqual,
                                                               mainFrm.getString("Less than or equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Between,
                                                               mainFrm.getString("Between")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.NotEqual,
                                                               mainFrm.getString("Not equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    // Range types show two narrow boxes; single-value types show one wide box.
                    txtValue.Width = 100;
                    txtValueMax.Width = 100;
                    break;
                case SearchType.PlayerGeneralPositions:
                case SearchType.TeamStatus:
                case SearchType.Continent:
                case SearchType.Bool:
                case SearchType.CountryEUMember:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    txtValue.Width = 300;
                    break;
                case SearchType.Club:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.NotEqual,
                                                               mainFrm.getString("Not equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    txtValue.Width = 300;
                    break;
                case SearchType.Double:
                case SearchType.Int32:
                case SearchType.Int16:
                case SearchType.SByte:
                case SearchType.Byte:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.GreaterThanOrEqual,
                                                               mainFrm.getString("Greater than or equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.LessThanOrEqual,
                                                               mainFrm.getString("Less than or equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Between,
                                                               mainFrm.getString("Between")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.NotEqual,
                                                               mainFrm.getString("Not equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    txtValue.Width = 100;
                    txtValueMax.Width = 100;
                    break;
                case SearchType.String:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.NotEqual,
                                                               mainFrm.getString("Not equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    txtValue.Width = 300;
                    break;
                case SearchType.Nation:
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.Equal, mainFrm.getString("Equal")));
                    cmbCompareType.Items.Add(
                        new KeyValuePair<CompareTypes, string>(CompareTypes.NotEqual,
                                                               mainFrm.getString("Not equal")));
                    cmbCompareType.SelectedValuePath = "Key";
                    cmbCompareType.DisplayMemberPath = "Value";
                    txtValue.Width = 300;
                    break;
            }

            // Selecting index 0 after the list is rebuilt raises SelectionChanged, which decides
            // which of txtValue, lblAnd and txtValueMax are shown. For numeric and date rows the
            // first entry is GreaterThanOrEqual, so the max box starts hidden.
            cmbCompareType.SelectedIndex = 0;
        }

        private Type getSearchType(object item)
        {
            var type = typeof (Player);

            var a = (string) item;

            var properties = type.GetProperties();

            // This uses the same split as fillComboWithPlayerProps. Classes whose direct base is
            // BaseObject, and PlayerRating, are searched one level down. Every other property
            // matches on its own name.
            foreach (var prop in properties)
            {
                if (prop.PropertyType.IsClass &&
                    (prop.PropertyType.BaseType == typeof (BaseObject)
                     || prop.PropertyType == typeof (PlayerRating)))
                {
                    var innerProps = prop.PropertyType.GetProperties();

                    foreach (var b in innerProps)
                    {
                        // A nested tag is compared with the outer property's type name, then '.',
                        // then the inner property name. The first match in reflection order is
                        // returned.
                        if (a == prop.PropertyType.Name + "." + b.Name)
                        {
                            return b.PropertyType;
                        }
                    }
                }
                else if (a == prop.Name)
                {
                    return prop.PropertyType;
                }
            }
            return null;
        }

        private void cmbCompareType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null while the list is being cleared. The switch is skipped then,
            // but the code below still puts the inputs back into the panel.
            if (cmbCompareType.SelectedItem != null)
            {
                var f = ((KeyValuePair<CompareTypes, string>) cmbCompareType.SelectedItem).Key;

                compareType = f;
                switch (f)
                {
                    case CompareTypes.GreaterThanOrEqual:
                        txtValue.Visibility = Visibility.Visible;
                        if (txtValueMax != null)
                            txtValueMax.Visibility = Visibility.Collapsed;
                        lblAnd.Visibility = Visibility.Collapsed;
                        break;
                    case CompareTypes.LessThanOrEqual:
                        txtValue.Visibility = Visibility.Visible;
                        if (txtValueMax != null)
                            txtValueMax.Visibility = Visibility.Collapsed;
                        lblAnd.Visibility = Visibility.Collapsed;
                        break;
                    // Between is the only comparison that shows the max box and the joining label.
                    case CompareTypes.Between:
                        txtValue.Visibility = Visibility.Visible;
                        txtValueMax.Visibility = Visibility.Visible;
                        lblAnd.Visibility = Visibility.Visible;
                        lblAnd.Content = "xor";
                        break;
                    case CompareTypes.Equal:
                        txtValue.Visibility = Visibility.Visible;
                        if (txtValueMax != null)
                            txtValueMax.Visibility = Visibility.Collapsed;
                        lblAnd.Visibility = Visibility.Collapsed;
                        break;
                    case CompareTypes.NotEqual:
                        txtValue.Visibility = Visibility.Visible;
                        if (txtValueMax != null)
                            txtValueMax.Visibility = Visibility.Collapsed;
                        lblAnd.Visibility = Visibility.Collapsed;
                        break;
                }
            }

            if (txtValue.Parent == null)
                valuePanel.Children.Insert(0, txtValue);
            // The index rule from load applies here too: txtValue at 0 and lblAnd at 1 must
            // already be present for index 2 to be valid.
            if (txtValueMax != null && txtValueMax.Parent == null)
                valuePanel.Children.Insert(2, txtValueMax);
        }

        /// <summary>
        /// Returns the chosen comparison. ret1 is set to the value and, for numeric types, ret2 to
        /// the max. Non-numeric types leave ret2 null. The text is read whatever the comparison, so
        /// for numeric types ret2 is filled even while the max box is hidden.
        /// </summary>
        internal CompareTypes getCurrentFilterSettings(out object ret1, out object ret2)
        {
            object ret1Ret = null;
            object ret2Ret = null;

            switch (currentSearchType)
            {
                case SearchType.Int32:
                    var tb = txtValue as TextBox; //no checks
                    int f;
                    // TryParse sets f to 0 when it fails, so empty text, letters or an
                    // out-of-range number all become 0. The out value is always written, so
                    // reusing f for the max box carries nothing over from the min box.
                    int.TryParse(tb.Text, out f);
                    ret1Ret = f;

                    tb = txtValueMax as TextBox; //no checks
                    int.TryParse(tb.Text, out f);
                    ret2Ret = f;
                    break;
                case SearchType.Int16:
                    tb = txtValue as TextBox;
                    short f2;
                    short.TryParse(tb.Text, out f2);
                    ret1Ret = f2;

                    tb = txtValueMax as TextBox;
                    short.TryParse(tb.Text, out f2);
                    ret2Ret = f2;
                    break;
                case SearchType.Double:
                    tb = txtValue as TextBox;
                    double f3;
                    // Parsing follows the current culture. Under a culture that uses a comma as
                    // the decimal separator, "1.5" reads as 15.
                    double.TryParse(tb.Text, out f3);
                    ret1Ret = f3;

                    tb = txtValueMax as TextBox;
                    double.TryParse(tb.Text, out f3);
                    ret2Ret = f3;
                    break;
                case SearchType.Byte:
                    tb = txtValue as TextBox;
                    byte f4;
                    // Out-of-range input also gives 0. "300" or "-1" does not fit a byte and
                    // yields 0 instead of an error.
                    byte.TryParse(tb.Text, out f4);
                    ret1Ret = f4;

                    tb = txtValueMax as TextBox;
                    byte.TryParse(tb.Text, out f4);
                    ret2Ret = f4;
                    break;
                case SearchType.SByte:
                    tb = txtValue as TextBox;
                    sbyte f5;
                    sbyte.TryParse(tb.Text, out f5);
                    ret1Ret = f5;

                    tb = txtValueMax as TextBox;
                    sbyte.TryParse(tb.Text, out f5);
                    ret2Ret = f5;
                    break;
                case SearchType.DateTime:
                    // Only the first picker is read, so ret2 stays null for dates.
                    var tb2 = txtValue as DatePicker;
                    ret1Ret = tb2.SelectedDate;
                    break;
                case SearchType.Club:
                    // Clubs and continents come back by Name, nations by the Name selected value,
                    // and the enum and yes/no lists by their Key.
                    ret1Ret = ((Club) (txtValue as ComboBox).SelectedItem).Name;
                    break;
                case SearchType.String:
                    ret1Ret = (txtValue as TextBox).Text;
                    break;
                case SearchType.Nation:
                    ret1Ret = (txtValue as ComboBox).SelectedValue;
                    break;
                case SearchType.TeamStatus:
                    ret1Ret = (TeamStatus) (txtValue as ComboBox).SelectedValue;
                    break;
                case SearchType.Continent:
                    ret1Ret = ((Continent) (txtValue as ComboBox).SelectedItem).Name;
                    break;
                case SearchType.CountryEUMember:
                    ret1Ret = (txtValue as ComboBox).SelectedValue;
                    break;
                case SearchType.PlayerGeneralPositions:
                    ret1Ret = (EnumPlayerGeneralPositions) (txtValue as ComboBox).SelectedValue;
                    break;
                case SearchType.Bool:
                    ret1Ret = (Boolean) (txtValue as ComboBox).SelectedValue;
                    break;
            }

            ret1 = ret1Ret;
            ret2 = ret2Ret;

            // SelectedValue is the Key of the selected pair, because SelectedValuePath is "Key".
            var current = (CompareTypes) cmbCompareType.SelectedValue;

            return current;
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
                // Removal only works when the row sits directly in a StackPanel. In any other
                // container the click does nothing.
                if (this.Parent is StackPanel)
                    (this.Parent as StackPanel).Children.Remove(this);
        }

        /// <summary>
        /// Each member needs matching cases in load, fillCombos and getCurrentFilterSettings. A
        /// member without a case in getCurrentFilterSettings returns null for both values.
        /// </summary>
        public enum SearchType
        {
            PlayerGeneralPositions,
            TeamStatus,
            Continent,
            Double,
            Bool,
            Int32,
            Int16,
            SByte,
            Byte,
            String,
            DateTime,
            Club,
            CountryEUMember,
            Nation
        }

        public enum CompareTypes
        {
            Equal,
            NotEqual,
            GreaterThanOrEqual,
            LessThanOrEqual,
            Between,
        }
    }
}
