/*
 * Each public method takes one staff member, reads a single sbyte rating from one of three
 * attribute groups, passes it with this instance's shared Adjustment and Curve to
 * Editor.AddClampedSByte, and writes the returned value back to the same property. The twelve
 * tactical, seven mental and six coaching helpers differ only in the property they touch.
 * Adjustment and Curve must therefore be set before any helper is called, and one setting serves a
 * whole batch. Each call starts from the current value, so running the same helper twice applies
 * the adjustment twice.
 */
using System.Windows;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class MainWindow2 : Window, System.Windows.Markup.IComponentConnector
    {
        private sealed partial class AttributeUpdater
        {
            /// <summary>
            /// Directness is read and written on staff.TacticalAttributes. A null staff throws
            /// NullReferenceException before Editor is reached, and nothing is written.
            /// </summary>
            public void ApplyDirectness(FMRTE_Framework.GameObjects.Staff staff)
            {
                // The explicit cast narrows Adjustment to sbyte. If Adjustment is held in a wider
                // integer type, the default unchecked context keeps only its low byte, so 200
                // would arrive as -56 and 128 as -128.
                staff.TacticalAttributes.Directness = Editor.AddClampedSByte(staff.TacticalAttributes.Directness, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyFlamboyancy(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.Flamboyancy = Editor.AddClampedSByte(staff.TacticalAttributes.Flamboyancy, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyFlexibility(FMRTE_Framework.GameObjects.Staff staff)
            {
                // The property is read once before the call and written once after it, so a change
                // made to Flexibility elsewhere between those two steps would be overwritten.
                staff.TacticalAttributes.Flexibility = Editor.AddClampedSByte(staff.TacticalAttributes.Flexibility, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyFreeRoles(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.FreeRoles = Editor.AddClampedSByte(staff.TacticalAttributes.FreeRoles, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyMarking(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.Marking = Editor.AddClampedSByte(staff.TacticalAttributes.Marking, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyOffSide(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.OffSide = Editor.AddClampedSByte(staff.TacticalAttributes.OffSide, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyPressing(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.Pressing = Editor.AddClampedSByte(staff.TacticalAttributes.Pressing, (sbyte)Adjustment, Curve, null);
            }

            public void ApplySittingBack(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.SittingBack = Editor.AddClampedSByte(staff.TacticalAttributes.SittingBack, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyTempo(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.Tempo = Editor.AddClampedSByte(staff.TacticalAttributes.Tempo, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyUseOfPlaymaker(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.UseOfPlaymaker = Editor.AddClampedSByte(staff.TacticalAttributes.UseOfPlaymaker, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyUseOfSubstitutions(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.UseOfSubstitutions = Editor.AddClampedSByte(staff.TacticalAttributes.UseOfSubstitutions, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyWidth(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.TacticalAttributes.Width = Editor.AddClampedSByte(staff.TacticalAttributes.Width, (sbyte)Adjustment, Curve, null);
            }

            /// <summary>
            /// The mental helpers start here and write StaffMentalAttributes, a group separate from
            /// the CoachingAttributes used further down.
            /// </summary>
            public void ApplyDetermination(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.Determination = Editor.AddClampedSByte(staff.StaffMentalAttributes.Determination, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyJudgingPlayerAbility(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.JudgingPlayerAbility = Editor.AddClampedSByte(staff.StaffMentalAttributes.JudgingPlayerAbility, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyJudgingPlayerPotential(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.JudgingPlayerPotential = Editor.AddClampedSByte(staff.StaffMentalAttributes.JudgingPlayerPotential, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyLevelOfDiscipline(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.LevelOfDiscipline = Editor.AddClampedSByte(staff.StaffMentalAttributes.LevelOfDiscipline, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyMotivating(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.Motivating = Editor.AddClampedSByte(staff.StaffMentalAttributes.Motivating, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyPhysiotherapy(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.Physiotherapy = Editor.AddClampedSByte(staff.StaffMentalAttributes.Physiotherapy, (sbyte)Adjustment, Curve, null);
            }

            /// <summary>
            /// TacticalKnowledge lives in StaffMentalAttributes, not TacticalAttributes, so none of
            /// the twelve tactical helpers above changes it.
            /// </summary>
            public void ApplyTacticalKnowledge(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffMentalAttributes.TacticalKnowledge = Editor.AddClampedSByte(staff.StaffMentalAttributes.TacticalKnowledge, (sbyte)Adjustment, Curve, null);
            }

            /// <summary>
            /// The coaching helpers carry a Coach prefix in their names, but each writes the
            /// unprefixed property on staff.CoachingAttributes.
            /// </summary>
            public void ApplyCoachAttacking(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Attacking = Editor.AddClampedSByte(staff.CoachingAttributes.Attacking, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyCoachDefending(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Defending = Editor.AddClampedSByte(staff.CoachingAttributes.Defending, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyCoachFitness(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Fitness = Editor.AddClampedSByte(staff.CoachingAttributes.Fitness, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyCoachGoalkeepers(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Goalkeepers = Editor.AddClampedSByte(staff.CoachingAttributes.Goalkeepers, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyCoachManManagement(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.ManManagement = Editor.AddClampedSByte(staff.CoachingAttributes.ManManagement, (sbyte)Adjustment, Curve, null);
            }

            /// <summary>
            /// CoachingAttributes.Mental is a different property from every one in
            /// StaffMentalAttributes, so this helper and the mental helpers above never change the
            /// same value.
            /// </summary>
            public void ApplyCoachMental(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Null is passed as the last argument here, as in every other helper, so all
                // ratings go through the same AddClampedSByte call and differ only in their
                // current value.
                staff.CoachingAttributes.Mental = Editor.AddClampedSByte(staff.CoachingAttributes.Mental, (sbyte)Adjustment, Curve, null);
            }
        }
    }
}
