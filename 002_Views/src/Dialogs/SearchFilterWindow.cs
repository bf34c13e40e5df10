/*
 * Nested predicate classes for the search window, each holding the settings of one filter row in
 * public fields. Every class exposes methods that take one Staff, Player or Club and return a
 * bool, so a caller fills the fields first and then passes a method on as a delegate. No method
 * checks its own fields, so bounds, entries, nations and check boxes must be set before the first
 * call. Range checks are inclusive at both ends. Staff attribute checks and positional rating
 * checks hand the comparison back to the owning window. Contract clause checks scan the player's
 * clause list and stop at the first clause that fits.
 */
namespace Dialogs {
    using FMRTE_Framework;
    using Newtonsoft.Json;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Markup;
    
    internal sealed partial class SearchFilterWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Holds one min/max pair and a back reference to the window. Every method reads a single
        /// staff attribute and returns, unchanged, whatever Form.IsOutOfRange reports for that
        /// value and this pair. Form must be set before any call, and the same pair is shared by
        /// all attributes, so one instance serves one attribute row at a time.
        /// </summary>
        private sealed class StaffAttributeFilter {
            
            /// <summary>
            /// Upper bound passed straight to IsOutOfRange. It is never clamped or compared with
            /// MinValue here.
            /// </summary>
            public int MaxValue;
            
            /// <summary>
            /// Lower bound passed straight to IsOutOfRange, with no clamping or ordering check
            /// against MaxValue.
            /// </summary>
            public int MinValue;
            
            /// <summary>
            /// Window that owns the comparison logic. It is dereferenced on every call, so it must
            /// not be null.
            /// </summary>
            public SearchFilterWindow Form;
            
