/*
 * Builds a search-criteria dialog. After InitializeComponent, the constructor fills combo boxes
 * with entries localized through MainWindow3.getString, loads the game's nations from GameContext,
 * creates a list of three-state attribute checkboxes and blanks the value labels, in that fixed
 * order. Callers then use SetCurrentTab to show only the tab that fits the search, and read data
 * back through the public members. Most combo boxes begin with a blank row at index 0, so having
 * no choice is the default. HideWindow only hides the window, so the instance and its selections
 * survive for the next showing.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dialogs
{
    internal sealed partial class FilterWindow : Window
	{
		/// <summary>
		/// Every fill step reads controls created by InitializeComponent, so that call must come
		/// first. LoadNations also reads GameContext.Nations, so game data has to be loaded before
		/// the dialog is built.
		/// </summary>
		public FilterWindow()
		{
			this.InitializeComponent();
			// Esc now activates Button2 and Enter activates Button1, the usual cancel and confirm
			// keys of a dialog.
			this.Button2.IsCancel = true;
			this.Button1.IsDefault = true;
			this.FillLevelCombo();
			this.LoadNations();
			this.BuildCheckBoxList();
			this.PopulateComboBoxes();
			this.FillPositionCombos();
			this.FillStatusCombo();
			this.PlayerPositions.loadPositions();
			// The labels are blanked once here. The method is public, so a caller reusing the
			// hidden window can blank them again.
			this.ResetValueLabels();
			// Selects the first tab explicitly, so the dialog opens on it until SetCurrentTab
			// picks another.
			this.MainTabs.SelectedIndex = 0;
			this.BuildExportMenu();
		}

		/// <summary>
		/// Shows exactly one of the three tabs and selects it, because collapsing a TabItem does
		/// not by itself move the selection off it. For example, ClubTab.Clubs leaves only ClubsTab
		/// visible and selected. Any other ClubTab value still stores Context and sets hideOnClose,
		/// but leaves tab visibility as it was.
		/// </summary>
		public void SetCurrentTab(ClubTab tab)
		{
			this.Context = tab;
			this.hideOnClose = true;
			bool flag = tab == ClubTab.Attack;
			if (flag)
			{
				this.AttackTab.Visibility = Visibility.Visible;
				this.ClubsTab.Visibility = Visibility.Collapsed;
				this.ForwardTab.Visibility = Visibility.Collapsed;
				this.AttackTab.IsSelected = true;
			}
			else
			{
				bool flag2 = tab == ClubTab.Clubs;
				if (flag2)
				{
					this.AttackTab.Visibility = Visibility.Collapsed;
					this.ClubsTab.Visibility = Visibility.Visible;
					this.ForwardTab.Visibility = Visibility.Collapsed;
					this.ClubsTab.IsSelected = true;
				}
				else
				{
					bool flag3 = tab == ClubTab.Forward;
					if (flag3)
					{
						this.AttackTab.Visibility = Visibility.Collapsed;
						this.ClubsTab.Visibility = Visibility.Collapsed;
						this.ForwardTab.Visibility = Visibility.Visible;
						this.ForwardTab.IsSelected = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns the contextData field as it stands, which may be null.
		/// </summary>
		public object GetContextData()
		{
			return this.contextData;
		}

		/// <summary>
		/// Row 0 has an empty label but still carries the Professional key, so SelectedValue alone
		/// cannot tell a blank choice from Professional; check SelectedIndex instead. No index is
		/// set here, so the combo starts with nothing selected (-1).
		/// </summary>
		private void FillStatusCombo()
		{
			this.ComboBox13.Items.Clear();
			ComboBox comboBox = this.ComboBox13;
			comboBox.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, string.Empty));
			this.ComboBox13.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, MainWindow3.getString("YouthSetupDialog_CS_Professional")));
			this.ComboBox13.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, MainWindow3.getString("YouthSetupDialog_CS_SemiProfessional")));
			this.ComboBox13.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, MainWindow3.getString("YouthSetupDialog_CS_Amateur")));
			// The items are KeyValuePair structs, so these paths make the combo display Value and
			// return Key as SelectedValue.
			this.ComboBox13.DisplayMemberPath = "Value";
			this.ComboBox13.SelectedValuePath = "Key";
		}

		/// <summary>
		/// Fills ComboBox3 and ComboBox2 with the same sequence of pairs, and each starts on its
		/// blank row 0. The blank row and the next row share the GK key, so code reading a choice
		/// should go by SelectedIndex or SelectedItem rather than SelectedValue.
		/// </summary>
		private void FillPositionCombos()
		{
			this.ComboBox3.Items.Clear();
			ComboBox comboBox = this.ComboBox3;
			comboBox.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, MainWindow3.getString("YouthSetupDialog_PS_Goalkeeper")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, MainWindow3.getString("YouthSetupDialog_PS_Sweeper")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, MainWindow3.getString("YouthSetupDialog_PS_DefensiveMidfielder")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, MainWindow3.getString("YouthSetupDialog_PS_DefenderLeft")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, MainWindow3.getString("YouthSetupDialog_PS_DefenderCentral")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, MainWindow3.getString("YouthSetupDialog_PS_DefenderRight")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, MainWindow3.getString("YouthSetupDialog_PS_WingBackLeft")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, MainWindow3.getString("YouthSetupDialog_PS_DefensiveMidfielderCentral")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, MainWindow3.getString("YouthSetupDialog_PS_WingBackRight")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, MainWindow3.getString("YouthSetupDialog_PS_MidfielderLeft")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, MainWindow3.getString("YouthSetupDialog_PS_MidfielderCentral")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, MainWindow3.getString("YouthSetupDialog_PS_MidfielderRight")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderLeft")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderCentral")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderRight")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, MainWindow3.getString("YouthSetupDialog_PS_Striker")));
			this.ComboBox3.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, MainWindow3.getString("YouthSetupDialog_PS_SecondStriker")));
			this.ComboBox3.DisplayMemberPath = "Value";
			this.ComboBox3.SelectedValuePath = "Key";
			this.ComboBox3.SelectedIndex = 0;
			// ComboBox2 gets its own boxed items and its own Items collection, so its selection is
			// independent of ComboBox3.
			this.ComboBox2.Items.Clear();
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, string.Empty));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.GK, MainWindow3.getString("YouthSetupDialog_PS_Goalkeeper")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.SW, MainWindow3.getString("YouthSetupDialog_PS_Sweeper")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, MainWindow3.getString("YouthSetupDialog_PS_DefensiveMidfielder")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DL, MainWindow3.getString("YouthSetupDialog_PS_DefenderLeft")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DC, MainWindow3.getString("YouthSetupDialog_PS_DefenderCentral")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DR, MainWindow3.getString("YouthSetupDialog_PS_DefenderRight")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBL, MainWindow3.getString("YouthSetupDialog_PS_WingBackLeft")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.DMC, MainWindow3.getString("YouthSetupDialog_PS_DefensiveMidfielderCentral")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.WBR, MainWindow3.getString("YouthSetupDialog_PS_WingBackRight")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.ML, MainWindow3.getString("YouthSetupDialog_PS_MidfielderLeft")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MC, MainWindow3.getString("YouthSetupDialog_PS_MidfielderCentral")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.MR, MainWindow3.getString("YouthSetupDialog_PS_MidfielderRight")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AML, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderLeft")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMC, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderCentral")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.AMR, MainWindow3.getString("YouthSetupDialog_PS_AttackMidfielderRight")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.FS, MainWindow3.getString("YouthSetupDialog_PS_Striker")));
			this.ComboBox2.Items.Add(new KeyValuePair<EnumPlayerPositions, string>(EnumPlayerPositions.TS, MainWindow3.getString("YouthSetupDialog_PS_SecondStriker")));
			this.ComboBox2.DisplayMemberPath = "Value";
			this.ComboBox2.SelectedValuePath = "Key";
			this.ComboBox2.SelectedIndex = 0;
		}

		/// <summary>
		/// Creates 51 checkboxes, tagged 1 to 48 and then 51 to 53, with 49 and 50 skipped. Each is
		/// named cbh plus its tag, so tag 51 gives cbh51. Its title comes from a key built the same
		/// way, e.g. YouthSetupDialog_BoostYouth_Attr51_Title. The tag is stored as a boxed int, so
		/// readers must unbox it as int.
		/// </summary>
		private void BuildCheckBoxList()
		{
			// If the resource is missing or is not a SolidColorBrush, the as-cast yields null and
			// the checkboxes keep their default foreground.
			SolidColorBrush solidColorBrush = Application.Current.TryFindResource("ta5L9YGAXT7") as SolidColorBrush;
			this.CheckBoxList.Items.Clear();
			for (int i = 1; i <= 48; i++)
			{
				CheckBox checkBox = new CheckBox();
				bool flag = solidColorBrush != null;
				if (flag)
				{
					checkBox.Foreground = solidColorBrush;
				}
				// Null is the starting state of every box, and ClearAllChecks returns every box to
				// this same null.
				checkBox.IsThreeState = true;
				checkBox.IsChecked = null;
				checkBox.Tag = i;
				checkBox.Name = "cbh" + checkBox.Tag;
				checkBox.Content = MainWindow3.getString("YouthSetupDialog_BoostYouth_Attr" + i + "_Title");
				this.CheckBoxList.Items.Add(checkBox);
			}
			// Same setup as the first loop, for tags 51 to 53.
			for (int i = 51; i <= 53; i++)
			{
				CheckBox checkBox = new CheckBox();
				bool flag = solidColorBrush != null;
				if (flag)
				{
					checkBox.Foreground = solidColorBrush;
				}
				checkBox.IsThreeState = true;
				checkBox.IsChecked = null;
				checkBox.Tag = i;
				checkBox.Name = "cbh" + checkBox.Tag;
				checkBox.Content = MainWindow3.getString("YouthSetupDialog_BoostYouth_Attr" + i + "_Title");
				this.CheckBoxList.Items.Add(checkBox);
			}
		}

		/// <summary>
		/// Resets every checkbox to null by index. The hard cast relies on the list holding only
		/// the CheckBox items added by BuildCheckBoxList; any other item type would throw
		/// InvalidCastException.
		/// </summary>
		private void ClearAllChecks(object obj, RoutedEventArgs e)
		{
			for (int i = 0; i < this.CheckBoxList.Items.Count; i++)
			{
				((CheckBox)this.CheckBoxList.Items[i]).IsChecked = null;
			}
		}

		/// <summary>
		/// Sets 22 labels to the same FormatHelper.FormatEmpty(false) content.
		/// </summary>
		public void ResetValueLabels()
		{
			this.Label60.Content = FormatHelper.FormatEmpty(false);
			this.Label63.Content = FormatHelper.FormatEmpty(false);
			this.Label45.Content = FormatHelper.FormatEmpty(false);
			this.Label49.Content = FormatHelper.FormatEmpty(false);
			this.Label64.Content = FormatHelper.FormatEmpty(false);
			this.Label40.Content = FormatHelper.FormatEmpty(false);
			this.Label44.Content = FormatHelper.FormatEmpty(false);
			this.Label48.Content = FormatHelper.FormatEmpty(false);
			this.Label61.Content = FormatHelper.FormatEmpty(false);
			this.Label66.Content = FormatHelper.FormatEmpty(false);
			this.Label67.Content = FormatHelper.FormatEmpty(false);
			this.Label41.Content = FormatHelper.FormatEmpty(false);
			this.Label159.Content = FormatHelper.FormatEmpty(false);
			this.Label160.Content = FormatHelper.FormatEmpty(false);
			this.Label258.Content = FormatHelper.FormatEmpty(false);
			this.Label259.Content = FormatHelper.FormatEmpty(false);
			this.Label261.Content = FormatHelper.FormatEmpty(false);
			this.Label262.Content = FormatHelper.FormatEmpty(false);
			this.Label264.Content = FormatHelper.FormatEmpty(false);
			this.Label265.Content = FormatHelper.FormatEmpty(false);
			this.Label267.Content = FormatHelper.FormatEmpty(false);
			this.Label268.Content = FormatHelper.FormatEmpty(false);
		}

		/// <summary>
		/// DragMove requires the left button to be down, which holds inside this handler. It lets
		/// the user move the borderless-style window by pressing on any area that no child control
		/// handles. The base call keeps the default handling first.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			this.DragMove();
		}

		/// <summary>
		/// Hides rather than closes, so the same instance, with its selections, can be shown again;
		/// a WPF Window cannot be reshown after Close.
		/// </summary>
		private void HideWindow(object obj, RoutedEventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Keys 0 to 3 are bytes, so SelectedValue returns a boxed byte. No starting selection is
		/// set, so SelectedIndex stays -1 until the user picks.
		/// </summary>
		private void FillLevelCombo()
		{
			this.ComboBox14.Items.Clear();
			ComboBox comboBox = this.ComboBox14;
			comboBox.Items.Add(new KeyValuePair<byte, string>(0, MainWindow3.getString("NationScope_EU")));
			this.ComboBox14.Items.Add(new KeyValuePair<byte, string>(1, MainWindow3.getString("NationScope_CP")));
			this.ComboBox14.Items.Add(new KeyValuePair<byte, string>(2, MainWindow3.getString("NationScope_PS")));
			this.ComboBox14.Items.Add(new KeyValuePair<byte, string>(3, MainWindow3.getString("Nation_Level_Int")));
			this.ComboBox14.SelectedValuePath = "Key";
			this.ComboBox14.DisplayMemberPath = "Value";
		}

		/// <summary>
		/// Four nation combos get the same sorted Nation objects after a blank string row at index
		/// 0. SelectedItem is therefore either a string or a Nation, and must be type-checked
		/// before use.
		/// </summary>
		private void LoadNations()
		{
			this.ComboBox12.Items.Clear();
			this.ComboBox1.Items.Clear();
			this.ComboBox4.Items.Clear();
			this.ComboBox9.Items.Clear();
			this.ComboBox1.Items.Add(string.Empty);
			this.ComboBox4.Items.Add(string.Empty);
			this.ComboBox9.Items.Add(string.Empty);
			this.ComboBox12.Items.Add(string.Empty);
			// Copies the Nations collection into a new list sized to its Count, so the sort does
			// not reorder GameContext.Nations itself.
			List<Nation> list = new List<Nation>(GameContext.Nations.Count);
			foreach (Nation nation in GameContext.Nations)
			{
				list.Add(nation);
			}
			// OrderBy is a stable sort, so nations with equal names keep their source order.
			list = list.OrderBy((Nation a) => a.Name).ToList<Nation>();
			foreach (Nation item in list)
			{
				this.ComboBox1.Items.Add(item);
				this.ComboBox9.Items.Add(item);
				this.ComboBox12.Items.Add(item);
				this.ComboBox4.Items.Add(item);
			}
			// Index 0 is the blank row, so each combo starts with no nation chosen.
			this.ComboBox1.SelectedIndex = 0;
			this.ComboBox9.SelectedIndex = 0;
			this.ComboBox12.SelectedIndex = 0;
			this.ComboBox4.SelectedIndex = 0;
		}

		/// <summary>
		/// Starts false; SetCurrentTab sets it to true.
		/// </summary>
		private bool hideOnClose = false;

		public bool AllowClose = true;

		private object contextData = null;

		private Club club = null;

		private int firstLeagueId = -1;

		/// <summary>
		/// These saved indexes start at -1, the value WPF uses for SelectedIndex when nothing is
		/// selected.
		/// </summary>
		private int savedNationIndex = -1;

		private int savedPositionIndex = -1;

		private int savedLevelIndex = -1;

		private int savedStatusIndex = -1;
	}
}
