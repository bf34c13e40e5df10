/*
 * Each method turns one search criterion into a Predicate<Player> that captures it; the rating
 * predicates read the window's range boxes when evaluated, not when built.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.windows {
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    partial class wnd_serach : Window {

        private static Predicate<Player> wageRiseClauseFilter(int valL) {
            // Requires an exact value match; a missing contract or clause list yields false.
            return pl => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists(c => c.Type == ClausuleType.YearlyWageRisePercentage && c.Value == valL);
        }

        private static Predicate<Player> nationalitiesFilter(Nation nationN) {
            // Matches if any nationality shares the nation's ID; null entries are skipped.
            return pl => pl.NationalitiesList.Exists(nat => nat != null && nat.ID == nationN.ID);
        }

        private static Predicate<Player> nationFilter(Nation nationN) {
            return pl => pl.Nation != null && pl.Nation.ID == nationN.ID;
        }

        private static Predicate<Player> teamStatusFilter(KeyValuePair<TeamStatus, string> item) {
            return pl => pl.HasContract && pl.Contract.TeamStatus == item.Key;
        }

        private Predicate<Player> currentRatingFilter(KeyValuePair<EnumPlayerPositions, string> item) {
            // The last argument is true here and false in the potential filter.
            return pl => insideRange(Scout.getPositionalPositionRating(new PlayerStatic(pl), item.Key), txtCurRatL.Value, txtCurRatH.Value, true);
        }

        private Predicate<Player> potentialRatingFilter(KeyValuePair<EnumPlayerPositions, string> item) {
            return pl => insideRange(Scout.getPositionalPositionRating(new PlayerStatic(pl), item.Key), txtPotRatL.Value, txtPotRatH.Value, false);
        }

        private static Predicate<Player> preferredMoveFilter(CheckBox c) {
            // Tag holds the move index; the player matches when having that move equals the box's
            // checked state.
            return pl => pl.IsPreferedMove((int)c.Tag) == c.IsChecked.Value;
        }
    }
}
