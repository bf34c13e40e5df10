/*
 * Applies mass changes to game people one attribute at a time. Each method reads a single
 * attribute from a Player or Staff object, hands it to the owning window's SetAttributeValue
 * together with the selection's min value and incType, and stores the returned value back into
 * that same attribute. The nested selection objects carry the shared settings (min, incType and
 * window) that each method reads, so these must be set before any method is called; a null window
 * makes the call throw. Player methods and most staff methods narrow min to sbyte, while the three
 * staff tactical methods narrow it to byte.
 */
using FMRTE_Framework.GameObjects;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

using FMRTE_GUI;
using FMRTE_GUI.CustomControls;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
        private sealed partial class AttributeSelection
        {
            /// <summary>
            /// Each method here follows one pattern: the attribute's current value, the narrowed
            /// min and incType go to SetAttributeValue with a null last argument. Whatever it
            /// returns replaces the attribute, so the Player object is changed in place and nothing
            /// is returned.
            /// </summary>
            public void ApplyProfessionalism(Player pl)
            {
                // In the default unchecked context the cast keeps only the low 8 bits of min: 15
                // stays 15, but 200 becomes -56, so min passes unchanged only within -128..127.
                pl.PersonalityAttributes.Professional = window.SetAttributeValue(pl.PersonalityAttributes.Professional, (sbyte)min, incType, null);
            }
            public void ApplySportsmanship(Player pl)
            {
                pl.PersonalityAttributes.Sportsmanship = window.SetAttributeValue(pl.PersonalityAttributes.Sportsmanship, (sbyte)min, incType, null);
            }
            public void ApplyTemperament(Player pl)
            {
                pl.PersonalityAttributes.Temperament = window.SetAttributeValue(pl.PersonalityAttributes.Temperament, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Physical attributes start here; each method writes only its own property, so calling
            /// one changes no other attribute.
            /// </summary>
            public void ApplyAcceleration(Player pl)
            {
                pl.PhysicalAttributes.Acceleration = window.SetAttributeValue(pl.PhysicalAttributes.Acceleration, (sbyte)min, incType, null);
            }
            public void ApplyAgility(Player pl)
            {
                pl.PhysicalAttributes.Agility = window.SetAttributeValue(pl.PhysicalAttributes.Agility, (sbyte)min, incType, null);
            }
            public void ApplyBalance(Player pl)
            {
                pl.PhysicalAttributes.Balance = window.SetAttributeValue(pl.PhysicalAttributes.Balance, (sbyte)min, incType, null);
            }
            public void ApplyJumping(Player pl)
            {
                pl.PhysicalAttributes.Jumping = window.SetAttributeValue(pl.PhysicalAttributes.Jumping, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Left and right foot are separate properties, so changing one leaves the other as it
            /// was; both methods must be called to change both feet.
            /// </summary>
            public void ApplyLeftFoot(Player pl)
            {
                pl.PhysicalAttributes.LeftFoot = window.SetAttributeValue(pl.PhysicalAttributes.LeftFoot, (sbyte)min, incType, null);
            }
            public void ApplyRightFoot(Player pl)
            {
                pl.PhysicalAttributes.RightFoot = window.SetAttributeValue(pl.PhysicalAttributes.RightFoot, (sbyte)min, incType, null);
            }
            public void ApplyNaturalFitness(Player pl)
            {
                pl.PhysicalAttributes.NaturalFitness = window.SetAttributeValue(pl.PhysicalAttributes.NaturalFitness, (sbyte)min, incType, null);
            }
            public void ApplyPace(Player pl)
            {
                pl.PhysicalAttributes.Pace = window.SetAttributeValue(pl.PhysicalAttributes.Pace, (sbyte)min, incType, null);
            }
            public void ApplyStamina(Player pl)
            {
                pl.PhysicalAttributes.Stamina = window.SetAttributeValue(pl.PhysicalAttributes.Stamina, (sbyte)min, incType, null);
            }
            public void ApplyStrength(Player pl)
            {
                pl.PhysicalAttributes.Strength = window.SetAttributeValue(pl.PhysicalAttributes.Strength, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Hidden attributes go through the same call and the same sbyte narrowing as the
            /// visible ones.
            /// </summary>
            public void ApplyConsistency(Player pl)
            {
                pl.HiddenAttributes.Consistency = window.SetAttributeValue(pl.HiddenAttributes.Consistency, (sbyte)min, incType, null);
            }
            public void ApplyDirtiness(Player pl)
            {
                pl.HiddenAttributes.Dirtiness = window.SetAttributeValue(pl.HiddenAttributes.Dirtiness, (sbyte)min, incType, null);
            }
            public void ApplyImportantMatches(Player pl)
            {
                pl.HiddenAttributes.ImportantMatches = window.SetAttributeValue(pl.HiddenAttributes.ImportantMatches, (sbyte)min, incType, null);
            }
            /// <summary>
            /// The method name and the property it writes differ in spelling: it writes
            /// InjuryProness.
            /// </summary>
            public void ApplyInjuryProneness(Player pl)
            {
                pl.HiddenAttributes.InjuryProness = window.SetAttributeValue(pl.HiddenAttributes.InjuryProness, (sbyte)min, incType, null);
            }
            public void ApplyVersatility(Player pl)
            {
                pl.HiddenAttributes.Versatility = window.SetAttributeValue(pl.HiddenAttributes.Versatility, (sbyte)min, incType, null);
            }

        }
        private sealed partial class StaffAttributeSelection
        {
            /// <summary>
            /// Value handed to SetAttributeValue on every call, narrowed to sbyte or byte depending
            /// on the method; one instance applies the same value to each staff member it is used
            /// on.
            /// </summary>
            public int min;
            /// <summary>
            /// Passed unchanged to SetAttributeValue on each call; what kind of change it selects
            /// is decided there.
            /// </summary>
            public IncrementType incType;
            /// <summary>
            /// Window whose SetAttributeValue produces each new value; it must be assigned before
            /// any Apply method runs, or the call throws NullReferenceException.
            /// </summary>
            public wnd_massChanges window;

            /// <summary>
            /// Chairman attributes: the staff member's current value, the sbyte-narrowed min and
            /// incType go to SetAttributeValue, and its result overwrites the property on the Staff
            /// object.
            /// </summary>
            public void ApplyBusiness(Staff pl)
            {
                pl.ChairmanAttributes.Business = window.SetAttributeValue(pl.ChairmanAttributes.Business, (sbyte)min, incType, null);
            }
            public void ApplyInterference(Staff pl)
            {
                pl.ChairmanAttributes.Interference = window.SetAttributeValue(pl.ChairmanAttributes.Interference, (sbyte)min, incType, null);
            }
            public void ApplyPatience(Staff pl)
            {
                pl.ChairmanAttributes.Patience = window.SetAttributeValue(pl.ChairmanAttributes.Patience, (sbyte)min, incType, null);
            }
            public void ApplyResources(Staff pl)
            {
                pl.ChairmanAttributes.Resources = window.SetAttributeValue(pl.ChairmanAttributes.Resources, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Role attributes follow the same read, compute and write-back pattern under
            /// RolesAttributes, with the same sbyte narrowing.
            /// </summary>
            public void ApplyAssistantManager(Staff pl)
            {
                pl.RolesAttributes.AssistantManager = window.SetAttributeValue(pl.RolesAttributes.AssistantManager, (sbyte)min, incType, null);
            }
            public void ApplyCoach(Staff pl)
            {
                pl.RolesAttributes.Coach = window.SetAttributeValue(pl.RolesAttributes.Coach, (sbyte)min, incType, null);
            }
            public void ApplyFitnessCoach(Staff pl)
            {
                pl.RolesAttributes.FitnessCoach = window.SetAttributeValue(pl.RolesAttributes.FitnessCoach, (sbyte)min, incType, null);
            }
            public void ApplyGoalkeepingCoach(Staff pl)
            {
                pl.RolesAttributes.GoalkeepingCoach = window.SetAttributeValue(pl.RolesAttributes.GoalkeepingCoach, (sbyte)min, incType, null);
            }
            public void ApplyManager(Staff pl)
            {
                pl.RolesAttributes.Manager = window.SetAttributeValue(pl.RolesAttributes.Manager, (sbyte)min, incType, null);
            }
            public void ApplyPhysio(Staff pl)
            {
                pl.RolesAttributes.Physio = window.SetAttributeValue(pl.RolesAttributes.Physio, (sbyte)min, incType, null);
            }
            public void ApplyScout(Staff pl)
            {
                pl.RolesAttributes.Scout = window.SetAttributeValue(pl.RolesAttributes.Scout, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Non-tactical attributes still narrow min to sbyte, like the chairman and role groups
            /// above.
            /// </summary>
            public void ApplyBuyingPlayers(Staff pl)
            {
                pl.NonTacticalAttributes.BuyingPlayers = window.SetAttributeValue(pl.NonTacticalAttributes.BuyingPlayers, (sbyte)min, incType, null);
            }
            public void ApplyHardnessOfTraining(Staff pl)
            {
                pl.NonTacticalAttributes.HardnessOfTraining = window.SetAttributeValue(pl.NonTacticalAttributes.HardnessOfTraining, (sbyte)min, incType, null);
            }
            public void ApplyMindGames(Staff pl)
            {
                pl.NonTacticalAttributes.MindGames = window.SetAttributeValue(pl.NonTacticalAttributes.MindGames, (sbyte)min, incType, null);
            }
            public void ApplySquadRotation(Staff pl)
            {
                pl.NonTacticalAttributes.SquadRotation = window.SetAttributeValue(pl.NonTacticalAttributes.SquadRotation, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Tactical attributes differ from the rest: min is narrowed to byte, not sbyte, so
            /// SetAttributeValue receives an unsigned 8-bit value alongside the current byte
            /// attribute.
            /// </summary>
            public void ApplyAttacking(Staff pl)
            {
                // Byte narrowing keeps the low 8 bits without sign: 50 stays 50, -1 becomes 255
                // and 300 becomes 44, so min passes unchanged only within 0..255.
                pl.TacticalAttributes.Attacking = window.SetAttributeValue(pl.TacticalAttributes.Attacking, (byte)min, incType, null);
            }
            public void ApplyDepth(Staff pl)
            {
                pl.TacticalAttributes.Depth = window.SetAttributeValue(pl.TacticalAttributes.Depth, (byte)min, incType, null);
            }
            public void ApplyDirectness(Staff pl)
            {
                // Last of the three tactical methods. Like Attacking and Depth, it writes back
                // only Directness and leaves the other tactical values untouched.
                pl.TacticalAttributes.Directness = window.SetAttributeValue(pl.TacticalAttributes.Directness, (byte)min, incType, null);
            }
        }
    }
}
