/*
 * Bulk-edits staff attributes, one attribute per method, across four groups of a Staff object:
 * tactical, mental, coaching and personality. Each method reads the attribute's current value and
 * passes it to the owning window's IncrementSByte along with the shared Amount and Increment
 * settings, then stores the result in the same attribute. The methods keep no state of their own.
 * Each result depends only on the staff's current value and the settings held by AttributeUpdater,
 * so the methods can run in any order and each touches only its own attribute.
 */
#pragma warning disable 1591

namespace Dialogs
{
    
    
    internal sealed partial class AttributeEditWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        private sealed partial class AttributeUpdater
        {
            /// <summary>
            /// Reads UseOfPlaymaker from the tactical group and writes back whatever IncrementSByte
            /// returns, so that routine alone decides the new value. For example, with Amount 3 it
            /// receives the current value and 3.
            /// </summary>
            public void UpdatePlaymakerUse(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachTacticalAttributes attributes = staff.TacticalAttributes;
                // The cast keeps Amount unchanged only when it lies in the signed byte range -128
                // to 127. The final argument, default(int?), passes null.
                attributes.UseOfPlaymaker = Owner.IncrementSByte(staff.TacticalAttributes.UseOfPlaymaker, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Follows the same read, adjust and store sequence as the playmaker update, applied to
            /// UseOfSubstitutions in the same tactical group.
            /// </summary>
            public void UpdateSubstitutionUse(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachTacticalAttributes attributes = staff.TacticalAttributes;
                attributes.UseOfSubstitutions = Owner.IncrementSByte(staff.TacticalAttributes.UseOfSubstitutions, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Width is the last of the tactical updates. Like the others, it throws
            /// NullReferenceException if staff or its TacticalAttributes is null, before
            /// IncrementSByte is reached.
            /// </summary>
            public void UpdateWidth(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachTacticalAttributes attributes = staff.TacticalAttributes;
                attributes.Width = Owner.IncrementSByte(staff.TacticalAttributes.Width, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Starts the mental group, which reads and writes through staff.StaffMentalAttributes.
            /// That group must be non-null, or the property access throws before anything changes.
            /// </summary>
            public void UpdateDetermination(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.Determination = Owner.IncrementSByte(staff.StaffMentalAttributes.Determination, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Changes only JudgingPlayerAbility. JudgingPlayerPotential has its own update below,
            /// so one judging skill can shift without the other.
            /// </summary>
            public void UpdateJudgingPlayerAbility(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.JudgingPlayerAbility = Owner.IncrementSByte(staff.StaffMentalAttributes.JudgingPlayerAbility, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// The counterpart of the ability update: it takes the same Amount and Increment but
            /// applies them only to JudgingPlayerPotential.
            /// </summary>
            public void UpdateJudgingPlayerPotential(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.JudgingPlayerPotential = Owner.IncrementSByte(staff.StaffMentalAttributes.JudgingPlayerPotential, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Shifts LevelOfDiscipline in the mental group. The value passed in is read just
            /// before the call, so an earlier update in the same pass does not affect it.
            /// </summary>
            public void UpdateLevelOfDiscipline(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.LevelOfDiscipline = Owner.IncrementSByte(staff.StaffMentalAttributes.LevelOfDiscipline, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Motivating is a mental-group attribute here and is adjusted independently of
            /// ManManagement in the coaching group.
            /// </summary>
            public void UpdateMotivating(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.Motivating = Owner.IncrementSByte(staff.StaffMentalAttributes.Motivating, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts Physiotherapy with the same shared settings. The stored value is exactly
            /// what IncrementSByte returns for the current value.
            /// </summary>
            public void UpdatePhysiotherapy(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.Physiotherapy = Owner.IncrementSByte(staff.StaffMentalAttributes.Physiotherapy, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// TacticalKnowledge belongs to the mental group, not to the tactical group that holds
            /// UseOfPlaymaker and Width.
            /// </summary>
            public void UpdateTacticalKnowledge(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.StaffMentalAttributes attributes = staff.StaffMentalAttributes;
                attributes.TacticalKnowledge = Owner.IncrementSByte(staff.StaffMentalAttributes.TacticalKnowledge, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Starts the coaching group, read through staff.CoachingAttributes. Every method from
            /// here to WorkingWithYoungsters needs that group to be non-null.
            /// </summary>
            public void UpdateCoachingAttacking(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Attacking = Owner.IncrementSByte(staff.CoachingAttributes.Attacking, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts Defending. With a negative Amount such as -2, the routine receives -2 as its
            /// second argument.
            /// </summary>
            public void UpdateCoachingDefending(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Defending = Owner.IncrementSByte(staff.CoachingAttributes.Defending, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Fitness follows the same pattern; only the attribute read and written changes.
            /// </summary>
            public void UpdateCoachingFitness(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Fitness = Owner.IncrementSByte(staff.CoachingAttributes.Fitness, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts the Goalkeepers coaching attribute, with no special handling compared with
            /// the outfield coaching skills.
            /// </summary>
            public void UpdateCoachingGoalkeepers(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Goalkeepers = Owner.IncrementSByte(staff.CoachingAttributes.Goalkeepers, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// ManManagement sits in the coaching group, so this method reads it from
            /// CoachingAttributes.
            /// </summary>
            public void UpdateManManagement(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.ManManagement = Owner.IncrementSByte(staff.CoachingAttributes.ManManagement, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Mental here is the coaching attribute of that name, separate from the
            /// StaffMentalAttributes group updated above.
            /// </summary>
            public void UpdateCoachingMental(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Mental = Owner.IncrementSByte(staff.CoachingAttributes.Mental, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts the Player coaching attribute with the shared Amount and Increment.
            /// </summary>
            public void UpdateCoachingPlayer(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Player = Owner.IncrementSByte(staff.CoachingAttributes.Player, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Tactical here is the coaching attribute, unrelated to the CoachTacticalAttributes
            /// values such as Width.
            /// </summary>
            public void UpdateCoachingTactical(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Tactical = Owner.IncrementSByte(staff.CoachingAttributes.Tactical, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Technical is adjusted in the same read, adjust and store steps as the other coaching
            /// skills.
            /// </summary>
            public void UpdateCoachingTechnical(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.Technical = Owner.IncrementSByte(staff.CoachingAttributes.Technical, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// WorkingWithYoungsters is the last coaching-group update.
            /// </summary>
            public void UpdateWorkingWithYoungsters(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.CoachingAttributes attributes = staff.CoachingAttributes;
                attributes.WorkingWithYoungsters = Owner.IncrementSByte(staff.CoachingAttributes.WorkingWithYoungsters, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Starts the personality group, read through staff.StaffPersonality as
            /// PersonalityAttributes, which must be non-null for these five methods.
            /// </summary>
            public void UpdateAdaptability(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.PersonalityAttributes attributes = staff.StaffPersonality;
                attributes.Adaptability = Owner.IncrementSByte(staff.StaffPersonality.Adaptability, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts Ambition in the personality group, with the same argument order as every
            /// other call: current value, amount, mode, then null.
            /// </summary>
            public void UpdateAmbition(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.PersonalityAttributes attributes = staff.StaffPersonality;
                attributes.Ambition = Owner.IncrementSByte(staff.StaffPersonality.Ambition, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Controversy follows the same steps as the other personality updates.
            /// </summary>
            public void UpdateControversy(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.PersonalityAttributes attributes = staff.StaffPersonality;
                attributes.Controversy = Owner.IncrementSByte(staff.StaffPersonality.Controversy, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Adjusts Loyalty with the shared settings, leaving every other personality value
            /// unchanged.
            /// </summary>
            public void UpdateLoyalty(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.PersonalityAttributes attributes = staff.StaffPersonality;
                attributes.Loyalty = Owner.IncrementSByte(staff.StaffPersonality.Loyalty, (sbyte)Amount, Increment, default(int?));
            }

            /// <summary>
            /// Pressure is the final personality attribute. Like all the others, it is written back
            /// only after IncrementSByte returns, so nothing is stored if that call throws.
            /// </summary>
            public void UpdatePressure(FMRTE_Framework.GameObjects.Staff staff)
            {
                FMRTE_Framework.GameObjects.PersonalityAttributes attributes = staff.StaffPersonality;
                attributes.Pressure = Owner.IncrementSByte(staff.StaffPersonality.Pressure, (sbyte)Amount, Increment, default(int?));
            }
        }
    }
}
