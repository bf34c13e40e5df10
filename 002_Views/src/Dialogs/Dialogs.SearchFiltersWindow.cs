/*
 * Handles a context menu on Button11 for loading and saving position presets as XML, lets the user
 * pick two leagues and a club through modal SearchWindow dialogs, and reformats money amounts as
 * they are typed. The open and save dialogs take their extension and filter from whichever of
 * AttackTab, ClubsTab or ForwardTab is selected. Saving then writes through a method chosen by
 * tab, while opening always goes through LoadPositionsXml. Picked league ids and the club are kept
 * in fields of the window. Money text passes through StripCurrencySymbols before int parsing, both
 * while typing in OnNumericTextChanged and in ParseNullableInt.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using FMRTE.SaveFile;
using FMTRE_GUI.Windows;
using FMRTE_GUI;
using FMRTE_GUI.Translations;
using System.Xml;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.GameObjects.PlayerClasses;
using System.Windows.Forms;
using FMRTE_Utils;
using FMRTE_Framework.DataAccess;
using FMRTE_Framework.GameObjects.CommonClasses;
namespace Dialogs
{
	internal sealed partial class SearchFiltersWindow : global::System.Windows.Window
	{
		
		/// <summary>
		/// Builds a new menu each time it is called, so calling it again replaces the three entries
		/// (built-in import, open, save) rather than appending duplicates; a separator follows the
		/// import entry.
		/// </summary>
		public void BuildExportMenu()
		{
			this.Button11.ContextMenu = (global::System.Windows.Controls.ContextMenu)null;
			this.Button11.ContextMenu = new global::System.Windows.Controls.ContextMenu();
			global::System.Windows.Controls.MenuItem menuItem = new global::System.Windows.Controls.MenuItem();
			menuItem = new global::System.Windows.Controls.MenuItem();
			menuItem.AddHandler(global::System.Windows.Controls.MenuItem.ClickEvent, new global::System.Windows.RoutedEventHandler(this.OnImportResourceClick));
			menuItem.Header = MainWindow3.getString(ResourceStrings.dod(251793825));
			this.Button11.ContextMenu.Items.Add(menuItem);
			this.Button11.ContextMenu.Items.Add(new global::System.Windows.Controls.Separator());
			menuItem = new global::System.Windows.Controls.MenuItem();
			menuItem.AddHandler(global::System.Windows.Controls.MenuItem.ClickEvent, new global::System.Windows.RoutedEventHandler(this.OnOpenFileClick));
			menuItem.Header = MainWindow3.getString(ResourceStrings.dod(251793810));
			this.Button11.ContextMenu.Items.Add(menuItem);
			menuItem = new global::System.Windows.Controls.MenuItem();
			menuItem.AddHandler(global::System.Windows.Controls.MenuItem.ClickEvent, new global::System.Windows.RoutedEventHandler(delegate(object sender, global::System.Windows.RoutedEventArgs e)
			{
				global::Microsoft.Win32.SaveFileDialog saveFileDialog = new global::Microsoft.Win32.SaveFileDialog();
				saveFileDialog.FileName = string.Empty;
				// The save dialog starts in the application base directory plus a fixed subfolder,
				// the same folder the open dialog uses.
				saveFileDialog.InitialDirectory = global::System.AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.dod(251793458);
				global::System.Nullable<bool> flag;
				// If none of the three tabs is selected, the dialog keeps its default extension
				// and filter, and nothing is written after OK because every branch below is
				// skipped.
				if (this.AttackTab.IsSelected)
				{
					saveFileDialog.DefaultExt = ResourceStrings.dod(251791631);
					saveFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251793425)) + ResourceStrings.dod(251791646);
				}
				else if (this.ClubsTab.IsSelected)
				{
					saveFileDialog.DefaultExt = ResourceStrings.dod(251791866);
					saveFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251793585)) + ResourceStrings.dod(251791817);
				}
				else if (this.ForwardTab.IsSelected)
				{
					saveFileDialog.DefaultExt = ResourceStrings.dod(251791781);
					saveFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251795280)) + ResourceStrings.dod(251791796);
				}
				flag = saveFileDialog.ShowDialog();
				global::System.Nullable<bool> flag2 = flag;
				// ShowDialog returns false or null when the user cancels, so only a confirmed file
				// name gets past this test.
				if (flag2.GetValueOrDefault() && flag2 != null)
				{
					if (this.AttackTab.IsSelected)
					{
						// Each tab has its own writer, chosen by the same tab test that set the
						// filter, so the file matches the extension offered.
						this.SaveTacticsXml(saveFileDialog.FileName);
						return;
					}
					if (this.ClubsTab.IsSelected)
					{
						this.SaveMidfieldXml(saveFileDialog.FileName);
						return;
					}
					if (this.ForwardTab.IsSelected)
					{
						this.SaveGoalkeeperXml(saveFileDialog.FileName);
						return;
					}
				}
			}));
			menuItem.Header = MainWindow3.getString(ResourceStrings.dod(251793474));
			this.Button11.ContextMenu.Items.Add(menuItem);
		}

		
		/// <summary>
		/// Passes every child node of the built-in preset's root element to ApplyXmlNode in
		/// document order, then refreshes the position images once at the end rather than once per
		/// node.
		/// </summary>
		private void ImportFromResource()
		{
			global::System.Xml.XmlDocument xmlDocument = new global::System.Xml.XmlDocument();
			global::System.Uri uri = new global::System.Uri(ResourceStrings.dod(251791704), global::System.UriKind.Absolute);
			// The preset is read as an application resource through an absolute URI, so no file on
			// disk is involved.
			global::System.IO.Stream stream = global::System.Windows.Application.GetResourceStream(uri).Stream;
			xmlDocument.Load(stream);
			global::System.Xml.XmlElement documentElement = xmlDocument.DocumentElement;
			global::System.Collections.IEnumerator enumerator = documentElement.ChildNodes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::System.Xml.XmlNode node = (global::System.Xml.XmlNode)enumerator.Current;
					this.ApplyXmlNode(node);
				}
			}
			finally
			{
				// Disposes the enumerator when it supports IDisposable, as a foreach loop would.
				global::System.IDisposable disposable;
				if ((disposable = (enumerator as global::System.IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
			stream.Close();
			uri = null;
			this.PlayerPositions.reloadImages();
		}

		
		private void OnImportResourceClick(object sender, global::System.Windows.RoutedEventArgs e)
		{
			this.ImportFromResource();
		}

		
		private void OnOpenFileClick(object sender, global::System.Windows.RoutedEventArgs e)
		{
			global::Microsoft.Win32.OpenFileDialog openFileDialog = new global::Microsoft.Win32.OpenFileDialog();
			openFileDialog.FileName = string.Empty;
			// The open dialog starts in the same folder as the save dialog.
			openFileDialog.InitialDirectory = global::System.AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.dod(251793458);
			global::System.Nullable<bool> flag;
			if (this.AttackTab.IsSelected)
			{
				openFileDialog.DefaultExt = ResourceStrings.dod(251791631);
				openFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251793425)) + ResourceStrings.dod(251791646);
			}
			else if (this.ClubsTab.IsSelected)
			{
				openFileDialog.DefaultExt = ResourceStrings.dod(251791866);
				openFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251793585)) + ResourceStrings.dod(251791817);
			}
			else if (this.ForwardTab.IsSelected)
			{
				openFileDialog.DefaultExt = ResourceStrings.dod(251791781);
				openFileDialog.Filter = MainWindow3.getString(ResourceStrings.dod(251795280)) + ResourceStrings.dod(251791796);
			}
			flag = openFileDialog.ShowDialog();
			global::System.Nullable<bool> flag2 = flag;
			if (flag2.GetValueOrDefault() && flag2 != null)
			{
				// Whichever tab is selected, the chosen file goes to the one loader; only the
				// dialog's extension and filter depend on the tab.
				this.LoadPositionsXml(openFileDialog.FileName);
			}
		}

		
		internal void ShowEditor()
		{
			this.Show();
			// Runs every time the editor is shown, so the value labels are reset on each
			// reopening.
			this.ResetValueLabels();
		}

		
		private void OnPickFirstLeague(object sender, global::System.Windows.RoutedEventArgs e)
		{
			try
			{
				SearchWindow searchWindow = new SearchWindow(SearchWindow.SearchMode.League);
				searchWindow.InfoLabel.Content = MainWindow3.getString(ResourceStrings.dod(251791760));
				searchWindow.PromptLabel.Content = MainWindow3.getString(ResourceStrings.dod(251791440));
				global::System.Nullable<bool> flag = searchWindow.ShowDialog();
				// The dialog must be confirmed and SelectedKey must hold a boxed int; otherwise
				// the earlier league choice and its name stay unchanged.
				if (flag.GetValueOrDefault() && flag != null && searchWindow.SelectedKey is int)
				{
					this.firstLeagueId = (int)searchWindow.SelectedKey;
					// The League constructor runs inside the try, so a failure there is reported
					// in the message box instead of escaping the click handler.
					this.FirstLeagueName.Text = new global::FMRTE_Framework.GameObjects.League(this.firstLeagueId).Name;
				}
			}
			catch (global::System.Exception ex)
			{
				global::System.Windows.MessageBox.Show(ex.Message);
			}
		}

		
		private void OnPickSecondLeague(object sender, global::System.Windows.RoutedEventArgs e)
		{
			try
			{
				SearchWindow searchWindow = new SearchWindow(SearchWindow.SearchMode.League);
				searchWindow.InfoLabel.Content = MainWindow3.getString(ResourceStrings.dod(251791760));
				searchWindow.PromptLabel.Content = MainWindow3.getString(ResourceStrings.dod(251791440));
				global::System.Nullable<bool> flag = searchWindow.ShowDialog();
				if (flag.GetValueOrDefault() && flag != null && searchWindow.SelectedKey is int)
				{
					// The id from the second pick is stored in savedPositionIndex, and that
					// league's name is shown in SecondLeagueName.
					this.savedPositionIndex = (int)searchWindow.SelectedKey;
					this.SecondLeagueName.Text = new global::FMRTE_Framework.GameObjects.League(this.savedPositionIndex).Name;
				}
			}
			catch (global::System.Exception ex)
			{
				global::System.Windows.MessageBox.Show(ex.Message);
			}
		}

		
		private void OnPickClub(object sender, global::System.Windows.RoutedEventArgs e)
		{
			try
			{
				SearchWindow searchWindow = new SearchWindow(SearchWindow.SearchMode.Club);
				searchWindow.InfoLabel.Content = MainWindow3.GetStringOrDefault(ResourceStrings.dod(251791377), ResourceStrings.dod(251791558));
				searchWindow.PromptLabel.Content = MainWindow3.GetStringOrDefault(ResourceStrings.dod(251791578), ResourceStrings.dod(251791505));
				global::System.Nullable<bool> flag = searchWindow.ShowDialog();
				if (flag.GetValueOrDefault() && flag != null && searchWindow.SelectedKey is int)
				{
					this.club = new global::FMRTE_Framework.GameObjects.Club((int)searchWindow.SelectedKey);
					this.ClubName.Text = this.club.Name;
				}
				else
				{
					// Unlike the league pickers, a cancelled dialog or a non-int key clears the
					// club, so club is null and the name box is empty whenever no club is chosen.
					this.club = null;
					this.ClubName.Text = string.Empty;
				}
			}
			catch (global::System.Exception ex)
			{
				// Errors from the dialog or the Club constructor are shown as a message box and
				// leave the window open.
				global::System.Windows.MessageBox.Show(ex.Message);
			}
		}

		
		private void OnNumericTextChanged(object sender, global::System.Windows.Controls.TextChangedEventArgs e)
		{
			if (sender is global::System.Windows.Controls.TextBox)
			{
				global::System.Windows.Controls.TextBox textBox = (global::System.Windows.Controls.TextBox)sender;
				string text = textBox.Text;
				int caretIndex = textBox.CaretIndex;
				int num = 0;
				// Currency text is removed first, so a typed amount can reach int parsing as bare
				// digits.
				text = this.StripCurrencySymbols(text);
				// Text that still is not an int after stripping, such as a lone '-' or a value
				// above 2147483647, is left exactly as typed.
				if (!int.TryParse(text, out num))
				{
					return;
				}
				// Reformats the parsed value with a fixed format string; assigning Text can raise
				// TextChanged again and run this handler once more on the reformatted text.
				textBox.Text = num.ToString(ResourceStrings.dod(251905933));
				// Replacing Text moves the caret, so the earlier caret offset is put back to let
				// typing continue where the user left off.
				textBox.CaretIndex = caretIndex;
			}
		}

		
		/// <summary>
		/// Returns null for null, empty or unparsable text instead of throwing, so a blank box can
		/// be told apart from zero: "" gives null and "0" gives 0.
		/// </summary>
		private global::System.Nullable<int> ParseNullableInt(string text)
		{
			text = this.StripCurrencySymbols(text);
			int value = 0;
			global::System.Nullable<int> result;
			if (int.TryParse(text, out value))
			{
				result = new global::System.Nullable<int>(value);
			}
			else
			{
				global::System.Nullable<int> nullable;
				nullable = default(global::System.Nullable<int>);
				result = nullable;
			}
			return result;
		}

		
		private string StripCurrencySymbols(string text)
		{
			string result;
			// Null and empty input both give an empty string, so callers never receive null.
			if (string.IsNullOrEmpty(text))
			{
				result = string.Empty;
			}
			else
			{
				// Removes every occurrence of two fixed strings and then the current culture's
				// currency group separator; a decimal separator is kept, so "12.5" does not parse
				// as an int instead of becoming "125".
				result = text.Replace(ResourceStrings.dod(251871723), string.Empty).Replace(ResourceStrings.dod(251884874), string.Empty).Replace(global::System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);
			}
			return result;
		}
	}
}
