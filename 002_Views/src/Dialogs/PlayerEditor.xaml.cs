/*
 * Bulk edits for players and staff. Each nested class holds a step or value, an IncrementType and
 * the owning window, and each of its Apply methods rewrites one field of the single Player or
 * Staff it is given, so the same method can be run over every selected record. Changes go through
 * the window's IncrementSByte, IncrementByte and IncrementShort helpers. Value, asking price,
 * birth date and nation name are copied in as they are. The fields must be filled in before any
 * Apply or match method runs, because the methods read them at call time.
 */
#pragma warning disable 1591
namespace Dialogs {
    using System;
    using FMRTE_Framework.GameObjects;
    using FMRTE_GUI.CustomControls;
    
    
    internal sealed partial class AttributeEditWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {

        private sealed partial class AttributeUpdater {
            /// <summary>
            /// The personality and technical setters pass null as the last argument, while the age,
            /// caps, goals, reputation and ability setters pass explicit numbers. Amount is
            /// narrowed to sbyte without a check, so in the default unchecked context 200 becomes
            /// -56.
            /// </summary>
            public void ApplyProfessional(Staff staff) {
                staff.StaffPersonality.Professional = this.Owner.IncrementSByte(staff.StaffPersonality.Professional, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplySportsmanship(Staff staff) {
                staff.StaffPersonality.Sportsmanship = this.Owner.IncrementSByte(staff.StaffPersonality.Sportsmanship, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyTemperament(Staff staff) {
                staff.StaffPersonality.Temperament = this.Owner.IncrementSByte(staff.StaffPersonality.Temperament, ((sbyte)(this.Amount)), this.Increment, null);
            }
        }

        /// <summary>
        /// Year, Month and Day must form a real calendar date. For example, 2001, 2 and 30 make the
        /// DateTime constructor throw ArgumentOutOfRangeException, and no player gets changed.
        /// </summary>
        private sealed class BirthdayAdjuster {
            public PlayerAttributeUpdater Parent;
            public int Year;
            public int Day;
            public int Month;

            public void ApplyBirthDate(Player player) {
                player.Born = new System.DateTime(this.Year, this.Month, this.Day);
            }
        }

        private sealed class AgeFilter {
            public StaffAttributeUpdater Parent;
            public int Year;
            public int Day;
            public int Month;

            /// <summary>
            /// Works the same as BirthdayAdjuster.ApplyBirthDate but for Staff. The same
            /// ArgumentOutOfRangeException is thrown when the stored year, month and day are not a
            /// real date.
            /// </summary>
            public void ApplyBirthDate(Staff staff) {
                staff.Born = new System.DateTime(this.Year, this.Month, this.Day);
            }
        }

        private sealed class PlayerAttributeUpdater {
            /// <summary>
            /// Step used only by the age, caps and goals setters. The reputation and ability
            /// setters read their steps from the window's numeric controls instead.
            /// </summary>
            public int Delta;
            public IncrementType Increment;
            public string NationName;
            public int Value;
            public AttributeEditWindow Owner;

            public void ApplyAge(Player player) {
                // Both the current age and Delta are cast to sbyte before the call, and the result
                // is stored back into Age. The limit argument is 150.
                player.Age = this.Owner.IncrementSByte(((sbyte)(player.Age)), ((sbyte)(this.Delta)), this.Increment, 150);
            }

            /// <summary>
            /// string.Equals here is an ordinal, case-sensitive comparison, so "france" does not
            /// match "France". Two null names count as equal.
            /// </summary>
            public bool MatchesNation(Nation nation) {
                return string.Equals(nation.Name, this.NationName);
            }

            public void ApplyIntCaps(Player player) {
                // Delta is cast to byte without a check, so a Delta of -1 arrives as 255 rather
                // than as a decrease.
                player.IntCaps = this.Owner.IncrementByte(player.IntCaps, ((byte)(this.Delta)), this.Increment, 150);
            }

            public void ApplyIntGoals(Player player) {
                player.IntGoals = this.Owner.IncrementByte(player.IntGoals, ((byte)(this.Delta)), this.Increment, 150);
            }

            public void ApplyHomeReputation(Player player) {
                // The step comes from SkillsNumeric3 at the moment of the call, not from Delta.
                // Changing that control between records therefore changes the step. All three
                // reputations pass 10000 as the limit argument.
                player.HomeReputation = this.Owner.IncrementShort(player.HomeReputation, ((short)(this.Owner.SkillsNumeric3.Value)), this.Increment, 10000);
            }

            public void ApplyCurrentReputation(Player player) {
                player.CurrentReputation = this.Owner.IncrementShort(player.CurrentReputation, ((short)(this.Owner.SkillsNumeric1.Value)), this.Increment, 10000);
            }

            public void ApplyWorldReputation(Player player) {
                player.WorldReputation = this.Owner.IncrementShort(player.WorldReputation, ((short)(this.Owner.SkillsNumeric2.Value)), this.Increment, 10000);
            }

            public void ApplyCA(Player player) {
                // CA and PA both pass 200 as the limit argument. CA takes its step from
                // AttributesNumeric2 and PA takes it from AgilityInput.
                player.CA = this.Owner.IncrementShort(player.CA, ((short)(this.Owner.AttributesNumeric2.Value)), this.Increment, 200);
            }

            public void ApplyPA(Player player) {
                player.PA = this.Owner.IncrementShort(player.PA, ((short)(this.Owner.AgilityInput.Value)), this.Increment, 200);
            }

            public void ApplyValue(Player player) {
                // ApplyValue and ApplyAskValue both write the same Value field. Running both gives
                // a player the same value and asking price.
                player.Value = this.Value;
            }

            public void ApplyAskValue(Player player) {
                player.AskValue = this.Value;
            }
        }

        private sealed partial class AdjustmentState {
            /// <summary>
            /// Shared step for every technical setter below. Like Amount in AttributeUpdater, it is
            /// narrowed to sbyte without a check before each call.
            /// </summary>
            public int Amount;
            public IncrementType Increment;
            public AttributeEditWindow Owner;

            public void ApplyCorners(Player player) {
                // Each technical setter reads the player's current rating, changes it by Amount
                // according to Increment, and writes the result back to the same property.
                player.TechnicalAttributes.Corners = this.Owner.IncrementSByte(player.TechnicalAttributes.Corners, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyCrossing(Player player) {
                player.TechnicalAttributes.Crossing = this.Owner.IncrementSByte(player.TechnicalAttributes.Crossing, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyDribbling(Player player) {
                player.TechnicalAttributes.Dribbling = this.Owner.IncrementSByte(player.TechnicalAttributes.Dribbling, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyFinishing(Player player) {
                player.TechnicalAttributes.Finishing = this.Owner.IncrementSByte(player.TechnicalAttributes.Finishing, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyFirstTouch(Player player) {
                player.TechnicalAttributes.FirstTouch = this.Owner.IncrementSByte(player.TechnicalAttributes.FirstTouch, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyFreekicks(Player player) {
                player.TechnicalAttributes.Freekicks = this.Owner.IncrementSByte(player.TechnicalAttributes.Freekicks, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyHeading(Player player) {
                player.TechnicalAttributes.Heading = this.Owner.IncrementSByte(player.TechnicalAttributes.Heading, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyLongShots(Player player) {
                player.TechnicalAttributes.LongShots = this.Owner.IncrementSByte(player.TechnicalAttributes.LongShots, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyLongthrows(Player player) {
                player.TechnicalAttributes.Longthrows = this.Owner.IncrementSByte(player.TechnicalAttributes.Longthrows, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyMarking(Player player) {
                player.TechnicalAttributes.Marking = this.Owner.IncrementSByte(player.TechnicalAttributes.Marking, ((sbyte)(this.Amount)), this.Increment, null);
            }

            public void ApplyPassing(Player player) {
                player.TechnicalAttributes.Passing = this.Owner.IncrementSByte(player.TechnicalAttributes.Passing, ((sbyte)(this.Amount)), this.Increment, null);
            }
        }
    }
}
