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
            /// Each handler here applies the same amount min and step kind incType to one player
            /// attribute. It passes in the current value and writes back whatever SetAttributeValue
            /// returns. The cast to sbyte keeps only the low byte of min in the default unchecked
            /// context, so 200 would arrive as -56. min must stay within -128 to 127 to arrive
            /// unchanged.
            /// </summary>
            public void ApplyProfessionalism(Player pl)
            {
                // The fourth argument is always null in these handlers, so nothing beyond value,
                // amount and step kind reaches SetAttributeValue.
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
            public void ApplyConsistency(Player pl)
            {
                // Hidden attributes take exactly the same path as the visible ones, with no
                // separate check or limit here.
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
            public void ApplyInjuryProneness(Player pl)
            {
                pl.HiddenAttributes.InjuryProness = window.SetAttributeValue(pl.HiddenAttributes.InjuryProness, (sbyte)min, incType, null);
            }
            public void ApplyVersatility(Player pl)
            {
                pl.HiddenAttributes.Versatility = window.SetAttributeValue(pl.HiddenAttributes.Versatility, (sbyte)min, incType, null);
            }

        }
        private sealed partial class oy
        {
            /// <summary>
            /// These fields are read on every call rather than copied, so one instance serves a
            /// whole pass over a selection. Changing any of them between calls alters every later
            /// result. min is an int here but reaches SetAttributeValue as sbyte, with the same
            /// wrap above 127 as in the player handlers.
            /// </summary>
            public int min;
            public IncrementType incType;
            /// <summary>
            /// The window whose SetAttributeValue computes each new value. It must be set before
            /// any handler runs, otherwise each call throws NullReferenceException.
            /// </summary>
            public wnd_massChanges fav;

            /// <summary>
            /// Each staff handler takes a single Staff so it can be run once per member of a
            /// selection. It rewrites only the named attribute and leaves every other one
            /// untouched.
            /// </summary>
            public void faw(Staff pl)
            {
                pl.ChairmanAttributes.Business = fav.SetAttributeValue(pl.ChairmanAttributes.Business, (sbyte)min, incType, null);
            }
            public void fax(Staff pl)
            {
                pl.ChairmanAttributes.Interference = fav.SetAttributeValue(pl.ChairmanAttributes.Interference, (sbyte)min, incType, null);
            }
            public void fay(Staff pl)
            {
                pl.ChairmanAttributes.Patience = fav.SetAttributeValue(pl.ChairmanAttributes.Patience, (sbyte)min, incType, null);
            }
            public void faz(Staff pl)
            {
                pl.ChairmanAttributes.Resources = fav.SetAttributeValue(pl.ChairmanAttributes.Resources, (sbyte)min, incType, null);
            }
            /// <summary>
            /// Role abilities such as Coach or Scout use the same amount and step as the chairman
            /// attributes above, so one min value moves all of them alike.
            /// </summary>
            public void fba(Staff pl)
            {
                pl.RolesAttributes.AssistantManager = fav.SetAttributeValue(pl.RolesAttributes.AssistantManager, (sbyte)min, incType, null);
            }
            public void fbb(Staff pl)
            {
                pl.RolesAttributes.Coach = fav.SetAttributeValue(pl.RolesAttributes.Coach, (sbyte)min, incType, null);
            }
            public void fbc(Staff pl)
            {
                pl.RolesAttributes.FitnessCoach = fav.SetAttributeValue(pl.RolesAttributes.FitnessCoach, (sbyte)min, incType, null);
            }
            public void fbd(Staff pl)
            {
                pl.RolesAttributes.GoalkeepingCoach = fav.SetAttributeValue(pl.RolesAttributes.GoalkeepingCoach, (sbyte)min, incType, null);
            }
            public void fbe(Staff pl)
            {
                pl.RolesAttributes.Manager = fav.SetAttributeValue(pl.RolesAttributes.Manager, (sbyte)min, incType, null);
            }
            public void fbf(Staff pl)
            {
                pl.RolesAttributes.Physio = fav.SetAttributeValue(pl.RolesAttributes.Physio, (sbyte)min, incType, null);
            }
            public void fbg(Staff pl)
            {
                pl.RolesAttributes.Scout = fav.SetAttributeValue(pl.RolesAttributes.Scout, (sbyte)min, incType, null);
            }
            public void fbh(Staff pl)
            {
                pl.NonTacticalAttributes.BuyingPlayers = fav.SetAttributeValue(pl.NonTacticalAttributes.BuyingPlayers, (sbyte)min, incType, null);
            }
            public void fbi(Staff pl)
            {
                pl.NonTacticalAttributes.HardnessOfTraining = fav.SetAttributeValue(pl.NonTacticalAttributes.HardnessOfTraining, (sbyte)min, incType, null);
            }
            public void fbj(Staff pl)
            {
                pl.NonTacticalAttributes.MindGames = fav.SetAttributeValue(pl.NonTacticalAttributes.MindGames, (sbyte)min, incType, null);
            }
            public void fbk(Staff pl)
            {
                pl.NonTacticalAttributes.SquadRotation = fav.SetAttributeValue(pl.NonTacticalAttributes.SquadRotation, (sbyte)min, incType, null);
            }
            public void fbl(Staff pl)
            {
                pl.TacticalAttributes.Attacking = fav.SetAttributeValue(pl.TacticalAttributes.Attacking, (byte)min, incType, null);
            }
            public void fbm(Staff pl)
            {
                pl.TacticalAttributes.Depth = fav.SetAttributeValue(pl.TacticalAttributes.Depth, (byte)min, incType, null);
            }
            public void fbn(Staff pl)
            {
                pl.TacticalAttributes.Directness = fav.SetAttributeValue(pl.TacticalAttributes.Directness, (byte)min, incType, null);
            }
        }
    }
}
