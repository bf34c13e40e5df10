/*
 * Shows one award for editing and writes changes back to it. load builds an Award from a pointer,
 * fills the nation and continent lists, shows the names and ID, and binds the reputation boxes
 * with explicit updates. save copies the selected nation and continent and replaces the
 * competition only if one was picked since the last load. The competition label keeps the
 * competition object in its Tag, which both the click handler and the change dialog use.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Interaction logic for award_information.xaml
	/// </summary>
	internal partial class award_information : basePage
	{
		/// <summary>
		/// Award being edited; it stays null until load runs, which save and the change-competition
		/// handler check.
		/// </summary>
		Award currentA;
		/// <summary>
		/// Pointer of the competition picked in the search dialog, or 0 when none was picked, which
		/// save reads as keep the current competition.
		/// </summary>
		int newCompetitionPtr = 0;

		public award_information()
		{
			InitializeComponent();
		}

		public override void load(int ptr)
		{
			// The lists are filled first so that setting SelectedValue below can find a matching
			// item.
			fillCombos();
			// Reset so that a pick made for a previously loaded award is not saved onto this one.
			newCompetitionPtr = 0;

			currentA = new Award(ptr);

			try
			{
				txtName.Text = currentA.Name;
				txtShortName.Text = currentA.ShortName;

				txtUID.Text = currentA.ID.ToString();

				txtReputation.DataContext = currentA;
				// With the Explicit trigger, Reputation on the Award changes only when the
				// binding's UpdateSource is called, not on each keystroke.
				txtReputation.SetBinding(TextBox.TextProperty, new Binding("Reputation")
				{ UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

				txtNationalReputation.DataContext = currentA;
				txtNationalReputation.SetBinding(TextBox.TextProperty, new Binding("NationalReputation")
				{ UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

				txtWinnerHomeRep.DataContext = currentA;
				txtWinnerHomeRep.SetBinding(TextBox.TextProperty, new Binding("WinnerHomeReputation")
				{ UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

				txtWinnerWorldRep.DataContext = currentA;
				txtWinnerWorldRep.SetBinding(TextBox.TextProperty, new Binding("WinnerWorldReputation")
				{ UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

				txtNationalReputation.DataContext = currentA;
				txtNationalReputation.SetBinding(TextBox.TextProperty, new Binding("NationalReputation")
				{ UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

				// SelectedValue is matched against each item's ID, as set by SelectedValuePath in
				// fillCombos.
				if (currentA.Nation != null)
					cmbNations.SelectedValue = currentA.Nation.ID;

				if (currentA.Continent != null)
					cmbContinents.SelectedValue = currentA.Continent.ID;

				if(currentA.Competition != null)
					clkLbl_Competition.Content = currentA.Competition.Name;
				else
					clkLbl_Competition.Content = null;

				// Tag may be null here, and the click handler then does nothing.
				clkLbl_Competition.Tag = currentA.Competition;
			}
			catch (Exception)
			{ }
		}

		public override string save()
		{
			if (currentA != null)
			{
				FMRTE_Framework.Converters.Common.SaveFields(0, this);

				// Casting an empty selection gives null, so a combo with nothing selected clears
				// the Nation.
				currentA.Nation = (Nation)cmbNations.SelectedItem;
				currentA.Continent = (Continent)cmbContinents.SelectedItem;

				if (newCompetitionPtr != 0)
					currentA.Competition = new League(newCompetitionPtr);
			}

			return mainFrm.getString("nameChanged");
		}

		void fillCombos()
		{
			// ItemsSource is cleared first because WPF throws on Items.Clear while an items source
			// is attached.
			cmbNations.ItemsSource = null;
			cmbNations.Items.Clear();
			cmbNations.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
			cmbNations.DisplayMemberPath = "Name";
			cmbNations.SelectedValuePath = "ID";

			cmbContinents.ItemsSource = null;
			cmbContinents.Items.Clear();
			cmbContinents.ItemsSource = ObjectManager.Continents.OrderBy(c => c.Name).ToList();
			cmbContinents.DisplayMemberPath = "Name";
			cmbContinents.SelectedValuePath = "ID";
		}

		private void clkLbl_Competition_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.TryFindResource("findParentTabItem");

			if (Application.Current.MainWindow is mainFrm && clkLbl_Competition.Tag != null)
			{
				((mainFrm)Application.Current.MainWindow).genericAddTabItem(clkLbl_Competition.Tag, true);
			}
		}

		private void btnChangeCompetition_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (currentA == null) return;

				windows.wnd_searchNames wnd = new FMRTE_GUI.windows.wnd_searchNames();
				wnd.lblTitle.Content = mainFrm.getString("changeCompetition");
				wnd.lblInfo.Content = mainFrm.getString("typeLeagueNameForNationalTeam");

				wnd.searchType = windows.wnd_searchNames.SearchType.Competition;

				if (wnd.ShowDialog() == true)
				{
					// The dialog's result counts as a competition pointer only when it is a boxed
					// int; any other result leaves the page unchanged.
					if (wnd.returnObj != null && wnd.returnObj is int)
					{
                        int retInt = (int)wnd.returnObj;

                        League returnLeague = new League(retInt);
                        newCompetitionPtr = retInt;

                        clkLbl_Competition.Content = returnLeague.Name;
                        clkLbl_Competition.Tag = returnLeague;
					}
				}
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
	}
}
