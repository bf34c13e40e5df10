/*
 * Edits one staff member's record in a WPF page. load builds a PlayerStaff from a pointer, points
 * the language resource at the configured file and fills the nation list. It then binds each
 * attribute box to currentS or one of its attribute sub-objects, with explicit update triggers.
 * The name-change dialogs write name addresses straight to currentS. All other edits, including
 * those from the preset and +/- buttons (which rewrite box text by walking the visual tree of the
 * attribute groups), stay in the boxes until save runs Common.SaveFields over the groups and
 * assigns names, birth date and nation directly. currentS is shared by load, the name dialogs and
 * save, and is cleared on unload, so load must run before the others.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Settings;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Interaction logic for playerStaff_StaffAttributes.xaml
	/// </summary>
	internal partial class playerStaff_StaffAttributes : basePage
	{
		public playerStaff_StaffAttributes()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The staff object that every binding, name dialog and save call works on. load sets it
		/// and Page_Unloaded sets it back to null, so those handlers rely on load having run since
		/// the last unload.
		/// </summary>
		public PlayerStaff currentS;

		/// <summary>
		/// Re-points the XmlDataProvider resource named stringData at a file under Data/Language in
		/// the application base directory. The Language setting is appended as-is, so it must
		/// already name the file.
		/// </summary>
		public void reloadLang()
		{
			// TryFindResource gives null when no resource has that key, and the as cast gives null
			// for a resource of another type. In either case the provider's source is left
			// unchanged.
			var d = TryFindResource("stringData") as XmlDataProvider;
			if (d != null) d.Source = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Data/Language/" + FMRTESettings.Config.Language, UriKind.Absolute);
		}

		/// <summary>
		/// Dropping the staff object on unload means load must run again before the name buttons or
		/// save use currentS.
		/// </summary>
		private void Page_Unloaded(object sender, RoutedEventArgs e)
		{
			currentS = null;
		}

		/// <summary>
		/// Rejects a typed character by setting Handled when the validator returns false, so the
		/// character never reaches the box. The caret index is passed with the text, so the
		/// validator also sees where the character would be inserted.
		/// </summary>
		private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (sender is TextBox)
			{
				e.Handled = !Common.PositiveAndNegativeNumbersValidator(e.Text, (sender as TextBox).CaretIndex);
				base.OnPreviewTextInput(e);
			}
		}

		/// <summary>
		/// Same filter as above but without the caret position, using the positive-only validator.
		/// </summary>
		private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
		{
			if (sender is TextBox)
			{
				e.Handled = !Common.PositiveOnlyNumbersValidator(e.Text);
				base.OnPreviewTextInput(e);
			}
		}

		/// <summary>
		/// Walks the visual tree below obj depth-first and adds val to every TextBox that has a
		/// binding on Text and holds a whole number in the sbyte range. The sum is written back
		/// only when it stays within 1..max. For example, a box at 20 with val 1 and max 20 stays
		/// 20, and a box at 1 with val -1 stays 1.
		/// </summary>
		private void incAttributes(int depth, DependencyObject obj, sbyte val, byte max)
		{
			{
				// Children are visited before the node itself. Only bound TextBoxes are changed,
				// so labels and unbound boxes inside the groups are left alone.
				int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
				for (int i = 0; i < childrenCount; i++)
				{
					incAttributes(depth + 1, VisualTreeHelper.GetChild(obj, i), val, max);
				}
			}
			if (obj is TextBox)
			{
				// The binding check limits changes to boxes wired up in startBinding. Empty text,
				// or text that is not a number in -128..127, fails TryParse and is skipped.
				System.Windows.Data.BindingExpression bexp = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
				if (bexp != null)
				{
					sbyte parsedValue;
					if (sbyte.TryParse(((TextBox)obj).Text, out parsedValue))
					{
						// The sum is an sbyte, so a box holding 127 plus 1 wraps to -128. That
						// result, like any other outside 1..max, is discarded by the range check.
						parsedValue += val;
						if (parsedValue >= 1 && parsedValue <= max)
						{
							((TextBox)obj).Text = parsedValue.ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same depth-first walk as incAttributes, but it overwrites every bound TextBox that holds
		/// an sbyte number with val, with no range check. A box with empty or non-numeric text
		/// keeps its text. The parse acts only as a filter, and its result is not used.
		/// </summary>
		private void setAttributes(int depth, DependencyObject obj, sbyte val)
		{
			{
				int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
				for (int i = 0; i < childrenCount; i++)
				{
					setAttributes(depth + 1, VisualTreeHelper.GetChild(obj, i), val);
				}
			}
			if (obj is TextBox)
			{
				System.Windows.Data.BindingExpression bexp = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
				if (bexp != null)
				{
					sbyte parsedValue;
					if (sbyte.TryParse(((TextBox)obj).Text, out parsedValue))
					{
						((TextBox)obj).Text = val.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Raises every bound numeric box in the seven attribute groups by one, capped at 20, then
		/// CA and PA by one, capped at 200. With the cap at 20, a box showing a value above it,
		/// such as 80, stays unchanged because 81 is outside 1..20.
		/// </summary>
		private void btnPlayerPlus_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.incAttributes(0, this.grpTacicalAttributes, 1, 20);
				this.incAttributes(0, this.grpCoachingAttributes, 1, 20);
				this.incAttributes(0, this.grpMentalAttributes, 1, 20);
				this.incAttributes(0, this.grpChairmanAttributes, 1, 20);
				this.incAttributes(0, this.grpNonTactical, 1, 20);
				this.incAttributes(0, this.grpPersonality, 1, 20);
				this.incAttributes(0, this.grpGamerMentalAttributes, 1, 20);

				// CA and PA are parsed as Int16 and increased only while below 200, so 199 becomes
				// 200 and 200 stays 200. A box whose text is not a number is left as it is.
				Int16 BaseAttributes = 0;

				// update CA and PA
				if (Int16.TryParse(txtCA.Text, out BaseAttributes) && BaseAttributes < 200)
				{
					BaseAttributes++;
					this.txtCA.Text = BaseAttributes.ToString();
				}

				if (Int16.TryParse(txtPA.Text, out BaseAttributes) && BaseAttributes < 200)
				{
					BaseAttributes++;
					this.txtPA.Text = BaseAttributes.ToString();
				}
			}
			catch (System.Exception ex)
			{
				// Any exception from the tree walk or parsing is shown as a message, and changes
				// already made to earlier groups stay in place.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Mirror of the plus button. It lowers the same boxes by one with a floor of 1, and lowers
		/// CA and PA by one while they are above 1, so 2 becomes 1 and 1 stays 1.
		/// </summary>
		private void btnPlayerMinus_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.incAttributes(0, this.grpTacicalAttributes, -1, 20);
				this.incAttributes(0, this.grpCoachingAttributes, -1, 20);
				this.incAttributes(0, this.grpMentalAttributes, -1, 20);
				this.incAttributes(0, this.grpChairmanAttributes, -1, 20);
				this.incAttributes(0, this.grpNonTactical, -1, 20);
				this.incAttributes(0, this.grpPersonality, -1, 20);
				this.incAttributes(0, this.grpGamerMentalAttributes, -1, 20);

				Int16 BaseAttributes = 0;

				// update CA and PA
				if (Int16.TryParse(txtCA.Text, out BaseAttributes) && BaseAttributes > 1)
				{
					BaseAttributes--;
					this.txtCA.Text = BaseAttributes.ToString();
				}

				if (Int16.TryParse(txtPA.Text, out BaseAttributes) && BaseAttributes > 1)
				{
					BaseAttributes--;
					this.txtPA.Text = BaseAttributes.ToString();
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Highest of the seven presets. Coaching, mental and tactical boxes get motivat, and the
		/// chairman, non-tactical, personality and gamer-mental boxes get a fixed 1..20 value. CA
		/// and PA then get fixed texts. Only box text changes here.
		/// </summary>
		private void btnPlayerLegend_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 20;

					// With an AttributesMultiplier of 1, coaching, mental and tactical take the
					// five-times value (100 here); otherwise they take the 1..20 value (20). The
					// earlier assignment is always replaced.
					if (FMRTESettings.Config.AttributesMultiplier != 1)
						motivat = 20;
					else
						motivat = 100;
				// The other four groups get 20 whatever the multiplier is. No preset touches the
				// roles group.
				this.setAttributes(0, this.grpChairmanAttributes, 20);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 20);
				this.setAttributes(0, this.grpPersonality, 20);
				this.setAttributes(0, this.grpGamerMentalAttributes, 20);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "200";
				// Both are set to 200, the same ceiling the plus button keeps.
				this.txtPA.Text = "200";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// World-class preset. motivat is 80 with a multiplier of 1, otherwise 16. The fixed groups
		/// get 16, CA becomes 180 and PA becomes 190.
		/// </summary>
		private void btnPlayerWorldClass_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 80;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 16;
				else
					motivat = 80;

				this.setAttributes(0, this.grpChairmanAttributes, 16);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 16);
				this.setAttributes(0, this.grpPersonality, 16);
				this.setAttributes(0, this.grpGamerMentalAttributes, 16);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "180";
				this.txtPA.Text = "190";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// International preset. Coaching, mental and tactical get 70 or 14, the fixed groups get
		/// 14, CA becomes 160 and PA becomes 170.
		/// </summary>
		private void btnPlayerInternational_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 70;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 14;
				else
					motivat = 70;
				this.setAttributes(0, this.grpChairmanAttributes, 14);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 14);
				this.setAttributes(0, this.grpPersonality, 14);
				this.setAttributes(0, this.grpGamerMentalAttributes, 14);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "160";
				this.txtPA.Text = "170";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Professional preset. Coaching, mental and tactical get 60 or 12, the fixed groups get
		/// 12, CA becomes 140 and PA becomes 150.
		/// </summary>
		private void btnPlayerPro_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 60;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 12;
				else
					motivat = 60;

				this.setAttributes(0, this.grpChairmanAttributes, 12);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 12);
				this.setAttributes(0, this.grpPersonality, 12);
				this.setAttributes(0, this.grpGamerMentalAttributes, 12);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "140";
				this.txtPA.Text = "150";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Average preset. Coaching, mental and tactical get 50 or 10, the fixed groups get 10, CA
		/// becomes 100 and PA becomes 150.
		/// </summary>
		private void btnPlayerAverage_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 50;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 10;
				else
					motivat = 50;
				this.setAttributes(0, this.grpChairmanAttributes, 10);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 10);
				this.setAttributes(0, this.grpPersonality, 10);
				this.setAttributes(0, this.grpGamerMentalAttributes, 10);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "100";
				this.txtPA.Text = "150";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Poor preset. Here the multiplier-1 value 10 is twice the other value of 5, not five
		/// times as in the higher presets. CA becomes 80 and PA becomes 100.
		/// </summary>
		private void btnPlayerPoor_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 10;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 5;
				else
					motivat = 10;

				this.setAttributes(0, this.grpChairmanAttributes, 5);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 5);
				this.setAttributes(0, this.grpPersonality, 5);
				this.setAttributes(0, this.grpGamerMentalAttributes, 5);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "80";
				this.txtPA.Text = "100";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Lowest preset. Coaching, mental and tactical get 5 or 1, and the fixed groups get 1. CA
		/// becomes 1, the floor the minus button keeps, and PA becomes 5.
		/// </summary>
		private void btnPlayerVeryPoor_Click(object sender, RoutedEventArgs e)
		{
			sbyte motivat;

			try
			{
				// work up mental attributes
				motivat = 5;

				if (FMRTESettings.Config.AttributesMultiplier != 1)
					motivat = 1;
				else
					motivat = 5;
				this.setAttributes(0, this.grpChairmanAttributes, 1);
				this.setAttributes(0, this.grpCoachingAttributes, motivat);
				this.setAttributes(0, this.grpMentalAttributes, motivat);
				this.setAttributes(0, this.grpNonTactical, 1);
				this.setAttributes(0, this.grpPersonality, 1);
				this.setAttributes(0, this.grpGamerMentalAttributes, 1);
				this.setAttributes(0, this.grpTacicalAttributes, motivat);

				// update CA and PA
				this.txtCA.Text = "1";
				this.txtPA.Text = "5";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		#region Field events

		#region Name events

		/// <summary>
		/// Opens the name search dialog for first names. On an OK with an int result, it stores
		/// that value as the staff's first-name address and re-reads FirstName into the box. The
		/// change reaches currentS at once, not at save.
		/// </summary>
		private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var search = new wnd_searchNames();
				search.lblTitle.Content = mainFrm.getString("firstName");
				search.lblInfo.Content = mainFrm.getString("searchFieldLabel");
				search.searchType = wnd_searchNames.SearchType.PlayerFirstName;
				bool? result = search.ShowDialog();
				// ShowDialog returns a nullable bool. Cancel or close gives false or null, and a
				// non-int returnObj is ignored, so currentS stays untouched in those cases.
				if (result == true && search.returnObj is int)
				{
					currentS.FirstNameAddress = (int)search.returnObj;
					// Showing the re-read name keeps save from writing old text back, because save
					// assigns FirstName only when the box differs from it.
					txtFirstName.Text = currentS.FirstName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Same flow for the last name, searching PlayerSecondName and writing LastNameAddress.
		/// </summary>
		private void btnChangeLastName_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var search = new wnd_searchNames();
				search.lblTitle.Content = mainFrm.getString("lastName");
				search.lblInfo.Content = mainFrm.getString("searchFieldLabel");
				search.searchType = wnd_searchNames.SearchType.PlayerSecondName;
				bool? result = search.ShowDialog();
				if (result == true && search.returnObj is int)
				{
					currentS.LastNameAddress = (int)search.returnObj;
					txtLastName.Text = currentS.LastName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Same flow for the common name, searching PlayerCommonName and writing NickNameAddress
		/// before re-reading Nickname.
		/// </summary>
		private void btnChangeCommonName_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var search = new wnd_searchNames();
				search.lblTitle.Content = mainFrm.getString("nickname");
				search.lblInfo.Content = mainFrm.getString("searchFieldLabel");
				search.searchType = wnd_searchNames.SearchType.PlayerCommonName;
				bool? result = search.ShowDialog();
				if (result == true && search.returnObj is int)
				{
					currentS.NickNameAddress = (int)search.returnObj;
					txtCommonName.Text = currentS.Nickname;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		#endregion Name events

		// Strips the formatting from the currency box and shows the amount again with thousands separators and the currency symbol.
		private void TextBoxCurrency_TextChanged(object sender, TextChangedEventArgs e)
		{
			var textBox = sender as System.Windows.Controls.TextBox;
			if (textBox == null) return;
			// The caret position is saved before Text is rewritten, so it can be restored relative
			// to the new text.
			int cursorPosition = textBox.CaretIndex;
			int clearLength = textBox.Text.Length; //we use this to make sure that cursor ends up in the correct place later

			var converter = new KeyConverter();
			var newText = textBox.Text;
			// The euro and dollar signs, comma, dot and the letter m are all dropped before
			// filtering. Because both separators go, 1.5m becomes 15 rather than a decimal amount.
			newText = newText.Replace("€", string.Empty);
			newText = newText.Replace(",", string.Empty);
			newText = newText.Replace(".", string.Empty);
			newText = newText.Replace("$", string.Empty);
			newText = newText.Replace("m", string.Empty);

			//go through string to make sure it only contains digits and a leading minus (-) symbol
			for (int i = 0; i < newText.Length; i++)
			{
				// Each other character is removed, and i steps back so the character that slides
				// into that index is checked too. A minus survives only when it sits at index 0 at
				// the time it is checked.
				if (!Char.IsDigit(newText[i]))
				{
					if (i == 0 && newText[i] == '-')
					{
						continue;
					}
					else
					{
						newText = newText.Remove(i, 1);
						i--;
					}
				}
			}

			double d = 0;
			// Parsing uses the current culture. A lone minus fails to parse and leaves d at 0, so
			// the box then shows 0€.
			double.TryParse(newText, out d);
			if (newText != string.Empty)
			{
				// The n0 format adds the current culture's group separators and no decimals, so
				// 1234567 becomes 1,234,567 under an English culture. Running the handler again on
				// its own output strips back to the same digits and yields the same text.
				newText = string.Format("{0:n0}", d);
			}
			else
			{
				newText = "0";
			}
			// The box always ends with the euro sign, and an emptied box shows 0€.
			textBox.Text = newText + "€";

			// The caret shifts by the change in length. Typing 5 before € in 1,234€ gives 1,2345€
			// (7 characters, caret 6), which is reformatted to 12,345€ (7 characters), so the
			// caret stays at 6, just before €. The old caret was at most the old length, so the
			// result can't pass the new end and only a negative value needs clamping.
			int newCursorPosition = cursorPosition + (textBox.Text.Length - clearLength);
			if (newCursorPosition >= 0)
			{
				textBox.CaretIndex = newCursorPosition;
			}
			else
			{
				textBox.CaretIndex = 0;
			}


			// Marking the event handled stops it from bubbling to parent elements.
			e.Handled = true;
		}

		/// <summary>
		/// Keeps only digits and appends cm, so 18a0cm becomes 180cm and an empty box becomes 0cm.
		/// Unlike the currency box, no sign or grouping is kept and the number is not parsed, so
		/// leading zeros stay, as in 0180cm.
		/// </summary>
		private void TextBoxHeight_TextChanged(object sender, TextChangedEventArgs e)
		{
			var textBox = sender as System.Windows.Controls.TextBox;
			if (textBox == null) return;
			int cursorPosition = textBox.CaretIndex;
			int clearLength = textBox.Text.Length; //we use this to make sure that cursor ends up in the correct place later

			var converter = new KeyConverter();
			var newText = textBox.Text;
			newText = newText.Replace("cm", string.Empty);

			//go through string to make sure it only contains digits
			for (int i = 0; i < newText.Length; i++)
			{
				if (!Char.IsDigit(newText, i))
				{
					newText = newText.Remove(i, 1);
					i--;
				}
			}

			if (newText == string.Empty)
			{
				newText = "0";
			}
			textBox.Text = newText + "cm";

			// Same caret rule as the currency box. The length changes only through removed
			// characters and the restored unit.
			int newCursorPosition = cursorPosition + (textBox.Text.Length - clearLength);
			if (newCursorPosition >= 0)
			{
				textBox.CaretIndex = newCursorPosition;
			}
			else
			{
				textBox.CaretIndex = 0;
			}


			e.Handled = true;
		}

		/// <summary>
		/// Weight counterpart of the height handler with kg as the unit, so 7x5 becomes 75kg and an
		/// empty box becomes 0kg.
		/// </summary>
		private void TextBoxWeight_TextChanged(object sender, TextChangedEventArgs e)
		{
			var textBox = sender as System.Windows.Controls.TextBox;
			if (textBox == null) return;
			int cursorPosition = textBox.CaretIndex;
			int clearLength = textBox.Text.Length; //we use this to make sure that cursor ends up in the correct place later

			var converter = new KeyConverter();
			var newText = textBox.Text;
			newText = newText.Replace("kg", string.Empty);

			//go through string to make sure it only contains digits
			for (int i = 0; i < newText.Length; i++)
			{
				if (!Char.IsDigit(newText, i))
				{
					newText = newText.Remove(i, 1);
					i--;
				}
			}

			if (newText == string.Empty)
			{
				newText = "0";
			}
			textBox.Text = newText + "kg";

			int newCursorPosition = cursorPosition + (textBox.Text.Length - clearLength);
			if (newCursorPosition >= 0)
			{
				textBox.CaretIndex = newCursorPosition;
			}
			else
			{
				textBox.CaretIndex = 0;
			}


			e.Handled = true;
		}

		/// <summary>
		/// Binds the nation combo to all countries sorted by Name, showing Name and using ID as the
		/// selected value. startBinding relies on this when it selects by ID.
		/// </summary>
		private void fillNationsCombo()
		{
			var comboData = new List<KeyValuePair<string, int>>();
			// ItemsSource is cleared first because Items.Clear throws while an ItemsSource is in
			// use. This lets load run repeatedly on the same page.
			cmbNations.ItemsSource = null;
			cmbNations.Items.Clear();
			// ToList takes a snapshot, so countries added to ObjectManager later appear only after
			// the next load.
			cmbNations.ItemsSource = FMRTE_Framework.DataManagment.ObjectManager.Countries.OrderBy(c => c.Name).ToList();
			cmbNations.DisplayMemberPath = "Name";
			cmbNations.SelectedValuePath = "ID";
		}

		/// <summary>
		/// Used to populate the details in to the controls
		/// </summary>
		/// <param name="ptr">Pointer for the staff data</param>
		public override void load(int ptr)
		{
			// Every load builds a new staff object from the pointer and replaces the previous one.
			currentS = new PlayerStaff(ptr);
			this.reloadLang();
			// The nation list must exist before startBinding sets SelectedValue, or there would be
			// no item for the ID to match.
			this.fillNationsCombo();

			grpChairmanAttributes.Visibility = Visibility.Visible;
			grpCoachingAttributes.Visibility = Visibility.Visible;
			grpMentalAttributes.Visibility = Visibility.Visible;
			grpNonTactical.Visibility = Visibility.Visible;
			grpPersonality.Visibility = Visibility.Visible;
			grpTacicalAttributes.Visibility = Visibility.Visible;
			// Hidden keeps the group's layout space. The +/- and preset buttons still rewrite any
			// bound boxes inside it, but save does not pass it to Common.SaveFields.
			grpGamerMentalAttributes.Visibility = Visibility.Hidden;
			
			startBinding();

			// Runs after binding, so the groups hold this staff's values when they are coloured.
			updateColors();
		}

		/// <summary>
		/// Fills the name, nation and birth-date controls directly and binds every other box to
		/// currentS or one of its attribute objects. Every binding uses an explicit update trigger,
		/// so typing never changes currentS; values stay in the boxes until UpdateSource is called
		/// on their bindings.
		/// </summary>
		private void startBinding()
		{
			try
			{
				txtFirstName.Text = currentS.FirstName;
				txtLastName.Text = currentS.LastName;
				txtCommonName.Text = currentS.Nickname;

				// MaxLength is set to the loaded name's length, so typing can't make a name longer
				// than the stored one. Names chosen through the search dialog are written to Text
				// by code and are not limited by it.
				txtFirstName.MaxLength = txtFirstName.Text.Length;
				txtLastName.MaxLength = txtLastName.Text.Length;
				txtCommonName.MaxLength = txtCommonName.Text.Length;

				// With no nation the selection is cleared. Otherwise the combo picks the country
				// whose ID matches, through the SelectedValuePath set in fillNationsCombo.
				this.cmbNations.SelectedValue = currentS.Nation != null ? currentS.Nation.ID : null;

				// The date is written as dd/MM/yyyy with Italian culture, and save parses it back
				// with the same culture, so both must change together. For example, 5 March 1990
				// shows as 05/03/1990.
				txtBorn.Text = currentS.Born.ToString("dd/MM/yyyy", CultureInfo.CreateSpecificCulture("it-IT"));

				// Each box gets its own DataContext, and its binding path is resolved against that
				// object. The same path name, such as Attacking, therefore means different
				// properties on CoachingAttributes and TacticalAttributes.
				txtCurrentRep.DataContext = currentS;
				txtCurrentRep.SetBinding(TextBox.TextProperty, new Binding("CurrentReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtHomeRep.DataContext = currentS;
				txtHomeRep.SetBinding(TextBox.TextProperty, new Binding("HomeReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtWorldRep.DataContext = currentS;
				txtWorldRep.SetBinding(TextBox.TextProperty, new Binding("WorldReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCA.DataContext = currentS;
				txtCA.SetBinding(TextBox.TextProperty, new Binding("CA") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtPA.DataContext = currentS;
				txtPA.SetBinding(TextBox.TextProperty, new Binding("PA") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				// For example, PA 170 and CA 160 give 10, and PA 150 and CA 160 give -10.
				// This box is filled only here, so the +/- and preset buttons leave it showing the
				// value from load time.
				int diff = currentS.PA - currentS.CA;
				txtDifPACA.Text = diff.ToString();

				txtCurrentRep.DataContext = currentS;
				txtCurrentRep.SetBinding(TextBox.TextProperty, new Binding("CurrentReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtHomeRep.DataContext = currentS;
				txtHomeRep.SetBinding(TextBox.TextProperty, new Binding("HomeReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtWorldRep.DataContext = currentS;
				txtWorldRep.SetBinding(TextBox.TextProperty, new Binding("WorldReputation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtIntCaps.DataContext = currentS;
				txtIntCaps.SetBinding(TextBox.TextProperty, new Binding("IntCaps") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtIntGoals.DataContext = currentS;
				txtIntGoals.SetBinding(TextBox.TextProperty, new Binding("IntGoals") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtSubCaps.DataContext = currentS;
				txtSubCaps.SetBinding(TextBox.TextProperty, new Binding("U21Caps") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
				txtSubGoals.DataContext = currentS;
				txtSubGoals.SetBinding(TextBox.TextProperty, new Binding("U21Goals") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				// The personality boxes bind to the StaffPersonality sub-object rather than to
				// currentS itself.
				txtAdaptability.DataContext = currentS.StaffPersonality;
				txtAdaptability.SetBinding(TextBox.TextProperty, new Binding("Adaptability") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtAmbition.DataContext = currentS.StaffPersonality;
				txtAmbition.SetBinding(TextBox.TextProperty, new Binding("Ambition") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtControversy.DataContext = currentS.StaffPersonality;
				txtControversy.SetBinding(TextBox.TextProperty, new Binding("Controversy") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtLoyalty.DataContext = currentS.StaffPersonality;
				txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("Loyalty") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtPressure.DataContext = currentS.StaffPersonality;
				txtPressure.SetBinding(TextBox.TextProperty, new Binding("Pressure") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtProfessional.DataContext = currentS.StaffPersonality;
				txtProfessional.SetBinding(TextBox.TextProperty, new Binding("Professional") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtSportsmanship.DataContext = currentS.StaffPersonality;
				txtSportsmanship.SetBinding(TextBox.TextProperty, new Binding("Sportsmanship") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTemperament.DataContext = currentS.StaffPersonality;
				txtTemperament.SetBinding(TextBox.TextProperty, new Binding("Temperament") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtChairManBusiness.DataContext = currentS.ChairmanAttributes;
				txtChairManBusiness.SetBinding(TextBox.TextProperty, new Binding("Business") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtChairManInterference.DataContext = currentS.ChairmanAttributes;
				txtChairManInterference.SetBinding(TextBox.TextProperty, new Binding("Interference") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtChairManPatience.DataContext = currentS.ChairmanAttributes;
				txtChairManPatience.SetBinding(TextBox.TextProperty, new Binding("Patience") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtChairManResources.DataContext = currentS.ChairmanAttributes;
				txtChairManResources.SetBinding(TextBox.TextProperty, new Binding("Resources") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttAttacking.DataContext = currentS.CoachingAttributes;
				txtCoachAttAttacking.SetBinding(TextBox.TextProperty, new Binding("Attacking") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttDefending.DataContext = currentS.CoachingAttributes;
				txtCoachAttDefending.SetBinding(TextBox.TextProperty, new Binding("Defending") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttFitness.DataContext = currentS.CoachingAttributes;
				txtCoachAttFitness.SetBinding(TextBox.TextProperty, new Binding("Fitness") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttGK.DataContext = currentS.CoachingAttributes;
				txtCoachAttGK.SetBinding(TextBox.TextProperty, new Binding("Goalkeepers") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttManManag.DataContext = currentS.CoachingAttributes;
				txtCoachAttManManag.SetBinding(TextBox.TextProperty, new Binding("ManManagement") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttMental.DataContext = currentS.CoachingAttributes;
				txtCoachAttMental.SetBinding(TextBox.TextProperty, new Binding("Mental") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttPlayer.DataContext = currentS.CoachingAttributes;
				txtCoachAttPlayer.SetBinding(TextBox.TextProperty, new Binding("Player") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttTactical.DataContext = currentS.CoachingAttributes;
				txtCoachAttTactical.SetBinding(TextBox.TextProperty, new Binding("Tactical") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttTech.DataContext = currentS.CoachingAttributes;
				txtCoachAttTech.SetBinding(TextBox.TextProperty, new Binding("Technical") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtCoachAttWorkYoung.DataContext = currentS.CoachingAttributes;
				txtCoachAttWorkYoung.SetBinding(TextBox.TextProperty, new Binding("WorkingWithYoungsters") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtNonTacBuying.DataContext = currentS.NonTacticalAttributes;
				txtNonTacBuying.SetBinding(TextBox.TextProperty, new Binding("BuyingPlayers") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtNonTacHardness.DataContext = currentS.NonTacticalAttributes;
				txtNonTacHardness.SetBinding(TextBox.TextProperty, new Binding("HardnessOfTraining") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtNonTacMindGames.DataContext = currentS.NonTacticalAttributes;
				txtNonTacMindGames.SetBinding(TextBox.TextProperty, new Binding("MindGames") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtNonTacSquadRotation.DataContext = currentS.NonTacticalAttributes;
				txtNonTacSquadRotation.SetBinding(TextBox.TextProperty, new Binding("SquadRotation") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalDetermination.DataContext = currentS.StaffMentalAttributes;
				txtMentalDetermination.SetBinding(TextBox.TextProperty, new Binding("Determination") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalJudgeCA.DataContext = currentS.StaffMentalAttributes;
				txtMentalJudgeCA.SetBinding(TextBox.TextProperty, new Binding("JudgingPlayerAbility") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalJudgePA.DataContext = currentS.StaffMentalAttributes;
				txtMentalJudgePA.SetBinding(TextBox.TextProperty, new Binding("JudgingPlayerPotential") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalLevelDiscipline.DataContext = currentS.StaffMentalAttributes;
				txtMentalLevelDiscipline.SetBinding(TextBox.TextProperty, new Binding("LevelOfDiscipline") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalMotivating.DataContext = currentS.StaffMentalAttributes;
				txtMentalMotivating.SetBinding(TextBox.TextProperty, new Binding("Motivating") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalPhysio.DataContext = currentS.StaffMentalAttributes;
				txtMentalPhysio.SetBinding(TextBox.TextProperty, new Binding("Physiotherapy") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtMentalTacKnowledge.DataContext = currentS.StaffMentalAttributes;
				txtMentalTacKnowledge.SetBinding(TextBox.TextProperty, new Binding("TacticalKnowledge") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttAttacking.DataContext = currentS.TacticalAttributes;
				txtTacAttAttacking.SetBinding(TextBox.TextProperty, new Binding("Attacking") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttDepth.DataContext = currentS.TacticalAttributes;
				txtTacAttDepth.SetBinding(TextBox.TextProperty, new Binding("Depth") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttDirectness.DataContext = currentS.TacticalAttributes;
				txtTacAttDirectness.SetBinding(TextBox.TextProperty, new Binding("Directness") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttFlamboy.DataContext = currentS.TacticalAttributes;
				txtTacAttFlamboy.SetBinding(TextBox.TextProperty, new Binding("Flamboyancy") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttFlexibility.DataContext = currentS.TacticalAttributes;
				txtTacAttFlexibility.SetBinding(TextBox.TextProperty, new Binding("Flexibility") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttFreeRoles.DataContext = currentS.TacticalAttributes;
				txtTacAttFreeRoles.SetBinding(TextBox.TextProperty, new Binding("FreeRoles") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttMarking.DataContext = currentS.TacticalAttributes;
				txtTacAttMarking.SetBinding(TextBox.TextProperty, new Binding("Marking") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttOffside.DataContext = currentS.TacticalAttributes;
				txtTacAttOffside.SetBinding(TextBox.TextProperty, new Binding("Offside") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttPressing.DataContext = currentS.TacticalAttributes;
				txtTacAttPressing.SetBinding(TextBox.TextProperty, new Binding("Pressing") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttSittingBack.DataContext = currentS.TacticalAttributes;
				txtTacAttSittingBack.SetBinding(TextBox.TextProperty, new Binding("SittingBack") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttTempo.DataContext = currentS.TacticalAttributes;
				txtTacAttTempo.SetBinding(TextBox.TextProperty, new Binding("Tempo") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttUsePlayamker.DataContext = currentS.TacticalAttributes;
				txtTacAttUsePlayamker.SetBinding(TextBox.TextProperty, new Binding("UseOfPlaymaker") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttUseSubs.DataContext = currentS.TacticalAttributes;
				txtTacAttUseSubs.SetBinding(TextBox.TextProperty, new Binding("UseOfSubstitutions") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtTacAttWidth.DataContext = currentS.TacticalAttributes;
				txtTacAttWidth.SetBinding(TextBox.TextProperty, new Binding("Width") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				// The roles group is bound and saved like the others, but no preset or +/- button
				// touches it.
				txtRoleAssistMan.DataContext = currentS.RolesAttributes;
				txtRoleAssistMan.SetBinding(TextBox.TextProperty, new Binding("AssistantManager") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRoleCoach.DataContext = currentS.RolesAttributes;
				txtRoleCoach.SetBinding(TextBox.TextProperty, new Binding("Coach") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRoleFitness.DataContext = currentS.RolesAttributes;
				txtRoleFitness.SetBinding(TextBox.TextProperty, new Binding("FitnessCoach") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRoleGK.DataContext = currentS.RolesAttributes;
				txtRoleGK.SetBinding(TextBox.TextProperty, new Binding("GoalkeepingCoach") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRoleManager.DataContext = currentS.RolesAttributes;
				txtRoleManager.SetBinding(TextBox.TextProperty, new Binding("Manager") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRolePhysio.DataContext = currentS.RolesAttributes;
				txtRolePhysio.SetBinding(TextBox.TextProperty, new Binding("Physio") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });

				txtRoleScout.DataContext = currentS.RolesAttributes;
				txtRoleScout.SetBinding(TextBox.TextProperty, new Binding("Scout") { UpdateSourceTrigger=UpdateSourceTrigger.Explicit });
			}
			catch (Exception ex)
			{
				// An exception ends the method, so boxes after the failing one get no binding for
				// this staff.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Pass all values back to the staff object and save all changes
		/// </summary>
		/// <returns>Save state</returns>
		public override string save()
		{
			// Each group's boxes are handed to Common.SaveFields. The name, birth-date and nation
			// controls are handled below by direct assignment, and the gamer-mental group is not
			// in this list.
			Common.SaveFields(0, grpInfo);
			Common.SaveFields(0, grpReputation);
			Common.SaveFields(0, grpRolesAttributes);
			Common.SaveFields(0, grpAbility);
			Common.SaveFields(0, grpChairmanAttributes);
			Common.SaveFields(0, grpCoachingAttributes);
			Common.SaveFields(0, grpMentalAttributes);
			Common.SaveFields(0, grpNonTactical);
			Common.SaveFields(0, grpPersonality);
			Common.SaveFields(0, grpTacicalAttributes);

			DateTime born;
			string SaveOk;

			// The comparisons are case-sensitive, so a change that only alters the letter case is
			// also written back.
			if (!txtFirstName.Text.Equals(currentS.FirstName, StringComparison.Ordinal))
				currentS.FirstName = txtFirstName.Text;

			if (!txtLastName.Text.Equals(currentS.LastName, StringComparison.Ordinal))
				currentS.LastName = txtLastName.Text;

			if (!txtCommonName.Text.Equals(currentS.Nickname, StringComparison.Ordinal))
				currentS.Nickname = txtCommonName.Text;

			// The birth date is parsed with the same Italian culture startBinding used to format
			// it. Text that does not parse leaves Born unchanged, with no message.
			if (DateTime.TryParse(txtBorn.Text, CultureInfo.CreateSpecificCulture("it-IT"), DateTimeStyles.None, out born))
				currentS.Born = born;

			// SelectedItem is cast to Nation. With nothing selected the cast yields null, and the
			// staff's nation is set to null.
			currentS.Nation = (Nation)this.cmbNations.SelectedItem;


			// The localized success text is returned whenever the method completes. It does not
			// reflect whether any field changed or parsed.
			SaveOk = mainFrm.getString("playerEditorSaved");
			return SaveOk;
		}

		/// <summary>
		/// Each name field's change button shows only while the pointer is over the field. On
		/// leaving, it is collapsed and takes no space.
		/// </summary>
		private void FirstName_MouseEnter(object sender, MouseEventArgs e)
		{
			btnChangeFirstName.Visibility = Visibility.Visible;
		}

		private void FirstName_MouseLeave(object sender, MouseEventArgs e)
		{
			btnChangeFirstName.Visibility = Visibility.Collapsed;
		}

		private void LastName_MouseEnter(object sender, MouseEventArgs e)
		{
			btnChangeLastName.Visibility = Visibility.Visible;
		}

		private void LastName_MouseLeave(object sender, MouseEventArgs e)
		{
			btnChangeLastName.Visibility = Visibility.Collapsed;
		}

		private void CommonName_MouseEnter(object sender, MouseEventArgs e)
		{
			btnChangeCommonName.Visibility = Visibility.Visible;
		}

		private void CommonName_MouseLeave(object sender, MouseEventArgs e)
		{
			btnChangeCommonName.Visibility = Visibility.Collapsed;
		}
		#endregion Field events

		#region Form events
		/// <summary>
		/// Recolours seven groups through Common.updateColors. The ability and gamer-mental groups
		/// are not included.
		/// </summary>
		private void updateColors()
		{
			Common.updateColors(0, this.grpRolesAttributes);
			Common.updateColors(0, this.grpCoachingAttributes);
			Common.updateColors(0, this.grpChairmanAttributes);

			Common.updateColors(0, grpTacicalAttributes);
			Common.updateColors(0, grpNonTactical);
			Common.updateColors(0, this.grpMentalAttributes);
			Common.updateColors(0, this.grpPersonality);
		}

		/// <summary>
		/// Recolours a single box when it loses focus, so an edited value is restyled without
		/// reloading the page.
		/// </summary>
		private void TextBoxColoured_LostFocus(object sender, RoutedEventArgs e)
		{
			if (sender is System.Windows.Controls.TextBox)
			{
				if (sender is System.Windows.Controls.TextBox)
				{
					Common.updateColor((System.Windows.Controls.TextBox)sender);
				}
			}
		}

		/// <summary>
		/// Recolours a box when its DataContext is replaced, as startBinding does for each bound
		/// box on every load.
		/// </summary>
		private void TextBoxColoured_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (sender is System.Windows.Controls.TextBox)
			{
				Common.updateColor((System.Windows.Controls.TextBox)sender);
			}
		}
		#endregion Form events
	}
}