            /// <summary>
            /// Mental attribute group: these methods read from StaffMentalAttributes.
            /// </summary>
            public bool MatchesDetermination(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                // Arguments go in the order value, min, max. What the returned flag means is
                // decided by IsOutOfRange in the window, and every sibling method passes its value
                // in the same order.
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.Determination, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesJudgingPlayerAbility(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.JudgingPlayerAbility, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesJudgingPlayerPotential(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.JudgingPlayerPotential, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesLevelOfDiscipline(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.LevelOfDiscipline, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesMotivating(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.Motivating, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesPhysiotherapy(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.Physiotherapy, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesTacticalKnowledge(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffMentalAttributes.TacticalKnowledge, b.MinValue, b.MaxValue);
                return c;
            }
            
            /// <summary>
            /// Coaching group: from here the value comes from CoachingAttributes instead of
            /// StaffMentalAttributes, with the same bounds and the same comparison.
            /// </summary>
            public bool MatchesCoachingAttacking(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Attacking, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingDefending(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Defending, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingFitness(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Fitness, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingGoalkeepers(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Goalkeepers, b.MinValue, b.MaxValue);
                return c;
            }
            
            /// <summary>
            /// Man management is read from the coaching block, not from the mental block.
            /// </summary>
            public bool MatchesCoachingManManagement(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.ManManagement, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingMental(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Mental, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingPlayer(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Player, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingTactical(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Tactical, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingTechnical(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.Technical, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesCoachingWorkingWithYoungsters(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.CoachingAttributes.WorkingWithYoungsters, b.MinValue, b.MaxValue);
                return c;
            }
            
            /// <summary>
            /// Personality group: these methods read from StaffPersonality, again through the same
            /// IsOutOfRange call.
            /// </summary>
            public bool MatchesAdaptability(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Adaptability, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesAmbition(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Ambition, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesControversy(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Controversy, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesLoyalty(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Loyalty, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesPressure(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Pressure, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesProfessional(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Professional, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesSportsmanship(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                c = this.Form.IsOutOfRange(a.StaffPersonality.Sportsmanship, b.MinValue, b.MaxValue);
                return c;
            }
            
            public bool MatchesTemperament(FMRTE_Framework.GameObjects.Staff a) {
                SearchFilterWindow.StaffAttributeFilter b;
                b = this;
                bool c;
                // Last personality check. It follows the same value, min, max order as every
                // method above.
                c = this.Form.IsOutOfRange(a.StaffPersonality.Temperament, b.MinValue, b.MaxValue);
                return c;
            }
        }
        
        /// <summary>
        /// Matches clubs on their ClubStatus. Only the enum half of the selected entry matters; the
        /// string half of the pair is never read here.
        /// </summary>
        private sealed class ClubStatusFilter {
            
            public SearchFilterWindow.ClubBudgetFilter Budget;
            
            public System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.ClubStatus, string> StatusEntry;
            
            public bool MatchesStatus(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubStatusFilter b;
                b = this;
                bool c;
                // Plain enum equality on the key. Two entries with the same key and different
                // labels would select exactly the same clubs.
                c = (a.Status == b.StatusEntry.Key);
                return c;
            }
        }
        
        /// <summary>
        /// Matches players by their computed rating at one chosen position, measured against bounds
        /// held on the owner window.
        /// </summary>
        private sealed class PlayerPositionFilter {
            
            public SearchFilterWindow.FilterState ValueFilter;
            
            public System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.EnumPlayerPositions, string> PositionEntry;
            
            public SearchFilterWindow Owner;
            
            /// <summary>
            /// A new PlayerStatic wrapper is built for each player, and
            /// Scout.getPositionalPositionRating turns it into a rating for PositionEntry.Key. That
            /// rating, the current values of AttributeBox21 and AttributeBox22, and a false flag go
            /// to IsPositionalRatingInRange, which decides the result.
            /// </summary>
            public bool MatchesPositionRating(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.PlayerPositionFilter d;
                bool e;
                d = this;
                // The bounds are read from the owner's boxes at call time, not captured when the
                // filter is built. Editing those boxes between two calls therefore changes which
                // players match.
                e = d.Owner.IsPositionalRatingInRange(
                    FMRTE_Framework.Scouting.Scout.getPositionalPositionRating(new FMRTE_Framework.GameObjects.PlayerStatic(a), d.PositionEntry.Key), 
                    d.Owner.AttributeBox21.Value, 
                    d.Owner.AttributeBox22.Value, 
                    false);
                return e;
            }
        }
        
        /// <summary>
        /// Matches players that Player.WasTrainedAtNation reports for the captured nation.
        /// </summary>
        private sealed class NationTrainingFilter {
            
            public SearchFilterWindow.FilterState ValueFilter;
            
            public FMRTE_Framework.GameObjects.Nation Nation;
            
            public bool MatchesTrainingNation(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.NationTrainingFilter b;
                b = this;
                bool c;
                // The Nation field is passed through as stored, so it must be set before the
                // filter runs.
                c = a.WasTrainedAtNation(b.Nation);
                return c;
            }
        }
        
        /// <summary>
        /// Matches players on one preferred move, chosen by the check box's Tag and its checked
        /// state.
        /// </summary>
        private sealed class CheckBoxFilter {
            
            public SearchFilterWindow.FilterState ValueFilter;
            
            public System.Windows.Controls.CheckBox PreferredMoveBox;
            
            /// <summary>
            /// The Tag must hold a boxed int. The cast unboxes it, so any other Tag type throws
            /// InvalidCastException.
            /// </summary>
            public bool MatchesPreferredMove(FMRTE_Framework.GameObjects.Player a) {
                System.Nullable<bool> b;
                SearchFilterWindow.CheckBoxFilter c;
                bool d;
                c = this;
                d = a.HasPreferedMove(((int)(c.PreferredMoveBox.Tag)));
                // IsChecked is a nullable bool. Reading .Value throws InvalidOperationException
                // when the box is in its indeterminate (null) state.
                b = c.PreferredMoveBox.IsChecked;
                // A player matches when having the move equals the box state. A checked box keeps
                // players who have the move, and an unchecked box keeps players who lack it. For
                // example, a player with the move and a cleared box gives true == false, which is
                // false.
                d = (d == b.Value);
                return d;
            }
        }
        
        /// <summary>
        /// Inclusive range checks over a club's finance figures. A club whose Finances is null
        /// never matches. Both MinBudget and MaxBudget must hold values, because .Value on an empty
        /// nullable throws.
        /// </summary>
        private sealed class ClubBudgetFilter {
            
            public System.Nullable<int> MinBudget;
            
            public System.Nullable<int> MaxBudget;
            
            public bool MatchesBalance(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubBudgetFilter b;
                bool c;
                b = this;
                // The && short-circuits, so Balance is read only after Finances passes the null
                // test, which is made through the BaseObject type. Example: with bounds 0 and
                // 5,000,000, a balance of -200,000 fails and a balance of exactly 5,000,000
                // passes.
                c = ((((FMRTE_Framework.GameObjects.BaseObject)(a.Finances)) != null) 
                            && ((a.Finances.Balance >= b.MinBudget.Value) 
                            && (a.Finances.Balance <= b.MaxBudget.Value)));
                return c;
            }
            
            public bool MatchesSeasonTransferBudget(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubBudgetFilter b;
                bool c;
                b = this;
                // Same pattern as the balance check, applied to the season transfer budget.
                c = ((((FMRTE_Framework.GameObjects.BaseObject)(a.Finances)) != null) 
                            && ((a.Finances.SeasonTransferBudget >= b.MinBudget.Value) 
                            && (a.Finances.SeasonTransferBudget <= b.MaxBudget.Value)));
                return c;
            }
            
            public bool MatchesRemainingTransferBudget(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubBudgetFilter b;
                bool c;
                b = this;
                // Same null guard and inclusive bounds, applied to the transfer budget still
                // remaining.
                c = ((((FMRTE_Framework.GameObjects.BaseObject)(a.Finances)) != null) 
                            && ((a.Finances.RemainingTransferBudget >= b.MinBudget.Value) 
                            && (a.Finances.RemainingTransferBudget <= b.MaxBudget.Value)));
                return c;
            }
            
            public bool MatchesWageBudget(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubBudgetFilter b;
                bool c;
                b = this;
                // Same null guard and inclusive bounds, applied to the wage budget.
                c = ((((FMRTE_Framework.GameObjects.BaseObject)(a.Finances)) != null) 
                            && ((a.Finances.WageBudget >= b.MinBudget.Value) 
                            && (a.Finances.WageBudget <= b.MaxBudget.Value)));
                return c;
            }
        }
        
        /// <summary>
        /// State shared by the player value, wage and contract clause checks. MinRange and MaxRange
        /// feed the range checks, while PercentageValue feeds the exact-match percentage clause
        /// checks.
        /// </summary>
        private sealed class FilterState {
            
            /// <summary>
            /// Lower bound for every range method in this class. It must have a value before any of
            /// them runs.
            /// </summary>
            public System.Nullable<int> MinRange;
            
            /// <summary>
            /// Upper bound, inclusive. It must have a value before any range method runs.
            /// </summary>
            public System.Nullable<int> MaxRange;
            
            /// <summary>
            /// Exact value compared by the promotion, relegation and yearly percentage clause
            /// checks. It is not a range.
            /// </summary>
            public int PercentageValue;
            
            public bool MatchesValue(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                bool c;
                b = this;
                // Inclusive on both ends. Example: MinRange 1,000,000 and MaxRange 2,000,000 keep
                // a player valued at exactly 2,000,000.
                c = ((a.Value >= b.MinRange.Value) 
                            && (a.Value <= b.MaxRange.Value));
                return c;
            }
            
            public bool MatchesAskValue(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                bool c;
                b = this;
                // Same inclusive test, applied to the asking value instead of the value.
                c = ((a.AskValue >= b.MinRange.Value) 
                            && (a.AskValue <= b.MaxRange.Value));
                return c;
            }
            
            public bool MatchesWagePerWeek(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                bool c;
                b = this;
                // HasContract is tested first so Contract is never read for a player without one.
                // Such players never match.
                c = (a.HasContract 
                            && ((a.Contract.WagePerWeek >= b.MinRange.Value) 
                            && (a.Contract.WagePerWeek <= b.MaxRange.Value)));
                return c;
            }
            
            /// <summary>
            /// Returns false when the contract or its clause list is null. Otherwise List.Exists
            /// stops at the first clause of type FurtherWageRisePercentage whose value lies inside
            /// the bounds, and clauses of other types are skipped.
            /// </summary>
            public bool HasClauseInRange(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                // Example: clauses [RelegationRelease 10, FurtherWageRisePercentage 15] with range
                // 10..20 gives true. The first clause has the wrong type and the second one fits.
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    // The lambda captures this filter, so the bounds are read
                                    // again for each clause it tests.
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.FurtherWageRisePercentage) 
                                                && ((e.Value >= f.MinRange.Value) 
                                                && (e.Value <= f.MaxRange.Value)));
                                    return g;
                                })));
                return d;
            }
            
            /// <summary>
            /// Same scan, looking for a NonPromotionRelease clause whose value lies inside the
            /// inclusive range.
            /// </summary>
            public bool HasNonPromotionReleaseClause(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.NonPromotionRelease) 
                                                && ((e.Value >= f.MinRange.Value) 
                                                && (e.Value <= f.MaxRange.Value)));
                                    return g;
                                })));
                return d;
            }
            
            /// <summary>
            /// Same scan, looking for a RelegationRelease clause whose value lies inside the
            /// inclusive range.
            /// </summary>
            public bool HasRelegationReleaseClause(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.RelegationRelease) 
                                                && ((e.Value >= f.MinRange.Value) 
                                                && (e.Value <= f.MaxRange.Value)));
                                    return g;
                                })));
                return d;
            }
            
