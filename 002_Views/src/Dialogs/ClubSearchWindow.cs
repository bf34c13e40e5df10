/*
 * Filters the game's club list by the criteria entered in this window and then either publishes
 * the matches to the main window's results tab or stores them for the caller and closes.
 * ApplyFilters2 starts from the full club list, and each active criterion narrows the list left by
 * the one before, so all criteria must hold together. One ClubBudgetFilter instance is handed to
 * the nation, status and stadium filters, and its bounds are then reused for four finance checks
 * in turn. IsStadiumWithinRange is a separate inclusive capacity test that returns false if the
 * lookup throws.
 */
namespace Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using FMRTE_Framework.GameObjects;
    using System.Windows.Threading;
    
    internal sealed partial class ClubSearchWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Runs every active filter in sequence over a narrowing list, then routes the result
        /// according to hideOnClose. Any exception raises an error dialog and is logged, and
        /// ResetState runs on every path.
        /// </summary>
        private void ApplyFilters2()
        {
            try
            {
                ClubBudgetFilter budgetFilter = new ClubBudgetFilter();
                this.ResetLayout();

                // Each FindAll below returns a new list, so the game's own club list is read but
                // never reordered or shrunk.
                List<Club>  clubs = GameContext.Clubs;
                if (this.NameSearchBox.Text != string.Empty)
                {
                    clubs = clubs.FindAll(a => NationMatcher.MatchesName(a.SearchableNames, this.NameSearchBox.Text));
                }

                // Both age boxes at zero means no age filter; any other pair is used as an
                // inclusive range, so 20 and 25 keep clubs whose average age is from 20 to 25.
                if (this.AgeMin.Value != this.AgeMax.Value || this.AgeMax.Value != 0)
                {
                    clubs = clubs.FindAll(a => a.AgeAverage >= this.AgeMin.Value && a.AgeAverage <= this.AgeMax.Value);
                }

                // The type test means a selected item that is not a Nation leaves the nation
                // filter off.
                if (this.ComboBox12.SelectedItem != null && this.ComboBox12.SelectedItem is Nation)
                {
                    ClubNationFilter nationFilter = new ClubNationFilter();
                    nationFilter.Budget = budgetFilter;
                    nationFilter.Nation = (Nation)this.ComboBox12.SelectedItem;
                    if (nationFilter.Nation != null)
                    {
                        clubs = clubs.FindAll(new Predicate<Club>(nationFilter.MatchesNation));
                    }
                }

                // The first-team competition check applies only when savedPositionIndex is above
                // zero.
                if (this.savedPositionIndex > 0)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(this.ClubHasFirstTeamCompetition));
                }

                // Index 0 is treated as no status choice, so only later entries filter.
                if (this.ComboBox13.SelectedIndex > 0 && this.ComboBox13.SelectedItem != null)
                {
                    ClubStatusFilter statusFilter = new ClubStatusFilter();
                    statusFilter.Budget = budgetFilter;
                    statusFilter.StatusEntry = (KeyValuePair<ClubStatus,string>)this.ComboBox13.SelectedItem;
                    clubs = clubs.FindAll(new Predicate<Club>(statusFilter.MatchesStatus));
                }

                // A value of -1 in the lower box means this criterion is off; the following box
                // supplies the inclusive upper bound, and the same pattern repeats for the rating
                // filters below.
                if (this.AttributeBox290.Value != -1)
                {
                    // Clubs with no teams or an empty first team slot are dropped, so the
                    // reputation tested is always that of the first team.
                    clubs = clubs.FindAll(a => a.NumberOfTeams >= 1 && a.Teams != null && a.Teams[0] != null && a.Teams[0].Reputation >= this.AttributeBox290.Value && a.Teams[0].Reputation <= this.AttributeBox291.Value);
                }

                if (this.AttributeBox292.Value != -1)
                {
                    // Clubs without valid finance data never pass this criterion while it is
                    // active.
                    clubs = clubs.FindAll(a => a.Finances != null && a.Finances.IsValid && a.Finances.CorporateFacilities >= this.AttributeBox292.Value && a.Finances.CorporateFacilities <= this.AttributeBox293.Value);
                }

                if (this.AttributeBox294.Value != -1)
                {
                    clubs = clubs.FindAll(a => a.TrainingGround >= this.AttributeBox294.Value && a.TrainingGround <= this.AttributeBox295.Value);
                }

                if (this.AttributeBox296.Value != -1)
                {
                    clubs = clubs.FindAll(a => a.YouthSetup >= this.AttributeBox296.Value && a.YouthSetup <= this.AttributeBox297.Value);
                }

                if (this.AttributeBox298.Value != -1)
                {
                    clubs = clubs.FindAll(a => a.YouthAcademy >= this.AttributeBox298.Value && a.YouthAcademy <= this.AttributeBox299.Value);
                }

                if (this.AttributeBox300.Value != -1)
                {
                    clubs = clubs.FindAll(a => a.YouthRecruitment >= this.AttributeBox300.Value && a.YouthRecruitment <= this.AttributeBox301.Value);
                }

                if (this.AttributeBox302.Value != -1)
                {
                    clubs = clubs.FindAll(a => a.Morale >= this.AttributeBox302.Value && a.Morale <= this.AttributeBox303.Value);
                }

                // As with age, both attendance boxes at zero switch this filter off.
                if (this.AttendanceMin.Value != this.AttendanceMax.Value || this.AttendanceMax.Value != 0)
                {
                    clubs = clubs.FindAll(a => a.AverageAttendance >= this.AttendanceMin.Value && a.AverageAttendance <= this.AttendanceMax.Value);
                }

                if (this.AttributeBox306.Value != this.AttributeBox307.Value || this.AttributeBox307.Value != 0)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(this.MatchesMinimumAttendanceRange));
                }

                if (this.AttributeBox308.Value != this.AttributeBox309.Value || this.AttributeBox309.Value != 0)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(this.MatchesMaximumAttendanceRange));
                }

                // Narrows the stadium list first, then keeps the clubs that MatchesSharedStadium
                // accepts against that narrowed list.
                if (this.AttributeBox310.Value != this.AttributeBox311.Value || this.AttributeBox310.Value != 0)
                {
                    ClubStadiumFilter stadiumFilter = new ClubStadiumFilter();
                    stadiumFilter.Budget = budgetFilter;
                    stadiumFilter.Stadiums = GameContext.Stadiums;

                    // An upper box of zero means only a minimum capacity is set, for example 20000
                    // and 0 keeps stadiums of at least 20000.
                    if (this.AttributeBox311.Value == 0)
                    {
                        stadiumFilter.Stadiums = stadiumFilter.Stadiums.FindAll(a => a.Capacity >= this.AttributeBox310.Value);
                    }
                    else
                    {
                        // With a nonzero upper bound, a zero minimum uses the at-most check,
                        // otherwise both bounds apply.
                        if (this.AttributeBox310.Value == 0)
                        {
                            stadiumFilter.Stadiums = stadiumFilter.Stadiums.FindAll(new Predicate<Stadium>(this.StadiumCapacityAtMost));
                        }
                        else
                        {
                            stadiumFilter.Stadiums = stadiumFilter.Stadiums.FindAll(new Predicate<Stadium>(this.MatchesStadiumCapacityRange));
                        }
                    }

                    clubs = clubs.FindAll(new Predicate<Club>(stadiumFilter.MatchesSharedStadium));
                }

                int? parsed;
                // Each finance pair is parsed the same way: the maximum is read only if the
                // minimum parsed, and the filter runs only if both parsed and differ, so 100 and
                // 100, or a blank box, leaves that criterion off.
                budgetFilter.MinBudget = parsed = this.ParseNullableInt(this.PrimaryMinBox.Text);
                if (parsed.HasValue)
                {
                    budgetFilter.MaxBudget = parsed = this.ParseNullableInt(this.PrimaryMaxBox.Text);
                }

                if (parsed.HasValue && budgetFilter.MaxBudget.Value != budgetFilter.MinBudget.Value)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(budgetFilter.MatchesBalance));
                }

                // The same budgetFilter is reused, so its bounds are overwritten here after the
                // balance filter has already run.
                budgetFilter.MinBudget = parsed = this.ParseNullableInt(this.SecondaryMinBox.Text);
                if (parsed.HasValue)
                {
                    budgetFilter.MaxBudget = parsed = this.ParseNullableInt(this.SecondaryMaxBox.Text);
                }

                if (parsed.HasValue && budgetFilter.MaxBudget.Value != budgetFilter.MinBudget.Value)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(budgetFilter.MatchesSeasonTransferBudget));
                }

                budgetFilter.MinBudget = parsed = this.ParseNullableInt(this.TertiaryMinBox.Text);
                if (parsed.HasValue)
                {
                    budgetFilter.MaxBudget = parsed = this.ParseNullableInt(this.TertiaryMaxBox.Text);
                }

                if (parsed.HasValue && budgetFilter.MaxBudget.Value != budgetFilter.MinBudget.Value)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(budgetFilter.MatchesRemainingTransferBudget));
                }

                budgetFilter.MinBudget = parsed = this.ParseNullableInt(this.QuaternaryMinBox.Text);
                if (parsed.HasValue)
                {
                    budgetFilter.MaxBudget = parsed = this.ParseNullableInt(this.QuaternaryMaxBox.Text);
                }

                if (parsed.HasValue && budgetFilter.MaxBudget.Value != budgetFilter.MinBudget.Value)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(budgetFilter.MatchesWageBudget));
                }

                // Index 0 means no wealthy-owner choice, so only later entries filter.
                if (this.ComboBox14.SelectedIndex > 0)
                {
                    clubs = clubs.FindAll(new Predicate<Club>(this.MatchesSugarDaddyFinance));
                }

                // When the window is not meant to hand results back, they go to the main window's
                // results tab instead.
                if (!this.hideOnClose)
                {
                    // The results tab is created on first use; newSearch is called in both
                    // branches before the new clubs are published.
                    if (((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage != null)
                    {
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage.newSearch();
                    }
                    else
                    {
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage = ((MainWindow3)System.Windows.Application.Current.MainWindow).OpenSearchTab();
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage.newSearch();
                    }

                    ((MainWindow3)System.Windows.Application.Current.MainWindow).PublishResults<Club>(clubs);
                    ((MainWindow3)System.Windows.Application.Current.MainWindow).FocusSearchTab();
                    // The window is hidden rather than closed, so it stays available for another
                    // search.
                    this.Hide();
                }
                else
                {
                    // The result is left in contextData for the caller to read once the window has
                    // closed, and AllowClose is set before Close is called.
                    this.contextData = clubs;
                    this.AllowClose = true;
                    this.Close();
                }
            }
            catch (Exception error)
            {
                // The error dialog is queued on the dispatcher rather than shown inline, so the
                // error is logged and ResetState runs before the message box appears.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show(ResourceStrings.GetString(251874500), ResourceStrings.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                MainWindow3.LogError(error);
            }
            finally
            {
                this.ResetState();
            }
        }

        /// <summary>
        /// Returns true only when the team's stadium capacity lies inside min and max, both
        /// inclusive: with 10000 and 30000, a capacity of 30000 passes and 30001 fails.
        /// </summary>
        private bool IsStadiumWithinRange(Team team, int min, int max)
        {
            try
            {
                var stadium = team.Stadium;
            var capacity = stadium.Capacity;
            if (capacity < min || capacity > max)
            {
                return false;
            }

            return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

    }
}
