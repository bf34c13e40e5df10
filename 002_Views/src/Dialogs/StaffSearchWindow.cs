/*
 * Narrows the game's staff list through a chain of filters, each applying List.FindAll to the
 * result of the one before, so a staff member survives only if every active test passes. Most
 * optional filters are skipped when their controls are empty, zero or at index zero. The
 * reputation, ability and potential ranges always apply. The final list goes either to the main
 * window's results tab or into contextData before the dialog closes. A separate check decides
 * whether a player is a young, high-ability, well-known prospect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class StaffSearchWindow : Window
    {
        private void RunSearch()
        {
            try
            {
                this.ResetLayout();
                // Starts from the shared GameContext.apt list; FindAll always returns a new list,
                // so the filters below never change that list itself.
                var staff = GameContext.apt;
                // Any non-empty text keeps only staff for whom NationMatcher.cww returns true when
                // given their SearchableNames and the typed text.
                if (TextBox20.Text != String.Empty)
                    staff = staff.FindAll(a => NationMatcher.cww(a.SearchableNames, TextBox20.Text));
                // Skipped only when both bounds are 0; bounds of 18 and 23 keep staff aged 18
                // through 23 inclusive.
                if (AttributeBox144.Value != AttributeBox145.Value || AttributeBox145.Value != 0)
                    staff = staff.FindAll(a => a.Age >= AttributeBox144.Value && a.Age <= AttributeBox145.Value);
                if (ComboBox9.SelectedItem != null && ComboBox9.SelectedItem is Nation)
                {
                    var nation = (Nation)ComboBox9.SelectedItem;
                    if (nation != null)
                    {
                        staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                        {
                            // A nation matches if it is either main nationality or appears
                            // anywhere in Nationalities, compared by MemoryAddress rather than by
                            // object identity.
                            if (a.Nationality1.MemoryAddress == nation.MemoryAddress || a.Nationality2.MemoryAddress == nation.MemoryAddress || a.Nationalities.Exists(new Predicate<Nation>(n => n.MemoryAddress == nation.MemoryAddress)))
                                return true;
                            return false;
                        }
                        ));
                    }
                }

                if (CheckBox12.IsChecked.Value) staff = staff.FindAll(new Predicate<Staff>(HasNationAgreement));
                if (CheckBox13.IsChecked.Value) staff = staff.FindAll(new Predicate<Staff>(IsRegenStaff));
                // Caps and goals ranges use the same rule as age: the filter is skipped only when
                // both boxes hold 0.
                if (AttributeBox146.Value != AttributeBox147.Value || AttributeBox147.Value != 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesIntCapsRange));
                if (AttributeBox148.Value != AttributeBox149.Value || AttributeBox149.Value != 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesIntGoalsRange));
                // These ranges have no skip test, so staff outside the boxes' current values are
                // dropped even if the user never changed them.
                staff = staff.FindAll(a => a.HomeReputation >= AttributeBox150.Value && a.HomeReputation <= AttributeBox151.Value);
                staff = staff.FindAll(a => a.CurrentReputation >= AttributeBox152.Value && a.CurrentReputation <= AttributeBox153.Value);
                staff = staff.FindAll(a => a.WorldReputation >= AttributeBox154.Value && a.WorldReputation <= AttributeBox155.Value);
                staff = staff.FindAll(a => a.CA >= AttributeBox156.Value && a.CA <= AttributeBox157.Value);
                staff = staff.FindAll(new Predicate<Staff>(MatchesStaffPaRange));
                staff = staff.FindAll(new Predicate<Staff>(MatchesPotentialGapRange));
                // Any positive value drops staff without a team, then keeps those whose team has a
                // competition whose MemoryAddress equals savedNationIndex.
                if (savedNationIndex > 0)
                    staff = staff.FindAll(a => a.Team != null && a.Team.Competitions.Exists(c => c.MemoryAddress == savedNationIndex));
                // Index 0 applies no contract filter, 1 keeps staff with no contract, and 2 keeps
                // contracts expiring on or before the value from AppServices.acp(). Indexes 3 and
                // 4 use the 180- and 366-day predicates.
                if (ComboBox10.SelectedIndex == 1)
                    staff = staff.FindAll(a => !a.HasContract);
                else if (ComboBox10.SelectedIndex == 2)
                    staff = staff.FindAll(a => a.HasContract && a.Contract.ContractExpiryDate <= AppServices.acp());
                else if (ComboBox10.SelectedIndex == 3)
                    staff = staff.FindAll(new Predicate<Staff>(ContractExpiresWithin180Days));
                else if (ComboBox10.SelectedIndex == 4)
                    staff = staff.FindAll(new Predicate<Staff>(ContractExpiresWithin366Days));
                if (savedStatusIndex > 0) staff = staff.FindAll(new Predicate<Staff>(HasContractWithTeam));
                // Index 0 means any job; the other items are KeyValuePair entries whose Key is the
                // JobType to match.
                if (ComboBox11.SelectedIndex > 0 && ComboBox11.SelectedItem != null)
                {
                    var job = (KeyValuePair<JobType, string>)ComboBox11.SelectedItem;
                    staff = staff.FindAll(new Predicate<Staff>(a => a.JobType == job.Key));
                }
                // The maximum wage is parsed only when the minimum parses, and the filter runs
                // only when both are present and differ. Inputs of 1000 and 1000 apply no wage
                // filter, while 1000 and 5000 pass both values to jeo.
                int? minWage = ParseNullableInt(TextBox23.Text);
                int? maxWage = null;
                if (minWage.HasValue)
                    maxWage = ParseNullableInt(TextBox24.Text);
                if (minWage != null && maxWage != null)
                {
                    if (maxWage != minWage)
                        staff = staff.FindAll(new Predicate<Staff>(a => this.jeo(a, minWage.Value, maxWage.Value)));
                }
                // Each star-rating range applies only when both bounds are above 0. Bounds of 3
                // and 5 keep ratings 3 to 5, and staff with no rating at all are dropped.
                if (AttributeBox162.Value > 0 && AttributeBox163.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                    {
                        if (a.Stars_Strength_Aerobics.HasValue == true && a.Stars_Strength_Aerobics.Value >= AttributeBox162.Value && a.Stars_Strength_Aerobics.Value <= AttributeBox163.Value)
                            return true;
                        return false;
                    }
                    ));
                if (AttributeBox164.Value > 0 && AttributeBox165.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesStrengthAerobicsRange));
                if (AttributeBox166.Value > 0 && AttributeBox167.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                    {
                        if (a.Stars_Goalkeeper.HasValue == true && a.Stars_Goalkeeper.Value >= AttributeBox166.Value && a.Stars_Goalkeeper.Value <= AttributeBox167.Value)
                            return true;
                        return false;
                    }
                    ));
                if (AttributeBox168.Value > 0 && AttributeBox169.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesTacticsRange));
                if (AttributeBox170.Value > 0 && AttributeBox171.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesBallControlRange));
                if (AttributeBox172.Value > 0 && AttributeBox173.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                    {
                        if (a.Stars_Defense.HasValue == true && a.Stars_Defense.Value >= AttributeBox172.Value && a.Stars_Defense.Value <= AttributeBox173.Value)
                            return true;
                        return false;
                    }
                    ));
                if (AttributeBox174.Value > 0 && AttributeBox175.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(MatchesAttackRange));
                if (AttributeBox176.Value > 0 && AttributeBox177.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                    {
                        if (a.Stars_Shooting.HasValue == true && a.Stars_Shooting.Value >= AttributeBox176.Value && a.Stars_Shooting.Value <= AttributeBox177.Value)
                            return true;
                        return false;
                    }
                    ));
                if (AttributeBox178.Value > 0 && AttributeBox179.Value > 0)
                    staff = staff.FindAll(new Predicate<Staff>(delegate (Staff a)
                    {
                        if (a.Stars_Set_Pieces.HasValue == true && a.Stars_Set_Pieces.Value >= AttributeBox178.Value && a.Stars_Set_Pieces.Value <= AttributeBox179.Value)
                            return true;
                        return false;
                    }
                    ));
                // Passed by ref, so FilterStaff can replace the list that is published or returned
                // below.
                FilterStaff(ref staff);
                // Reuses the main window's results page if one exists and otherwise opens a new
                // search tab. Either way newSearch runs before the results are published.
                if (!hideOnClose)
                {
                    if (((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage != null)
                    {
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage.newSearch();
                    }
                    else
                    {
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage = ((MainWindow3)System.Windows.Application.Current.MainWindow).OpenSearchTab();
                        ((MainWindow3)System.Windows.Application.Current.MainWindow).ResultsPage.newSearch();
                    }

                    ((MainWindow3)System.Windows.Application.Current.MainWindow).FocusSearchTab();
                    ((MainWindow3)System.Windows.Application.Current.MainWindow).PublishResults(staff);
                    Hide();

                }
                else
                {
                    // The caller reads the matches from contextData, and AllowClose is set before
                    // Close is called.
                    contextData = staff;
                    AllowClose = true;
                    this.Close();
                }
            }
            catch (Exception e)
            {
                // BeginInvoke queues the message on the dispatcher, so the error is logged without
                // waiting for the message to show.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(ShowHandMessage), null);
                MainWindow3.LogError(e);
            }
            finally
            {
                // Runs after both success and failure, so ResetState is reached even when a filter
                // throws.
                ResetState();
            }

        }

        /// <summary>
        /// Returns true only when age is at most 20, CA is at least 145 and current reputation is
        /// at least 6800. For example, age 19, CA 150 and reputation 7000 pass, while age 21 with
        /// the same values fails.
        /// </summary>
        private bool IsTopYoungProspect(Player a)
        {
            short ability = a.CA;
            short worldReputation = a.WorldReputation;
            short currentReputation = a.CurrentReputation;
            short homeReputation = a.HomeReputation;
            if (a.Age > 20 || ability < 145 || currentReputation < 6800)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
