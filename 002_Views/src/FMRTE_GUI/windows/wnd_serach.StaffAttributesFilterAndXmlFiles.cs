/*
 * Narrows a staff list to attribute ranges set by paired low and high controls, gives inclusive
 * range checks for raw values and player ratings, and saves or reloads the player, staff and club
 * filter forms as XML. StaffAttributesFilter replaces the by-reference list once per active range,
 * so the ranges combine as AND. Each Create method builds a "root" element holding one filter
 * element whose groups WriteToXML_Fields fills from the GroupBoxes on the window's grids, then
 * saves it. loadXMLFile hands each child of the root to loadXMLFileAux and then refreshes the
 * position images. In mass-filter mode, closing the window hides it instead.
 */
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using FMRTE_GUI.Pages;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Xml;

namespace FMRTE_GUI.windows
{
    internal partial class wnd_serach : Window
    {
        /// <summary>
        /// Runs whenever a close is attempted. In mass-filter mode the close is cancelled, so the
        /// window object and the values held in its controls survive. Otherwise the handler does
        /// nothing and the window closes normally.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.isMassFilter)
            {
                // Setting Cancel keeps the window open. Without it the window would be closed, and
                // WPF does not allow a closed window to be shown again.
                e.Cancel = true;
                // The staff, club and player tabs are collapsed before hiding. Nothing here makes
                // them visible again, so whatever shows the window next has to set the tab it
                // needs back to visible.
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Collapsed;
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                // WPF does not allow a window's visibility to change while its Closing event is
                // being handled. Hide is therefore queued on the dispatcher at Background
                // priority, so it runs after this handler has returned and the cancelled close has
                // finished.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback((object o) =>
                {
                    base.Hide();
                    return null;
                }), null);
            }
        }

        private void StaffAttributesFilter(ref List<Staff> result)
        {
            {
                // Chairman attributes. Every block below follows one pattern: read the low (L) and
                // high (H) control values, cast them to sbyte, and filter only when the range is
                // not the full 0 to 20. Each block declares its own min and max, and FindAll runs
                // at once, so each lambda sees its own bounds.
                sbyte min = (sbyte)this.txtStaffChairManBusinessL.Value;
                sbyte max = (sbyte)this.txtStaffChairManBusinessH.Value;
                // A range of exactly 0 to 20 means no limit and leaves the list unchanged, even
                // for a staff member whose value lies outside 0 to 20. Any other range keeps only
                // values between min and max inclusive: with min 12 and max 20, Business values of
                // 12 and 20 pass and 11 is dropped. If min is greater than max, no one passes and
                // the list becomes empty.
                if (!(min == 0 && max == 20))
                {
                    // FindAll returns a new list, and assigning it back through the ref parameter
                    // gives the caller the narrowed list. Each later block filters this result, so
                    // all active ranges must hold at once. Example: Business 10..15 followed by
                    // Patience 5..20 keeps only staff who meet both.
                    result = result.FindAll((Staff staff) => staff.ChairmanAttributes.Business >= min && staff.ChairmanAttributes.Business <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffChairManInterferenceL.Value;
                sbyte max = (sbyte)this.txtStaffChairManInterferenceH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairmanAttributes.Interference >= min && staff.ChairmanAttributes.Interference <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffChairManPatienceL.Value;
                sbyte max = (sbyte)this.txtStaffChairManPatienceH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairmanAttributes.Patience >= min && staff.ChairmanAttributes.Patience <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffChairManResourcesL.Value;
                sbyte max = (sbyte)this.txtStaffChairManResourcesH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairmanAttributes.Resources >= min && staff.ChairmanAttributes.Resources <= max);
                }
            }
            {
                // Role ratings, read from RolesAttributes and filtered the same way as the
                // chairman values above.
                sbyte min = (sbyte)this.txtStaffRolesAssMngL.Value;
                sbyte max = (sbyte)this.txtStaffRolesAssMngH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.AssistantManager >= min && staff.RolesAttributes.AssistantManager <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesCoachL.Value;
                sbyte max = (sbyte)this.txtStaffRolesCoachH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Coach >= min && staff.RolesAttributes.Coach <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesFitCoachL.Value;
                sbyte max = (sbyte)this.txtStaffRolesFitCoachH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.FitnessCoach >= min && staff.RolesAttributes.FitnessCoach <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesGkCoachL.Value;
                sbyte max = (sbyte)this.txtStaffRolesGkCoachH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.GoalkeepingCoach >= min && staff.RolesAttributes.GoalkeepingCoach <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesMangL.Value;
                sbyte max = (sbyte)this.txtStaffRolesMangH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Manager >= min && staff.RolesAttributes.Manager <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesPhysioL.Value;
                sbyte max = (sbyte)this.txtStaffRolesPhysioH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Physio >= min && staff.RolesAttributes.Physio <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffRolesScoutL.Value;
                sbyte max = (sbyte)this.txtStaffRolesScoutH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Scout >= min && staff.RolesAttributes.Scout <= max);
                }
            }
            {
                // Non-tactical attributes from NonTacticalAttributes: buying players, hardness of
                // training, mind games and squad rotation.
                sbyte min = (sbyte)this.txtStaffNonTacBuyingL.Value;
                sbyte max = (sbyte)this.txtStaffNonTacBuyingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticalAttributes.BuyingPlayers >= min && staff.NonTacticalAttributes.BuyingPlayers <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffNonTacHardnessTrainingL.Value;
                sbyte max = (sbyte)this.txtStaffNonTacHardnessTrainingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticalAttributes.HardnessOfTraining >= min && staff.NonTacticalAttributes.HardnessOfTraining <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffNonTacMindGamesL.Value;
                sbyte max = (sbyte)this.txtStaffNonTacMindGamesH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticalAttributes.MindGames >= min && staff.NonTacticalAttributes.MindGames <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffNonTacSquadRotationL.Value;
                sbyte max = (sbyte)this.txtStaffNonTacSquadRotationH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticalAttributes.SquadRotation >= min && staff.NonTacticalAttributes.SquadRotation <= max);
                }
            }
            {
                // Tactical attributes. Some share names, such as Attacking, with the coaching
                // group further down, but these read TacticalAttributes from a different pair of
                // controls.
                sbyte min = (sbyte)this.txtStaffTacAttAttackingL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttAttackingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Attacking >= min && staff.TacticalAttributes.Attacking <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttDepthL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttDepthH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Depth >= min && staff.TacticalAttributes.Depth <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttDirectnessL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttDirectnessH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Directness >= min && staff.TacticalAttributes.Directness <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttFlamboyancyL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttFlamboyancyH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Flamboyancy >= min && staff.TacticalAttributes.Flamboyancy <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttFlexibilityL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttFlexibilityH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Flexibility >= min && staff.TacticalAttributes.Flexibility <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttFreeRolesL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttFreeRolesH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.FreeRoles >= min && staff.TacticalAttributes.FreeRoles <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttMarkingL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttMarkingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Marking >= min && staff.TacticalAttributes.Marking <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttOffsideL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttOffsideH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.OffSide >= min && staff.TacticalAttributes.OffSide <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttPressingL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttPressingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Pressing >= min && staff.TacticalAttributes.Pressing <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttSittingBackL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttSittingBackH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.SittingBack >= min && staff.TacticalAttributes.SittingBack <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttTempoL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttTempoH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Tempo >= min && staff.TacticalAttributes.Tempo <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttUsePlaymakerL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttUsePlaymakerH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.UseOfPlaymaker >= min && staff.TacticalAttributes.UseOfPlaymaker <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttUseSubsL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttUseSubsH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.UseOfSubstitutions >= min && staff.TacticalAttributes.UseOfSubstitutions <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacAttWidthL.Value;
                sbyte max = (sbyte)this.txtStaffTacAttWidthH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticalAttributes.Width >= min && staff.TacticalAttributes.Width <= max);
                }
            }
            {
                // Mental attributes from StaffMentalAttributes. The txtStaffJudgingCAL/H pair
                // feeds JudgingPlayerAbility, and txtStaffJudgingPAL/H feeds
                // JudgingPlayerPotential.
                sbyte min = (sbyte)this.txtStaffDeterminationL.Value;
                sbyte max = (sbyte)this.txtStaffDeterminationH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.Determination >= min && staff.StaffMentalAttributes.Determination <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffJudgingCAL.Value;
                sbyte max = (sbyte)this.txtStaffJudgingCAH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.JudgingPlayerAbility >= min && staff.StaffMentalAttributes.JudgingPlayerAbility <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffJudgingPAL.Value;
                sbyte max = (sbyte)this.txtStaffJudgingPAH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.JudgingPlayerPotential >= min && staff.StaffMentalAttributes.JudgingPlayerPotential <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffLevelDiscipL.Value;
                sbyte max = (sbyte)this.txtStaffLevelDiscipH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.LevelOfDiscipline >= min && staff.StaffMentalAttributes.LevelOfDiscipline <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffMotivatingL.Value;
                sbyte max = (sbyte)this.txtStaffMotivatingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.Motivating >= min && staff.StaffMentalAttributes.Motivating <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffPhysiotherapyL.Value;
                sbyte max = (sbyte)this.txtStaffPhysiotherapyH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.Physiotherapy >= min && staff.StaffMentalAttributes.Physiotherapy <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacticalKnowledgeL.Value;
                sbyte max = (sbyte)this.txtStaffTacticalKnowledgeH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffMentalAttributes.TacticalKnowledge >= min && staff.StaffMentalAttributes.TacticalKnowledge <= max);
                }
            }
            {
                // Coaching attributes. txtStaffAttackingL/H filters CoachingAttributes.Attacking,
                // not the tactical Attacking above.
                sbyte min = (sbyte)this.txtStaffAttackingL.Value;
                sbyte max = (sbyte)this.txtStaffAttackingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Attacking >= min && staff.CoachingAttributes.Attacking <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffDefendingL.Value;
                sbyte max = (sbyte)this.txtStaffDefendingH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Defending >= min && staff.CoachingAttributes.Defending <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffFitnessL.Value;
                sbyte max = (sbyte)this.txtStaffFitnessH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Fitness >= min && staff.CoachingAttributes.Fitness <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffGoalKeepersL.Value;
                sbyte max = (sbyte)this.txtStaffGoalKeepersH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Goalkeepers >= min && staff.CoachingAttributes.Goalkeepers <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffManManagementL.Value;
                sbyte max = (sbyte)this.txtStaffManManagementH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.ManManagement >= min && staff.CoachingAttributes.ManManagement <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffMentalL.Value;
                sbyte max = (sbyte)this.txtStaffMentalH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Mental >= min && staff.CoachingAttributes.Mental <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffPlayerL.Value;
                sbyte max = (sbyte)this.txtStaffPlayerH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Player >= min && staff.CoachingAttributes.Player <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTacticalL.Value;
                sbyte max = (sbyte)this.txtStaffTacticalH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Tactical >= min && staff.CoachingAttributes.Tactical <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffTechnicalL.Value;
                sbyte max = (sbyte)this.txtStaffTechnicalH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.Technical >= min && staff.CoachingAttributes.Technical <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtStaffWorkYoungL.Value;
                sbyte max = (sbyte)this.txtStaffWorkYoungH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.CoachingAttributes.WorkingWithYoungsters >= min && staff.CoachingAttributes.WorkingWithYoungsters <= max);
                }
            }
            {
                // Personality values. These controls lack the txtStaff prefix but narrow the same
                // list in the same way.
                sbyte min = (sbyte)this.txtAdaptabilityL.Value;
                sbyte max = (sbyte)this.txtAdaptabilityH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Adaptability >= min && staff.StaffPersonality.Adaptability <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtAmbitionL.Value;
                sbyte max = (sbyte)this.txtAmbitionH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Ambition >= min && staff.StaffPersonality.Ambition <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtControversyL.Value;
                sbyte max = (sbyte)this.txtControversyH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Controversy >= min && staff.StaffPersonality.Controversy <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtLoyaltyL.Value;
                sbyte max = (sbyte)this.txtLoyaltyH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Loyalty >= min && staff.StaffPersonality.Loyalty <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtPressureL.Value;
                sbyte max = (sbyte)this.txtPressureH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Pressure >= min && staff.StaffPersonality.Pressure <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtProfessionalL.Value;
                sbyte max = (sbyte)this.txtProfessionalH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Professional >= min && staff.StaffPersonality.Professional <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtSportsmanshipL.Value;
                sbyte max = (sbyte)this.txtSportsmanshipH.Value;
                if (!(min == 0 && max == 20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Sportsmanship >= min && staff.StaffPersonality.Sportsmanship <= max);
                }
            }
            {
                sbyte min = (sbyte)this.txtTemperamentL.Value;
                sbyte max = (sbyte)this.txtTemperamentH.Value;
                if (!(min == 0 && max == 20))
                {
                    // Last range. After it, result holds only staff who passed every active range,
                    // and it is empty if any range excluded everyone. Each active range costs one
                    // full pass over the list as it stands at that point.
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Temperament >= min && staff.StaffPersonality.Temperament <= max);
                }
            }
        }

        /// <summary>
        /// Inclusive check for a raw value: true when min &lt;= Value &lt;= max, with the sbyte
        /// widened to int for the comparison. Example: Value 20 with min 0 and max 20 gives true,
        /// and Value -1 gives false.
        /// </summary>
        private bool insideRange(sbyte Value, int min, int max)
        {
            return (Value >= min && Value <= max) ? true : false;
        }

        /// <summary>
        /// Checks one positional rating against an inclusive range, and currentRating picks which
        /// of its two numbers is tested. Example: with ActualRating 15, PotentialRating 18 and
        /// range 16..20, the result is false when currentRating is true and true when it is false.
        /// The number that is not picked is ignored.
        /// </summary>
        private bool insideRange(PlayerPositionalRating value, int min, int max, bool currentRating)
        {
            return (currentRating && value.ActualRating <= max && value.ActualRating >= min) || (!currentRating && value.PotentialRating <= max && value.PotentialRating >= min);
        }

        /// <summary>
        /// Same check as the positional overload above, applied to a PlayerRating.
        /// </summary>
        private bool insideRange(PlayerRating value, int min, int max, bool currentRating)
        {
            return (currentRating && value.ActualRating <= max && value.ActualRating >= min) || (!currentRating && value.PotentialRating <= max && value.PotentialRating >= min);
        }

        private void searchPositions(ref sbyte position, ref List<Player> result)
        {
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Saves the player filter form to fname as root/playerFilterData, with the groups fields,
        /// contract, attributes and positions in that order. XmlDocument.Save replaces an existing
        /// file and throws if the path cannot be written, and nothing here catches that.
        /// </summary>
        private void CreatePlayerXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            // The root is created with an empty prefix and namespace, so it sits in no namespace.
            // As the document's only top-level element, it is what DocumentElement returns on the
            // next line.
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            // The filter element and its groups are built detached and join the document only at
            // the root.AppendChild call near the end.
            XmlElement filterDataNode = doc.CreateElement("playerFilterData");
            // groupNode is reused for every group and passed by reference to WriteToXML_Fields.
            // Each group is appended to filterDataNode before the variable is pointed at the next
            // new element.
            XmlElement groupNode = doc.CreateElement("fields");
            // Each grid holds one WrapPanel (the contract tab's Canvas holds the boxes itself), and
            // the foreach casts every child of it to GroupBox. Each box's Content must also be a
            // DependencyObject.
            foreach (GroupBox c1 in ((WrapPanel)this.gridPlayerGeneral.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            groupNode = doc.CreateElement("contract");
            foreach (GroupBox c1 in this.gridPlayerContract.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            // One "attributes" element collects the boxes of all three attribute grids, in the
            // order Attr1, Attr2, Attr3.
            groupNode = doc.CreateElement("attributes");
            foreach (GroupBox c1 in ((WrapPanel)this.gridPlayerAttr1.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in ((WrapPanel)this.gridPlayerAttr2.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in ((WrapPanel)this.gridPlayerAttr3.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            groupNode = doc.CreateElement("positions");
            // Positions come from the listPPM check boxes, not from GroupBoxes. Each item must be
            // a CheckBox, and its Name becomes the element name, so it must be a valid XML name.
            foreach (CheckBox cb in this.listPPM.Items)
            {
                XmlElement elem = doc.CreateElement(cb.Name);
                // IsChecked is a nullable bool. A set value is written through bool.ToString as
                // "True" or "False", and a null (indeterminate) state is written as an empty
                // string, so a reader has to handle all three.
                if (cb.IsChecked.HasValue == true)
                    elem.SetAttribute("value", cb.IsChecked.Value.ToString());
                else
                    elem.SetAttribute("value", string.Empty);
                groupNode.AppendChild(elem);
            }
            filterDataNode.AppendChild(groupNode);
            root.AppendChild(filterDataNode);
            // Save is reached only after the whole tree is built, so a cast failure in any loop
            // above leaves an existing file at fname untouched.
            doc.Save(fname);
        }

        /// <summary>
        /// Saves the staff filter form the same way under staffFilterData, but with only two
        /// groups: fields from gridStaffGeneral, and attributes from the three staff attribute
        /// grids. There is no contract or positions group, so staff files and player files differ
        /// in shape.
        /// </summary>
        private void CreateStaffXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            XmlElement filterDataNode = doc.CreateElement("staffFilterData");
            XmlElement groupNode = doc.CreateElement("fields");
            // As in the player file, the general grid's first child must be a WrapPanel, its
            // children must all be GroupBoxes, and each box's Content must be a DependencyObject.
            // Otherwise a cast throws before anything is saved.
            foreach (GroupBox c1 in ((WrapPanel)this.gridStaffGeneral.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            groupNode = doc.CreateElement("attributes");
            // The three staff attribute grids share one "attributes" element, in the order Attr1,
            // Attr2, Attr3.
            foreach (GroupBox c1 in ((WrapPanel)this.gridStaffAttr1.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in ((WrapPanel)this.gridStaffAttr2.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in ((WrapPanel)this.gridStaffAttr3.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            root.AppendChild(filterDataNode);
            doc.Save(fname);
        }

        /// <summary>
        /// A club filter only has a "fields" group, taken from the boxes in gridClubs' WrapPanel.
        /// Every child of it must be a GroupBox.
        /// </summary>
        private void CreateClubXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            // clubFilterData names the kind of filter, as playerFilterData and staffFilterData do
            // in the other two files.
            XmlElement filterDataNode = doc.CreateElement("clubFilterData");
            XmlElement groupNode = doc.CreateElement("fields");
            foreach (GroupBox c1 in ((WrapPanel)this.gridClubs.Children[0]).Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            root.AppendChild(filterDataNode);
            // As with the other two files, this runs only after the tree is complete, so a failed
            // cast above writes nothing.
            doc.Save(fname);
        }

        /// <summary>
        /// Reads a filter file written by one of the Create methods back into the form. Each child
        /// node of the root element is passed to loadXMLFileAux in document order. For a file from
        /// these methods, that is a single playerFilterData, staffFilterData or clubFilterData
        /// element.
        /// </summary>
        private void loadXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch external DTDs or entities named in
            // the file, so only the given file is read.
            doc.XmlResolver = null;
            // Load throws if the file is missing or is not well-formed XML. The exception is not
            // caught here and goes to the caller before any node is applied to the form.
            doc.Load(fname);
            XmlElement root = doc.DocumentElement;
            // ChildNodes can include comment nodes as well as elements, and each one is passed on
            // as it is.
            foreach (XmlNode node in root.ChildNodes)
                this.loadXMLFileAux(node);
            // The position images are reloaded once, after every node has been applied.
            this.txtPositions.reloadImages();
        }
    }
}
