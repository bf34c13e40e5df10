/*
 * Swaps the national-team places of the loaded player and a second player picked through a search
 * dialog. load builds the first player from a pointer and clears the swapped flag. The button
 * handler builds the second player, and both call updateInfo, which fills the labels, writes the
 * notes and sets valid. save checks valid and swapped, exchanges the two NationalTeam values and
 * tells each team to swap its entries, then sets swapped so a repeat save returns an empty string
 * until load runs again.
 */
using System;
using FMRTE_Framework.DataManagment;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Interaction logic for player_nat_team_swap.xaml
	/// </summary>
	internal partial class player_nat_team_swap : basePage
	{
		/// <summary>
		/// load sets currentP, while otherP stays null until a player is picked; updateInfo reports
		/// "Invalid players" while either one is null.
		/// </summary>
		private Player currentP, otherP;
		/// <summary>
		/// Recomputed on every updateInfo call, and save does nothing while it is false.
		/// </summary>
		private bool valid = false;

		/// <summary>
		/// Set after a successful save and cleared only by load, so one loaded page applies at most
		/// one swap.
		/// </summary>
		private bool swapped;

		public player_nat_team_swap()
		{
			InitializeComponent();
		}

		/// <summary>
		/// All three brushes use alpha 155, so the note background stays partly see-through.
		/// </summary>
		private Brush green = new SolidColorBrush(Color.FromArgb(155, 53, 164, 53));
		private Brush red = new SolidColorBrush(Color.FromArgb(155, 176, 47, 47));
		private Brush yellow = new SolidColorBrush(Color.FromArgb(155, 170, 176, 47));

		public override void load(int ptr)
		{
			// A PlayerStaff is built when ptr is a loaded player-staff; otherwise a
			// plain Player is built.
			if(!(ObjectManager.Players.Find(p => p.MemoryAddress == ptr) is PlayerStaff))
				currentP = new Player(ptr);
			else
				currentP = new PlayerStaff(ptr);
			swapped = false;
			try
			{
				updateInfo();
			}
			catch (Exception)
			{
			}
		}

		public override string save()
		{
			if(swapped || !valid)
				return string.Empty;
			// Both old teams are read before either assignment, because writing one NationalTeam
			// first would lose the other's value.
			var o = currentP.NationalTeam;
			var n = otherP.NationalTeam;
			otherP.NationalTeam = o;
			currentP.NationalTeam = n;
			// Each non-null team updates its own entries, while a free-agent side has no team to
			// update.
			if(o != null)
				o.ReplacePlayer(currentP, otherP);
			if(n != null)
				n.ReplacePlayer(otherP, currentP);
			swapped = true;
			txtNotes.Text = "";
			grpNotes.Background = green;
			return mainFrm.getString("Swapped succesfully!");
		}

		private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
		}

		private void PositiveOnly_TextInput(object sender, TextCompositionEventArgs e)
		{
		}

		private void btnChangeFirstName_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var dialog = new wnd_searchNames
				             	{lblTitle = {Content = mainFrm.getString("Cancel")}, lblInfo = {Content = mainFrm.getString("Select Player")}, searchType = wnd_searchNames.SearchType.Players};
				var dialogResult = dialog.ShowDialog();
				// Cancelling, or a key that is not an int, leaves otherP and the page unchanged.
				if(dialogResult.GetValueOrDefault() && dialog.returnObj is int)
				{
					otherP = new Player((int) dialog.returnObj);
					updateInfo();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void updateInfo()
		{
			// Reset first, so any branch that does not set valid keeps save disabled.
			valid = false;
			var sb = new StringBuilder();
			grpSwap.Header = mainFrm.getString("ID_120");
			grpSwap.IsEnabled = true;
			txtSwapWith.Content = mainFrm.getString("ID_45");
			txtSwapWithFrom.Content = string.Empty;
			grpNotes.Background = null;

			if(currentP != null)
			{
				txtSwapOriginal.Content = currentP.DisplayedName;
				if(currentP.NationalTeam != null)
				{
					txtSwapFromOriginal.Content = currentP.NationalTeam.ToString();
				}
				else
				{
					txtSwapFromOriginal.Content = "Free Agent";
				}
			}

			if(currentP != null && otherP != null)
			{
				txtSwapWith.Content = otherP.DisplayedName;
				if(otherP.NationalTeam != null)
				{
					txtSwapWithFrom.Content = otherP.NationalTeam.ToString();
				}
				else
				{
					txtSwapWithFrom.Content = "Free Agent";
				}

				if(currentP.NationalTeam != null && otherP.NationalTeam != null)
				{
					sb.AppendLine("" + currentP.DisplayedName + " will go to " + otherP.NationalTeam
					              + 	" and " + otherP.DisplayedName + " will go to " + currentP.NationalTeam
					              	+ "");
					valid = true;
				}

				else if(currentP.NationalTeam != null && otherP.NationalTeam == null)
				{
					sb.AppendLine("" + currentP.DisplayedName + " will become a free agent and " +
					              otherP.DisplayedName + " will go to " + currentP.NationalTeam
					              	+ "");
					valid = true;
				}

				else if(currentP.NationalTeam == null && otherP.NationalTeam != null)
				{
					sb.AppendLine("" + currentP.DisplayedName + " will go to " + otherP.NationalTeam
					              + 	" and " + otherP.DisplayedName + " will become a free agent"
					              	);
					valid = true;
				}
					
				else if(currentP.NationalTeam == null && otherP.NationalTeam == null)
				{
					sb.AppendLine("Neither of which appear to be in any national team.");
					grpNotes.Background = red;
					valid = false;
				}

				// Checked after the chain so that it overrides a valid result: if both players
				// share one team object, the notes are cleared, the background turns red and valid
				// becomes false.
				if(currentP.NationalTeam != null && otherP.NationalTeam == currentP.NationalTeam)
				{
					sb.Clear();
					sb.AppendLine("Both of these players are in the same club.");
					grpNotes.Background = red;
					valid = false;
				}

				// Nation is compared only for a valid swap, and differing nations keep it valid
				// but mark it yellow.
				if(valid && currentP.Nation != otherP.Nation)
				{
					sb.AppendLine("These players come from distinct countries.");
					grpNotes.Background = yellow;
				}
				else if(valid)
				{
					grpNotes.Background = green;
				}
			}
			else
			{
				sb.AppendLine("Invalid players");
				grpNotes.Background = red;
			}

			txtNotes.Text = sb.ToString();
		}

		private void FirstName_MouseEnter(object sender, MouseEventArgs e)
		{

		}

		private void FirstName_MouseLeave(object sender, MouseEventArgs e)
		{

		}
	}
}
