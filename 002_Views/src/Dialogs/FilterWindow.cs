/*
 * Declares the named controls of a WPF filter window as fields. They are typed references to the
 * tabs, group boxes, labels, text boxes, combo boxes, check boxes, numeric spinners and the list
 * box that make up the filter form. The class is partial, so other declarations of FilterWindow
 * can add constructors, handlers and logic that read these fields, while this part holds only
 * state. No field has an initializer, so each is null until assigned, and nothing may dereference
 * one before then. Every field except the public Context is internal, so any type in the same
 * assembly can read or replace it.
 */
using System.Windows;
using System.Windows.Controls;
using FMRTE_GUI.UserControls;

namespace Dialogs {
    internal sealed partial class FilterWindow : Window {
        /// <summary>
        /// Public and mutable, with no initializer, so it is null until a caller stores a ClubTab
        /// here. Code that uses it must set it first or test it for null. Because it is a plain
        /// field, assigning it raises no change notification, and bindings or handlers will not
        /// react to a new value.
        /// </summary>
        public ClubTab Context;
        /// <summary>
        /// The ten Image fields show pictures through their Source property. Giving one of these
        /// fields a new Image object changes only the reference held here, not the element on
        /// screen. The same holds for every control field in this class, since WPF draws the
        /// element in the visual tree, not the field.
        /// </summary>
        internal Image Image1;
        internal Image Image2;
        internal Image Image3;
        internal Image Image4;
        internal Image Image5;
        internal Image Image6;
        internal Image Image7;
        internal Image Image8;
        internal Image Image9;
        internal Image Image10;
        /// <summary>
        /// Labels show their Content and take no input, so filter values are never read from the
        /// Label fields. Like every control here, they belong to the thread that created the
        /// window. Reading or writing their properties from another thread throws
        /// InvalidOperationException unless the call is sent through the window's Dispatcher.
        /// </summary>
        internal Label Label1;
        /// <summary>
        /// Buttons act only through their Click event or a Command. Declaring a Button field
        /// attaches no handler to it, so a button does nothing until a handler is attached.
        /// </summary>
        internal Button Button1;
        internal Button Button2;
        /// <summary>
        /// This is one of three TabControl fields, with MainTabs and TabControl3. Each TabControl
        /// reports its own SelectedIndex, which is -1 when it has no selected item. Code that asks
        /// which filter page is active must check the right TabControl, because a TabItem's
        /// IsSelected only says whether that item is selected within its own parent TabControl.
        /// </summary>
        internal TabControl TabControl1;
        internal TabItem AttackTab;
        internal Grid Grid1;
        /// <summary>
        /// MainTabs is a separate TabControl from TabControl1. Changing SelectedIndex or
        /// SelectedItem on it switches only its own pages.
        /// </summary>
        internal TabControl MainTabs;
        internal TabItem TabItem2;
        /// <summary>
        /// A Grid places children by their Grid.Row and Grid.Column attached properties. A child
        /// added in code without setting them lands in row 0, column 0 and may overlap what is
        /// already there.
        /// </summary>
        internal Grid AttackGroups;
        internal GroupBox GroupBox1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
        internal Label Label6;
        internal Label Label7;
        internal Label Label8;
        internal Label Label9;
        internal Label Label10;
        internal Label Label11;
        internal Label Label12;
        /// <summary>
        /// TextBox.Text is always a string, even where the field is meant to hold a number or a
        /// name pattern. Any code that filters on it must parse or compare the text itself and must
        /// cope with text that is not a valid entry.
        /// </summary>
        internal TextBox TextBox1;
        /// <summary>
        /// NumericSpinner comes from the UserControls namespace imported at the top, and its
        /// members are not declared in this class. Its range, step and value type must therefore be
        /// taken from that control. The AttributeBox numbers are not a reliable guide to layout or
        /// meaning, because the numbering is not contiguous and some names differ only by an extra
        /// digit.
        /// </summary>
        internal NumericSpinner AttributeBox1;
        internal NumericSpinner AttributeBox2;
        /// <summary>
        /// A ComboBox with nothing chosen has SelectedItem null and SelectedIndex -1. Code that
        /// reads a filter from any of the ComboBox fields must treat that as its own case, for
        /// example meaning no restriction, before indexing or casting.
        /// </summary>
        internal ComboBox ComboBox1;
        internal Label Label13;
        /// <summary>
        /// CheckBox.IsChecked is a nullable bool. It is null when IsThreeState allows the
        /// indeterminate state and that state is shown, so readers should compare with true, as in
        /// IsChecked == true, instead of casting to bool.
        /// </summary>
        internal CheckBox CheckBox1;
        internal CheckBox CheckBox2;
        internal Label Label14;
        internal CheckBox CheckBox3;
        internal NumericSpinner AttributeBox3;
        internal NumericSpinner AttributeBox4;
        internal NumericSpinner AttributeBox5;
        internal NumericSpinner AttributeBox6;
        internal Grid Grid3;
        /// <summary>
        /// This is a TextBox like TextBox1. It has a paired Button3 declared just after it and a
        /// SecondLeagueName field declared further down. The two league name boxes are separate
        /// fields, and setting one leaves the other unchanged.
        /// </summary>
        internal TextBox FirstLeagueName;
        internal Button Button3;
        internal CheckBox CheckBox4;
        internal GroupBox GroupBox2;
        internal Label Label15;
        internal Label Label16;
        internal Label Label17;
        internal Label Label18;
        internal Label Label19;
        internal Label Label20;
        internal NumericSpinner AttributeBox7;
        internal NumericSpinner AttributeBox8;
        internal NumericSpinner AttributeBox9;
        internal NumericSpinner AttributeBox10;
        internal NumericSpinner AttributeBox11;
        internal NumericSpinner AttributeBox12;
        internal GroupBox GroupBox3;
        internal Label Label21;
        internal Label Label22;
        internal Label Label23;
        internal Label Label24;
        internal Label Label25;
        internal Label Label26;
        internal NumericSpinner AttributeBox13;
        internal NumericSpinner AttributeBox14;
        internal NumericSpinner AttributeBox15;
        internal NumericSpinner AttributeBox16;
        internal NumericSpinner AttributeBox17;
        internal NumericSpinner AttributeBox18;
        internal GroupBox GroupBox4;
        /// <summary>
        /// Its type, userPlayerPositions, comes from the imported UserControls namespace. It is
        /// declared as a single field here, so any per-position state must be read through that
        /// control's own members, not through fields of this window.
        /// </summary>
        internal userPlayerPositions PlayerPositions;
        internal CheckBox CheckBox5;
        internal GroupBox GroupBox5;
        internal Label Label27;
        internal Label Label28;
        internal Label Label29;
        internal Label Label30;
        internal NumericSpinner AttributeBox19;
        internal NumericSpinner AttributeBox20;
        internal ComboBox ComboBox2;
        internal NumericSpinner AttributeBox21;
        internal NumericSpinner AttributeBox22;
        internal ComboBox ComboBox3;
        internal GroupBox GroupBox6;
        internal Label Label31;
        internal Label Label32;
        /// <summary>
        /// ClubName is a plain TextBox with Button4 declared beside it. Its Text is whatever the
        /// user typed or code assigned, and nothing in this class keeps it in step with Context.
        /// </summary>
        internal TextBox ClubName;
        internal Button Button4;
        internal ComboBox ComboBox4;
        internal TabItem TabItem3;
        /// <summary>
        /// A Canvas places children by Canvas.Left and Canvas.Top and does not stretch or wrap
        /// them. Controls added to it in code need those attached properties set, or they all stack
        /// at the top-left corner.
        /// </summary>
        internal Canvas Canvas1;
        internal GroupBox GroupBox7;
        internal Label Label33;
        internal Label Label34;
        internal Label Label35;
        internal Label Label36;
        internal Label Label37;
        internal Label Label38;
        internal Grid Grid4;
        internal CheckBox CheckBox6;
        internal Label Label39;
        /// <summary>
        /// A Border holds exactly one Child. Each Border field here therefore wraps a single
        /// element, and adding a second control means wrapping both in a panel first.
        /// </summary>
        internal Border Border1;
        internal Label Label40;
        internal TextBox TextBox4;
        internal Label Label41;
        internal TextBox TextBox5;
        internal Label Label42;
        internal Grid Grid5;
        internal CheckBox CheckBox7;
        internal Label Label43;
        internal Border Border2;
        internal Label Label44;
        internal TextBox TextBox6;
        internal Label Label45;
        internal TextBox TextBox7;
        internal Label Label46;
        internal Grid Grid6;
        internal CheckBox CheckBox8;
        internal Label Label47;
        internal Border Border3;
        internal Label Label48;
        internal TextBox TextBox8;
        internal Label Label49;
        internal TextBox TextBox9;
        internal Label Label50;
        internal Grid Grid7;
        internal CheckBox CheckBox9;
        internal Label Label51;
        internal Border Border4;
        internal TextBox TextBox10;
        internal Grid Grid8;
        internal CheckBox CheckBox10;
        internal Label Label52;
        internal Border Border5;
        internal TextBox TextBox11;
        internal Grid Grid9;
        internal CheckBox CheckBox11;
        internal Label Label53;
        internal Border Border6;
        internal TextBox TextBox12;
        internal GroupBox GroupBox8;
        internal Label Label54;
        internal Label Label55;
        internal Label Label56;
        internal Label Label57;
        internal Label Label58;
        internal Label Label59;
        /// <summary>
        /// ComboBox5 and ComboBox6 sit next to TextBox13 and Button5. As with every ComboBox field
        /// here, a missing selection shows up as a SelectedIndex of -1.
        /// </summary>
        internal ComboBox ComboBox5;
        internal ComboBox ComboBox6;
        internal TextBox TextBox13;
        internal Button Button5;
        internal Border Border7;
        internal Label Label60;
        internal TextBox TextBox14;
        internal Label Label61;
        internal TextBox TextBox15;
        internal Label Label62;
        internal Border Border8;
        internal Label Label63;
        internal TextBox TextBox16;
        internal Label Label64;
        internal TextBox TextBox17;
        internal Label Label65;
        internal Border Border9;
        internal Label Label66;
        internal TextBox TextBox18;
        internal Label Label67;
        internal TextBox TextBox19;
        internal Label Label68;
        internal GroupBox GroupBox9;
        internal Label Label69;
        internal Label Label70;
        internal ComboBox ComboBox7;
        internal ComboBox ComboBox8;
        internal TabItem TabItem4;
        internal Grid DefenceGroups;
        internal GroupBox GroupBox10;
        /// <summary>
        /// AttributeBox202, AttributeBox212 and AttributeBox222 are different fields from
        /// AttributeBox2022, AttributeBox2122 and AttributeBox2222, which are declared further
        /// down. AttributeBox20, AttributeBox21 and AttributeBox22 also exist earlier under
        /// GroupBox5. Searching or renaming must match the whole name exactly, because a prefix
        /// match can hit the wrong spinner.
        /// </summary>
        internal NumericSpinner AttributeBox202;
        internal NumericSpinner AttributeBox212;
        internal NumericSpinner AttributeBox222;
        internal NumericSpinner AttributeBox23;
        internal NumericSpinner AttributeBox24;
        internal NumericSpinner AttributeBox25;
        internal NumericSpinner AttributeBox26;
        internal NumericSpinner AttributeBox27;
        internal NumericSpinner AttributeBox28;
        internal NumericSpinner AttributeBox29;
        internal NumericSpinner AttributeBox30;
        internal NumericSpinner AttributeBox31;
        internal NumericSpinner AttributeBox32;
        internal NumericSpinner AttributeBox33;
        internal NumericSpinner AttributeBox34;
        internal NumericSpinner AttributeBox35;
        internal NumericSpinner AttributeBox36;
        internal NumericSpinner AttributeBox37;
        internal NumericSpinner AttributeBox38;
        internal NumericSpinner AttributeBox39;
        internal NumericSpinner AttributeBox40;
        internal NumericSpinner AttributeBox41;
        internal NumericSpinner AttributeBox42;
        internal NumericSpinner AttributeBox43;
        internal NumericSpinner AttributeBox44;
        internal NumericSpinner AttributeBox45;
        internal NumericSpinner AttributeBox46;
        internal NumericSpinner AttributeBox47;
        /// <summary>
        /// Like every Label, the Label71 to Label84 fields only show Content. Any text they carry
        /// does not feed into a filter value.
        /// </summary>
        internal Label Label71;
        internal Label Label72;
        internal Label Label73;
        internal Label Label74;
        internal Label Label75;
        internal Label Label76;
        internal Label Label77;
        internal Label Label78;
        internal Label Label79;
        internal Label Label80;
        internal Label Label81;
        internal Label Label82;
        internal Label Label83;
        internal Label Label84;
        internal GroupBox GroupBox11;
        internal NumericSpinner AttributeBox48;
        internal NumericSpinner AttributeBox49;
        internal NumericSpinner AttributeBox50;
        internal NumericSpinner AttributeBox51;
        internal NumericSpinner AttributeBox52;
        internal NumericSpinner AttributeBox53;
        internal NumericSpinner AttributeBox54;
        internal NumericSpinner AttributeBox55;
        internal NumericSpinner AttributeBox56;
        internal NumericSpinner AttributeBox57;
        internal NumericSpinner AttributeBox58;
        internal NumericSpinner AttributeBox59;
        internal NumericSpinner AttributeBox60;
        internal NumericSpinner AttributeBox61;
        internal NumericSpinner AttributeBox62;
        internal NumericSpinner AttributeBox63;
        internal NumericSpinner AttributeBox64;
        internal NumericSpinner AttributeBox65;
        internal NumericSpinner AttributeBox66;
        internal NumericSpinner AttributeBox67;
        internal NumericSpinner AttributeBox68;
        internal NumericSpinner AttributeBox69;
        internal Label Label85;
        internal Label Label86;
        internal Label Label87;
        internal Label Label88;
        internal Label Label89;
        internal Label Label90;
        internal Label Label91;
        internal Label Label92;
        internal Label Label93;
        internal Label Label94;
        internal Label Label95;
        internal TabItem TabItem5;
        internal Grid Grid11;
        internal GroupBox GroupBox12;
        internal NumericSpinner AttributeBox70;
        internal NumericSpinner AttributeBox71;
        internal NumericSpinner AttributeBox72;
        internal NumericSpinner AttributeBox73;
        internal NumericSpinner AttributeBox74;
        internal NumericSpinner AttributeBox75;
        internal NumericSpinner AttributeBox76;
        internal NumericSpinner AttributeBox77;
        internal NumericSpinner AttributeBox78;
        internal NumericSpinner AttributeBox79;
        internal NumericSpinner AttributeBox80;
        internal NumericSpinner AttributeBox81;
        internal NumericSpinner AttributeBox82;
        internal NumericSpinner AttributeBox83;
        internal NumericSpinner AttributeBox84;
        internal NumericSpinner AttributeBox85;
        internal NumericSpinner AttributeBox86;
        internal NumericSpinner AttributeBox87;
        internal NumericSpinner AttributeBox88;
        internal NumericSpinner AttributeBox89;
        internal NumericSpinner AttributeBox90;
        internal NumericSpinner AttributeBox91;
        internal NumericSpinner AttributeBox92;
        internal NumericSpinner AttributeBox93;
        internal NumericSpinner AttributeBox94;
        internal NumericSpinner AttributeBox95;
        internal NumericSpinner AttributeBox96;
        internal NumericSpinner AttributeBox97;
        internal Label Label96;
        internal Label Label97;
        internal Label Label98;
        internal Label Label99;
        internal Label Label100;
        internal Label Label101;
        internal Label Label102;
        internal Label Label103;
        internal Label Label104;
        internal Label Label105;
        internal Label Label106;
        internal Label Label107;
        internal Label Label108;
        internal Label Label109;
        internal GroupBox GroupBox13;
        internal NumericSpinner AttributeBox98;
        internal NumericSpinner AttributeBox99;
        internal NumericSpinner AttributeBox100;
        internal NumericSpinner AttributeBox101;
        internal NumericSpinner AttributeBox102;
        internal NumericSpinner AttributeBox103;
        internal NumericSpinner AttributeBox104;
        internal NumericSpinner AttributeBox105;
        internal NumericSpinner AttributeBox106;
        internal NumericSpinner AttributeBox107;
        internal NumericSpinner AttributeBox108;
        internal NumericSpinner AttributeBox109;
        internal NumericSpinner AttributeBox110;
        internal NumericSpinner AttributeBox111;
        internal NumericSpinner AttributeBox112;
        internal NumericSpinner AttributeBox113;
        internal Label Label110;
        internal Label Label111;
        internal Label Label112;
        internal Label Label113;
        internal Label Label114;
        internal Label Label115;
        internal Label Label116;
        internal Label Label117;
        internal TabItem TabItem6;
        internal Grid ForwardGroups;
        internal GroupBox GroupBox14;
        internal NumericSpinner AttributeBox114;
        internal NumericSpinner AttributeBox115;
        internal NumericSpinner AttributeBox116;
        internal NumericSpinner AttributeBox117;
        internal NumericSpinner AttributeBox118;
        internal NumericSpinner AttributeBox119;
        internal NumericSpinner AttributeBox120;
        internal NumericSpinner AttributeBox121;
        internal NumericSpinner AttributeBox122;
        internal NumericSpinner AttributeBox123;
        internal NumericSpinner AttributeBox124;
        internal NumericSpinner AttributeBox125;
        internal NumericSpinner AttributeBox126;
        internal NumericSpinner AttributeBox127;
        internal NumericSpinner AttributeBox128;
        internal NumericSpinner AttributeBox129;
        internal NumericSpinner AttributeBox130;
        internal NumericSpinner AttributeBox131;
        internal Label Label118;
        internal Label Label119;
        internal Label Label120;
        internal Label Label121;
        internal Label Label122;
        internal Label Label123;
        internal Label Label124;
        internal Label Label125;
        internal Label Label126;
        internal GroupBox GroupBox15;
        internal NumericSpinner AttributeBox132;
        internal NumericSpinner AttributeBox133;
        internal NumericSpinner AttributeBox134;
        internal NumericSpinner AttributeBox135;
        internal NumericSpinner AttributeBox136;
        internal NumericSpinner AttributeBox137;
        internal NumericSpinner AttributeBox138;
        internal NumericSpinner AttributeBox139;
        internal Label Label127;
        internal Label Label128;
        internal Label Label129;
        internal Label Label130;
        internal GroupBox GroupBox16;
        internal NumericSpinner AttributeBox140;
        internal NumericSpinner AttributeBox141;
        internal NumericSpinner AttributeBox142;
        internal NumericSpinner AttributeBox143;
        internal Label Label131;
        internal Label Label132;
        internal TabItem TabItem7;
        internal Grid Grid13;
        /// <summary>
        /// Despite its name, CheckBoxList is a ListBox. Its entries are whatever is put into Items
        /// or ItemsSource, and the choice is read through SelectedItem, SelectedItems or the
        /// entries themselves, not through IsChecked on the field. Only one of Items and
        /// ItemsSource can be in use at a time, since setting ItemsSource makes Items read-only.
        /// </summary>
        internal ListBox CheckBoxList;
        /// <summary>
        /// Button6 and Button7 are declared directly after CheckBoxList. Nothing in this class
        /// links them to it.
        /// </summary>
        internal Button Button6;
        internal Button Button7;
        internal TabItem ClubsTab;
        internal TabControl TabControl3;
        internal Grid Grid14;
        internal GroupBox GroupBox17;
        internal Label Label133;
        internal Label Label134;
        internal Label Label135;
        internal Label Label136;
        internal Label Label137;
        internal Label Label138;
        internal Label Label139;
        internal Label Label140;
        internal Label Label141;
        internal Label Label142;
        /// <summary>
        /// TextBox20, AttributeBox144 and AttributeBox145, ComboBox9 and CheckBox12 and CheckBox13
        /// follow the same kinds of control as TextBox1, AttributeBox1 and AttributeBox2, ComboBox1
        /// and CheckBox1 and CheckBox2 earlier in the class. They are distinct fields, and a value
        /// set in one group is not copied to the other.
        /// </summary>
        internal TextBox TextBox20;
        internal NumericSpinner AttributeBox144;
        internal NumericSpinner AttributeBox145;
        internal ComboBox ComboBox9;
        internal CheckBox CheckBox12;
        internal CheckBox CheckBox13;
        internal NumericSpinner AttributeBox146;
        internal NumericSpinner AttributeBox147;
        internal NumericSpinner AttributeBox148;
        internal NumericSpinner AttributeBox149;
        internal Grid Grid15;
        internal TextBox TextBox21;
        internal Button Button8;
        internal GroupBox GroupBox18;
        internal Label Label143;
        internal Label Label144;
        internal Label Label145;
        internal Label Label146;
        internal Label Label147;
        internal Label Label148;
        internal NumericSpinner AttributeBox150;
        internal NumericSpinner AttributeBox151;
        internal NumericSpinner AttributeBox152;
        internal NumericSpinner AttributeBox153;
        internal NumericSpinner AttributeBox154;
        internal NumericSpinner AttributeBox155;
        internal GroupBox GroupBox19;
        internal Label Label149;
        internal Label Label150;
        internal Label Label151;
        internal Label Label152;
        internal Label Label153;
        internal Label Label154;
        internal NumericSpinner AttributeBox156;
        internal NumericSpinner AttributeBox157;
        internal NumericSpinner AttributeBox158;
        internal NumericSpinner AttributeBox159;
        internal NumericSpinner AttributeBox160;
        internal NumericSpinner AttributeBox161;
        internal GroupBox GroupBox20;
        internal Label Label155;
        internal Label Label156;
        internal Label Label157;
        internal Label Label158;
        internal ComboBox ComboBox10;
        internal TextBox TextBox22;
        internal Button Button9;
        internal ComboBox ComboBox11;
        internal Border Border92;
        internal Label Label159;
        internal TextBox TextBox23;
        internal Label Label160;
        internal TextBox TextBox24;
        internal Label Label161;
        internal GroupBox GroupBox21;
        internal Label Label162;
        internal Label Label163;
        internal Label Label164;
        internal Label Label165;
        internal Label Label166;
        internal Label Label167;
        internal Label Label168;
        internal Label Label169;
        internal Label Label170;
        internal NumericSpinner AttributeBox162;
        internal NumericSpinner AttributeBox163;
        internal NumericSpinner AttributeBox164;
        internal NumericSpinner AttributeBox165;
        internal NumericSpinner AttributeBox166;
        internal NumericSpinner AttributeBox167;
        internal NumericSpinner AttributeBox168;
        internal NumericSpinner AttributeBox169;
        internal NumericSpinner AttributeBox170;
        internal NumericSpinner AttributeBox171;
        internal NumericSpinner AttributeBox172;
        internal NumericSpinner AttributeBox173;
        internal NumericSpinner AttributeBox174;
        internal NumericSpinner AttributeBox175;
        internal NumericSpinner AttributeBox176;
        internal NumericSpinner AttributeBox177;
        internal NumericSpinner AttributeBox178;
        internal NumericSpinner AttributeBox179;
        internal Grid Grid16;
        internal GroupBox GroupBox22;
        internal Label Label171;
        internal Label Label172;
        internal Label Label173;
        internal Label Label174;
        internal Label Label175;
        internal Label Label176;
        internal Label Label177;
        internal Label Label178;
        internal Label Label179;
        internal Label Label180;
        internal NumericSpinner AttributeBox180;
        internal NumericSpinner AttributeBox181;
        internal NumericSpinner AttributeBox182;
        internal NumericSpinner AttributeBox183;
        internal NumericSpinner AttributeBox184;
        internal NumericSpinner AttributeBox185;
        internal NumericSpinner AttributeBox186;
        internal NumericSpinner AttributeBox187;
        internal NumericSpinner AttributeBox188;
        internal NumericSpinner AttributeBox189;
        internal NumericSpinner AttributeBox190;
        internal NumericSpinner AttributeBox191;
        internal NumericSpinner AttributeBox192;
        internal NumericSpinner AttributeBox193;
        internal NumericSpinner AttributeBox194;
        internal NumericSpinner AttributeBox195;
        internal NumericSpinner AttributeBox196;
        internal NumericSpinner AttributeBox197;
        internal NumericSpinner AttributeBox198;
        internal NumericSpinner AttributeBox199;
        internal GroupBox GroupBox23;
        internal NumericSpinner AttributeBox200;
        internal NumericSpinner AttributeBox201;
        /// <summary>
        /// AttributeBox2022 is a separate field from AttributeBox202 under GroupBox10. The same
        /// applies to AttributeBox2122 against AttributeBox212.
        /// </summary>
        internal NumericSpinner AttributeBox2022;
        internal NumericSpinner AttributeBox203;
        internal NumericSpinner AttributeBox204;
        internal NumericSpinner AttributeBox205;
        internal NumericSpinner AttributeBox206;
        internal NumericSpinner AttributeBox207;
        internal NumericSpinner AttributeBox208;
        internal NumericSpinner AttributeBox209;
        internal NumericSpinner AttributeBox210;
        internal NumericSpinner AttributeBox211;
        internal NumericSpinner AttributeBox2122;
        internal NumericSpinner AttributeBox213;
        internal Label Label181;
        internal Label Label182;
        internal Label Label183;
        internal Label Label184;
        internal Label Label185;
        internal Label Label186;
        internal Label Label187;
        internal Grid FullBackGroups;
        internal GroupBox GroupBox24;
        internal NumericSpinner AttributeBox214;
        internal NumericSpinner AttributeBox215;
        internal NumericSpinner AttributeBox216;
        internal NumericSpinner AttributeBox217;
        internal NumericSpinner AttributeBox218;
        internal NumericSpinner AttributeBox219;
        internal NumericSpinner AttributeBox220;
        internal NumericSpinner AttributeBox221;
        /// <summary>
        /// AttributeBox2222 is a separate field from AttributeBox222 declared under GroupBox10.
        /// </summary>
        internal NumericSpinner AttributeBox2222;
        internal NumericSpinner AttributeBox223;
        internal NumericSpinner AttributeBox224;
        internal NumericSpinner AttributeBox225;
        internal NumericSpinner AttributeBox226;
        internal NumericSpinner AttributeBox227;
        internal NumericSpinner AttributeBox228;
        internal NumericSpinner AttributeBox229;
        internal NumericSpinner AttributeBox230;
        internal NumericSpinner AttributeBox231;
        internal NumericSpinner AttributeBox232;
        internal NumericSpinner AttributeBox233;
        internal NumericSpinner AttributeBox234;
        internal NumericSpinner AttributeBox235;
        internal NumericSpinner AttributeBox236;
        internal NumericSpinner AttributeBox237;
        internal NumericSpinner AttributeBox238;
        internal NumericSpinner AttributeBox239;
        internal NumericSpinner AttributeBox240;
        internal NumericSpinner AttributeBox241;
        internal Label Label188;
        internal Label Label189;
        internal Label Label190;
        internal Label Label191;
        internal Label Label192;
        internal Label Label193;
        internal Label Label194;
        internal Label Label195;
        internal Label Label196;
        internal Label Label197;
        internal Label Label198;
        internal Label Label199;
        internal Label Label200;
        internal Label Label201;
        internal GroupBox GroupBox25;
        internal NumericSpinner AttributeBox242;
        internal NumericSpinner AttributeBox243;
        internal NumericSpinner AttributeBox244;
        internal NumericSpinner AttributeBox245;
        internal NumericSpinner AttributeBox246;
        internal NumericSpinner AttributeBox247;
        internal NumericSpinner AttributeBox248;
        internal NumericSpinner AttributeBox249;
        internal Label Label202;
        internal Label Label203;
        internal Label Label204;
        internal Label Label205;
        internal Grid Grid18;
        internal GroupBox GroupBox26;
        internal NumericSpinner AttributeBox250;
        internal NumericSpinner AttributeBox251;
        internal NumericSpinner AttributeBox252;
        internal NumericSpinner AttributeBox253;
        internal NumericSpinner AttributeBox254;
        internal NumericSpinner AttributeBox255;
        internal NumericSpinner AttributeBox256;
        internal NumericSpinner AttributeBox257;
        internal NumericSpinner AttributeBox258;
        internal NumericSpinner AttributeBox259;
        internal NumericSpinner AttributeBox260;
        internal NumericSpinner AttributeBox261;
        internal NumericSpinner AttributeBox262;
        internal NumericSpinner AttributeBox263;
        internal NumericSpinner AttributeBox264;
        internal NumericSpinner AttributeBox265;
        internal Label Label206;
        internal Label Label207;
        internal Label Label208;
        internal Label Label209;
        internal Label Label210;
        internal Label Label211;
        internal Label Label212;
        internal Label Label213;
        internal GroupBox GroupBox27;
        internal NumericSpinner AttributeBox266;
        internal NumericSpinner AttributeBox267;
        internal NumericSpinner AttributeBox268;
        internal NumericSpinner AttributeBox269;
        internal NumericSpinner AttributeBox270;
        internal NumericSpinner AttributeBox271;
        internal NumericSpinner AttributeBox272;
        internal NumericSpinner AttributeBox273;
        internal Label Label214;
        internal Label Label215;
        internal Label Label216;
        internal Label Label217;
        internal GroupBox GroupBox28;
        internal NumericSpinner AttributeBox274;
        internal NumericSpinner AttributeBox275;
        internal NumericSpinner AttributeBox276;
        internal NumericSpinner AttributeBox277;
        internal NumericSpinner AttributeBox278;
        internal NumericSpinner AttributeBox279;
        internal NumericSpinner AttributeBox280;
        internal NumericSpinner AttributeBox281;
        internal NumericSpinner AttributeBox282;
        internal NumericSpinner AttributeBox283;
        internal NumericSpinner AttributeBox284;
        internal NumericSpinner AttributeBox285;
        internal NumericSpinner AttributeBox286;
        internal NumericSpinner AttributeBox287;
        internal Label Label218;
        internal Label Label219;
        internal Label Label220;
        internal Label Label221;
        internal Label Label222;
        internal Label Label223;
        internal Label Label224;
        internal TabItem ForwardTab;
        internal Grid GoalkeeperGroups;
        internal GroupBox GroupBox29;
        internal Label Label225;
        internal Label Label226;
        internal Label Label227;
        internal Label Label228;
        internal Label Label229;
        internal Label Label230;
        internal Label Label231;
        internal Label Label232;
        internal Label Label233;
        internal Label Label234;
        internal Label Label235;
        internal Label Label236;
        internal Label Label237;
        internal Label Label238;
        internal Label Label239;
        internal Label Label240;
        internal Label Label241;
        internal Label Label242;
        internal Label Label243;
        internal Label Label244;
        /// <summary>
        /// NameSearchBox is a TextBox, so a name filter read from it is a raw string. Any trimming,
        /// case handling or matching rule has to be applied by the code that reads it.
        /// </summary>
        internal TextBox NameSearchBox;
        /// <summary>
        /// AgeMin and AgeMax are two independent spinners. Nothing in their declaration makes
        /// AgeMin stay at or below AgeMax, so code that builds a range from them must check or swap
        /// the pair itself.
        /// </summary>
        internal NumericSpinner AgeMin;
        internal NumericSpinner AgeMax;
        internal ComboBox ComboBox12;
        internal ComboBox ComboBox13;
        /// <summary>
        /// The AttributeBox numbering in this group jumps from AttributeBox287 to AttributeBox290,
        /// so a field cannot be assumed to exist just because its neighbours' numbers do.
        /// </summary>
        internal NumericSpinner AttributeBox290;
        internal NumericSpinner AttributeBox291;
        internal NumericSpinner AttributeBox292;
        internal NumericSpinner AttributeBox293;
        internal NumericSpinner AttributeBox294;
        internal NumericSpinner AttributeBox295;
        internal NumericSpinner AttributeBox296;
        internal NumericSpinner AttributeBox297;
        internal NumericSpinner AttributeBox298;
        internal NumericSpinner AttributeBox299;
        internal NumericSpinner AttributeBox300;
        internal NumericSpinner AttributeBox301;
        internal NumericSpinner AttributeBox302;
        internal NumericSpinner AttributeBox303;
        internal Grid Grid20;
        internal Button Button10;
        /// <summary>
        /// SecondLeagueName is declared beside Button10 and is independent of FirstLeagueName. Each
        /// box holds its own text.
        /// </summary>
        internal TextBox SecondLeagueName;
        internal GroupBox GroupBox30;
        internal Label Label245;
        internal Label Label246;
        internal Label Label247;
        internal Label Label248;
        internal Label Label249;
        internal Label Label250;
        internal Label Label251;
        internal Label Label252;
        /// <summary>
        /// AttendanceMin and AttendanceMax take the place in the numbering just before
        /// AttributeBox306. Like AgeMin and AgeMax, they are separate spinners with no rule tying
        /// one to the other, so a reversed pair reaches any reader unchanged.
        /// </summary>
        internal NumericSpinner AttendanceMin;
        internal NumericSpinner AttendanceMax;
        internal NumericSpinner AttributeBox306;
        internal NumericSpinner AttributeBox307;
        internal NumericSpinner AttributeBox308;
        internal NumericSpinner AttributeBox309;
        internal NumericSpinner AttributeBox310;
        internal NumericSpinner AttributeBox311;
        internal GroupBox GroupBox31;
        internal Label Label253;
        internal Label Label254;
        internal Label Label255;
        internal Label Label256;
        internal Label Label257;
        internal Border Border10;
        internal Label Label258;
        /// <summary>
        /// PrimaryMinBox and PrimaryMaxBox, and the Secondary, Tertiary and Quaternary pairs below
        /// them, are TextBox fields, not spinners. Their bounds arrive as strings that must be
        /// parsed before comparison. Text that does not parse, or a minimum above its maximum, is
        /// not rejected by anything in this class. Each pair sits in its own Border, Border10 to
        /// Border13.
        /// </summary>
        internal TextBox PrimaryMinBox;
        internal Label Label259;
        internal TextBox PrimaryMaxBox;
        internal Label Label260;
        internal Border Border11;
        internal Label Label261;
        internal TextBox SecondaryMinBox;
        internal Label Label262;
        internal TextBox SecondaryMaxBox;
        internal Label Label263;
        internal Border Border12;
        internal Label Label264;
        internal TextBox TertiaryMinBox;
        internal Label Label265;
        internal TextBox TertiaryMaxBox;
        internal Label Label266;
        internal Border Border13;
        internal Label Label267;
        internal TextBox QuaternaryMinBox;
        internal Label Label268;
        internal TextBox QuaternaryMaxBox;
        internal Label Label269;
        /// <summary>
        /// ComboBox14 is the last ComboBox field and, like the others, reports SelectedIndex -1
        /// until an item is chosen.
        /// </summary>
        internal ComboBox ComboBox14;
        /// <summary>
        /// Button11 is the last field declared in the class.
        /// </summary>
        internal Button Button11;
    }
}