            /// <summary>
            /// Unlike the range methods above, this one needs exact equality with PercentageValue.
            /// With PercentageValue 10, a clause of 10 matches and a clause of 11 does not.
            /// </summary>
            public bool HasPromotionWageRiseClause(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.PromotionWageRisePercentage) 
                                                && (e.Value == f.PercentageValue));
                                    return g;
                                })));
                return d;
            }
            
            /// <summary>
            /// Exact-match scan for a RelegationWageDropPercentage clause equal to PercentageValue.
            /// </summary>
            public bool HasRelegationWageDropClause(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.RelegationWageDropPercentage) 
                                                && (e.Value == f.PercentageValue));
                                    return g;
                                })));
                return d;
            }
            
            /// <summary>
            /// Exact-match scan for a YearlyWageRisePercentage clause equal to PercentageValue. A
            /// null contract or a null clause list gives false.
            /// </summary>
            public bool HasYearlyWageRiseClause(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.FilterState b;
                FMRTE_Framework.GameObjects.Contract c;
                bool d;
                b = this;
                c = a.Contract;
                d = (((((FMRTE_Framework.GameObjects.BaseObject)(c)) != null) 
                            && (c.Clausules != null)) 
                            && c.Clausules.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Clausule>(
                                (FMRTE_Framework.GameObjects.Clausule e) => 
                                {
                                    SearchFilterWindow.FilterState f;
                                    bool g;
                                    f = b;
                                    g = ((e.Type == FMRTE_Framework.GameObjects.ClausuleType.YearlyWageRisePercentage) 
                                                && (e.Value == f.PercentageValue));
                                    return g;
                                })));
                return d;
            }
        }
        
        /// <summary>
        /// Matches clubs that have a team and whose first team's home stadium appears in the
        /// Stadiums list.
        /// </summary>
        private sealed class ClubStadiumFilter {
            
            public SearchFilterWindow.ClubBudgetFilter Budget;
            
            /// <summary>
            /// Candidate stadiums searched for each club. It must be non-null, because Exists is
            /// called on it whenever a club passes the team count test.
            /// </summary>
            public System.Collections.Generic.List<FMRTE_Framework.GameObjects.Stadium> Stadiums;
            
            public bool MatchesSharedStadium(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubStadiumFilter.StadiumMatchContext b;
                // A new context is built for each call to carry the current club into the Exists
                // predicate.
                b = new SearchFilterWindow.ClubStadiumFilter.StadiumMatchContext();
                b.Outer = this;
                b.Budget = this.Budget;
                b.Club = a;
                bool c;
                // The && short-circuits, so clubs with no team never match and never have
                // Teams[0] read. Example: NumberOfTeams 1, first team's stadium at address X, list
                // containing a stadium at X gives true.
                c = ((0 < b.Club.NumberOfTeams) 
                            && this.Stadiums.Exists(new System.Predicate<FMRTE_Framework.GameObjects.Stadium>(
                                b.IsSameHomeStadium)));
                return c;
            }
            
            /// <summary>
            /// Carries one club into the stadium comparison used by List.Exists.
            /// </summary>
            internal sealed class StadiumMatchContext {
                
                public SearchFilterWindow.ClubStadiumFilter Outer;
                
                public SearchFilterWindow.ClubBudgetFilter Budget;
                
                public FMRTE_Framework.GameObjects.Club Club;
                
                public bool IsSameHomeStadium(FMRTE_Framework.GameObjects.Stadium a) {
                    SearchFilterWindow.ClubStadiumFilter.StadiumMatchContext b;
                    b = this;
                    bool c;
                    // Stadiums are compared by MemoryAddress, so two distinct Stadium objects with
                    // the same address count as the same stadium. Only the first team's stadium is
                    // compared.
                    c = (a.MemoryAddress == b.Club.Teams[0].Stadium.MemoryAddress);
                    return c;
                }
            }
        }
        
        /// <summary>
        /// Matches players whose contract carries the TeamStatus of the selected entry.
        /// </summary>
        private sealed class TeamStatusFilter {
            
            public SearchFilterWindow.FilterState PlayerFilter;
            
            public System.Collections.Generic.KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string> StatusEntry;
            
            public bool MatchesTeamStatus(FMRTE_Framework.GameObjects.Player a) {
                SearchFilterWindow.TeamStatusFilter b;
                bool c;
                b = this;
                // Players without a contract are rejected before Contract is read. Only the enum
                // key of StatusEntry is compared.
                c = (a.HasContract 
                            && (a.Contract.TeamStatus == b.StatusEntry.Key));
                return c;
            }
        }
        
        /// <summary>
        /// Matches clubs by nation, comparing IDs rather than object identity.
        /// </summary>
        private sealed class ClubNationFilter {
            
            public SearchFilterWindow.ClubBudgetFilter Budget;
            
            public FMRTE_Framework.GameObjects.Nation Nation;
            
            public bool MatchesNation(FMRTE_Framework.GameObjects.Club a) {
                SearchFilterWindow.ClubNationFilter b;
                bool c;
                b = this;
                // A club whose Nation is null never matches. The captured Nation must be non-null,
                // because its ID is read for every club that has one.
                c = ((((FMRTE_Framework.GameObjects.BaseObject)(a.Nation)) != null) 
                            && (a.Nation.ID == b.Nation.ID));
                return c;
            }
        }
    }
}
