/*
 * Rewrites one attribute of a Player in place per call: each Apply method reads a technical,
 * goalkeeping or mental attribute, passes it with Adjustment and Adjustment2 to
 * Calculator.AddClampedSByte, and stores the result back into that same attribute. The methods
 * share nothing but those two values, so any of them can be called alone or in any order.
 * Adjustment and Adjustment2 must be set before a call, since every method reads them at call
 * time.
 */
using FMRTE_Framework.GameObjects;
namespace Dialogs
{
    internal sealed partial class MainWindow2 : System.Windows.Window
    {
        private sealed partial class AttributeWriter
        {
            /// <summary>
            /// The read and the write happen in one statement, so the new Tackling depends on the
            /// value held at call time; calling this twice applies the change twice rather than
            /// setting a fixed value.
            /// </summary>
            public void ApplyTackling(Player player)
            {
                // The cast narrows Adjustment to sbyte, so only values from -128 to 127 keep their
                // value; the same cast and Adjustment2 appear in every method, so all attributes
                // get the same amount and mode.
                player.TechnicalAttributes.Tackling = Calculator.AddClampedSByte(player.TechnicalAttributes.Tackling, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyTechnique(Player player)
            {
                player.TechnicalAttributes.Technique = Calculator.AddClampedSByte(player.TechnicalAttributes.Technique, (sbyte)Adjustment, Adjustment2, null);
            }

            /// <summary>
            /// Goalkeeping attributes are reached through GoalKeeperAttributes rather than
            /// TechnicalAttributes; the read and the write must name the same property, or one
            /// attribute's value would be written into another.
            /// </summary>
            public void ApplyAerialAbility(Player player)
            {
                player.GoalKeeperAttributes.AerialAbility = Calculator.AddClampedSByte(player.GoalKeeperAttributes.AerialAbility, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyCommandOfArea(Player player)
            {
                player.GoalKeeperAttributes.CommandOfArea = Calculator.AddClampedSByte(player.GoalKeeperAttributes.CommandOfArea, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyCommunication(Player player)
            {
                player.GoalKeeperAttributes.Communication = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Communication, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyEccentricity(Player player)
            {
                player.GoalKeeperAttributes.Eccentricity = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Eccentricity, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyHandling(Player player)
            {
                player.GoalKeeperAttributes.Handling = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Handling, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyKicking(Player player)
            {
                player.GoalKeeperAttributes.Kicking = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Kicking, (sbyte)Adjustment, Adjustment2, null);
            }

            /// <summary>
            /// If player is null, the member access throws NullReferenceException before Calculator
            /// is reached; none of these methods checks for it.
            /// </summary>
            public void ApplyOneOnOnes(Player player)
            {
                player.GoalKeeperAttributes.OneOnOnes = Calculator.AddClampedSByte(player.GoalKeeperAttributes.OneOnOnes, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyReflexes(Player player)
            {
                player.GoalKeeperAttributes.Reflexes = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Reflexes, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyRushingOut(Player player)
            {
                player.GoalKeeperAttributes.RushingOut = Calculator.AddClampedSByte(player.GoalKeeperAttributes.RushingOut, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyTendencyToPunch(Player player)
            {
                player.GoalKeeperAttributes.TendencyToPunch = Calculator.AddClampedSByte(player.GoalKeeperAttributes.TendencyToPunch, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyThrowing(Player player)
            {
                player.GoalKeeperAttributes.Throwing = Calculator.AddClampedSByte(player.GoalKeeperAttributes.Throwing, (sbyte)Adjustment, Adjustment2, null);
            }

            /// <summary>
            /// Mental attributes follow the same pattern through MentalAttributes; supporting
            /// another attribute means copying one method and changing the property name in both
            /// the read and the write.
            /// </summary>
            public void ApplyAggression(Player player)
            {
                player.MentalAttributes.Aggression = Calculator.AddClampedSByte(player.MentalAttributes.Aggression, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyAnticipation(Player player)
            {
                player.MentalAttributes.Anticipation = Calculator.AddClampedSByte(player.MentalAttributes.Anticipation, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyBravery(Player player)
            {
                player.MentalAttributes.Bravery = Calculator.AddClampedSByte(player.MentalAttributes.Bravery, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyComposure(Player player)
            {
                player.MentalAttributes.Composure = Calculator.AddClampedSByte(player.MentalAttributes.Composure, (sbyte)Adjustment, Adjustment2, null);
            }

            /// <summary>
            /// Nothing is returned and nothing reports whether the attribute changed; a caller that
            /// needs the old value must read it before calling.
            /// </summary>
            public void ApplyConcentration(Player player)
            {
                player.MentalAttributes.Concentration = Calculator.AddClampedSByte(player.MentalAttributes.Concentration, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyCreativity(Player player)
            {
                player.MentalAttributes.Creativity = Calculator.AddClampedSByte(player.MentalAttributes.Creativity, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyDecisions(Player player)
            {
                player.MentalAttributes.Decisions = Calculator.AddClampedSByte(player.MentalAttributes.Decisions, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyDetermination(Player player)
            {
                player.MentalAttributes.Determination = Calculator.AddClampedSByte(player.MentalAttributes.Determination, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyFlair(Player player)
            {
                player.MentalAttributes.Flair = Calculator.AddClampedSByte(player.MentalAttributes.Flair, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyInfluence(Player player)
            {
                player.MentalAttributes.Influence = Calculator.AddClampedSByte(player.MentalAttributes.Influence, (sbyte)Adjustment, Adjustment2, null);
            }

            public void ApplyOffTheBall(Player player)
            {
                player.MentalAttributes.OffTheBall = Calculator.AddClampedSByte(player.MentalAttributes.OffTheBall, (sbyte)Adjustment, Adjustment2, null);
            }

            /// <summary>
            /// The result is assigned straight to the property, so any range rule for Positioning
            /// rests on AddClampedSByte and the property setter, not on this method.
            /// </summary>
            public void ApplyPositioning(Player player)
            {
                player.MentalAttributes.Positioning = Calculator.AddClampedSByte(player.MentalAttributes.Positioning, (sbyte)Adjustment, Adjustment2, null);
            }
        }
    }
}
