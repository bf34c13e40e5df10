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
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.isMassFilter)
            {
                // In mass-filter mode the window is never destroyed. Cancelling keeps this
                // instance, with all its filter values, alive so it can be shown again; in any
                // other mode closing goes ahead as usual.
                e.Cancel = true;
                // The three tabs are collapsed before the window is hidden, so they stay collapsed
                // until other code makes them visible again.
                this.tabStaff.Visibility = Visibility.Collapsed;
                this.tabClubs.Visibility = Visibility.Collapsed;
                this.tabPlayerrs.Visibility = Visibility.Collapsed;
                // Window does not allow its visibility to change while the Closing event is still
                // running, so Hide is queued on the dispatcher and runs only after this handler
                // has returned and the cancelled close has unwound.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback((object o) =>
                {
                    base.Hide();
                    return (object)null;
                }), null);
            }
        }

        /// <summary>
        /// Applies every staff attribute range in turn, so a staff member must satisfy all active
        /// ranges at once. Each FindAll builds a new list and assigns it to result, so the list the
        /// caller passed in is left as it was and the caller ends up holding the filtered copy.
        /// Since each step only narrows the list, the order of the blocks does not change the
        /// outcome. An empty input stays empty.
        /// </summary>
        private void StaffAttributesFilter(ref List<Staff> result)
        {
            {
                sbyte min = this.txtStaffChairManBusinessL.Value;
                sbyte max = this.txtStaffChairManBusinessH.Value;
                // The full range 0 to 20 counts as "no filter" and the step is skipped. Because of
                // that, a staff member whose value lies outside 0 to 20 is still kept when the
                // range is left at full, but is dropped once either bound moves.
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    // Both bounds are inclusive: with min 12 and max 15, values 12, 13, 14 and 15
                    // pass. If min is greater than max, nothing passes and the result becomes
                    // empty.
                    result = result.FindAll((Staff staff) => staff.ChairManAttributes.Business >= min && staff.ChairManAttributes.Business <= max);
                }
            }
            {
                sbyte min = this.txtStaffChairManInterferenceL.Value;
                sbyte max = this.txtStaffChairManInterferenceH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairManAttributes.Interference >= min && staff.ChairManAttributes.Interference <= max);
                }
            }
            {
                sbyte min = this.txtStaffChairManPatienceL.Value;
                sbyte max = this.txtStaffChairManPatienceH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairManAttributes.Patience >= min && staff.ChairManAttributes.Patience <= max);
                }
            }
            {
                sbyte min = this.txtStaffChairManResourcesL.Value;
                sbyte max = this.txtStaffChairManResourcesH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.ChairManAttributes.Resources >= min && staff.ChairManAttributes.Resources <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesAssMngL.Value;
                sbyte max = this.txtStaffRolesAssMngH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.AssMng >= min && staff.RolesAttributes.AssMng <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesCoachL.Value;
                sbyte max = this.txtStaffRolesCoachH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Coach >= min && staff.RolesAttributes.Coach <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesFitCoachL.Value;
                sbyte max = this.txtStaffRolesFitCoachH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.FitCoach >= min && staff.RolesAttributes.FitCoach <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesGkCoachL.Value;
                sbyte max = this.txtStaffRolesGkCoachH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.GkCoach >= min && staff.RolesAttributes.GkCoach <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesMangL.Value;
                sbyte max = this.txtStaffRolesMangH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Chairman >= min && staff.RolesAttributes.Chairman <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesPhysioL.Value;
                sbyte max = this.txtStaffRolesPhysioH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Physio >= min && staff.RolesAttributes.Physio <= max);
                }
            }
            {
                sbyte min = this.txtStaffRolesScoutL.Value;
                sbyte max = this.txtStaffRolesScoutH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.RolesAttributes.Scout >= min && staff.RolesAttributes.Scout <= max);
                }
            }
            {
                sbyte min = this.txtStaffNonTacBuyingL.Value;
                sbyte max = this.txtStaffNonTacBuyingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticAttribute.Buying >= min && staff.NonTacticAttribute.Buying <= max);
                }
            }
            {
                sbyte min = this.txtStaffNonTacHardnessTrainingL.Value;
                sbyte max = this.txtStaffNonTacHardnessTrainingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticAttribute.HardnessTaining >= min && staff.NonTacticAttribute.HardnessTaining <= max);
                }
            }
            {
                sbyte min = this.txtStaffNonTacMindGamesL.Value;
                sbyte max = this.txtStaffNonTacMindGamesH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticAttribute.MindGames >= min && staff.NonTacticAttribute.MindGames <= max);
                }
            }
            {
                sbyte min = this.txtStaffNonTacSquadRotationL.Value;
                sbyte max = this.txtStaffNonTacSquadRotationH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.NonTacticAttribute.SquadRotation >= min && staff.NonTacticAttribute.SquadRotation <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttAttackingL.Value;
                sbyte max = this.txtStaffTacAttAttackingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Attacking >= min && staff.TacticAttributes.Attacking <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttDepthL.Value;
                sbyte max = this.txtStaffTacAttDepthH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Depth >= min && staff.TacticAttributes.Depth <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttDirectnessL.Value;
                sbyte max = this.txtStaffTacAttDirectnessH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Directness >= min && staff.TacticAttributes.Directness <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttFlamboyancyL.Value;
                sbyte max = this.txtStaffTacAttFlamboyancyH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Flamboyancy >= min && staff.TacticAttributes.Flamboyancy <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttFlexibilityL.Value;
                sbyte max = this.txtStaffTacAttFlexibilityH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Flexibilty >= min && staff.TacticAttributes.Flexibilty <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttFreeRolesL.Value;
                sbyte max = this.txtStaffTacAttFreeRolesH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.FreeRoles >= min && staff.TacticAttributes.FreeRoles <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttMarkingL.Value;
                sbyte max = this.txtStaffTacAttMarkingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Marking >= min && staff.TacticAttributes.Marking <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttOffsideL.Value;
                sbyte max = this.txtStaffTacAttOffsideH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.OffSide >= min && staff.TacticAttributes.OffSide <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttPressingL.Value;
                sbyte max = this.txtStaffTacAttPressingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Pressing >= min && staff.TacticAttributes.Pressing <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttSittingBackL.Value;
                sbyte max = this.txtStaffTacAttSittingBackH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.SittingBack >= min && staff.TacticAttributes.SittingBack <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttTempoL.Value;
                sbyte max = this.txtStaffTacAttTempoH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Tempo >= min && staff.TacticAttributes.Tempo <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttUsePlaymakerL.Value;
                sbyte max = this.txtStaffTacAttUsePlaymakerH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.UsePlaymaker >= min && staff.TacticAttributes.UsePlaymaker <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttUseSubsL.Value;
                sbyte max = this.txtStaffTacAttUseSubsH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.UseSubs >= min && staff.TacticAttributes.UseSubs <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacAttWidthL.Value;
                sbyte max = this.txtStaffTacAttWidthH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.TacticAttributes.Width >= min && staff.TacticAttributes.Width <= max);
                }
            }
            {
                sbyte min = this.txtStaffDeterminationL.Value;
                sbyte max = this.txtStaffDeterminationH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.Determination >= min && staff.StaffAttributes.Determination <= max);
                }
            }
            {
                sbyte min = this.txtStaffJudgingCAL.Value;
                sbyte max = this.txtStaffJudgingCAH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.JudgingAbCurrent >= min && staff.StaffAttributes.JudgingAbCurrent <= max);
                }
            }
            {
                sbyte min = this.txtStaffJudgingPAL.Value;
                sbyte max = this.txtStaffJudgingPAH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.JudgingAbPotential >= min && staff.StaffAttributes.JudgingAbPotential <= max);
                }
            }
            {
                sbyte min = this.txtStaffLevelDiscipL.Value;
                sbyte max = this.txtStaffLevelDiscipH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.LevelOfDiscipline >= min && staff.StaffAttributes.LevelOfDiscipline <= max);
                }
            }
            {
                sbyte min = this.txtStaffMotivatingL.Value;
                sbyte max = this.txtStaffMotivatingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.Motivating >= min && staff.StaffAttributes.Motivating <= max);
                }
            }
            {
                sbyte min = this.txtStaffPhysiotherapyL.Value;
                sbyte max = this.txtStaffPhysiotherapyH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.Physoitherapy >= min && staff.StaffAttributes.Physoitherapy <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacticalKnowledgeL.Value;
                sbyte max = this.txtStaffTacticalKnowledgeH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffAttributes.TacKnow >= min && staff.StaffAttributes.TacKnow <= max);
                }
            }
            {
                sbyte min = this.txtStaffAttackingL.Value;
                sbyte max = this.txtStaffAttackingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Attacking >= min && staff.StaffPerformances.Attacking <= max);
                }
            }
            {
                sbyte min = this.txtStaffDefendingL.Value;
                sbyte max = this.txtStaffDefendingH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Defending >= min && staff.StaffPerformances.Defending <= max);
                }
            }
            {
                sbyte min = this.txtStaffFitnessL.Value;
                sbyte max = this.txtStaffFitnessH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Fitness >= min && staff.StaffPerformances.Fitness <= max);
                }
            }
            {
                sbyte min = this.txtStaffGoalKeepersL.Value;
                sbyte max = this.txtStaffGoalKeepersH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Goalkeepers >= min && staff.StaffPerformances.Goalkeepers <= max);
                }
            }
            {
                sbyte min = this.txtStaffManManagementL.Value;
                sbyte max = this.txtStaffManManagementH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.ManManagement >= min && staff.StaffPerformances.ManManagement <= max);
                }
            }
            {
                sbyte min = this.txtStaffMentalL.Value;
                sbyte max = this.txtStaffMentalH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Mental >= min && staff.StaffPerformances.Mental <= max);
                }
            }
            {
                sbyte min = this.txtStaffPlayerL.Value;
                sbyte max = this.txtStaffPlayerH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Player >= min && staff.StaffPerformances.Player <= max);
                }
            }
            {
                sbyte min = this.txtStaffTacticalL.Value;
                sbyte max = this.txtStaffTacticalH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Tactical >= min && staff.StaffPerformances.Tactical <= max);
                }
            }
            {
                sbyte min = this.txtStaffTechnicalL.Value;
                sbyte max = this.txtStaffTechnicalH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.Technical >= min && staff.StaffPerformances.Technical <= max);
                }
            }
            {
                sbyte min = this.txtStaffWorkYoungL.Value;
                sbyte max = this.txtStaffWorkYoungH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPerformances.WorkingWithYounger >= min && staff.StaffPerformances.WorkingWithYounger <= max);
                }
            }
            {
                sbyte min = this.txtAdaptabilityL.Value;
                sbyte max = this.txtAdaptabilityH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Adaptability >= min && staff.StaffPersonality.Adaptability <= max);
                }
            }
            {
                sbyte min = this.txtAmbitionL.Value;
                sbyte max = this.txtAmbitionH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Ambition >= min && staff.StaffPersonality.Ambition <= max);
                }
            }
            {
                sbyte min = this.txtControversyL.Value;
                sbyte max = this.txtControversyH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Controversy >= min && staff.StaffPersonality.Controversy <= max);
                }
            }
            {
                sbyte min = this.txtLoyaltyL.Value;
                sbyte max = this.txtLoyaltyH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Loyalty >= min && staff.StaffPersonality.Loyalty <= max);
                }
            }
            {
                sbyte min = this.txtPressureL.Value;
                sbyte max = this.txtPressureH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Pressure >= min && staff.StaffPersonality.Pressure <= max);
                }
            }
            {
                sbyte min = this.txtProfessionalL.Value;
                sbyte max = this.txtProfessionalH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Professional >= min && staff.StaffPersonality.Professional <= max);
                }
            }
            {
                sbyte min = this.txtSportsmanshipL.Value;
                sbyte max = this.txtSportsmanshipH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Sportsmanship >= min && staff.StaffPersonality.Sportsmanship <= max);
                }
            }
            {
                sbyte min = this.txtTemperamentL.Value;
                sbyte max = this.txtTemperamentH.Value;
                if (!(min == (sbyte)0 && max == (sbyte)20))
                {
                    result = result.FindAll((Staff staff) => staff.StaffPersonality.Temperament >= min && staff.StaffPersonality.Temperament <= max);
                }
            }
        }

        /// <summary>
        /// Inclusive on both ends. The value is widened to int, so bounds outside the sbyte range
        /// are allowed: min -200 and max 200 accept every value.
        /// </summary>
        private bool insideRange(sbyte Value, int min, int max)
        {
            return ((int)Value >= min && (int)Value <= max) ? true : false;
        }

        /// <summary>
        /// The flag picks which rating is tested, and the other one is ignored. With currentRating
        /// true, an ActualRating of 14 and a PotentialRating of 19, the range 10 to 15 matches,
        /// while with the flag false the same range fails.
        /// </summary>
        private bool insideRange(PlayerPositionalRating value, int min, int max, bool currentRating)
        {
            return (currentRating && value.ActualRating <= max && value.ActualRating >= min) || (!currentRating && value.PotentialRating <= max && value.PotentialRating >= min);
        }

        /// <summary>
        /// Same rule as the positional overload: the flag chooses between the actual and the
        /// potential rating, and both bounds are inclusive.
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
        /// Writes the player filter as root/playerFilterData with the groups fields, contract,
        /// attributes and positions, in that order. Save replaces any existing file at fname.
        /// </summary>
        private void CreatePlayerXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            // The document element is always named "root", and loading only walks its children, so
            // that name itself is never checked.
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            XmlElement filterDataNode = doc.CreateElement("playerFilterData");
            XmlElement groupNode = doc.CreateElement("fields");
            // The foreach casts every child of the grid to GroupBox, so any other kind of child
            // here throws InvalidCastException. Each box's Content must also be a
            // DependencyObject.
            foreach (GroupBox c1 in this.gridPlayerGeneral.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            // The group is only attached after all its fields have been written. The variable is
            // then pointed at a new element, so each group node goes into the document exactly
            // once.
            filterDataNode.AppendChild(groupNode);
            groupNode = doc.CreateElement("contract");
            foreach (GroupBox c1 in this.gridPlayerContract.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            // The three attribute grids all write into this one "attributes" element, so field
            // names must be unique across all three grids.
            groupNode = doc.CreateElement("attributes");
            foreach (GroupBox c1 in this.gridPlayerAttr1.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in this.gridPlayerAttr2.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in this.gridPlayerAttr3.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            groupNode = doc.CreateElement("positions");
            // Each item in listPPM must be a CheckBox. Its Name becomes the element name, so it
            // must be a valid, non-empty XML name, or CreateElement throws.
            foreach (CheckBox cb in this.listPPM.Items)
            {
                XmlElement elem = doc.CreateElement(cb.Name);
                // A checked or cleared box writes "True" or "False". An indeterminate box writes
                // an empty value, so all three states survive a save.
                if (cb.IsChecked.HasValue == true)
                    elem.SetAttribute("value", cb.IsChecked.Value.ToString());
                else
                    elem.SetAttribute("value", string.Empty);
                groupNode.AppendChild(elem);
            }
            filterDataNode.AppendChild(groupNode);
            // Filter data is attached to the root just before saving. If any write above throws,
            // no file is saved.
            root.AppendChild(filterDataNode);
            doc.Save(fname);
        }

        /// <summary>
        /// Writes the staff filter as root/staffFilterData with the groups fields and attributes.
        /// It has no contract or positions group, and the file at fname is overwritten.
        /// </summary>
        private void CreateStaffXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            XmlElement filterDataNode = doc.CreateElement("staffFilterData");
            XmlElement groupNode = doc.CreateElement("fields");
            foreach (GroupBox c1 in this.gridStaffGeneral.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            // Every attribute grid adds its fields to the same "attributes" element.
            groupNode = doc.CreateElement("attributes");
            foreach (GroupBox c1 in this.gridStaffAttr1.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in this.gridStaffAttr2.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            foreach (GroupBox c1 in this.gridStaffAttr2.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            root.AppendChild(filterDataNode);
            doc.Save(fname);
        }

        /// <summary>
        /// A club filter only has a "fields" group, taken from the boxes in gridClubs. Every child
        /// of gridClubs must be a GroupBox.
        /// </summary>
        private void CreateClubXMLFile(string fname)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, "root", string.Empty));
            XmlElement root = doc.DocumentElement;
            XmlElement filterDataNode = doc.CreateElement("clubFilterData");
            XmlElement groupNode = doc.CreateElement("fields");
            // The same GroupBox and DependencyObject casts apply as in the player file.
            foreach (GroupBox c1 in this.gridClubs.Children)
                this.WriteToXML_Fields(0, (DependencyObject)c1.Content, ref doc, ref groupNode);
            filterDataNode.AppendChild(groupNode);
            root.AppendChild(filterDataNode);
            doc.Save(fname);
        }

        private void loadXMLFile(string fname)
        {
            // Uses a fresh document for every load, so nothing is carried over from an earlier
            // file.
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // it loads.
            doc.XmlResolver = null;
            doc.Load(fname);
            XmlElement root = doc.DocumentElement;
            // Each child of the root is handed to the shared loader, so this one method reads
            // player, staff and club files alike. The kind is told apart by the child element's
            // name. Load throws if the file is missing or is not well-formed XML.
            foreach (XmlNode node in root.ChildNodes)
                this.loadXMLFileAux(node);
            // Images for the position control are rebuilt only once, after every node has been
            // applied.
            this.txtPositions.reloadImages();
        }
    }
}
