/*
 * Adjusts one rating at a time on a Staff object, with one method for each rating in the chairman,
 * role, non-tactical and tactical groups. Every method follows the same path: it reads the current
 * sbyte value, hands it to Owner.IncrementSByte together with the updater's Amount cast to sbyte
 * and its Increment setting, and stores the returned value back on the same property. The methods
 * share only the updater's Amount, Increment and Owner. Each has the shape void(Staff), so any of
 * them fits one delegate type. They change the Staff in place and return nothing.
 */
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window
    {
        private sealed partial class AttributeUpdater
        {
            /// <summary>
            /// The current value is read at call time, so calling this twice on the same Staff
            /// applies the adjustment twice, with the second call starting from the first result.
            /// </summary>
            public void ApplyInterference(Staff s)
            {
                // The new value comes wholly from IncrementSByte; this line only routes the
                // property's value in and the result back out. It passes null as the final
                // argument, as every other method here does.
                s.ChairmanAttributes.Interference = Owner.IncrementSByte(s.ChairmanAttributes.Interference, (sbyte)Amount, Increment, null);
            }

            public void ApplyPatience(Staff s)
            {
                s.ChairmanAttributes.Patience = Owner.IncrementSByte(s.ChairmanAttributes.Patience, (sbyte)Amount, Increment, null);
            }

            public void ApplyResources(Staff s)
            {
                s.ChairmanAttributes.Resources = Owner.IncrementSByte(s.ChairmanAttributes.Resources, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// Role ratings sit on RolesAttributes rather than ChairmanAttributes but are handled
            /// the same way. A new rating needs only a copy of this pattern, with the matching
            /// property on both sides of the assignment.
            /// </summary>
            public void ApplyAssistantManager(Staff s)
            {
                s.RolesAttributes.AssistantManager = Owner.IncrementSByte(s.RolesAttributes.AssistantManager, (sbyte)Amount, Increment, null);
            }

            public void ApplyCoach(Staff s)
            {
                s.RolesAttributes.Coach = Owner.IncrementSByte(s.RolesAttributes.Coach, (sbyte)Amount, Increment, null);
            }

            public void ApplyFitnessCoach(Staff s)
            {
                s.RolesAttributes.FitnessCoach = Owner.IncrementSByte(s.RolesAttributes.FitnessCoach, (sbyte)Amount, Increment, null);
            }

            public void ApplyGoalkeepingCoach(Staff s)
            {
                s.RolesAttributes.GoalkeepingCoach = Owner.IncrementSByte(s.RolesAttributes.GoalkeepingCoach, (sbyte)Amount, Increment, null);
            }

            public void ApplyManager(Staff s)
            {
                s.RolesAttributes.Manager = Owner.IncrementSByte(s.RolesAttributes.Manager, (sbyte)Amount, Increment, null);
            }

            public void ApplyPhysio(Staff s)
            {
                s.RolesAttributes.Physio = Owner.IncrementSByte(s.RolesAttributes.Physio, (sbyte)Amount, Increment, null);
            }

            public void ApplyScout(Staff s)
            {
                s.RolesAttributes.Scout = Owner.IncrementSByte(s.RolesAttributes.Scout, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// For non-tactical skills on NonTacticalAttributes, the read and the write must name
            /// the same property, or one rating would be overwritten with another rating's adjusted
            /// value.
            /// </summary>
            public void ApplyBuyingPlayers(Staff s)
            {
                s.NonTacticalAttributes.BuyingPlayers = Owner.IncrementSByte(s.NonTacticalAttributes.BuyingPlayers, (sbyte)Amount, Increment, null);
            }

            public void ApplyHardnessOfTraining(Staff s)
            {
                s.NonTacticalAttributes.HardnessOfTraining = Owner.IncrementSByte(s.NonTacticalAttributes.HardnessOfTraining, (sbyte)Amount, Increment, null);
            }

            public void ApplyMindGames(Staff s)
            {
                s.NonTacticalAttributes.MindGames = Owner.IncrementSByte(s.NonTacticalAttributes.MindGames, (sbyte)Amount, Increment, null);
            }

            public void ApplySquadRotation(Staff s)
            {
                s.NonTacticalAttributes.SquadRotation = Owner.IncrementSByte(s.NonTacticalAttributes.SquadRotation, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// Tactical preferences on TacticalAttributes run through the same call, so each gets
            /// the same amount and the same Increment choice as the other groups.
            /// </summary>
            public void ApplyAttacking(Staff s)
            {
                s.TacticalAttributes.Attacking = Owner.IncrementSByte(s.TacticalAttributes.Attacking, (sbyte)Amount, Increment, null);
            }

            public void ApplyDepth(Staff s)
            {
                s.TacticalAttributes.Depth = Owner.IncrementSByte(s.TacticalAttributes.Depth, (sbyte)Amount, Increment, null);
            }

            public void ApplyDirectness(Staff s)
            {
                s.TacticalAttributes.Directness = Owner.IncrementSByte(s.TacticalAttributes.Directness, (sbyte)Amount, Increment, null);
            }

            public void ApplyFlamboyancy(Staff s)
            {
                s.TacticalAttributes.Flamboyancy = Owner.IncrementSByte(s.TacticalAttributes.Flamboyancy, (sbyte)Amount, Increment, null);
            }

            public void ApplyFlexibility(Staff s)
            {
                s.TacticalAttributes.Flexibility = Owner.IncrementSByte(s.TacticalAttributes.Flexibility, (sbyte)Amount, Increment, null);
            }

            public void ApplyFreeRoles(Staff s)
            {
                s.TacticalAttributes.FreeRoles = Owner.IncrementSByte(s.TacticalAttributes.FreeRoles, (sbyte)Amount, Increment, null);
            }

            public void ApplyMarking(Staff s)
            {
                s.TacticalAttributes.Marking = Owner.IncrementSByte(s.TacticalAttributes.Marking, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// The property is spelled OffSide on TacticalAttributes, and the method name follows
            /// that spelling.
            /// </summary>
            public void ApplyOffSide(Staff s)
            {
                s.TacticalAttributes.OffSide = Owner.IncrementSByte(s.TacticalAttributes.OffSide, (sbyte)Amount, Increment, null);
            }

            public void ApplyPressing(Staff s)
            {
                s.TacticalAttributes.Pressing = Owner.IncrementSByte(s.TacticalAttributes.Pressing, (sbyte)Amount, Increment, null);
            }

            public void ApplySittingBack(Staff s)
            {
                s.TacticalAttributes.SittingBack = Owner.IncrementSByte(s.TacticalAttributes.SittingBack, (sbyte)Amount, Increment, null);
            }

            /// <summary>
            /// As with every method here, s must not be null, because the first property read
            /// dereferences it.
            /// </summary>
            public void ApplyTempo(Staff s)
            {
                s.TacticalAttributes.Tempo = Owner.IncrementSByte(s.TacticalAttributes.Tempo, (sbyte)Amount, Increment, null);
            }
        }
    }
}
