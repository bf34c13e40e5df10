/*
 * Evaluates each tactic from a BestFormationsCalculator against the page's player list and the
 * condition chosen in cmbCondition, lists the results in cmbTactics and in a ranking grid, and
 * draws the selected tactic's lineup on a pitch grid. DrawFormation walks the lineup and limits
 * how many players each position may show. It picks a row from GetBottomMargin and a horizontal
 * spot from the central, left and right rules, then refreshes the summary and the ranking. The
 * fields formationsList, players and selectedTactic are shared by these steps. LoadFormations
 * needs formationsList and players set first, and DrawFormation needs selectedTactic set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Norvatec.Framework.Scout;
using Norvatec.Windows.Wpf.Pages.Interfaces;

namespace Views {
    /// <summary>
    /// Interaction logic for FormationsPage.xaml
    /// </summary>
    internal partial class FormationsPage : AttributeEditor2, IPageHost, ISavablePage {
        
        /// <summary>
        /// Only the Bottom value of these six thickness fields is read, by GetBottomMargin, to
        /// place each row of the pitch at its own distance from the bottom of the grid.
        /// </summary>
        Thickness topMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(7));
        
        Thickness leftupperMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(10));
        
        Thickness leftdownMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(11));
        
        Thickness midupperMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(12));
        
        Thickness middownMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(13));
        
        Thickness rightdownMargin = new Thickness(ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(2), ArrayTable.GetDouble(14));
        
        private const short ForwardMinAttr = 1;

        private const short ForwardMaxAttr = 3;

        private const short ForwardWidth = 1;

        private const short ForwardHeight = 1;

        private const short MidfielderMinAttr = 2;

        private const short MidfielderMaxAttr = 1;

        private const short MidfielderWidth = 1;

        private const short MidfielderHeight = 3;

        private const short DefenseMinAttr = 1;

        private const short DefenseMaxAttr = 1;

        private const short DefenseWidth = 3;

        private const short DefenseHeight = 1;

        private const short GoalkeeperMinAttr = 1;

        private const short GoalkeeperMaxAttr = 4;

        private const double InitWidthHeight = 90d;

        /// <summary>
        /// Holds one evaluation per calculator tactic, in the calculator's order; it feeds
        /// cmbTactics, the ranking grid and the name lookup that restores the selection after a
        /// condition change.
        /// </summary>
        private List<TeamTacticEvaluation> formationsList;
        
        /// <summary>
        /// The evaluation that DrawFormation and FillSummary render; FillSummary does not check it
        /// for null, so it relies on DrawFormation's guard running first.
        /// </summary>
        private TeamTacticEvaluation selectedTactic;
        
        /// <summary>
        /// Passed unchanged to every Evaluate call, so all tactics are rated against the same
        /// players.
        /// </summary>
        private List<Player> players;
        
        /// <summary>
        /// Until this is true, condition changes are ignored and the formations are not rebuilt.
        /// </summary>
        private bool isLoaded = false;
        
        /// <summary>
        /// Read only by IsClubPlayer, which uses the club of its first team.
        /// </summary>
        private AbstractClub club;

        public FormationsPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Clears both the list and the combo items before refilling, so repeated calls do not pile
        /// up duplicates. cmbCondition.SelectedItem must hold a boxed int, because unboxing a null
        /// or another type throws; the condition handler checks for null before calling.
        /// </summary>
        private void LoadFormations(BestFormationsCalculator calculator) {
            formationsList.Clear();
            cmbTactics.Items.Clear();
            foreach (Tactic tactic in calculator.Tactics) {
                TeamTacticEvaluation evaluation = calculator.Evaluate(players, tactic, (int)cmbCondition.SelectedItem);
                formationsList.Add(evaluation);
                cmbTactics.Items.Add(evaluation);
            }
            cmbTactics.DisplayMemberPath = StringTable.Get(12095);
        }

        /// <summary>
        /// The page keeps no editable state, so there is nothing to save and an empty string is
        /// returned.
        /// </summary>
        public string SavePageChanges() {
            return string.Empty;
        }

        /// <summary>
        /// The grid is cleared before the null check, so a missing tactic or lineup leaves an empty
        /// pitch and skips the summary and ranking refresh. Each lineup entry is drawn only while
        /// fewer than GetPositionSlotCount players of its position are already placed; with four DC
        /// entries, the fourth has index 3, which is not below 3, so it is not drawn.
        /// </summary>
        private void DrawFormation() {
            playersView.PlayersGrid.Children.Clear();
            if (selectedTactic == null || selectedTactic.Lineup == null) {
                return;
            }
            List<PlayerPosition> placedPositions = new List<PlayerPosition>();
            foreach (KeyValuePair<LineupPlayer, PlayerPosition> pair in selectedTactic.Lineup) {
                PlayerPosition position = pair.Value;
                // Zero-based order of this player among already drawn players of the same
                // position; it picks the horizontal spot below.
                int index = CountPlacedPositions(position, placedPositions);
                int countInTactic = CountPositionInTactic(selectedTactic, position);
                int slots = GetPositionSlotCount(position);
                if (index >= slots) {
                    continue;
                }
                placedPositions.Add(position);
                double bottom = GetBottomMargin(position);
                PlayerView view = new PlayerView();
                view.VerticalAlignment = VerticalAlignment.Bottom;
                double left = ArrayTable.GetDouble(2);
                double right = ArrayTable.GetDouble(2);
                LineupPlayer player = pair.Key;
                view.PlayerName = player.Name;
                PlayerPositionRate rate = player.Player.PositionRates.FirstOrDefault(r => r.Position == position);
                double rating = rate.Rate;
                SetRatingIcon(ref view, rating);
                // Central positions are spread by GetSideMargin, except strikers when the tactic
                // has more than three. In that case the first four get fixed spots by index: left
                // edge, right edge, then left and right of centre. Any higher index keeps the
                // default margins.
                if (IsCentralPosition(position)) {
                    if (position != PlayerPosition.ST || countInTactic <= 3) {
                        view.HorizontalAlignment = HorizontalAlignment.Center;
                        bool labelAbove = false;
                        HorizontalAlignment side;
                        // Example: with two MC players, index 0 is aligned left and index 1 is
                        // aligned right, both using the same margin, and only the second shows its
                        // details.
                        double margin = GetSideMargin(index, slots, countInTactic, out side, out labelAbove);
                        if (side == HorizontalAlignment.Left) {
                            left = margin;
                        } else if (side == HorizontalAlignment.Right) {
                            right = margin;
                        }
                        view.IsDetailVisible = labelAbove;
                    } else if (index == 0) {
                        left = ArrayTable.GetDouble(7);
                        view.HorizontalAlignment = HorizontalAlignment.Left;
                        view.IsDetailVisible = true;
                    } else if (index == 1) {
                        right = ArrayTable.GetDouble(7);
                        view.HorizontalAlignment = HorizontalAlignment.Right;
                    } else if (index == 2) {
                        view.HorizontalAlignment = HorizontalAlignment.Center;
                        left = ArrayTable.GetDouble(15);
                        view.IsDetailVisible = true;
                    } else if (index == 3) {
                        view.HorizontalAlignment = HorizontalAlignment.Center;
                        right = ArrayTable.GetDouble(15);
                    }
                } else if (IsLeftPosition(position)) {
                    left = ArrayTable.GetDouble(7);
                    view.HorizontalAlignment = HorizontalAlignment.Left;
                } else {
                    right = ArrayTable.GetDouble(7);
                    view.HorizontalAlignment = HorizontalAlignment.Right;
                    if (position == PlayerPosition.DR && CountPositionInTactic(selectedTactic, PlayerPosition.DC) == 3) {
                        view.IsDetailVisible = false;
                    } else if (position == PlayerPosition.MR && CountPositionInTactic(selectedTactic, PlayerPosition.MC) == 3) {
                        view.IsDetailVisible = false;
                    } else if (position == PlayerPosition.AMR && CountPositionInTactic(selectedTactic, PlayerPosition.AMC) == 3) {
                        view.IsDetailVisible = false;
                    } else {
                        view.IsDetailVisible = true;
                    }
                }
                // The top margin is the same for every view; the row comes from the bottom value,
                // the horizontal spot from left and right.
                view.Margin = new Thickness(left, ArrayTable.GetDouble(2), right, bottom);
                playersView.PlayersGrid.Children.Add(view);
            }
            // Summary and ranking are rebuilt after each successful draw so they match the shown
            // tactic.
            FillSummary();
            FillTopFormations();
        }

        /// <summary>
        /// Comparison that orders pairs by their short value, smallest first; equal values compare
        /// as 0.
        /// </summary>
        private static int CompareByAddressValue(KeyValuePair<Address, short> first, KeyValuePair<Address, short> second) {
            if (first.Value == second.Value) {
                return 0;
            }
            if (first.Value > second.Value) {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Comparison that orders pairs by rating, highest first, by returning -1 when the first
        /// value is greater.
        /// </summary>
        private static int CompareByRatingDescending(KeyValuePair<string, double> first, KeyValuePair<string, double> second) {
            if (first.Value == second.Value) {
                return 0;
            }
            if (first.Value > second.Value) {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Lists every lineup entry, including those DrawFormation skipped for lack of slots. Each
        /// row shows the position, a separator and the player name with the formatted rating. A
        /// final row shows the tactic's name and its overall rating.
        /// </summary>
        private void FillSummary() {
            summaryPanel.Children.Clear();
            foreach (KeyValuePair<LineupPlayer, PlayerPosition> assignment in selectedTactic.Lineup) {
                PlayerPositionRate rate = assignment.Key.Player.PositionRates.FirstOrDefault(r => r.Position == assignment.Value);
                double rating = rate.Rate;
                ValueDisplay item = new ValueDisplay();
                item.lblText.Content = string.Concat(assignment.Value.ToString(), StringTable.Get(719), assignment.Key.Name);
                item.lblValue.Content = string.Format(StringTable.Get(732), (object)rating);
                summaryPanel.Children.Add(item);
            }
            ValueDisplay total = new ValueDisplay();
            total.lblText.Content = selectedTactic.Name;
            total.lblValue.Content = string.Format(StringTable.Get(732), (object)selectedTactic.Rating);
            summaryPanel.Children.Add(total);
        }

        /// <summary>
        /// Ranks all evaluations from highest to lowest rating; OrderByDescending is stable, so
        /// tied ratings keep the calculator's order.
        /// </summary>
        private void FillTopFormations() {
            topFormationsGrid.Children.Clear();
            foreach (TeamTacticEvaluation evaluation in formationsList.OrderByDescending(t => t.Rating)) {
                ValueDisplay item = new ValueDisplay();
                item.lblText.Content = evaluation.Name;
                item.lblValue.Content = string.Format(StringTable.Get(7396), (object)evaluation.Rating);
                topFormationsGrid.Children.Add(item);
            }
        }

        /// <summary>
        /// Maps the rating to one of five icon bands. Ratings at or below the lowest threshold get
        /// no icon. The first two band limits are inclusive and the last two exclusive, and
        /// anything at or above the top limit gets the last icon. If the resource is not found, the
        /// view's icon is left untouched.
        /// </summary>
        private void SetRatingIcon(ref PlayerView view, double rating) {
            BitmapImage image = null;
            if (rating > ArrayTable.GetDouble(16)) {
                if (rating <= ArrayTable.GetDouble(17)) {
                    image = TryFindResource(StringTable.Get(7372)) as BitmapImage;
                } else if (rating <= ArrayTable.GetDouble(18)) {
                    image = TryFindResource(StringTable.Get(7335)) as BitmapImage;
                } else if (rating < ArrayTable.GetDouble(19)) {
                    image = TryFindResource(StringTable.Get(7299)) as BitmapImage;
                } else if (rating < ArrayTable.GetDouble(20)) {
                    image = TryFindResource(StringTable.Get(7638)) as BitmapImage;
                } else {
                    image = TryFindResource(StringTable.Get(7600)) as BitmapImage;
                }
            }
            if (image == null) {
                return;
            }
            view.icon.Source = image;
        }

        /// <summary>
        /// Counts lineup entries assigned to the given position; used to know how many players
        /// share a central line.
        /// </summary>
        private int CountPositionInTactic(TeamTacticEvaluation evaluation, PlayerPosition position) {
            int count = 0;
            foreach (KeyValuePair<LineupPlayer, PlayerPosition> pair in evaluation.Lineup) {
                if (pair.Value == position) {
                    count += 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Chooses alignment and margin for the index-th of count central players. With one or
        /// three players, index 0 is centred. With two, index 0 goes left and index 1 goes right.
        /// With three, index 1 goes left and index 2 goes right with a wider margin. Any other
        /// combination stays centred with the default margin. The flag set here becomes the view's
        /// detail visibility.
        /// </summary>
        private double GetSideMargin(int index, int slots, int count, out HorizontalAlignment alignment, out bool labelAbove) {
            labelAbove = false;
            double margin = ArrayTable.GetDouble(2);
            alignment = HorizontalAlignment.Center;
            if (index == 0 && (count == 1 || count == 3)) {
                alignment = HorizontalAlignment.Center;
                margin = ArrayTable.GetDouble(2);
            } else if (count == 2 && index == 0) {
                alignment = HorizontalAlignment.Left;
                margin = ArrayTable.GetDouble(15);
            } else if (count == 2 && index == 1) {
                margin = ArrayTable.GetDouble(15);
                labelAbove = true;
                alignment = HorizontalAlignment.Right;
            } else if (count == 3 && index == 1) {
                alignment = HorizontalAlignment.Left;
                labelAbove = true;
                margin = ArrayTable.GetDouble(21);
            } else if (count == 3 && index == 2) {
                alignment = HorizontalAlignment.Right;
                labelAbove = true;
                margin = ArrayTable.GetDouble(21);
            }
            return margin;
        }

        /// <summary>
        /// Counts how many players of this position DrawFormation has already placed, which gives
        /// the next player's index.
        /// </summary>
        private int CountPlacedPositions(PlayerPosition position, List<PlayerPosition> placedPositions) {
            int count = 0;
            foreach (PlayerPosition placed in placedPositions) {
                if (placed == position) {
                    count += 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Maximum number of players drawn per position; the striker count comes from the table.
        /// Positions not listed return 0, so their index 0 is never below the limit and they are
        /// never drawn.
        /// </summary>
        private int GetPositionSlotCount(PlayerPosition position) {
            switch (position) {
                case PlayerPosition.GK:
                    return 1;
                case PlayerPosition.DL:
                    return 1;
                case PlayerPosition.DC:
                    return 3;
                case PlayerPosition.DR:
                    return 1;
                case PlayerPosition.DM:
                    return 2;
                case PlayerPosition.WBL:
                    return 1;
                case PlayerPosition.WBR:
                    return 1;
                case PlayerPosition.ML:
                    return 1;
                case PlayerPosition.MC:
                    return 3;
                case PlayerPosition.MR:
                    return 1;
                case PlayerPosition.AML:
                    return 1;
                case PlayerPosition.AMC:
                    return 3;
                case PlayerPosition.AMR:
                    return 1;
                case PlayerPosition.ST:
                    return ArrayTable.GetInt(9);
            }
            return 0;
        }

        /// <summary>
        /// Maps each position to its pitch row; positions that share a line share a bottom margin,
        /// and unlisted ones fall back to the default value.
        /// </summary>
        private double GetBottomMargin(PlayerPosition position) {
            switch (position) {
                case PlayerPosition.GK:
                    return topMargin.Bottom;
                case PlayerPosition.DL:
                case PlayerPosition.DC:
                case PlayerPosition.DR:
                    return leftupperMargin.Bottom;
                case PlayerPosition.DM:
                case PlayerPosition.WBL:
                case PlayerPosition.WBR:
                    return leftdownMargin.Bottom;
                case PlayerPosition.ML:
                case PlayerPosition.MC:
                case PlayerPosition.MR:
                    return midupperMargin.Bottom;
                case PlayerPosition.AML:
                case PlayerPosition.AMC:
                case PlayerPosition.AMR:
                    return middownMargin.Bottom;
                case PlayerPosition.ST:
                    return rightdownMargin.Bottom;
            }
            return ArrayTable.GetDouble(2);
        }

        /// <summary>
        /// Positions drawn in the middle line and spread across it by GetSideMargin.
        /// </summary>
        private bool IsCentralPosition(PlayerPosition position) {
            switch (position) {
                case PlayerPosition.GK:
                case PlayerPosition.DC:
                case PlayerPosition.DM:
                case PlayerPosition.MC:
                case PlayerPosition.AMC:
                case PlayerPosition.ST:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Positions pinned to the left edge; every other non-central position is treated as
        /// right-sided.
        /// </summary>
        private bool IsLeftPosition(PlayerPosition position) {
            switch (position) {
                case PlayerPosition.DL:
                case PlayerPosition.WBL:
                case PlayerPosition.ML:
                case PlayerPosition.AML:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Remembers the shown tactic, rebuilds all evaluations under the new condition with a
        /// fresh calculator and refreshes the ranking. It then reselects the tactic whose name
        /// matches case-insensitively. If nothing was selected or no name matches, the selection
        /// becomes null.
        /// </summary>
        private void CmbCondition_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (isLoaded && cmbCondition.SelectedItem != null) {
                TeamTacticEvaluation previousTactic = cmbTactics.SelectedItem as TeamTacticEvaluation;
                LoadFormations(new BestFormationsCalculator());
                FillTopFormations();
                cmbTactics.SelectedItem = formationsList.FirstOrDefault(t => previousTactic != null && string.Equals(t.Name, previousTactic.Name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Compares the player's club with the club of the first entry in club.Teams, so club must
        /// be set and have at least one team.
        /// </summary>
        private bool IsClubPlayer(Player player) => Equals(player.Club, club.Teams[0].Club);
    }
}
