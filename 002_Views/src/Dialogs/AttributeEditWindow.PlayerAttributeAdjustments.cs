/*
 * Applies one shared adjustment to a single skill rating of one player. Each method reads a rating
 * from the player's technical, goalkeeping or mental attribute group. It passes that rating,
 * Amount narrowed to sbyte, the Increment value and null to Owner.IncrementSByte. It then stores
 * the returned value back in the same rating. Amount, Increment and Owner are members of
 * AdjustmentState shared by every method, so all ratings in one run get the same setting.
 */
using System.Windows;
using System.ServiceModel;
using System.Windows.Controls;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window
    {
        #region Methods

        private sealed partial class AdjustmentState
        {
            #region Increment Methods

            /// <summary>
            /// The rating is read and written through the same property, so IncrementSByte receives
            /// the player's current value and its result replaces it. Calling this twice on one
            /// player applies the adjustment twice, because nothing records that the player was
            /// already changed.
            /// </summary>
            public void AdjustPenaltyTaking(FMRTE_Framework.GameObjects.Player player)
            {
                // The (sbyte) cast narrows Amount before the call. If Amount holds a wider
                // integer, values outside -128 to 127 wrap in an unchecked context, for example
                // 200 becomes -56, so the amount must stay within sbyte range.
                player.TechnicalAttributes.PenaltyTaking = Owner.IncrementSByte(player.TechnicalAttributes.PenaltyTaking, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// Tackling, like penalty taking and technique, belongs to TechnicalAttributes. These
            /// three methods differ only in which property of that group is read and set.
            /// </summary>
            public void AdjustTackling(FMRTE_Framework.GameObjects.Player player)
            {
                player.TechnicalAttributes.Tackling = Owner.IncrementSByte(player.TechnicalAttributes.Tackling, (sbyte)Amount, Increment, null);
            }

            public void AdjustTechnique(FMRTE_Framework.GameObjects.Player player)
            {
                player.TechnicalAttributes.Technique = Owner.IncrementSByte(player.TechnicalAttributes.Technique, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// From here to AdjustThrowing every method targets GoalKeeperAttributes. The call is
            /// built the same way, so a goalkeeping rating gets exactly the same Amount and
            /// Increment as a technical one.
            /// </summary>
            public void AdjustAerialAbility(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.AerialAbility = Owner.IncrementSByte(player.GoalKeeperAttributes.AerialAbility, (sbyte)Amount, Increment, null);
            }

            public void AdjustCommandOfArea(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.CommandOfArea = Owner.IncrementSByte(player.GoalKeeperAttributes.CommandOfArea, (sbyte)Amount, Increment, null);
            }

            public void AdjustCommunication(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Communication = Owner.IncrementSByte(player.GoalKeeperAttributes.Communication, (sbyte)Amount, Increment, null);
            }

            public void AdjustEccentricity(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Eccentricity = Owner.IncrementSByte(player.GoalKeeperAttributes.Eccentricity, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// All methods share the same signature, taking one Player and returning nothing. Any
            /// of them can therefore be chosen for a rating without special handling.
            /// </summary>
            public void AdjustHandling(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Handling = Owner.IncrementSByte(player.GoalKeeperAttributes.Handling, (sbyte)Amount, Increment, null);
            }

            public void AdjustKicking(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Kicking = Owner.IncrementSByte(player.GoalKeeperAttributes.Kicking, (sbyte)Amount, Increment, null);
            }

            public void AdjustOneOnOnes(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.OneOnOnes = Owner.IncrementSByte(player.GoalKeeperAttributes.OneOnOnes, (sbyte)Amount, Increment, null);
            }

            public void AdjustReflexes(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Reflexes = Owner.IncrementSByte(player.GoalKeeperAttributes.Reflexes, (sbyte)Amount, Increment, null);
            }

            public void AdjustRushingOut(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.RushingOut = Owner.IncrementSByte(player.GoalKeeperAttributes.RushingOut, (sbyte)Amount, Increment, null);
            }

            public void AdjustTendencyToPunch(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.TendencyToPunch = Owner.IncrementSByte(player.GoalKeeperAttributes.TendencyToPunch, (sbyte)Amount, Increment, null);
            }

            public void AdjustThrowing(FMRTE_Framework.GameObjects.Player player)
            {
                player.GoalKeeperAttributes.Throwing = Owner.IncrementSByte(player.GoalKeeperAttributes.Throwing, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// From here to the end every method targets MentalAttributes, again writing the
            /// IncrementSByte result straight back into the property it read.
            /// </summary>
            public void AdjustAggression(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Aggression = Owner.IncrementSByte(player.MentalAttributes.Aggression, (sbyte)Amount, Increment, null);
            }

            public void AdjustAnticipation(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Anticipation = Owner.IncrementSByte(player.MentalAttributes.Anticipation, (sbyte)Amount, Increment, null);
            }

            public void AdjustBravery(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Bravery = Owner.IncrementSByte(player.MentalAttributes.Bravery, (sbyte)Amount, Increment, null);
            }

            public void AdjustComposure(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Composure = Owner.IncrementSByte(player.MentalAttributes.Composure, (sbyte)Amount, Increment, null);
            }

            public void AdjustConcentration(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Concentration = Owner.IncrementSByte(player.MentalAttributes.Concentration, (sbyte)Amount, Increment, null);
            }

            public void AdjustCreativity(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Creativity = Owner.IncrementSByte(player.MentalAttributes.Creativity, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// Each call passes null as the last argument to IncrementSByte, so no value is
            /// supplied for that parameter from any of these methods.
            /// </summary>
            public void AdjustDecisions(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Decisions = Owner.IncrementSByte(player.MentalAttributes.Decisions, (sbyte)Amount, Increment, null);
            }

            public void AdjustDetermination(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Determination = Owner.IncrementSByte(player.MentalAttributes.Determination, (sbyte)Amount, Increment, null);
            }

            public void AdjustFlair(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Flair = Owner.IncrementSByte(player.MentalAttributes.Flair, (sbyte)Amount, Increment, null);
            }

            public void AdjustInfluence(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.Influence = Owner.IncrementSByte(player.MentalAttributes.Influence, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// Each method handles exactly one player and one rating and never checks the player
            /// for null. A null player throws NullReferenceException as soon as its attribute group
            /// is read, before IncrementSByte is reached.
            /// </summary>
            public void AdjustOffTheBall(FMRTE_Framework.GameObjects.Player player)
            {
                player.MentalAttributes.OffTheBall = Owner.IncrementSByte(player.MentalAttributes.OffTheBall, (sbyte)Amount, Increment, null);
            }
            #endregion
        }

        #endregion
    }
}
