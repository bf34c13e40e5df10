/*
 * Holds the window's references to its named controls. These are ten images, a label and two
 * buttons, then a tab control followed by tab items, each with grids and group boxes of labels,
 * combo boxes, check boxes, text boxes and userNumericText inputs. The class is sealed and
 * partial, and it implements IComponentConnector, the WPF interface through which loaded markup
 * hands named elements to an instance. Every field here is null until it is assigned, the C#
 * default for references. The control fields are internal, so other types in the assembly read and
 * change them directly. Most numeric criteria appear as adjacent Min/Max pairs, either two
 * userNumericText inputs or two text boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Threading;
using Newtonsoft.Json;

namespace Dialogs{
    sealed partial class SquadEditorWindow : Window, System.Windows.Markup.IComponentConnector {
    
    /// <summary>
    /// A public field rather than a property, so WPF data binding cannot use it as a path source,
    /// and assigning it raises no change notification. Any code holding the window may replace it,
    /// and it stays null until something does. EditorModel is the only non-control type among the
    /// window's fields.
    /// </summary>
    public EditorModel CurrentTab;
    /// <summary>
    /// Ten Image fields declared ahead of every other control. An Image draws nothing while its
    /// Source is null, so each one stays blank until a source is set on it.
    /// </summary>
    internal Image Image01;
    internal Image Image02;
    internal Image Image03;
    internal Image Image04;
    internal Image Image05;
    internal Image Image06;
    internal Image Image07;
    internal Image Image08;
    internal Image Image09;
    internal Image Image10;
    /// <summary>
    /// The only label declared before the first tab control. Label.Content is typed as object, so
    /// it can show a string or any element, and code reading it back must cast to whatever was put
    /// there.
    /// </summary>
    internal Label Label001;
    /// <summary>
    /// Button01 and Button02 come before TabControl01 in declaration order. Their actions come from
    /// Click handlers or commands, none of which appear among these fields.
    /// </summary>
    internal Button Button01;
    internal Button Button02;
    /// <summary>
    /// The first of three TabControl fields; EditorTabs and TabControl03 are the others.
    /// SelectedIndex is -1 when no tab is selected, so code switching on it must handle that value
    /// as well as the indices of its items. Inserting or removing an item shifts the index of every
    /// item after it.
    /// </summary>
    internal TabControl TabControl01;
    /// <summary>
    /// Named tab items such as PlayerTab, CheckBoxTab and ClubTab can be selected by setting
    /// IsSelected or the owning control's SelectedItem. Doing so does not depend on index
    /// positions, which move when items are reordered.
    /// </summary>
    internal TabItem PlayerTab;
    internal Grid Grid01;
    /// <summary>
    /// The second tab control. TabItem02 through TabItem06 follow it in declaration order, each
    /// followed by the grids and group boxes of its page.
    /// </summary>
    internal TabControl EditorTabs;
    internal TabItem TabItem02;
    internal Grid Grid02;
    /// <summary>
    /// A GroupBox takes a Header and a single Content element, so the labels, combos and inputs
    /// listed after GroupBox01 must share one panel inside it.
    /// </summary>
    internal GroupBox GroupBox01;
    internal Label Label002;
    /// <summary>
    /// A ComboBox's SelectedItem is null and its SelectedIndex is -1 while nothing is chosen, so
    /// every ComboBox field here has to be read with that empty case in mind. With IsEditable set,
    /// Text can hold a value that matches no item.
    /// </summary>
    internal ComboBox ComboBox01;
    internal Label Label003;
    /// <summary>
    /// TextBox.Text is always a string, so any numeric meaning has to be parsed from it. For
    /// example, "12a" makes int.TryParse return false with a result of 0, which a reader must tell
    /// apart from a real zero.
    /// </summary>
    internal TextBox TextBox01;
    internal Label Label004;
    internal Label Label005;
    internal Label Label006;
    /// <summary>
    /// CheckBox.IsChecked is a nullable bool: true, false, or null for the indeterminate state when
    /// IsThreeState is set. Testing IsChecked == true maps null to false, while a plain (bool) cast
    /// throws InvalidOperationException on null.
    /// </summary>
    internal CheckBox CheckBox01;
    internal Label Label007;
    internal Label Label008;
    /// <summary>
    /// The userNumericText inputs here come in pairs after a label. Label008 precedes
    /// NumericInput001 and 002, Label009 precedes 003 and 004, and Label010 precedes 005 and 006,
    /// giving three two-input rows in declaration order.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput001;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput002;
    internal Label Label009;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput003;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput004;
    internal Label Label010;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput005;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput006;
    internal Label Label011;
    internal CheckBox CheckBox02;
    internal Label Label012;
    internal CheckBox CheckBox03;
    internal Label Label013;
    /// <summary>
    /// Grid03 holds a text box followed by a button. The same text-box-then-button shape recurs
    /// with TextBox18 and Button04, TextBox20 and Button07, TextBox23 and Button08, and
    /// LeagueNameBox and Button09.
    /// </summary>
    internal Grid Grid03;
    internal TextBox TextBox02;
    internal Button Button03;
    internal Label Label014;
    internal CheckBox CheckBox04;
    /// <summary>
    /// GroupBox02 declares six inputs, NumericInput007 to 012, split into three pairs by Label018,
    /// Label019 and Label020 in declaration order. GroupBox03 repeats the shape with
    /// NumericInput013 to 018 and Label024 to Label026.
    /// </summary>
    internal GroupBox GroupBox02;
    internal Label Label015;
    internal Label Label016;
    internal Label Label017;
    internal Label Label018;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput007;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput008;
    internal Label Label019;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput009;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput010;
    internal Label Label020;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput011;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput012;
    internal GroupBox GroupBox03;
    internal Label Label021;
    internal Label Label022;
    internal Label Label023;
    internal Label Label024;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput013;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput014;
    internal Label Label025;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput015;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput016;
    internal Label Label026;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput017;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput018;
    internal GroupBox GroupBox04;
    /// <summary>
    /// The only userPlayerPositions field, declared between GroupBox04 and CheckBox05.
    /// </summary>
    internal FMRTE_GUI.UserControls.userPlayerPositions PlayerPositions;
    internal CheckBox CheckBox05;
    /// <summary>
    /// GroupBox05 sets two labelled input rows, NumericInput019/020 and 021/022, beside ComboBox02
    /// and ComboBox03. Each combo reports SelectedIndex -1 until a choice is made.
    /// </summary>
    internal GroupBox GroupBox05;
    internal Label Label027;
    internal Label Label028;
    internal Label Label029;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput019;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput020;
    internal Label Label030;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput021;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput022;
    internal ComboBox ComboBox02;
    internal ComboBox ComboBox03;
    internal TabItem TabItem03;
    /// <summary>
    /// A Canvas positions each child only by its Canvas.Left and Canvas.Top attached values and
    /// does not size or reflow children. Anything placed here needs explicit coordinates and keeps
    /// them when the window is resized.
    /// </summary>
    internal Canvas Canvas01;
    internal GroupBox GroupBox06;
    internal Label Label031;
    internal Label Label032;
    internal Label Label033;
    internal Label Label034;
    internal Label Label035;
    internal Label Label036;
    internal Grid Grid04;
    /// <summary>
    /// Grid04, Grid05 and Grid06 each repeat one row shape: a CheckBox, a Label, then a Border
    /// holding a currency label and text box twice over. A Border takes one Child, so the four
    /// elements inside it must share an inner panel.
    /// </summary>
    internal CheckBox CheckBox06;
    internal Label Label037;
    internal Border Border01;
    internal Label CurrencyLabel01;
    internal TextBox TextBox03;
    internal Label CurrencyLabel02;
    internal TextBox TextBox04;
    internal Label Label040;
    internal Grid Grid05;
    internal CheckBox CheckBox07;
    internal Label Label041;
    internal Border Border02;
    internal Label CurrencyLabel03;
    internal TextBox TextBox05;
    internal Label CurrencyLabel04;
    internal TextBox TextBox06;
    internal Label Label044;
    internal Grid Grid06;
    internal CheckBox CheckBox08;
    internal Label Label045;
    internal Border Border03;
    internal Label CurrencyLabel05;
    internal TextBox TextBox07;
    internal Label CurrencyLabel06;
    internal TextBox TextBox08;
    internal Label Label048;
    /// <summary>
    /// Grid07, Grid08 and Grid09 keep the CheckBox, Label and Border order of the rows above. Their
    /// Border holds a single text box and no currency labels, so each row yields one value instead
    /// of a pair.
    /// </summary>
    internal Grid Grid07;
    internal CheckBox CheckBox09;
    internal Label Label049;
    internal Border Border04;
    internal TextBox TextBox09;
    internal Grid Grid08;
    internal CheckBox CheckBox10;
    internal Label Label050;
    internal Border Border05;
    internal TextBox TextBox10;
    internal Grid Grid09;
    internal CheckBox CheckBox11;
    internal Label Label051;
    internal Border Border06;
    internal TextBox TextBox11;
    /// <summary>
    /// GroupBox07 mixes combo boxes with three Border rows, Border07 to Border09, each holding two
    /// currency labels and two text boxes. Parsing these is strict: int.Parse("1,000") throws
    /// FormatException because the default Integer style allows no group separators.
    /// NumberStyles.Number accepts it under a culture whose separator is a comma.
    /// </summary>
    internal GroupBox GroupBox07;
    internal Label Label052;
    internal ComboBox ComboBox04;
    internal Label Label053;
    internal Label Label054;
    internal Label Label055;
    internal ComboBox ComboBox05;
    internal Label Label056;
    internal Border Border07;
    internal Label CurrencyLabel07;
    internal TextBox TextBox12;
    internal Label CurrencyLabel08;
    internal TextBox TextBox13;
    internal Label Label059;
    internal Border Border08;
    internal Label CurrencyLabel09;
    internal TextBox TextBox14;
    internal Label CurrencyLabel10;
    internal TextBox TextBox15;
    internal Label Label062;
    internal Border Border09;
    internal Label CurrencyLabel11;
    internal TextBox TextBox16;
    internal Label CurrencyLabel12;
    internal TextBox TextBox17;
    internal Label Label065;
    internal Label Label066;
    internal TextBox TextBox18;
    internal Button Button04;
    internal GroupBox GroupBox08;
    internal Label Label067;
    internal Label Label068;
    internal ComboBox ComboBox06;
    internal ComboBox ComboBox07;
    /// <summary>
    /// TabItem04's page holds GroupBox09, with 28 inputs (NumericInput023 to 050) and 14 labels
    /// (Label069 to 082). It then holds GroupBox10, with 22 inputs (051 to 072) and 11 labels (083
    /// to 093). Both groups keep exactly two inputs per label.
    /// </summary>
    internal TabItem TabItem04;
    internal Grid Grid10;
    internal GroupBox GroupBox09;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput023;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput024;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput025;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput026;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput027;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput028;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput029;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput030;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput031;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput032;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput033;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput034;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput035;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput036;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput037;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput038;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput039;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput040;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput041;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput042;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput043;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput044;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput045;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput046;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput047;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput048;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput049;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput050;
    internal Label Label069;
    internal Label Label070;
    internal Label Label071;
    internal Label Label072;
    internal Label Label073;
    internal Label Label074;
    internal Label Label075;
    internal Label Label076;
    internal Label Label077;
    internal Label Label078;
    internal Label Label079;
    internal Label Label080;
    internal Label Label081;
    internal Label Label082;
    internal GroupBox GroupBox10;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput051;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput052;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput053;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput054;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput055;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput056;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput057;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput058;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput059;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput060;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput061;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput062;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput063;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput064;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput065;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput066;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput067;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput068;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput069;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput070;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput071;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput072;
    internal Label Label083;
    internal Label Label084;
    internal Label Label085;
    internal Label Label086;
    internal Label Label087;
    internal Label Label088;
    internal Label Label089;
    internal Label Label090;
    internal Label Label091;
    internal Label Label092;
    internal Label Label093;
    /// <summary>
    /// TabItem05 keeps the two-inputs-per-label rule. GroupBox11 has 28 inputs (NumericInput073 to
    /// 100) for 14 labels (Label094 to 107), and GroupBox12 has 16 inputs (101 to 116) for 8 labels
    /// (108 to 115).
    /// </summary>
    internal TabItem TabItem05;
    internal Grid Grid11;
    internal GroupBox GroupBox11;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput073;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput074;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput075;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput076;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput077;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput078;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput079;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput080;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput081;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput082;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput083;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput084;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput085;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput086;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput087;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput088;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput089;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput090;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput091;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput092;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput093;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput094;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput095;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput096;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput097;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput098;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput099;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput100;
    internal Label Label094;
    internal Label Label095;
    internal Label Label096;
    internal Label Label097;
    internal Label Label098;
    internal Label Label099;
    internal Label Label100;
    internal Label Label101;
    internal Label Label102;
    internal Label Label103;
    internal Label Label104;
    internal Label Label105;
    internal Label Label106;
    internal Label Label107;
    internal GroupBox GroupBox12;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput101;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput102;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput103;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput104;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput105;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput106;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput107;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput108;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput109;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput110;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput111;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput112;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput113;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput114;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput115;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput116;
    internal Label Label108;
    internal Label Label109;
    internal Label Label110;
    internal Label Label111;
    internal Label Label112;
    internal Label Label113;
    internal Label Label114;
    internal Label Label115;
    /// <summary>
    /// TabItem06 adds GroupBox13, 14 and 15, with 18, 8 and 4 inputs and 9, 4 and 2 labels. With
    /// the earlier two tabs this makes 28+22+28+16+18+8+4 = 124 inputs and 14+11+14+8+9+4+2 = 62
    /// labels, still two to one. No collection groups these inputs, so code reaching them goes
    /// field by field.
    /// </summary>
    internal TabItem TabItem06;
    internal Grid BottomGrid;
    internal GroupBox GroupBox13;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput117;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput118;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput119;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput120;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput121;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput122;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput123;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput124;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput125;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput126;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput127;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput128;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput129;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput130;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput131;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput132;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput133;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput134;
    internal Label Label116;
    internal Label Label117;
    internal Label Label118;
    internal Label Label119;
    internal Label Label120;
    internal Label Label121;
    internal Label Label122;
    internal Label Label123;
    internal Label Label124;
    internal GroupBox GroupBox14;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput135;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput136;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput137;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput138;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput139;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput140;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput141;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput142;
    internal Label Label125;
    internal Label Label126;
    internal Label Label127;
    internal Label Label128;
    internal GroupBox GroupBox15;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput143;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput144;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput145;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput146;
    internal Label Label129;
    internal Label Label130;
    internal TabItem TabItem07;
    internal Grid Grid13;
    /// <summary>
    /// CheckBoxList is a ListBox. Its SelectionMode defaults to Single, so SelectedItems holds at
    /// most one item unless the mode is Multiple or Extended, and SelectedItem is null when nothing
    /// is chosen.
    /// </summary>
    internal ListBox CheckBoxList;
    internal Button Button05;
    internal Button Button06;
    internal TabItem CheckBoxTab;
    /// <summary>
    /// The third tab control, declared right after CheckBoxTab. GroupBox16 to GroupBox27 follow it
    /// in declaration order, spread across Grid14, Grid16, Grid17 and Grid18.
    /// </summary>
    internal TabControl TabControl03;
    internal Grid Grid14;
    internal GroupBox GroupBox16;
    /// <summary>
    /// Each Max here is declared right after its Min, and neither input refers to its partner. With
    /// MinMatchesA at 30 and MaxMatchesA at 10, the inclusive test 30 &lt;= v &amp;&amp; v &lt;= 10
    /// has no solution, so that case has to be handled wherever the pair is read.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText MinMatchesA;
    internal FMRTE_GUI.CustomControls.userNumericText MaxMatchesA;
    internal FMRTE_GUI.CustomControls.userNumericText MinMatchesB;
    internal FMRTE_GUI.CustomControls.userNumericText MaxMatchesB;
    internal FMRTE_GUI.CustomControls.userNumericText MinIntGoals;
    internal FMRTE_GUI.CustomControls.userNumericText MaxIntGoals;
    internal Label Label131;
    internal Label Label132;
    internal Label Label133;
    internal Label Label134;
    internal Label Label135;
    internal Label Label136;
    /// <summary>
    /// CoachNationCombo and NameTextBox sit in GroupBox16 after the match and goal bounds. An
    /// unselected combo gives SelectedItem null, and any reader must decide whether that means no
    /// constraint.
    /// </summary>
    internal ComboBox CoachNationCombo;
    internal TextBox NameTextBox;
    internal Label Label137;
    internal CheckBox CheckBox12;
    internal Label Label138;
    internal Label Label139;
    internal Label Label140;
    internal CheckBox CheckBox13;
    internal Grid Grid15;
    internal TextBox TextBox20;
    internal Button Button07;
    internal GroupBox GroupBox17;
    /// <summary>
    /// The current and world reputation bounds are separate pairs, followed by the pair
    /// NumericInput157 and 158. The six labels after them, Label141 to Label146, give two labels
    /// for each pair.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText MinCurrentReputation;
    internal FMRTE_GUI.CustomControls.userNumericText MaxCurrentReputation;
    internal FMRTE_GUI.CustomControls.userNumericText MinWorldReputation;
    internal FMRTE_GUI.CustomControls.userNumericText MaxWorldReputation;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput157;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput158;
    internal Label Label141;
    internal Label Label142;
    internal Label Label143;
    internal Label Label144;
    internal Label Label145;
    internal Label Label146;
    internal GroupBox GroupBox18;
    /// <summary>
    /// MinPA and MaxPA, NumericInput161 and 162, and MinPotentialGap and MaxPotentialGap make up
    /// GroupBox18's three pairs. They are followed by six labels, Label147 to Label152.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText MinPA;
    internal FMRTE_GUI.CustomControls.userNumericText MaxPA;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput161;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput162;
    internal FMRTE_GUI.CustomControls.userNumericText MinPotentialGap;
    internal FMRTE_GUI.CustomControls.userNumericText MaxPotentialGap;
    internal Label Label147;
    internal Label Label148;
    internal Label Label149;
    internal Label Label150;
    internal Label Label151;
    internal Label Label152;
    internal GroupBox GroupBox19;
    internal Label Label153;
    internal Label Label154;
    internal Label Label155;
    internal Label Label156;
    /// <summary>
    /// Border10 holds CurrencyLabel13, MinAgeTextBox, CurrencyLabel14 and MaxAgeTextBox in the same
    /// order as the other Border rows. Because they are free text, "17.5" fails int.TryParse but
    /// passes double.TryParse, so the parse chosen decides whether fractional values are accepted.
    /// </summary>
    internal ComboBox ComboBox09;
    internal Border Border10;
    internal Label CurrencyLabel13;
    internal TextBox MinAgeTextBox;
    internal Label CurrencyLabel14;
    internal TextBox MaxAgeTextBox;
    internal Label Label159;
    internal ComboBox ComboBox10;
    internal TextBox TextBox23;
    internal Button Button08;
    internal GroupBox GroupBox20;
    /// <summary>
    /// GroupBox20 declares nine named Min/Max pairs, 18 inputs for the nine labels Label160 to
    /// Label168. They run from MinStrengthAerobics to MaxSetPieces, each Max directly after its
    /// Min.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText MinStrengthAerobics;
    internal FMRTE_GUI.CustomControls.userNumericText MaxStrengthAerobics;
    internal FMRTE_GUI.CustomControls.userNumericText MinStatA;
    internal FMRTE_GUI.CustomControls.userNumericText MaxStatA;
    internal FMRTE_GUI.CustomControls.userNumericText MinGoalkeeper;
    internal FMRTE_GUI.CustomControls.userNumericText MaxGoalkeeper;
    internal FMRTE_GUI.CustomControls.userNumericText MinTactics;
    internal FMRTE_GUI.CustomControls.userNumericText MaxTactics;
    internal FMRTE_GUI.CustomControls.userNumericText MinBallControl;
    internal FMRTE_GUI.CustomControls.userNumericText MaxBallControl;
    internal FMRTE_GUI.CustomControls.userNumericText MinDefense;
    internal FMRTE_GUI.CustomControls.userNumericText MaxDefense;
    internal FMRTE_GUI.CustomControls.userNumericText MinStatB;
    internal FMRTE_GUI.CustomControls.userNumericText MaxStatB;
    internal FMRTE_GUI.CustomControls.userNumericText MinShooting;
    internal FMRTE_GUI.CustomControls.userNumericText MaxShooting;
    internal FMRTE_GUI.CustomControls.userNumericText MinSetPieces;
    internal FMRTE_GUI.CustomControls.userNumericText MaxSetPieces;
    internal Label Label160;
    internal Label Label161;
    internal Label Label162;
    internal Label Label163;
    internal Label Label164;
    internal Label Label165;
    internal Label Label166;
    internal Label Label167;
    internal Label Label168;
    internal Grid Grid16;
    internal GroupBox GroupBox21;
    /// <summary>
    /// Grid16 holds GroupBox21, with 20 inputs (NumericInput183 to 202) for 10 labels, and
    /// GroupBox22, with 14 inputs (203 to 216) for 7 labels. Both keep two inputs per label, like
    /// the numeric tabs earlier.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput183;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput184;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput185;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput186;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput187;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput188;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput189;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput190;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput191;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput192;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput193;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput194;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput195;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput196;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput197;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput198;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput199;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput200;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput201;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput202;
    internal Label Label169;
    internal Label Label170;
    internal Label Label171;
    internal Label Label172;
    internal Label Label173;
    internal Label Label174;
    internal Label Label175;
    internal Label Label176;
    internal Label Label177;
    internal Label Label178;
    internal GroupBox GroupBox22;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput203;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput204;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput205;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput206;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput207;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput208;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput209;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput210;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput211;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput212;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput213;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput214;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput215;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput216;
    internal Label Label179;
    internal Label Label180;
    internal Label Label181;
    internal Label Label182;
    internal Label Label183;
    internal Label Label184;
    internal Label Label185;
    internal Grid Grid17;
    internal GroupBox GroupBox23;
    /// <summary>
    /// In Grid17, GroupBox23 has 8 inputs (NumericInput217 to 224) for 4 labels, and GroupBox24 has
    /// 28 inputs (225 to 252) for 14 labels.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput217;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput218;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput219;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput220;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput221;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput222;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput223;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput224;
    internal Label Label186;
    internal Label Label187;
    internal Label Label188;
    internal Label Label189;
    internal GroupBox GroupBox24;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput225;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput226;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput227;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput228;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput229;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput230;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput231;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput232;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput233;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput234;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput235;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput236;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput237;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput238;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput239;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput240;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput241;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput242;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput243;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput244;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput245;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput246;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput247;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput248;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput249;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput250;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput251;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput252;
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
    internal Label Label202;
    internal Label Label203;
    internal Grid Grid18;
    internal GroupBox GroupBox25;
    /// <summary>
    /// Grid18 holds GroupBox25 with 16 inputs for 8 labels, GroupBox26 with 8 for 4, and GroupBox27
    /// with 14 for 7. Across Grid16 to Grid18 that is 20+14+8+28+16+8+14 = 108 inputs and 54
    /// labels.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput253;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput254;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput255;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput256;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput257;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput258;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput259;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput260;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput261;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput262;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput263;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput264;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput265;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput266;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput267;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput268;
    internal Label Label204;
    internal Label Label205;
    internal Label Label206;
    internal Label Label207;
    internal Label Label208;
    internal Label Label209;
    internal Label Label210;
    internal Label Label211;
    internal GroupBox GroupBox26;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput269;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput270;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput271;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput272;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput273;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput274;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput275;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput276;
    internal Label Label212;
    internal Label Label213;
    internal Label Label214;
    internal Label Label215;
    internal GroupBox GroupBox27;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput277;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput278;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput279;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput280;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput281;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput282;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput283;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput284;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput285;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput286;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput287;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput288;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput289;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput290;
    internal Label Label216;
    internal Label Label217;
    internal Label Label218;
    internal Label Label219;
    internal Label Label220;
    internal Label Label221;
    internal Label Label222;
    /// <summary>
    /// The last named tab item; FormationsGrid and GroupBox28 to GroupBox30 follow it.
    /// FormationsGrid is a Grid, so its children are placed by Grid.Row and Grid.Column attached
    /// values. Children with neither set default to row 0, column 0 and overlap.
    /// </summary>
    internal TabItem ClubTab;
    internal Grid FormationsGrid;
    internal GroupBox GroupBox28;
    internal Label Label223;
    internal Label Label224;
    internal Label Label225;
    internal Label Label226;
    internal Label Label227;
    internal Label Label228;
    internal Label Label229;
    internal Label Label230;
    internal Label Label231;
    internal ComboBox ComboBox11;
    /// <summary>
    /// NameTextBox2 is a separate control from NameTextBox in GroupBox16, so text entered or
    /// cleared in one leaves the other unchanged.
    /// </summary>
    internal TextBox NameTextBox2;
    /// <summary>
    /// These inputs bound an average, which can be fractional even when every age is whole. Ages 20
    /// and 21 average 20.5, so whether that passes a 20-to-20 range depends on when any rounding
    /// happens.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText AgeAverageMinNumeric;
    internal FMRTE_GUI.CustomControls.userNumericText AgeAverageMaxNumeric;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput293;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput294;
    /// <summary>
    /// ClubStatusCombo sits between two numeric pairs. Inserting items before its selection shifts
    /// SelectedIndex, while SelectedItem keeps pointing at the same object.
    /// </summary>
    internal ComboBox ClubStatusCombo;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput295;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput296;
    internal Label Label232;
    internal Label Label233;
    internal Label Label234;
    internal Label Label235;
    internal Label Label236;
    internal Label Label237;
    internal Grid Grid20;
    /// <summary>
    /// LeagueNameBox and Button09 repeat the text-box-then-button shape. The nine inputs
    /// NumericInput297 to 305 and LeagueNumeric follow, with Label238 to Label242 interleaved among
    /// them.
    /// </summary>
    internal TextBox LeagueNameBox;
    internal Button Button09;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput297;
    internal Label Label238;
    internal Label Label239;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput298;
    internal Label Label240;
    internal Label Label241;
    internal Label Label242;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput299;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput300;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput301;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput302;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput303;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput304;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput305;
    internal FMRTE_GUI.CustomControls.userNumericText LeagueNumeric;
    internal GroupBox GroupBox29;
    internal Label Label243;
    internal Label Label244;
    internal Label Label245;
    internal Label Label246;
    internal Label Label247;
    /// <summary>
    /// GroupBox29 has four Min/Max pairs, each after its own label from Label247 to Label250. They
    /// are average attendance, NumericInput309/310, maximum attendance, and NumericInput313/314.
    /// </summary>
    internal FMRTE_GUI.CustomControls.userNumericText AverageAttendanceMinNumeric;
    internal FMRTE_GUI.CustomControls.userNumericText AverageAttendanceMaxNumeric;
    internal Label Label248;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput309;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput310;
    internal Label Label249;
    internal FMRTE_GUI.CustomControls.userNumericText MaximumAttendanceMinNumeric;
    internal FMRTE_GUI.CustomControls.userNumericText MaximumAttendanceMaxNumeric;
    internal Label Label250;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput313;
    internal FMRTE_GUI.CustomControls.userNumericText NumericInput314;
    internal GroupBox GroupBox30;
    internal Label Label251;
    internal Label Label252;
    internal Label Label253;
    internal Label Label254;
    internal Label Label255;
    internal Border Border11;
    internal Label CurrencyLabel15;
    /// <summary>
    /// The rank, points, draws and TextBox30/31 bounds are text boxes inside Borders rather than
    /// numeric inputs. With int.Parse, " 5 " succeeds because the default Integer style allows
    /// leading and trailing white space, while "5 pts" throws FormatException.
    /// </summary>
    internal TextBox RankMinTextBox;
    internal Label CurrencyLabel16;
    internal TextBox RankMaxTextBox;
    internal Label Label258;
    internal Border Border12;
    internal Label CurrencyLabel17;
    internal TextBox PointsMinTextBox;
    internal Label CurrencyLabel18;
    internal TextBox PointsMaxTextBox;
    internal Label Label261;
    internal Border Border13;
    internal Label CurrencyLabel19;
    internal TextBox TextBox30;
    internal Label CurrencyLabel20;
    internal TextBox TextBox31;
    internal Label Label264;
    internal Border Border14;
    internal Label CurrencyLabel21;
    internal TextBox DrawsMinTextBox;
    internal Label CurrencyLabel22;
    internal TextBox DrawsMaxTextBox;
    internal Label Label267;
    internal ComboBox ComboBox13;
    internal Button Button10;

        /// <summary>
        /// The only private field. As a bool it starts false, the C# default, so any test of it
        /// reads false until code in the class assigns it.
        /// </summary>
        private bool contentLoaded;
    }
}
