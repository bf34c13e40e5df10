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
        private sealed partial class ox
        {
            /// <summary>
            /// Each handler here applies the same amount min and step kind incType to one player
            /// attribute. It passes in the current value and writes back whatever SetAttributeValue
            /// returns. The cast to sbyte keeps only the low byte of min in the default unchecked
            /// context, so 200 would arrive as -56. min must stay within -128 to 127 to arrive
            /// unchanged.
            /// </summary>
            public void fad(Player pl)
            {
                // The fourth argument is always null in these handlers, so nothing beyond value,
                // amount and step kind reaches SetAttributeValue.
                pl.PersonalityAttributes.Professional = eyk.SetAttributeValue(pl.PersonalityAttributes.Professional, (sbyte)min, incType, null);
            }
            public void fae(Player pl)
            {
                pl.PersonalityAttributes.Sportsmanship = eyk.SetAttributeValue(pl.PersonalityAttributes.Sportsmanship, (sbyte)min, incType, null);
            }
            public void faf(Player pl)
            {
                pl.PersonalityAttributes.Temperament = eyk.SetAttributeValue(pl.PersonalityAttributes.Temperament, (sbyte)min, incType, null);
            }
            public void fag(Player pl)
            {
                pl.PhysicalAttributes.Acceleration = eyk.SetAttributeValue(pl.PhysicalAttributes.Acceleration, (sbyte)min, incType, null);
            }
            public void fah(Player pl)
            {
                pl.PhysicalAttributes.Agility = eyk.SetAttributeValue(pl.PhysicalAttributes.Agility, (sbyte)min, incType, null);
            }
            public void fai(Player pl)
            {
                pl.PhysicalAttributes.Balance = eyk.SetAttributeValue(pl.PhysicalAttributes.Balance, (sbyte)min, incType, null);
            }
            public void faj(Player pl)
            {
                pl.PhysicalAttributes.Jumping = eyk.SetAttributeValue(pl.PhysicalAttributes.Jumping, (sbyte)min, incType, null);
            }
            public void fak(Player pl)
            {
                pl.PhysicalAttributes.LeftFoot = eyk.SetAttributeValue(pl.PhysicalAttributes.LeftFoot, (sbyte)min, incType, null);
            }
            public void fal(Player pl)
            {
                pl.PhysicalAttributes.RightFoot = eyk.SetAttributeValue(pl.PhysicalAttributes.RightFoot, (sbyte)min, incType, null);
            }
            public void fam(Player pl)
            {
                pl.PhysicalAttributes.NaturalFitness = eyk.SetAttributeValue(pl.PhysicalAttributes.NaturalFitness, (sbyte)min, incType, null);
            }
            public void fan(Player pl)
            {
                pl.PhysicalAttributes.Pace = eyk.SetAttributeValue(pl.PhysicalAttributes.Pace, (sbyte)min, incType, null);
            }
            public void fao(Player pl)
            {
                pl.PhysicalAttributes.Stamina = eyk.SetAttributeValue(pl.PhysicalAttributes.Stamina, (sbyte)min, incType, null);
            }
            public void fap(Player pl)
            {
                pl.PhysicalAttributes.Strength = eyk.SetAttributeValue(pl.PhysicalAttributes.Strength, (sbyte)min, incType, null);
            }
            public void faq(Player pl)
            {
                // Hidden attributes take exactly the same path as the visible ones, with no
                // separate check or limit here.
                pl.HiddenAttributes.Consistency = eyk.SetAttributeValue(pl.HiddenAttributes.Consistency, (sbyte)min, incType, null);
            }
            public void far(Player pl)
            {
                pl.HiddenAttributes.Dirtiness = eyk.SetAttributeValue(pl.HiddenAttributes.Dirtiness, (sbyte)min, incType, null);
            }
            public void fas(Player pl)
            {
                pl.HiddenAttributes.ImportantMatches = eyk.SetAttributeValue(pl.HiddenAttributes.ImportantMatches, (sbyte)min, incType, null);
            }
            public void fat(Player pl)
            {
                pl.HiddenAttributes.InjuryProness = eyk.SetAttributeValue(pl.HiddenAttributes.InjuryProness, (sbyte)min, incType, null);
            }
            public void fau(Player pl)
            {
                pl.HiddenAttributes.Versatility = eyk.SetAttributeValue(pl.HiddenAttributes.Versatility, (sbyte)min, incType, null);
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
                pl.TacticalAttributes.Attacking = fav.SetAttributeValue(pl.TacticalAttributes.Attacking, (sbyte)min, incType, null);
            }
            public void fbm(Staff pl)
            {
                pl.TacticalAttributes.Depth = fav.SetAttributeValue(pl.TacticalAttributes.Depth, (sbyte)min, incType, null);
            }
            public void fbn(Staff pl)
            {
                pl.TacticalAttributes.Directness = fav.SetAttributeValue(pl.TacticalAttributes.Directness, (sbyte)min, incType, null);
            }
        }
    }
}
