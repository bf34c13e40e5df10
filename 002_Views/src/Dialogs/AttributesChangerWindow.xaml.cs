/*
 * Adjusts one numeric attribute on each player it is given, and writes a preferred-move flag from
 * a checkbox, through two helper classes nested in MainWindow2. AttributeWriter carries an
 * adjustment amount, an AttributeKind and the owning window. Each of its Set methods reads one
 * attribute from the player, passes it with those values to the window's AddClampedSByte, and
 * stores the returned value back on the same attribute. CheckRow pairs a checkbox with a move
 * index kept in its Tag and writes the checkbox state to the player. Both classes keep their
 * settings in public fields, so those fields must be filled before any method runs, and every call
 * then uses the same values.
 */
namespace Dialogs
{
    using FMRTE_Framework;
    using FMRTE_Framework.GameObjects;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Runtime.Versioning;
    
    internal sealed partial class MainWindow2 : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {

        /// <summary>
        /// Holds the settings for one adjustment, shared by every call, so a single instance
        /// applies the same change to every player it is given; each Set method takes one Player
        /// and returns nothing, so any of them fits where a one-argument player action is expected.
        /// </summary>
        private sealed class AttributeWriter
        {

            /// <summary>
            /// Amount passed on each call; it is cast to sbyte, so in an unchecked context a value
            /// outside -128 to 127 wraps, for example 200 becomes -56 and 128 becomes -128.
            /// </summary>
            public int Adjustment;
            /// <summary>
            /// Passed unchanged as the third argument of AddClampedSByte, which alone decides how
            /// it affects the result.
            /// </summary>
            public AttributeKind Adjustment2;
            /// <summary>
            /// Window whose AddClampedSByte computes every new value; it must be set before a Set
            /// method runs, or the call throws NullReferenceException.
            /// </summary>
            public Dialogs.MainWindow2 Calculator;
            /// <summary>
            /// Reads the current value, hands it to AddClampedSByte with the adjustment and kind,
            /// and assigns the returned value back to the same property; every other Set method
            /// follows these steps for its own attribute.
            /// </summary>
            public void SetTeamwork(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                // The fourth argument is null in every method of this class.
                b.MentalAttributes.Teamwork = this.Calculator.AddClampedSByte(b.MentalAttributes.Teamwork, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetWorkrate(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.MentalAttributes.Workrate = this.Calculator.AddClampedSByte(b.MentalAttributes.Workrate, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetAdaptability(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Adaptability = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Adaptability, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetAmbition(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Ambition = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Ambition, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetControversy(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Controversy = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Controversy, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetLoyalty(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Loyalty = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Loyalty, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetPressure(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Pressure = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Pressure, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetProfessional(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Professional = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Professional, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetSportsmanship(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Sportsmanship = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Sportsmanship, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetTemperament(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PersonalityAttributes.Temperament = this.Calculator.AddClampedSByte(b.PersonalityAttributes.Temperament, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetAcceleration(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Acceleration = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Acceleration, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetAgility(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Agility = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Agility, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetBalance(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Balance = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Balance, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetJumping(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Jumping = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Jumping, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetLeftFoot(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.LeftFoot = this.Calculator.AddClampedSByte(b.PhysicalAttributes.LeftFoot, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetRightFoot(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.RightFoot = this.Calculator.AddClampedSByte(b.PhysicalAttributes.RightFoot, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetNaturalFitness(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.NaturalFitness = this.Calculator.AddClampedSByte(b.PhysicalAttributes.NaturalFitness, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetPace(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Pace = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Pace, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetStamina(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Stamina = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Stamina, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetStrength(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.PhysicalAttributes.Strength = this.Calculator.AddClampedSByte(b.PhysicalAttributes.Strength, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetConsistency(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.HiddenAttributes.Consistency = this.Calculator.AddClampedSByte(b.HiddenAttributes.Consistency, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetDirtiness(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.HiddenAttributes.Dirtiness = this.Calculator.AddClampedSByte(b.HiddenAttributes.Dirtiness, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetImportantMatches(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                b.HiddenAttributes.ImportantMatches = this.Calculator.AddClampedSByte(b.HiddenAttributes.ImportantMatches, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetInjuryProneness(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                // The property is named InjuryProness while the method says InjuryProneness, so a
                // search by one spelling will not find the other.
                b.HiddenAttributes.InjuryProness = this.Calculator.AddClampedSByte(b.HiddenAttributes.InjuryProness, (sbyte)this.Adjustment, this.Adjustment2, null);
            }

            public void SetVersatility(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                // Last hidden attribute; like the rest, it is written even when AddClampedSByte
                // returns the value unchanged.
                b.HiddenAttributes.Versatility = this.Calculator.AddClampedSByte(b.HiddenAttributes.Versatility, (sbyte)this.Adjustment, this.Adjustment2, null);
            }
        }

        /// <summary>
        /// Links one checkbox to one move: the checkbox Tag holds the move index and its tick state
        /// decides the value written.
        /// </summary>
        private sealed class CheckRow
        {

            public MainWindow2.MoveEditorHost Host;
            public System.Windows.Controls.CheckBox MoveCheckBox;
            /// <summary>
            /// Reads the checkbox's state at the moment of each call, not a stored copy, so ticking
            /// or unticking between calls changes what later players receive.
            /// </summary>
            public void ApplyPreferredMove(FMRTE_Framework.GameObjects.Player a) {
                FMRTE_Framework.GameObjects.Player b = a;
                // Unboxing requires Tag to hold a boxed int; any other type throws
                // InvalidCastException, and a null Tag throws NullReferenceException.
                int c = (int)MoveCheckBox.Tag;
                bool? d = MoveCheckBox.IsChecked;
                // Reading Value throws InvalidOperationException when IsChecked is null, as on a
                // three-state checkbox in its indeterminate state, so the box must be either
                // ticked or unticked.
                bool e = d.Value;
                // Every player passed through this row gets the same index and the same true or
                // false, so all of them end with the same setting for that move.
                b.SetPreferedMove(c, e);
            }
        }
    }
}
