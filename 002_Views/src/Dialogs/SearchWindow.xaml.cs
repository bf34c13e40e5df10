/*
 * Predicate methods for the search window, each taking one staff member, player, club, stadium or
 * league and returning true when it meets a single criterion. Most compare one property against an
 * inclusive minimum and maximum read from numeric input controls at call time, so results follow
 * whatever the form shows when the search runs. Others match name text boxes, compare memory
 * addresses against fields set elsewhere in the class, or measure against the current game date.
 * Methods that read no controls are static. Contract and team tests check for a contract or team
 * before reading from it, so objects without one are excluded instead of being dereferenced.
 */
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using System.Windows;
using System.Windows.Controls;
using GameObject = FMRTE_Framework.GameObjects.BaseObject;

namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window
    {
        #region Search Staff

        private bool SearchByName(Staff staff)
        {
            // The staff member's full set of names and the current text are handed to
            // Common.NamesComparer, which decides what counts as a match.
            return Common.NamesComparer(staff.AllNames, NameTextBox.Text);
        }
        private bool SearchByAge(Staff staff)
        {

            // Both bounds are inclusive: with 18 and 21 entered, ages 18 and 21 pass and 22 fails.
            return staff.Age >= (int)MinMatchesA.Value
                && staff.Age <= (int)MaxMatchesA.Value;
        }
        private static bool SearchByRegen(Staff staff)
        {
            return staff.IsRegen;
        }
        private bool SearchByIntCaps(Staff staff)
        {
            return staff.IntCaps >= (int)MinMatchesB.Value
                && staff.IntCaps <= (int)MaxMatchesB.Value;
        }
        private bool SearchByHRep(Staff staff)
        {
            return staff.HomeReputation >= (int)NumericInput157.Value
                && staff.HomeReputation <= (int)NumericInput158.Value;
        }
        private bool SearchByWRep(Staff staff)
        {
            return staff.WorldReputation >= (int)MinWorldReputation.Value
                && staff.WorldReputation <= (int)MaxWorldReputation.Value;
        }
        private bool SearchByInCompetition(Staff staff)
        {
            // A staff member without a team fails; otherwise any of the team's competitions whose
            // memory address equals minContractsRemaining is enough.
            return staff.Team != null && staff.Team.Competitions
                .Exists(c => c.MemoryAddress == minContractsRemaining);
        }
        private static bool SearchByFormerPlayers(Staff staff)
        {
            // Passes only when the contract expires 1 to 180 whole days after the current game
            // date: 90 days passes, 181 fails, and an expiry later today gives Days of 0 and fails
            // because TimeSpan.Days truncates.
            return staff.HasContract && staff.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days > 0 && staff.Contract.ContractExpiryDate.Subtract(AppSession.GetCurrentDate()).Days <= 180;
        }
        private bool SearchByInTeam(Staff staff)
        {
            // Requires both HasContract and a non-null Contract before the team's memory address
            // is compared with minSuspensionDays.
            return staff.HasContract && staff.Contract != null && staff.Team != null && staff.Team.MemoryAddress == minSuspensionDays;
        }

        // Staff attributes search
        private bool SearchByAerobics(Staff staff)
        {
            return staff.Stars_Strength_Aerobics >= (int)MinStatA.Value
                && staff.Stars_Strength_Aerobics <= (int)MaxStatA.Value;
        }
        private bool SearchByATT(Staff staff)
        {
            return staff.Stars_Attack >= (int)MinStatB.Value
                && staff.Stars_Attack <= (int)MaxStatB.Value;
        }

        #endregion
        #region Search Player

        private static bool SearchClubIsELite(Player player)
        {

            // Passes for contracted players whose transfer status is TransListed or TransByRequ;
            // HasContract is checked first so Contract is read only when it applies.
            var returnValue = player.HasContract
                && (player.Contract.TransferStatus.Transfer == TransfStatus.TransListed
                || player.Contract.TransferStatus.Transfer == TransfStatus.TransByRequ);
            return returnValue;
        }

        private bool SearchClubInCompetition(Player search)
        {
            // The short-circuit means a Team is only built for a positive TeamAddress, and a fresh
            // Team wrapper is made on each call before its competitions are compared with
            // savedCoachIndex.
            var returnValue = search.TeamAddress > 0
                && new Team(search.TeamAddress).Competitions.Exists(c => c.MemoryAddress == savedCoachIndex);
            return returnValue;
        }

        private bool SearchByPromising(Player player)
        {
            // Adds no logic of its own; the result is whatever IsPromisingPlayer returns.
            return IsPromisingPlayer(player);
        }

        private bool SearchByName(Player player)
        {
            return Common.NamesComparer(player.AllNames, TextBox01.Text);
        }

        private static bool SearchByNationality(Player player)
        {
            // Nationalities with null Agreements are skipped; the player passes when any
            // nationality holds an agreement whose Agreement.ID is 1, and no form input is read.
            var currentNation = player.NationalitiesList
                .Find(n => n.Agreements != null && n.Agreements.Find(a => a.Agreement.ID == 1) != null);
            var returnValue = currentNation != null;
            return returnValue;
        }

        private static bool SearchByRegen(Player player)
        {
            return player.IsRegen;
        }

        private bool SearchByIntCaps(Player player)
        {
            return player.IntCaps >= (int)NumericInput003.Value
                && player.IntCaps <= (int)NumericInput004.Value;
        }

        private bool SearchByHRep(Player player)
        {
            return player.HomeReputation >= (int)NumericInput011.Value
                && player.HomeReputation <= (int)NumericInput012.Value;
        }

        private bool SearchByWRep(Player player)
        {
            return player.WorldReputation >= (int)NumericInput009.Value
                && player.WorldReputation <= (int)NumericInput010.Value;
        }

        private bool SearchByCA(Player player)
        {
            // The NumericInput013 to NumericInput014 range is applied to CA here.
            return player.CA >= (int)NumericInput013.Value
                && player.CA <= (int)NumericInput014.Value;
        }

        private bool SearchByAW(Player player)
        {
            // Each position pair works the same way: the plain method passes when the rating is at
            // or above the position constant, the Exact method only when it equals it.
            return player.Positions.AttackerCentral >= PlayerPositions.posFC;
        }
        private bool SearchByExactAW(Player player)
        {
            return player.Positions.AttackerCentral == PlayerPositions.posFC;
        }

        private bool SearchByAMC(Player player)
        {
            return player.Positions.AttackingMidCentral >= PlayerPositions.posAM;
        }

        private bool SearchByExactAMC(Player player)
        {
            return player.Positions.AttackingMidCentral == PlayerPositions.posAM;
        }

        private bool SearchByAML(Player player)
        {
            return player.Positions.AttackingMidLeft >= PlayerPositions.posAML;
        }

        private bool SearchByExactAML(Player player)
        {
            return player.Positions.AttackingMidLeft == PlayerPositions.posAML;
        }

        private bool SearchByDC(Player player)
        {
            return player.Positions.DefenderCentral >= PlayerPositions.posDC;
        }

        private bool SearchByExactDC(Player player)
        {
            return player.Positions.DefenderCentral == PlayerPositions.posDC;
        }

        private bool SearchByDL(Player player)
        {
            return player.Positions.DefenderLeft >= PlayerPositions.posDL;
        }

        private bool SearchByExactDL(Player player)
        {
            return player.Positions.DefenderLeft == PlayerPositions.posDL;
        }

        private bool SearchByDR(Player player)
        {
            return player.Positions.DefenderRight >= PlayerPositions.posDR;
        }

        private bool SearchByExactDR(Player player)
        {
            return player.Positions.DefenderRight == PlayerPositions.posDR;
        }

        private bool SearchBySW(Player player)
        {
            // Only the at-or-above test exists for this position.
            return player.Positions.Sweeper >= PlayerPositions.posSW;
        }

        private bool SearchByExactMC(Player player)
        {
            // Only the exact test exists for this position.
            return player.Positions.MidfielderCentral == PlayerPositions.posMC;
        }

        private bool SearchByWBL(Player player)
        {
            return player.Positions.WingBackLeft >= PlayerPositions.posWBL;
        }

        private bool SearchByExactWBL(Player player)
        {
            return player.Positions.WingBackLeft == PlayerPositions.posWBL;
        }

        private bool SearchByWBR(Player player)
        {
            return player.Positions.WingBackRight >= PlayerPositions.posWBR;
        }

        private static bool SearchByOut(Player player)
        {
            // Passes only for contracted players whose contract type is End_On_Specified_Date.
            return player.HasContract
                && player.Contract.ContractType == ContractType.End_On_Specified_Date;
        }

        private bool SearchByArCAg(Player player)
        {
            // The two raw input values and false go straight to MatchesRating, which holds the
            // actual comparison.
            return MatchesRating(player.PlayerRating,
            NumericInput019.Value,
            NumericInput020.Value,
            false);
        }
        #endregion
        #region Search Club

        private bool SearchByName(Club club)
        {
            return Common.NamesComparer(club.AllNames, NameTextBox2.Text);
        }

        private bool SearchByFin(Club club)
        {
            // Clubs with missing or invalid finances fail before CorporateFacilities is compared
            // with the LeagueNumeric to NumericInput299 range.
            var returnValue = club.Finances != null
                && club.Finances.IsValid
                && club.Finances.CorporateFacilities >= LeagueNumeric.Value
                && club.Finances.CorporateFacilities <= NumericInput299.Value;
            return returnValue;
        }

        private bool SearchByInjury(Club club)
        {
            // The NumericInput303 to NumericInput296 range is applied to Morale.
            var returnValue = club.Morale >= NumericInput303.Value
                && club.Morale <= NumericInput296.Value;
            return returnValue;
        }

        private bool SearchByMinAtt(Club club)
        {
            // Inclusive range on MinimumAttendance, with no cast of the input values.
            var returnValue = club.MinimumAttendance >= NumericInput309.Value
                && club.MinimumAttendance <= NumericInput310.Value;
            return returnValue;
        }

        private bool SearchByCapacity(Stadium stadium)
        {
            // Lower bound only, so a minimum of 20000 passes every stadium holding 20000 or more.
            var returnValue = stadium.Capacity >= NumericInput313.Value;
            return returnValue;
        }

        private bool SearchByCapacityRange(Stadium stadium)
        {
            // Shares NumericInput313 as the minimum with SearchByCapacity and adds NumericInput314
            // as an inclusive maximum.
            var returnValue = stadium.Capacity >= NumericInput313.Value
                && stadium.Capacity <= NumericInput314.Value;
            return returnValue;
        }

        #endregion
        #region General
        private static object CheckManUTD(object obj)
        {
            // The message and title come from application resources by key, and the method always
            // returns null after the dialog closes.
            var missingXml = Application.Current.Resources["missingFile"] as string;
            var manUtdStr = Application.Current.Resources["manUtd"] as string;
            MessageBox.Show(manUtdStr, missingXml, MessageBoxButton.OK, MessageBoxImage.Hand);
            return null;
        }

        private bool RegexLeague(League league)
        {
            // A league passes only when its memory address equals leagueId exactly.
            var natId = league.MemoryAddress;
            return natId == leagueId;
        }
        private object btnSearchClub_RightClick(object obj)
        {
            // Hides the window without closing it and always returns null.
            Hide();
            return null;
        }
        #endregion
    }
}
