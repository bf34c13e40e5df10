/*
 * Each method changes one field of a staff record by reading its current value, handing it with a
 * step and a shared mode to a helper, and writing the result back. AttributeUpdater covers
 * coaching and personality values through an sbyte helper on Editor. FieldUpdater sends age, caps,
 * goals, reputation, ability and star fields through its Owner window's sbyte, byte or short
 * helper, chosen by the field's width. FieldUpdater's public fields must be set before any method
 * runs, since every call reads them. No other state is kept, so calling a method twice on the same
 * staff applies the step twice.
 */
using System.Windows;

namespace Dialogs
{
    internal sealed partial class MainWindow2 : Window
    {
        private sealed partial class AttributeUpdater
        {
            /// <summary>
            /// Every AttributeUpdater method follows this pattern: Adjustment is cast to sbyte,
            /// Curve is passed as the mode, and the last argument is null, unlike the age path,
            /// which passes 150.
            /// </summary>
            public void ApplyPlayerCoaching(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Player = Editor.AddClampedSByte(staff.CoachingAttributes.Player, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyTacticalCoaching(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Tactical = Editor.AddClampedSByte(staff.CoachingAttributes.Tactical, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyTechnicalCoaching(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.Technical = Editor.AddClampedSByte(staff.CoachingAttributes.Technical, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyYoungstersCoaching(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CoachingAttributes.WorkingWithYoungsters = Editor.AddClampedSByte(staff.CoachingAttributes.WorkingWithYoungsters, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyAdaptability(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Personality values use the same sbyte helper and arguments as the coaching
                // values above.
                staff.StaffPersonality.Adaptability = Editor.AddClampedSByte(staff.StaffPersonality.Adaptability, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyAmbition(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Ambition = Editor.AddClampedSByte(staff.StaffPersonality.Ambition, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyControversy(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Controversy = Editor.AddClampedSByte(staff.StaffPersonality.Controversy, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyLoyalty(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Loyalty = Editor.AddClampedSByte(staff.StaffPersonality.Loyalty, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyPressure(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Pressure = Editor.AddClampedSByte(staff.StaffPersonality.Pressure, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyProfessionalism(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Professional = Editor.AddClampedSByte(staff.StaffPersonality.Professional, (sbyte)Adjustment, Curve, null);
            }

            public void ApplySportsmanship(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Sportsmanship = Editor.AddClampedSByte(staff.StaffPersonality.Sportsmanship, (sbyte)Adjustment, Curve, null);
            }

            public void ApplyTemperament(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.StaffPersonality.Temperament = Editor.AddClampedSByte(staff.StaffPersonality.Temperament, (sbyte)Adjustment, Curve, null);
            }
        }

        private sealed partial class FieldUpdater
        {
            /// <summary>
            /// Each method narrows Delta to its field's width, so in the default unchecked context
            /// a Delta of 200 reaches the sbyte helper as -56 and a Delta of -1 reaches the byte
            /// helper as 255.
            /// </summary>
            public int Delta;
            /// <summary>
            /// Passed unchanged as the third argument to every Owner helper.
            /// </summary>
            public AttributeKind Adjustment;
            /// <summary>
            /// Read only by CheckNationName.
            /// </summary>
            public string NationName;
            /// <summary>
            /// Every Apply method calls a helper on Owner, so it must be non-null before any of
            /// them runs.
            /// </summary>
            public MainWindow2 Owner;

            public void ApplyAge(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Age is narrowed to sbyte on the way in, and 150 is passed where every other
                // field passes null.
                staff.Age = Owner.AddClampedSByte((sbyte)staff.Age, (sbyte)Delta, Adjustment, 150);
            }

            public void CheckNationName(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.Nation = FMRTE_Framework.DataManagment.ObjectManager.Countries.Find(n => string.Equals(n.Name, NationName));
            }

            public void ApplyIntCaps(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Caps and goals pass Delta as a byte, so a negative step arrives as a large
                // positive one: -3 becomes 253.
                staff.IntCaps = Owner.AddClampedByte(staff.IntCaps, (byte)Delta, Adjustment, null);
            }

            public void ApplyIntGoals(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.IntGoals = Owner.AddClampedByte(staff.IntGoals, (byte)Delta, Adjustment, null);
            }

            public void ApplyHomeReputation(FMRTE_Framework.GameObjects.Staff staff)
            {
                // The reputation fields use the short helper, so steps up to 32767 arrive intact.
                // For example, a Delta of 1000 reaches this helper unchanged but would become 232
                // if cast to byte.
                staff.HomeReputation = Owner.AddClampedShort(staff.HomeReputation, (short)Delta, Adjustment, null);
            }

            public void ApplyCurrentReputation(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.CurrentReputation = Owner.AddClampedShort(staff.CurrentReputation, (short)Delta, Adjustment, null);
            }

            public void ApplyWorldReputation(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.WorldReputation = Owner.AddClampedShort(staff.WorldReputation, (short)Delta, Adjustment, null);
            }

            public void ApplyCA(FMRTE_Framework.GameObjects.Staff staff)
            {
                // CA and PA are narrowed to byte before the call, so a stored value above 255
                // wraps before the step is applied.
                staff.CA = Owner.AddClampedByte((byte)staff.CA, (byte)Delta, Adjustment, null);
            }

            public void ApplyPA(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.PA = Owner.AddClampedByte((byte)staff.PA, (byte)Delta, Adjustment, null);
            }

            public void ApplyStarsStrengthAerobics(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Star ratings use the byte helper, with Delta narrowed the same way as for caps.
                staff.Stars_Strength_Aerobics = Owner.AddClampedByte(staff.Stars_Strength_Aerobics, (byte)Delta, Adjustment, null);
            }

            public void ApplyStarsStrengthAerobicsAgain(FMRTE_Framework.GameObjects.Staff staff)
            {
                // Writes the same field as ApplyStarsStrengthAerobics, so running both on one
                // staff applies the step twice.
                staff.Stars_Strength_Aerobics = Owner.AddClampedByte(staff.Stars_Strength_Aerobics, (byte)Delta, Adjustment, null);
            }

            public void ApplyStarsGoalkeeper(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.Stars_Goalkeeper = Owner.AddClampedByte(staff.Stars_Goalkeeper, (byte)Delta, Adjustment, null);
            }

            public void ApplyStarsTactics(FMRTE_Framework.GameObjects.Staff staff)
            {
                staff.Stars_Tactics = Owner.AddClampedByte(staff.Stars_Tactics, (byte)Delta, Adjustment, null);
            }

            public void ApplyStarsBallControl(FMRTE_Framework.GameObjects.Staff staff)
            {
                // The helper's result directly replaces Stars_Ball_Control, as with the other star
                // fields.
                staff.Stars_Ball_Control = Owner.AddClampedByte(staff.Stars_Ball_Control, (byte)Delta, Adjustment, null);
            }
        }
    }
}
