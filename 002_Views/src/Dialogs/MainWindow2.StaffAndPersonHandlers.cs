/*
 * Holds small per-field appliers for bulk edits. Each one reads a delta and adjustment kind stored
 * on its instance and writes one field of a staff member or player back. Star ratings, age, caps,
 * goals, reputations, ability and technical skills go through the window's AddClampedByte,
 * AddClampedSByte or AddClampedShort helpers, with a limit of 150, 10000 or 200 passed where one
 * applies and null for stars and technical skills. Value and weekly wage are instead overwritten
 * with one shared amount. The fields on each instance must be set before any of its methods run,
 * since every call reads them.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Windows;

namespace Dialogs
{
    internal sealed partial class MainWindow2 : Window
    {
        #region Staff

        private sealed partial class FieldUpdater
        {
            public void ApplyDefense(Staff staff)
            {
                // Delta is narrowed to byte before the call, so in the default unchecked context
                // 256 arrives as 0 and 300 as 44; default(int?) passes a null limit.
                staff.Stars_Defense = Owner.AddClampedByte(staff.Stars_Defense, (byte)Delta, Adjustment, default(int?));
            }

            public void ApplyAttack(Staff staff)
            {
                staff.Stars_Attack = Owner.AddClampedByte(staff.Stars_Attack, (byte)Delta, Adjustment, default(int?));
            }

            public void ApplyShooting(Staff staff)
            {
                staff.Stars_Shooting = Owner.AddClampedByte(staff.Stars_Shooting, (byte)Delta, Adjustment, default(int?));
            }

            public void ApplySetPieces(Staff staff)
            {
                staff.Stars_Set_Pieces = Owner.AddClampedByte(staff.Stars_Set_Pieces, (byte)Delta, Adjustment, default(int?));
            }
        }

        #endregion

        #region Teams

        /// <summary>
        /// Carries the name of the nation CheckNation gives each club; NationName must be assigned
        /// before CheckNation runs.
        /// </summary>
        private sealed class ClubTextChange
        {
            public string NationName;

            public void CheckNation(Club club)
            {
                club.Nation = FMRTE_Framework.DataManagment.ObjectManager.Countries.Find(n => string.Equals(n.Name, NationName));
            }
        }

        #endregion

        #region Players

        /// <summary>
        /// Multiplier feeds age, caps and goals, the window's sliders feed reputations and ability,
        /// and Wage feeds value and weekly wage.
        /// </summary>
        private sealed class MoveEditorHost
        {
            public int Multiplier;
            public AttributeKind Adjustment;
            public string NationName;
            public int? Wage;
            public MainWindow2 Calculator;

            public void ApplyAge(Player player)
            {
                // Both Age and Multiplier are narrowed to sbyte, so deltas outside -128 to 127
                // wrap (200 becomes -56); 150 is passed as the limit.
                player.Age = Calculator.AddClampedSByte((sbyte)player.Age, (sbyte)Multiplier, Adjustment, 150);
            }

            public bool NationNameMatches(Nation nation)
            {
                // Static string.Equals compares ordinally and case-sensitively, so "france" does
                // not match "France"; two null names count as a match.
                return string.Equals(nation.Name, NationName);
            }

            public void ApplyIntCaps(Player player)
            {
                // Byte narrowing drops the sign, e.g. a Multiplier of -1 arrives as 255, so
                // direction cannot come from the delta's sign here.
                player.IntCaps = Calculator.AddClampedByte(player.IntCaps, (byte)Multiplier, Adjustment, 150);
            }

            public void ApplyIntGoals(Player player)
            {
                player.IntGoals = Calculator.AddClampedByte(player.IntGoals, (byte)Multiplier, Adjustment, 150);
            }

            public void ApplyHomeReputation(Player player)
            {
                // The delta is PassingSlider's double Value truncated toward zero, e.g. 12.7
                // becomes 12, with 10000 as the limit; each reputation reads its own slider.
                player.HomeReputation = Calculator.AddClampedShort(player.HomeReputation, (short)Calculator.PassingSlider.Value, Adjustment, 10000);
            }

            public void ApplyCurrentReputation(Player player)
            {
                player.CurrentReputation = Calculator.AddClampedShort(player.CurrentReputation, (short)Calculator.DribblingSlider.Value, Adjustment, 10000);
            }

            public void ApplyWorldReputation(Player player)
            {
                player.WorldReputation = Calculator.AddClampedShort(player.WorldReputation, (short)Calculator.DefendingSlider.Value, Adjustment, 10000);
            }

            public void ApplyCurrentAbility(Player player)
            {
                // Current and potential ability both pass 200 as the limit and take deltas from
                // PhysicalSlider and GoalkeepingSlider respectively.
                player.CA = Calculator.AddClampedShort(player.CA, (short)Calculator.PhysicalSlider.Value, Adjustment, 200);
            }

            public void ApplyPotentialAbility(Player player)
            {
                player.PA = Calculator.AddClampedShort(player.PA, (short)Calculator.GoalkeepingSlider.Value, Adjustment, 200);
            }

            public void ApplyValue(Player player)
            {
                // Wage.Value throws InvalidOperationException when Wage is null, so Wage must hold
                // a number before this or ApplyWagePerWeek runs; the amount replaces the field
                // outright rather than being added.
                player.Value = Wage.Value;
            }

            public void ApplyWagePerWeek(Player player)
            {
                // Writes through player.Contract, so a player whose Contract is null throws
                // NullReferenceException.
                player.Contract.WagePerWeek = Wage.Value;
            }
        }

        #region Detailed/Technical

        private sealed partial class AttributeWriter
        {
            /// <summary>
            /// Signed delta shared by every technical skill writer; narrowing to sbyte wraps values
            /// beyond -128 to 127 before they reach AddClampedSByte.
            /// </summary>
            public int Adjustment;
            public AttributeKind Adjustment2;
            public MainWindow2 Calculator;

            public void ApplyCorners(Player player)
            {
                // A null limit is passed here, unlike the player fields above that pass 150, 10000
                // or 200; every method below repeats this pattern for its own skill.
                player.TechnicalAttributes.Corners = Calculator.AddClampedSByte(player.TechnicalAttributes.Corners, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyCrossing(Player player)
            {
                player.TechnicalAttributes.Crossing = Calculator.AddClampedSByte(player.TechnicalAttributes.Crossing, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyDribbling(Player player)
            {
                player.TechnicalAttributes.Dribbling = Calculator.AddClampedSByte(player.TechnicalAttributes.Dribbling, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyFinishing(Player player)
            {
                player.TechnicalAttributes.Finishing = Calculator.AddClampedSByte(player.TechnicalAttributes.Finishing, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyFirstTouch(Player player)
            {
                player.TechnicalAttributes.FirstTouch = Calculator.AddClampedSByte(player.TechnicalAttributes.FirstTouch, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyFreekicks(Player player)
            {
                player.TechnicalAttributes.Freekicks = Calculator.AddClampedSByte(player.TechnicalAttributes.Freekicks, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyHeading(Player player)
            {
                player.TechnicalAttributes.Heading = Calculator.AddClampedSByte(player.TechnicalAttributes.Heading, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyLongShots(Player player)
            {
                player.TechnicalAttributes.LongShots = Calculator.AddClampedSByte(player.TechnicalAttributes.LongShots, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyLongThrows(Player player)
            {
                player.TechnicalAttributes.Longthrows = Calculator.AddClampedSByte(player.TechnicalAttributes.Longthrows, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyMarking(Player player)
            {
                player.TechnicalAttributes.Marking = Calculator.AddClampedSByte(player.TechnicalAttributes.Marking, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyPassing(Player player)
            {
                player.TechnicalAttributes.Passing = Calculator.AddClampedSByte(player.TechnicalAttributes.Passing, (sbyte)Adjustment, Adjustment2, default(int?));
            }

            public void ApplyPenaltyTaking(Player player)
            {
                // Each method reads TechnicalAttributes on every call, so a player with null
                // TechnicalAttributes throws NullReferenceException in any of them.
                player.TechnicalAttributes.PenaltyTaking = Calculator.AddClampedSByte(player.TechnicalAttributes.PenaltyTaking, (sbyte)Adjustment, Adjustment2, default(int?));
            }
        }

        #endregion

        #endregion
    }
}
