/*
 * Supplies the per-object predicates the search window runs over players, staff, clubs, leagues,
 * nations and stadiums, each returning true or false for one object. Range predicates read a lower
 * and an upper AttributeBox control and keep a value only if it lies between them, both ends
 * included. Membership predicates compare memory addresses or IDs against values the window holds,
 * such as savedStatusIndex, savedLevelIndex, savedPositionIndex and firstLeagueId. The nested
 * classes carry what a predicate needs, such as a chosen nation, job, position, wage bounds or
 * attribute bounds, in fields that must be assigned before the predicate is used. Every predicate
 * reads its controls and fields each time it is called, so changing a box between calls changes
 * the next result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Markup;

namespace Dialogs
{
    internal sealed partial class SearchFilterWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Keeps staff whose nation has an agreement entry with ID 1. A null Agreements list gives
        /// false before Find is reached, because &amp;&amp; stops at the first false operand. An
        /// empty list also gives false, because Find matches nothing and returns null.
        /// </summary>
        private static bool HasNationAgreement(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.Nation.Agreements != null && a.Nation.Agreements.Find(IsAgreementOne) != null);
            return b;
        }
    
        /// <summary>
        /// Returns the staff member's IsRegen flag unchanged, so the flag can be used wherever a
        /// Staff predicate is expected.
        /// </summary>
        private static bool IsRegenStaff(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = a.IsRegen;
            return b;
        }
    
        /// <summary>
        /// Inclusive range test on international caps, bounded by boxes 146 and 147: a value equal
        /// to either bound passes. With bounds 10 and 20, caps of 10 and 20 pass and 21 fails. If
        /// the lower box holds more than the upper box, no value can pass.
        /// </summary>
        private bool MatchesIntCapsRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.IntCaps >= AttributeBox146.Value && (!(a.IntCaps > AttributeBox147.Value)));
            return b;
        }
    
        /// <summary>
        /// Same inclusive rule for international goals, with box 148 as the lower bound and box 149
        /// as the upper bound.
        /// </summary>
        private bool MatchesIntGoalsRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.IntGoals >= AttributeBox148.Value && (!(a.IntGoals > AttributeBox149.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive test on a staff member's PA between boxes 158 and 159. The player version
        /// below uses boxes 15 and 16, so the staff and player searches keep separate bounds.
        /// </summary>
        private bool MatchesStaffPaRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.PA >= AttributeBox158.Value && (!(a.PA > AttributeBox159.Value)));
            return b;
        }
    
        /// <summary>
        /// Tests the gap PA minus CA, not either value on its own. With PA 160 and CA 130 the gap
        /// is 30, which passes for bounds 20 to 40 but fails for 0 to 25. When CA exceeds PA the
        /// gap is negative, and it can pass only if the lower box is negative too.
        /// </summary>
        private bool MatchesPotentialGapRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            // The difference is worked out twice, once for each bound, from the same two fields.
            b = ((a.PA - a.CA) >= AttributeBox160.Value && (!((a.PA - a.CA) > AttributeBox161.Value)));
            return b;
        }
    
        /// <summary>
        /// Keeps staff whose contract ends between 1 and 180 whole days after the date returned by
        /// AppServices.acp(). TimeSpan.Days truncates toward zero, so an expiry 12 hours ahead
        /// gives 0 and fails. An expiry already past gives a negative count and also fails.
        /// </summary>
        private static bool ContractExpiresWithin180Days(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            // HasContract is tested first, so Contract is read only for contracted staff. acp() is
            // called once for each bound rather than once per test.
            b = (a.HasContract && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days > 0 && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days <= 180);
            return b;
        }
    
        /// <summary>
        /// Same window as the 180-day check but extended to 366 days. An expiry exactly 366 whole
        /// days ahead still passes, and one 367 days ahead fails.
        /// </summary>
        private static bool ContractExpiresWithin366Days(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.HasContract && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days > 0 && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days <= 366);
            return b;
        }
    
        /// <summary>
        /// Keeps staff whose Team sits at the memory address stored in savedStatusIndex. The checks
        /// run left to right and stop at the first false one, so Contract and Team are never
        /// dereferenced while null. A staff member who has a team but no contract fails.
        /// </summary>
        private bool HasContractWithTeam(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.HasContract && a.Contract != null && a.Team != null && a.Team.MemoryAddress == savedStatusIndex);
            return b;
        }
    
        /// <summary>
        /// Inclusive range on the strength and aerobics star rating, with bounds taken from boxes
        /// 164 and 165.
        /// </summary>
        private bool MatchesStrengthAerobicsRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.Stars_Strength_Aerobics >= AttributeBox164.Value && (!(a.Stars_Strength_Aerobics > AttributeBox165.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on the tactics star rating, with bounds taken from boxes 168 and 169.
        /// </summary>
        private bool MatchesTacticsRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.Stars_Tactics >= AttributeBox168.Value && (!(a.Stars_Tactics > AttributeBox169.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on the ball-control star rating, with bounds taken from boxes 170 and
        /// 171.
        /// </summary>
        private bool MatchesBallControlRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.Stars_Ball_Control >= AttributeBox170.Value && (!(a.Stars_Ball_Control > AttributeBox171.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on the attack star rating, with bounds taken from boxes 174 and 175.
        /// </summary>
        private bool MatchesAttackRange(FMRTE_Framework.GameObjects.Staff a)
        {
            bool
                b;
            b = (a.Stars_Attack >= AttributeBox174.Value && (!(a.Stars_Attack > AttributeBox175.Value)));
            return b;
        }
    
        /// <summary>
        /// Shows a modal OK message box with the Hand icon and blocks until the user closes it.
        /// Both the text and the caption come from ResourceStrings.dod. The argument is never read,
        /// and the return value is always null.
        /// </summary>
        private static object ShowHandMessage(object a)
        {
            System.Windows.MessageBox.Show(ResourceStrings.dod(251874500), ResourceStrings.dod(251872125), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            object
                b;
            b = null;
            return b;
        }
    
        /// <summary>
        /// Find predicate for the staff agreement check: true when the entry's Agreement has ID 1.
        /// The player check and the nation check each use their own identical predicate, so a
        /// change to the ID has to be made in all three.
        /// </summary>
        private static bool IsAgreementOne(FMRTE_Framework.GameObjects.AgreementInfo a)
        {
            bool
                b;
            b = a.Agreement.ID == 1;
            return b;
        }
    
        /// <summary>
        /// Inclusive age range between boxes 1 and 2. With bounds 18 and 21, players aged 18 and 21
        /// pass and a player aged 22 fails.
        /// </summary>
        private bool MatchesPlayerAgeRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.Age >= AttributeBox1.Value && (!(a.Age > AttributeBox2.Value)));
            return b;
        }
    
        /// <summary>
        /// Player counterpart of the staff agreement check. It reads the player's single Nation,
        /// not the NationalitiesList, and returns false when Agreements is null.
        /// </summary>
        private static bool HasNationAgreementPlayer(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.Nation.Agreements != null && a.Nation.Agreements.Find(IsAgreementOneEntry) != null);
            return b;
        }
    
        /// <summary>
        /// Returns the player's IsRegen flag unchanged.
        /// </summary>
        private static bool IsRegenPlayer(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.IsRegen;
            return b;
        }
    
        /// <summary>
        /// Inclusive range on home reputation, bounded by boxes 7 and 8. Current reputation below
        /// uses boxes 9 and 10, so the two reputations can be bounded independently.
        /// </summary>
        private bool MatchesHomeReputationRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.HomeReputation >= AttributeBox7.Value && (!(a.HomeReputation > AttributeBox8.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on current reputation, between boxes 9 and 10.
        /// </summary>
        private bool MatchesCurrentReputationRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.CurrentReputation >= AttributeBox9.Value && (!(a.CurrentReputation > AttributeBox10.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on a player's CA, between boxes 13 and 14.
        /// </summary>
        private bool MatchesPlayerCaRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.CA >= AttributeBox13.Value && (!(a.CA > AttributeBox14.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on a player's PA, between boxes 15 and 16.
        /// </summary>
        private bool MatchesPlayerPaRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.PA >= AttributeBox15.Value && (!(a.PA > AttributeBox16.Value)));
            return b;
        }
    
        /// <summary>
        /// Exact match: only players whose AttackingMidLeft value equals PlayerPositions.posAML
        /// pass, and any higher or lower value fails. The threshold checks further down use &gt;=
        /// and also accept higher values.
        /// </summary>
        private bool PlaysAttackingMidLeft(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.AttackingMidLeft == PlayerPositions.posAML;
            return b;
        }
    
        /// <summary>
        /// Exact match on AttackingMidRight against posAMR, following the same rule as the
        /// left-side check.
        /// </summary>
        private bool PlaysAttackingMidRight(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.AttackingMidRight == PlayerPositions.posAMR;
            return b;
        }
    
        /// <summary>
        /// Threshold check: passes any MidfielderCentral value at or above posMC. If posMC were 15,
        /// a rating of 18 would pass here but fail PlaysCentralMidfielder, which needs exactly 15.
        /// </summary>
        private bool MatchesCentralMidfielderRating(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.MidfielderCentral >= PlayerPositions.posMC;
            return b;
        }
    
        /// <summary>
        /// Exact-match version of the central midfield check, which passes only when the value
        /// equals posMC.
        /// </summary>
        private bool PlaysCentralMidfielder(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.MidfielderCentral == PlayerPositions.posMC;
            return b;
        }
    
        /// <summary>
        /// Threshold check: passes any MidfielderRight value at or above posMR.
        /// </summary>
        private bool MatchesRightMidfielderRating(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.MidfielderRight >= PlayerPositions.posMR;
            return b;
        }
    
        /// <summary>
        /// Threshold check: compares the DefensiveMidfielder value with posDMC and passes at that
        /// value or above.
        /// </summary>
        private bool MatchesDefensiveMidfielderRating(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.DefensiveMidfielder >= PlayerPositions.posDMC;
            return b;
        }
    
        /// <summary>
        /// Exact match: DefenderCentral must equal posDC.
        /// </summary>
        private bool PlaysCentralDefender(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.DefenderCentral == PlayerPositions.posDC;
            return b;
        }
    
        /// <summary>
        /// Exact match: DefenderLeft must equal posDL.
        /// </summary>
        private bool PlaysLeftDefender(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.DefenderLeft == PlayerPositions.posDL;
            return b;
        }
    
        /// <summary>
        /// Threshold check: passes any DefenderRight value at or above posDR.
        /// </summary>
        private bool MatchesRightDefenderRating(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.DefenderRight >= PlayerPositions.posDR;
            return b;
        }
    
        /// <summary>
        /// Threshold check: passes any Sweeper value at or above posSW.
        /// </summary>
        private bool MatchesSweeperRating(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = a.Positions.Sweeper >= PlayerPositions.posSW;
            return b;
        }
    
        /// <summary>
        /// Keeps players whose TeamAddress equals savedLevelIndex, as long as HasContract is true
        /// and Contract is not null. Unlike the staff version it needs no Team object, because the
        /// address is read straight from the player.
        /// </summary>
        private bool HasContractWithClub(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.HasContract && a.Contract != null && a.TeamAddress == savedLevelIndex);
            return b;
        }
    
        /// <summary>
        /// Player form of the 366-day expiry window: the contract must end 1 to 366 whole days
        /// after acp(). Contract is read only after HasContract is true.
        /// </summary>
        private static bool PlayerContractExpiresWithin366Days(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = (a.HasContract && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days > 0 && a.Contract.ContractExpiryDate.Subtract(AppServices.acp()).Days <= 366);
            return b;
        }
    
        /// <summary>
        /// Passes the player's overall rating, the bounds in boxes 19 and 20, and a true flag to
        /// IsRatingInRange, and returns its answer as it is. PositionFilter reads the same two
        /// boxes, so one pair of bounds serves both the overall rating search and the per-position
        /// rating search.
        /// </summary>
        private bool MatchesPlayerRatingRange(FMRTE_Framework.GameObjects.Player a)
        {
            bool
                b;
            b = IsRatingInRange(a.PlayerRating, AttributeBox19.Value, AttributeBox20.Value, true);
            return b;
        }
    
        /// <summary>
        /// Find predicate for the player agreement check: true for an entry whose Agreement has ID
        /// 1.
        /// </summary>
        private static bool IsAgreementOneEntry(FMRTE_Framework.GameObjects.AgreementInfo a)
        {
            bool
                b;
            b = a.Agreement.ID == 1;
            return b;
        }
    
        /// <summary>
        /// Nation-level check that takes the Nation itself. It is true when the nation's Agreements
        /// list is present and holds an entry with ID 1, and false when the list is null or has no
        /// such entry.
        /// </summary>
        private static bool NationHasAgreement(FMRTE_Framework.GameObjects.Nation a)
        {
            bool
                b;
            b = (a.Agreements != null && a.Agreements.Find(IsAgreementOneMatch) != null);
            return b;
        }
    
        /// <summary>
        /// Find predicate used by NationHasAgreement, with the same ID test as the other two.
        /// </summary>
        private static bool IsAgreementOneMatch(FMRTE_Framework.GameObjects.AgreementInfo a)
        {
            bool
                b;
            b = a.Agreement.ID == 1;
            return b;
        }
    
        /// <summary>
        /// Keeps the league whose MemoryAddress equals firstLeagueId, so leagues are matched by
        /// address rather than by name or ID.
        /// </summary>
        private bool IsLeagueMatch(FMRTE_Framework.GameObjects.League a)
        {
            bool
                b;
            b = a.MemoryAddress == firstLeagueId;
            return b;
        }
    
        /// <summary>
        /// Keeps clubs whose first team, Teams[0], plays in the league at address
        /// savedPositionIndex. NumberOfTeams &gt; 0 is checked before indexing and Teams[0] is
        /// checked for null before Competitions is read, so a club with no teams fails instead of
        /// throwing. The competitions of any other team are never examined.
        /// </summary>
        private bool ClubHasFirstTeamCompetition(FMRTE_Framework.GameObjects.Club a)
        {
            bool
                b;
            b = (a.NumberOfTeams > 0 && a.Teams[0] != null && a.Teams[0].Competitions.Exists((FMRTE_Framework.GameObjects.League c) =>
            {
                bool
                    d;
                // The lambda reads savedPositionIndex each time it runs, so a new value takes
                // effect on the next club without the predicate being rebuilt.
                d = c.MemoryAddress == savedPositionIndex;
                return d;
            }));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on a club's MinimumAttendance figure, between boxes 306 and 307.
        /// </summary>
        private bool MatchesMinimumAttendanceRange(FMRTE_Framework.GameObjects.Club a)
        {
            bool
                b;
            b = (a.MinimumAttendance >= AttributeBox306.Value && (!(a.MinimumAttendance > AttributeBox307.Value)));
            return b;
        }
    
        /// <summary>
        /// Inclusive range on a club's MaximumAttendance figure, between boxes 308 and 309. A club
        /// with MaximumAttendance 30000 passes bounds of 25000 to 40000 and fails bounds of 10000
        /// to 29999.
        /// </summary>
        private bool MatchesMaximumAttendanceRange(FMRTE_Framework.GameObjects.Club a)
        {
            bool
                b;
            b = (a.MaximumAttendance >= AttributeBox308.Value && (!(a.MaximumAttendance > AttributeBox309.Value)));
            return b;
        }
    
        /// <summary>
        /// Upper-bound-only capacity check against box 311, the same box that caps
        /// MatchesStadiumCapacityRange; the lower box 310 plays no part here. A capacity equal to
        /// the bound passes.
        /// </summary>
        private bool StadiumCapacityAtMost(FMRTE_Framework.GameObjects.Stadium a)
        {
            bool
                b;
            b = a.Capacity <= AttributeBox311.Value;
            return b;
        }
    
        /// <summary>
        /// Full inclusive capacity range between boxes 310 and 311. With bounds 15000 and 20000, a
        /// stadium holding 20000 passes and one holding 20001 fails.
        /// </summary>
        private bool MatchesStadiumCapacityRange(FMRTE_Framework.GameObjects.Stadium a)
        {
            bool
                b;
            b = (a.Capacity >= AttributeBox310.Value && (!(a.Capacity > AttributeBox311.Value)));
            return b;
        }
    
        /// <summary>
        /// Keeps clubs whose Finances.SugarDaddy byte equals the value selected in ComboBox14. A
        /// club with null Finances gives false before the cast is reached. The cast is an unboxing,
        /// so SelectedValue must hold a boxed byte: a null or a boxed int throws instead of
        /// returning false.
        /// </summary>
        private bool MatchesSugarDaddyFinance(FMRTE_Framework.GameObjects.Club a)
        {
            bool
                b;
            b = (a.Finances != null && a.Finances.SugarDaddy == (byte) ComboBox14.SelectedValue);
            return b;
        }

        /// <summary>
        /// Holds one chosen Nation for the player predicates below. Nation must be set before any
        /// of them runs, because each one reads Nation.ID.
        /// </summary>
        private sealed class NationalityFilter
        {
            public SearchFilterWindow.FilterState Owner;
            
            public FMRTE_Framework.GameObjects.Nation Nation;
            
            /// <summary>
            /// True when any entry in the player's NationalitiesList matches the chosen nation, so
            /// second nationalities count. Exists stops at the first match, and an empty list gives
            /// false.
            /// </summary>
            public bool HasNationality(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = a.NationalitiesList.Exists(IsNation);
                return b;
            }
            
            /// <summary>
            /// Tests only the player's primary Nation, and a player with a null Nation fails.
            /// </summary>
            public bool HasNation(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = (a.Nation != null && a.Nation.ID == Nation.ID);
                return b;
            }
            
            /// <summary>
            /// Null entries in the list are skipped rather than dereferenced. Nations are compared
            /// by ID, so two different Nation objects with the same ID match.
            /// </summary>
            public bool IsNation(FMRTE_Framework.GameObjects.Nation a)
            {
                bool
                    b;
                b = (a != null && a.ID == Nation.ID);
                return b;
            }
        }
        
        /// <summary>
        /// Staff counterpart that holds one chosen Nation. It keeps staff whose own Nation has the
        /// same ID, and a staff member with no nation fails.
        /// </summary>
        private sealed class NationStaffFilter
        {
            public SearchFilterWindow.WageFilter Owner;
            
            public FMRTE_Framework.GameObjects.Nation Nation;
            
            public bool IsStaffOfNation(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = (a.Nation != null && a.Nation.ID == Nation.ID);
                return b;
            }
        }
        
        /// <summary>
        /// Holds one job entry made of a JobType key and its text. Only the key takes part in the
        /// comparison.
        /// </summary>
        private sealed class JobFilter
        {
            public SearchFilterWindow.WageFilter Owner;
            
            public System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.JobType, string> JobEntry;
            
            /// <summary>
            /// A staff member passes if either Job or the contract's JobType equals the chosen key,
            /// so someone listed under another job but contracted for this one is still found. The
            /// contract's JobType is read only when HasContract is true and Contract is not null.
            /// </summary>
            public bool MatchesJob(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = (a.Job == JobEntry.Key || (a.HasContract && a.Contract != null && a.Contract.JobType == JobEntry.Key));
                return b;
            }
        }
        
        /// <summary>
        /// Holds one position key and the window in Form, and both must be set before
        /// MatchesPositionRating runs.
        /// </summary>
        private sealed class PositionFilter
        {
            public SearchFilterWindow.FilterState Owner;
            
            public System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.EnumPlayerPositions, string> PositionEntry;
            
            public SearchFilterWindow Form;
            
            /// <summary>
            /// Wraps the player in a new PlayerStatic on every call and asks
            /// Scout.getPositionalPositionRating for the rating at the chosen position. It then
            /// passes that rating, the bounds in boxes 19 and 20, and a true flag to the window's
            /// IsPositionalRatingInRange.
            /// </summary>
            public bool MatchesPositionRating(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsPositionalRatingInRange(FMRTE_Framework.Scouting.Scout.getPositionalPositionRating(new FMRTE_Framework.GameObjects.PlayerStatic(a), PositionEntry.Key), Form.AttributeBox19.Value, Form.AttributeBox20.Value, true);
                return b;
            }
        }
        
        /// <summary>
        /// Weekly wage bounds with both ends included. MinWage 1000 and MaxWage 5000 keep wages of
        /// 1000 and 5000 but not 5001.
        /// </summary>
        private sealed class WageFilter
        {
            public int? MinWage;
            
            public int? MaxWage;
            
            public bool MatchesWageRange(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                // Staff without a contract fail before MinWage.Value is read. For contracted staff
                // both bounds must hold values, because reading Value on an empty Nullable throws
                // InvalidOperationException.
                b = (a.HasContract && a.Contract.WagePerWeek >= MinWage.Value && (!(a.Contract.WagePerWeek > MaxWage.Value)));
                return b;
            }
        }
        
        /// <summary>
        /// Holds one pair of bounds and the window in Form. Each method passes one player attribute
        /// with MinValue and MaxValue to Form.IsOutOfRange and returns that result unchanged. All
        /// three fields must be assigned before any method runs, and the same bounds apply to
        /// whichever method is chosen.
        /// </summary>
        private sealed class PlayerFilter
        {
            /// <summary>
            /// The calls below pass MinValue first and MaxValue second, the reverse of the order in
            /// which these fields are declared.
            /// </summary>
            public int MaxValue;
            
            public int MinValue;
            
            public SearchFilterWindow Form;
            
            /// <summary>
            /// Technical group, from corners to technique, reads values from TechnicalAttributes.
            /// </summary>
            public bool MatchesCorners(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Corners, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesCrossing(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Crossing, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesDribbling(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Dribbling, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesFinishing(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Finishing, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesFirstTouch(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.FirstTouch, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesFreekicks(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Freekicks, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesHeading(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Heading, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesLongShots(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.LongShots, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesLongthrows(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Longthrows, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesMarking(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Marking, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesPassing(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Passing, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesPenaltyTaking(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.PenaltyTaking, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTackling(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Tackling, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTechnique(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TechnicalAttributes.Technique, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Goalkeeping group reads values from GoalKeeperAttributes and uses the same bounds as
            /// the outfield methods.
            /// </summary>
            public bool MatchesAerialAbility(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.AerialAbility, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesCommandOfArea(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.CommandOfArea, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesGoalkeeperCommunication(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Communication, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesEccentricity(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Eccentricity, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesHandling(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Handling, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesKicking(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Kicking, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesOneOnOnes(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.OneOnOnes, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesReflexes(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Reflexes, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRushingOut(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.RushingOut, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTendencyToPunch(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.TendencyToPunch, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesThrowing(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.GoalKeeperAttributes.Throwing, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Mental group, from aggression to workrate, reads values from MentalAttributes.
            /// </summary>
            public bool MatchesAggression(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Aggression, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesAnticipation(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Anticipation, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesBravery(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Bravery, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesComposure(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Composure, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesConcentration(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Concentration, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesCreativity(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Creativity, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesDecisions(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Decisions, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesDetermination(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Determination, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesFlair(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Flair, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesInfluence(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Influence, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesOffTheBall(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.OffTheBall, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesPositioning(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Positioning, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTeamwork(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Teamwork, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesWorkrate(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.MentalAttributes.Workrate, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Personality group reads values from PersonalityAttributes.
            /// </summary>
            public bool MatchesAdaptability(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Adaptability, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesAmbition(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Ambition, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesControversy(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Controversy, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesLoyalty(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Loyalty, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesPressure(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Pressure, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesProfessional(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Professional, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesSportsmanship(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Sportsmanship, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTemperament(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PersonalityAttributes.Temperament, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Physical group reads values from PhysicalAttributes, including the separate LeftFoot
            /// and RightFoot values.
            /// </summary>
            public bool MatchesAcceleration(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Acceleration, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesAgility(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Agility, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesBalance(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Balance, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesJumping(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Jumping, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesLeftFoot(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.LeftFoot, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRightFoot(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.RightFoot, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesNaturalFitness(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.NaturalFitness, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesPace(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Pace, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesStamina(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Stamina, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesStrength(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.PhysicalAttributes.Strength, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Hidden group reads values from HiddenAttributes.
            /// </summary>
            public bool MatchesConsistency(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.HiddenAttributes.Consistency, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesDirtiness(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.HiddenAttributes.Dirtiness, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesImportantMatches(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.HiddenAttributes.ImportantMatches, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Reads the field spelled InjuryProness.
            /// </summary>
            public bool MatchesInjuryProneness(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.HiddenAttributes.InjuryProness, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesVersatility(FMRTE_Framework.GameObjects.Player a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.HiddenAttributes.Versatility, MinValue, MaxValue);
                return b;
            }
        }
        
        /// <summary>
        /// Staff counterpart of PlayerFilter: one MinValue and MaxValue pair plus Form. Each method
        /// passes one staff attribute to Form.IsOutOfRange in min-then-max order and returns the
        /// result unchanged.
        /// </summary>
        private sealed class StaffAttributeFilter
        {
            public int MaxValue;
            
            public int MinValue;
            
            public SearchFilterWindow Form;
            
            /// <summary>
            /// Chairman group reads values from ChairmanAttributes.
            /// </summary>
            public bool MatchesChairmanBusiness(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.ChairmanAttributes.Business, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesChairmanInterference(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.ChairmanAttributes.Interference, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesChairmanPatience(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.ChairmanAttributes.Patience, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesChairmanResources(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.ChairmanAttributes.Resources, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Role group reads values from RolesAttributes.
            /// </summary>
            public bool MatchesRoleAssistantManager(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.AssistantManager, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRoleCoach(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.Coach, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRoleFitnessCoach(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.FitnessCoach, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRoleGoalkeepingCoach(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.GoalkeepingCoach, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRoleManager(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.Manager, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRolePhysio(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.Physio, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesRoleScout(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.RolesAttributes.Scout, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Non-tactical group reads values from NonTacticalAttributes.
            /// </summary>
            public bool MatchesBuyingPlayers(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.NonTacticalAttributes.BuyingPlayers, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesHardnessOfTraining(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.NonTacticalAttributes.HardnessOfTraining, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesMindGames(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.NonTacticalAttributes.MindGames, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesSquadRotation(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.NonTacticalAttributes.SquadRotation, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Tactical group reads values from TacticalAttributes.
            /// </summary>
            public bool MatchesTacticalAttacking(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Attacking, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalDepth(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Depth, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalDirectness(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Directness, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalFlamboyancy(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Flamboyancy, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalFlexibility(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Flexibility, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalFreeRoles(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.FreeRoles, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalMarking(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Marking, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalOffSide(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.OffSide, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalPressing(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Pressing, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalSittingBack(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.SittingBack, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalTempo(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Tempo, MinValue, MaxValue);
                return b;
            }
            
            /// <summary>
            /// Reads UseOfPlaymaker. The substitutions method below reads UseOfSubstitutions in the
            /// same way.
            /// </summary>
            public bool MatchesTacticalPlaymaker(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.UseOfPlaymaker, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalSubstitutions(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.UseOfSubstitutions, MinValue, MaxValue);
                return b;
            }
            
            public bool MatchesTacticalWidth(FMRTE_Framework.GameObjects.Staff a)
            {
                bool
                    b;
                b = Form.IsOutOfRange(a.TacticalAttributes.Width, MinValue, MaxValue);
                return b;
            }
        }
    }
}
