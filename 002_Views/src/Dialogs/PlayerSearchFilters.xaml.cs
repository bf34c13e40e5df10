/*
 * Narrows the game's full player list one criterion at a time and delivers whatever survives.
 * Every criterion is a List.FindAll pass that builds a new list from the previous one, so criteria
 * combine as a logical AND and order matters only for speed. A single FilterState instance is
 * shared by the helper filter objects and has its range fields rewritten between passes. This is
 * safe because each FindAll finishes before the next assignment. After all passes the list is
 * either published to the main window's results tab or stored for the caller, and the state is
 * reset even when a pass throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    /// <summary>
    /// Interação lógica para PlayerSearchFilters.xam
    /// </summary>
    internal sealed partial class PlayerSearchFilters : Window
    {
        //---------------------------------------------------------------------------
        private void ApplyFilters()
        {
            // Any exception from any pass abandons the whole search, so partial results are never
            // published or returned.
            try
            {
                // d carries MinRange, MaxRange and PercentageValue for the range and clause
                // predicates, and acts as Owner for the nationality, training and position helpers
                // created below.
                var d = new PlayerSearchFilters.FilterState();
                ResetLayout();
                // FindAll always returns a new list, so narrowing c never alters the shared player
                // list itself.
                List<Player> c = GameContext.AllPlayers;
                if (CheckBox4.IsChecked.Value)
                {
                    c = c.FindAll((Player a) => MatchesQuickFilter(a));
                }

                // An empty name box skips the text match entirely rather than matching every
                // player.
                if (TextBox1.Text != string.Empty)
                {
                    c = c.FindAll((Player a) => NationMatcher.ContainsText(a.SearchableNames, TextBox1.Text));
                }

                // The age filter is skipped only when both boxes are 0. For example, 0 and 0 skips
                // it, but 18 and 18 applies it and keeps only players aged exactly 18.
                if (AttributeBox1.Value != AttributeBox2.Value || AttributeBox2.Value != 0)
                {
                    c = c.FindAll(delegate(Player a){return MatchesPlayerAgeRange(a);});
                }

                // The type test lets non-Nation entries in the combo box leave the nationality
                // filter off.
                if (ComboBox1.SelectedItem != null && ComboBox1.SelectedItem is Nation)
                {
                    var h = new PlayerSearchFilters.NationalityFilter();
                    h.Owner = d;
                    h.Nation = (Nation)ComboBox1.SelectedItem;
                    if (h.Nation != null)
                    {
                        // CheckBox1 chooses which of the two nationality predicates on the helper
                        // is used; only one of them is ever applied.
                        if (CheckBox1.IsChecked.Value)
                        {
                            c = c.FindAll(h.HasNationality);
                        }
                        else
                        {
                            c = c.FindAll(h.HasNation);
                        }
                    }
                }

                if (CheckBox2.IsChecked.Value)
                {
                    c = c.FindAll(delegate(Player a){return HasNationAgreementPlayer(a);});
                    // Find returns null when no nationality satisfies NationHasAgreement, so a
                    // player is kept only if at least one of their nationalities does. This pass
                    // comes on top of the agreement check just before it, so both must pass.
                    c = c.FindAll((Player a) => a.NationalitiesList.Find(delegate(Nation n){return NationHasAgreement(n);}) != null);
                }

                if (CheckBox3.IsChecked.Value)
                {
                    c = c.FindAll(delegate(Player a){return IsRegenPlayer(a);});
                }

                // Caps and goals use the same rule as age: the filter stays off only when both
                // bounds are 0, and the bounds are inclusive.
                if (AttributeBox3.Value != AttributeBox4.Value || AttributeBox4.Value != 0)
                {
                    c = c.FindAll((Player a) => a.IntCaps >= AttributeBox3.Value && a.IntCaps <= AttributeBox4.Value);
                }

                if (AttributeBox5.Value != AttributeBox6.Value || AttributeBox6.Value != 0)
                {
                    c = c.FindAll((Player a) => a.IntGoals >= AttributeBox5.Value && a.IntGoals <= AttributeBox6.Value);
                }

                // The reputation, ability and potential ranges below run on every search with no
                // on/off test, so the current box values always restrict the results. For example,
                // with world reputation bounds 0 and 200, a player at 150 stays and one at 201 is
                // dropped.
                c = c.FindAll(delegate(Player a){return MatchesHomeReputationRange(a);});
                c = c.FindAll(delegate(Player a){return MatchesCurrentReputationRange(a);});
                c = c.FindAll((Player a) => a.WorldReputation >= AttributeBox11.Value && a.WorldReputation <= AttributeBox12.Value);
                c = c.FindAll(delegate(Player a){return MatchesPlayerCaRange(a);});
                c = c.FindAll(delegate(Player a){return MatchesPlayerPaRange(a);});
                // This keeps players whose potential exceeds current ability by an amount inside
                // the range. For example, PA 170 and CA 140 give a gap of 30, which passes with
                // bounds 20 and 40.
                c = c.FindAll((Player a) => a.PA - a.CA >= AttributeBox17.Value && a.PA - a.CA <= AttributeBox18.Value);
                // A position value of 0 leaves that position unfiltered. For a nonzero value,
                // CheckBox5 picks between an at-least match and an exact match. For example, with
                // posFC at 15, ticked keeps ratings of 15 and above, while unticked keeps only 15.
                if(PlayerPositions.posFC > 0)
                {
                    if(CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackerCentral >= PlayerPositions.posFC);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackerCentral == PlayerPositions.posFC);
                    }
                }
                if(PlayerPositions.posAM > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackingMidCentral >= PlayerPositions.posAM);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackingMidCentral == PlayerPositions.posAM);
                    }
                }
                if(PlayerPositions.posAML > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackingMidLeft >= PlayerPositions.posAML);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return PlaysAttackingMidLeft(a);});
                    }
                }
                if(PlayerPositions.posAMR > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.AttackingMidRight >= PlayerPositions.posAMR);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return PlaysAttackingMidRight(a);});
                    }
                }
                if(PlayerPositions.posMC > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll(delegate(Player a){return MatchesCentralMidfielderRating(a);});
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return PlaysCentralMidfielder(a);});
                    }
                }
                if(PlayerPositions.posML > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.MidfielderLeft >= PlayerPositions.posML);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.MidfielderLeft == PlayerPositions.posML);
                    }
                }
                if(PlayerPositions.posMR > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll(delegate(Player a){return MatchesRightMidfielderRating(a);});
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.MidfielderRight == PlayerPositions.posMR);
                    }
                }
                // The remaining positions follow the same at-least or exact pattern, each gated on
                // its own value being above 0, so several set positions must all match.
                if(PlayerPositions.posDMC > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll(delegate(Player a){return MatchesDefensiveMidfielderRating(a);});
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.DefensiveMidfielder == PlayerPositions.posDMC);
                    }
                }

                if(PlayerPositions.posWBL > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.WingBackLeft >= PlayerPositions.posWBL);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.WingBackLeft == PlayerPositions.posWBL);
                    }
                }
                if(PlayerPositions.posWBR > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.WingBackRight >= PlayerPositions.posWBR);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.WingBackRight == PlayerPositions.posWBR);
                    }
                }
                if(PlayerPositions.posDC > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.DefenderCentral >= PlayerPositions.posDC);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return PlaysCentralDefender(a);});
                    }
                }
                if(PlayerPositions.posDL > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.DefenderLeft >= PlayerPositions.posDL);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return PlaysLeftDefender(a);});
                    }
                }
                if(PlayerPositions.posDR > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll(delegate(Player a){return MatchesRightDefenderRating(a);});
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.DefenderRight == PlayerPositions.posDR);
                    }
                }
                if(PlayerPositions.posSW > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll(delegate(Player a){return MatchesSweeperRating(a);});
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.Sweeper == PlayerPositions.posSW);
                    }
                }
                if(PlayerPositions.posGK > 0)
                {
                    if (CheckBox5.IsChecked.Value)
                    {
                        c = c.FindAll((Player a) => a.Positions.Goalkeeper >= PlayerPositions.posGK);
                    }
                    else
                    {
                        c = c.FindAll((Player a) => a.Positions.Goalkeeper == PlayerPositions.posGK);
                    }
                }

                // The TeamAddress test comes first and short-circuits, so no Team is built for
                // players with address 0. Those players are always dropped while a league filter
                // is active.
                if (firstLeagueId > 0)
                {
                    c = c.FindAll((Player a) => a.TeamAddress > 0 && new Team(a.TeamAddress).Competitions.Exists(delegate(League league){return IsLeagueMatch(league);}));
                }

                if (club != null)
                {
                    c = c.FindAll((Player a) => a.WasTrainedAtClub(club));
                }

                // As with nationality, only a real Nation selection enables the training-nation
                // filter, and the helper holds the chosen nation for its predicate.
                if (ComboBox4.SelectedItem != null && ComboBox4.SelectedItem is Nation)
                {
                    var i = new PlayerSearchFilters.NationTrainingFilter();
                    i.Owner = d;
                    i.Nation = (Nation)ComboBox4.SelectedItem;
                    if (i.Nation != null)
                    {
                        c = c.FindAll(delegate(Player a){return i.MatchesTrainingNation(a);});
                    }
                }

                if (savedLevelIndex > 0)
                {
                    c = c.FindAll(delegate(Player a){return HasContractWithClub(a);});
                }
                // Contract-expiry choices: index 0 applies nothing, 1 keeps players without a
                // contract, 2 keeps contracts already expired, and 3 and 4 keep contracts expiring
                // soon. HasContract is tested first in each case, so Contract is never read for
                // players who lack one.
                if (ComboBox5.SelectedIndex == 1)
                {
                    c = c.FindAll((Player a) => !a.HasContract);
                }
                else if (ComboBox5.SelectedIndex == 2)
                {
                    c = c.FindAll(delegate (Player a)
                    {
                        return (a.HasContract && a.Contract.ContractExpiryDate.Ticks <= AppServices.CurrentDate().Ticks);
                    });
                }
                else if (ComboBox5.SelectedIndex == 3)
                {
                    // TimeSpan.Days truncates toward zero. An expiry 180 days and 20 hours away
                    // counts as 180 and is kept, one 181 days away is dropped, and one later today
                    // counts as 0 and is dropped.
                    c = c.FindAll((Player a) => a.HasContract && a.Contract.ContractExpiryDate.Subtract(AppServices.CurrentDate()).Days > 0 && a.Contract.ContractExpiryDate.Subtract(AppServices.CurrentDate()).Days <= 180);
                }
                else if (ComboBox5.SelectedIndex == 4)
                {
                    c = c.FindAll(delegate(Player a){return PlayerContractExpiresWithin366Days(a);});
                }

                // Index 0 leaves contract type unfiltered; each other index keeps a single
                // contract type and drops players without a contract.
                if (ComboBox6.SelectedIndex == 1)
                {
                    c = c.FindAll((Player a) => a.HasContract && a.Contract.ContractType == Contract.EnumContractTypeValues.Amateur);
                }
                else if (ComboBox6.SelectedIndex == 2)
                {
                    c = c.FindAll((Player a) => a.HasContract && a.Contract.ContractType == Contract.EnumContractTypeValues.Professional);
                }
                else if (ComboBox6.SelectedIndex == 3)
                {
                    c = c.FindAll((Player a) => a.HasContract && a.Contract.ContractType == Contract.EnumContractTypeValues.Trainee);
                }

                // For value, asking price and wage, both boxes must parse and differ from each
                // other before the filter applies. Entering 100 in both boxes therefore leaves
                // that criterion off.
                d.MinRange = ParseNullableInt(TextBox14.Text);
                if (d.MinRange != null)
                {
                    d.MaxRange = ParseNullableInt(TextBox15.Text);
                    if (d.MaxRange != null && d.MaxRange.Value != d.MinRange.Value)
                    {
                        c = c.FindAll(d.MatchesValue);
                    }
                }

                d.MinRange = ParseNullableInt(TextBox16.Text);
                if (d.MinRange != null)
                {
                    d.MaxRange = ParseNullableInt(TextBox17.Text);
                    if (d.MaxRange != null && d.MaxRange.Value != d.MinRange.Value)
                    {
                        c = c.FindAll(d.MatchesAskValue);
                    }
                }

                d.MinRange = ParseNullableInt(TextBox18.Text);
                if (d.MinRange != null)
                {
                    d.MaxRange = ParseNullableInt(TextBox19.Text);
                    if (d.MaxRange != null && d.MaxRange.Value != d.MinRange.Value)
                    {
                        c = c.FindAll(d.MatchesWagePerWeek);
                    }
                }

                // Clause ranges apply only when their check box is ticked and both bounds parse.
                // Unlike the value ranges, equal bounds still filter here.
                if (CheckBox6.IsChecked.Value)
                {
                    d.MinRange = ParseNullableInt(TextBox4.Text);
                    if (d.MinRange != null)
                    {
                        d.MaxRange = ParseNullableInt(TextBox5.Text);
                        if (d.MaxRange != null)
                        {
                            c = c.FindAll(d.HasClauseInRange);
                        }
                    }
                }

                if (CheckBox7.IsChecked.Value)
                {
                    d.MinRange = ParseNullableInt(TextBox6.Text);
                    if (d.MinRange != null)
                    {
                        d.MaxRange = ParseNullableInt(TextBox7.Text);
                        if (d.MaxRange != null)
                        {
                            c = c.FindAll(d.HasNonPromotionReleaseClause);
                        }
                    }
                }

                if (CheckBox8.IsChecked.Value)
                {
                    d.MinRange = ParseNullableInt(TextBox8.Text);
                    if (d.MinRange != null)
                    {
                        d.MaxRange = ParseNullableInt(TextBox9.Text);
                        if (d.MaxRange != null)
                        {
                            c = c.FindAll(d.HasRelegationReleaseClause);
                        }
                    }
                }

                // The && short-circuit means the text is parsed only when the box is ticked. A
                // failed parse skips the filter, although TryParse still sets PercentageValue to
                // 0.
                if (CheckBox9.IsChecked.Value && int.TryParse(TextBox10.Text, out d.PercentageValue))
                {
                    c = c.FindAll(d.HasPromotionWageRiseClause);
                }

                if (CheckBox10.IsChecked.Value && int.TryParse(TextBox11.Text, out d.PercentageValue))
                {
                    c = c.FindAll(d.HasRelegationWageDropClause);
                }

                if (CheckBox11.IsChecked.Value && int.TryParse(TextBox12.Text, out d.PercentageValue))
                {
                    c = c.FindAll(d.HasYearlyWageRiseClause);
                }

                // Index 1 keeps players listed either as TransListed or TransByRequ, and index 2
                // keeps players whose loan status is Loan. Players without a contract are dropped
                // by either choice.
                if (ComboBox7.SelectedIndex == 1)
                {
                    c = c.FindAll((Player a) => a.HasContract && (a.Contract.TransferStatus.Transfer == TransfStatus.TransListed || a.Contract.TransferStatus.Transfer == TransfStatus.TransByRequ));
                }
                else if (ComboBox7.SelectedIndex == 2)
                {
                    c = c.FindAll((Player a) => a.HasContract && a.Contract.TransferStatus.Loan == TransfStatus.Loan);
                }

                // The selected item is a status and label pair. A key of TeamStatus.Null means no
                // squad-role filter.
                if(ComboBox8.SelectedItem != null)
                {
                    var m = new PlayerSearchFilters.TeamStatusFilter();
                    m.PlayerFilter = d;
                    m.StatusEntry = (KeyValuePair<TeamStatus, string>)ComboBox8.SelectedItem;
                    if (ComboBox8.SelectedItem != null && m.StatusEntry.Key != TeamStatus.Null)
                    {
                        c = c.FindAll(m.MatchesTeamStatus);
                    }
                }

                // c is passed by reference, so this call can replace it with another list, and
                // every later pass works on whatever it leaves.
                FilterPlayers(ref c);
                // Index 0 is no filter, and index 1 applies the overall rating range. Higher
                // indexes carry a position in the selected pair, and the helper compares the
                // rating for that position, with Form set to this window.
                if (ComboBox2.SelectedIndex > 0)
                {
                    if(ComboBox2.SelectedIndex > 1)
                    {
                        var n = new PlayerSearchFilters.PositionFilter();
                        n.Owner = d;
                        n.Form = this;
                        n.PositionEntry = (KeyValuePair<EnumPlayerPositions, string>)ComboBox2.SelectedItem;
                        c = c.FindAll(n.MatchesPositionRating);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return MatchesPlayerRatingRange(a);});
                    }
                }
                // Same layout as the previous combo box. Index 1 checks PlayerRating against
                // AttributeBox21 and AttributeBox22, and higher indexes filter by the chosen
                // position through its own helper.
                if (ComboBox3.SelectedIndex > 0)
                {
                    if(ComboBox3.SelectedIndex > 1)
                    {
                        var o = new PlayerSearchFilters.PlayerPositionFilter();
                        o.ValueFilter = d;
                        o.Owner = this;
                        o.PositionEntry = (KeyValuePair<EnumPlayerPositions, string>)ComboBox3.SelectedItem;
                        c = c.FindAll(o.MatchesPositionRating);
                    }
                    else
                    {
                        c = c.FindAll(delegate(Player a){return IsRatingInRange(a.PlayerRating, AttributeBox21.Value, AttributeBox22.Value, false);});
                    }
                }
                // A new CheckBoxFilter is made for each box, so each predicate keeps its own box.
                // Boxes whose IsChecked is true or false both filter, while an indeterminate box
                // (null) or one without an int Tag is ignored.
                foreach(CheckBox p in CheckBoxList.Items)
                {
                    var g = new PlayerSearchFilters.CheckBoxFilter();
                    g.ValueFilter = d;
                    g.PreferredMoveBox = p;
                    if(p.IsChecked != null && p.Tag is int)
                    {
                        c = c.FindAll(g.MatchesPreferredMove);
                    }
                }
                // When the window is not kept for a caller, results go to the main window. The
                // results page is created on first use and cleared with newSearch before the list
                // is published, and then this window is hidden rather than closed.
                if (!hideOnClose)
                {
                    if ((System.Windows.Application.Current.MainWindow as MainWindow3).ResultsPage != null)
                    {
                        (System.Windows.Application.Current.MainWindow as MainWindow3).ResultsPage.newSearch();
                    }
                    else
                    {
                        (System.Windows.Application.Current.MainWindow as MainWindow3).ResultsPage = (System.Windows.Application.Current.MainWindow as MainWindow3).OpenSearchTab();
                        (System.Windows.Application.Current.MainWindow as MainWindow3).ResultsPage.newSearch();
                    }
                    (System.Windows.Application.Current.MainWindow as MainWindow3).FocusSearchTab();
                    (System.Windows.Application.Current.MainWindow as MainWindow3).PublishResults<Player>(c);
                    Hide();
                }
                else
                {
                    // The list is stored before Close so it is already in place when the window
                    // shuts. AllowClose is set to true just before Close runs.
                    contextData = c;
                    AllowClose = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // The error box is queued on the dispatcher at Normal priority and shown later, so
                // the exception is logged first. The callback returns null because
                // DispatcherOperationCallback must return an object.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    System.Windows.MessageBox.Show(ResourceStrings.GetString(251874500), ResourceStrings.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                MainWindow3.LogError(ex);
            }
            finally
            {
                // ResetState runs after success and failure alike.
                ResetState();
            }
        }
    }
}
