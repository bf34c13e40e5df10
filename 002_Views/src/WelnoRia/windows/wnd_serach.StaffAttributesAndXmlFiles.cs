/*
 * Filters a staff list by attribute ranges, and saves or restores the search window's filter
 * controls to and from XML. StaffAttributesFilter narrows the caller's list one pass at a time,
 * and each low/high control pair adds one inclusive range test through insideRange. The
 * Create…XMLFile methods walk grids of GroupBoxes with WriteToXML_Fields, which turns each named
 * control into an element under a SearchFilter root. loadXMLFile reads such a file back, matches
 * each element to a control by name and writes the attribute value into that control.
 * Window_Closing hides the window instead of closing it when isMassFilter is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using FMRTE_Framework.Tactics;
using FMRTE_Framework.Utils;
using WelnoRia.UserControls;

namespace WelnoRia.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : Window
    {
        /// <summary>
        /// Narrows the list behind the caller's reference. Each low/high control pair not at its
        /// full 0 to 20 span adds one FindAll pass, and result is replaced by the shorter list that
        /// pass returns. The filters combine as AND, so a staff member survives only if every
        /// active range holds. The order of passes changes how much work later passes do, not the
        /// final set. An empty list stays empty.
        /// </summary>
        private void StaffAttributesFilter(ref List<Staff> result)
        {
            // Every block below reuses min and max, and each anonymous predicate captures them.
            // This works only because FindAll runs its predicate at once. With a deferred filter
            // such as a chained LINQ Where, every predicate would read the last min and max
            // assigned.
            int min, max;
            #region Staff Attributes
            min = txtStaffChairManBusinessL.Value;
            max = txtStaffChairManBusinessH.Value;
            // The span 0 to 20 means "no filter" and is skipped. Example: L=5, H=20 keeps staff
            // whose chairman business value is 5 through 20. L=0, H=19 still filters and drops
            // anyone at 20.
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.CHAIRMAN_BUSINESS, (sbyte)min, (sbyte)max); });

            min = txtStaffChairManInterferenceL.Value;
            max = txtStaffChairManInterferenceH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.CHAIRMAN_INTERFERENCE, (sbyte)min, (sbyte)max); });

            min = txtStaffChairManPatienceL.Value;
            max = txtStaffChairManPatienceH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.CHAIRMAN_PATIENCE, (sbyte)min, (sbyte)max); });

            min = txtStaffChairManResourcesL.Value;
            max = txtStaffChairManResourcesH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.CHAIRMAN_RESOURCES, (sbyte)min, (sbyte)max); });

            // Role values are read from the Staff object itself, while the chairman values above
            // and the personality values below come from value.contract.
            min = txtStaffRolesAssMngL.Value;
            max = txtStaffRolesAssMngH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_ASST_MANAGER, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesCoachL.Value;
            max = txtStaffRolesCoachH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_COACH, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesFitCoachL.Value;
            max = txtStaffRolesFitCoachH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_FITNESS_COACH, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesGkCoachL.Value;
            max = txtStaffRolesGkCoachH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_GKCOACH, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesMangL.Value;
            max = txtStaffRolesMangH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_MANAGER, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesPhysioL.Value;
            max = txtStaffRolesPhysioH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_PHYSIO, (sbyte)min, (sbyte)max); });

            min = txtStaffRolesScoutL.Value;
            max = txtStaffRolesScoutH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ROLE_SCOUT, (sbyte)min, (sbyte)max); });

            min = txtStaffNonTacBuyingL.Value;
            max = txtStaffNonTacBuyingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.NON_TACTIC_SBUYING, (sbyte)min, (sbyte)max); });

            min = txtStaffNonTacHardnessTrainingL.Value;
            max = txtStaffNonTacHardnessTrainingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.NON_TACTIC_SHTRAINING, (sbyte)min, (sbyte)max); });

            min = txtStaffNonTacMindGamesL.Value;
            max = txtStaffNonTacMindGamesH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.NON_TACTIC_MINDGAMES, (sbyte)min, (sbyte)max); });

            min = txtStaffNonTacSquadRotationL.Value;
            max = txtStaffNonTacSquadRotationH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.NON_TACTIC_SQRNDS, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttAttackingL.Value;
            max = txtStaffTacAttAttackingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_ATTACKING, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttDepthL.Value;
            max = txtStaffTacAttDepthH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_ATTDEPTH, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttDirectnessL.Value;
            max = txtStaffTacAttDirectnessH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_DIRECTNESS, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttFlamboyancyL.Value;
            max = txtStaffTacAttFlamboyancyH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_FLAMBOYANCY, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttFlexibilityL.Value;
            max = txtStaffTacAttFlexibilityH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_FLEXIBILITY, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttFreeRolesL.Value;
            max = txtStaffTacAttFreeRolesH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_FREEROLES, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttMarkingL.Value;
            max = txtStaffTacAttMarkingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_MARKONE, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttOffsideL.Value;
            max = txtStaffTacAttOffsideH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_OFFSIDE, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttPressingL.Value;
            max = txtStaffTacAttPressingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_PRESSING, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttSittingBackL.Value;
            max = txtStaffTacAttSittingBackH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_SITSWITHBAK, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttTempoL.Value;
            max = txtStaffTacAttTempoH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_TEMPO, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttUsePlaymakerL.Value;
            max = txtStaffTacAttUsePlaymakerH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_USEPLMKER, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttUseSubsL.Value;
            max = txtStaffTacAttUseSubsH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_USESUBS, (sbyte)min, (sbyte)max); });

            min = txtStaffTacAttWidthL.Value;
            max = txtStaffTacAttWidthH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTIC_WIDTH, (sbyte)min, (sbyte)max); });

            min = txtStaffDeterminationL.Value;
            max = txtStaffDeterminationH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.DETERMINATION, (sbyte)min, (sbyte)max); });

            min = txtStaffJudgingCAL.Value;
            max = txtStaffJudgingCAH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.JUDGING_ABIL, (sbyte)min, (sbyte)max); });

            min = txtStaffJudgingPAL.Value;
            max = txtStaffJudgingPAH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.JUDGING_POTENTIAL, (sbyte)min, (sbyte)max); });

            min = txtStaffLevelDiscipL.Value;
            max = txtStaffLevelDiscipH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.LEVEL_DISCIP, (sbyte)min, (sbyte)max); });

            min = txtStaffMotivatingL.Value;
            max = txtStaffMotivatingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.MOTIVATION, (sbyte)min, (sbyte)max); });

            min = txtStaffPhysiotherapyL.Value;
            max = txtStaffPhysiotherapyH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.PHYSIOTHERAPY, (sbyte)min, (sbyte)max); });

            min = txtStaffTacticalKnowledgeL.Value;
            max = txtStaffTacticalKnowledgeH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTICAL_KNOWLEDGE, (sbyte)min, (sbyte)max); });

            min = txtStaffAttackingL.Value;
            max = txtStaffAttackingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.ATTACKING, (sbyte)min, (sbyte)max); });

            min = txtStaffDefendingL.Value;
            max = txtStaffDefendingH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.DEFENDING, (sbyte)min, (sbyte)max); });

            min = txtStaffFitnessL.Value;
            max = txtStaffFitnessH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.FITNESS, (sbyte)min, (sbyte)max); });

            min = txtStaffGoalKeepersL.Value;
            max = txtStaffGoalKeepersH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.GOALKEEPERS, (sbyte)min, (sbyte)max); });

            min = txtStaffManManagementL.Value;
            max = txtStaffManManagementH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.MAN_MANAGEMENT, (sbyte)min, (sbyte)max); });

            min = txtStaffMentalL.Value;
            max = txtStaffMentalH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.MENTAL, (sbyte)min, (sbyte)max); });

            min = txtStaffPlayerL.Value;
            max = txtStaffPlayerH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.MEN_MANAGEMENT, (sbyte)min, (sbyte)max); });

            min = txtStaffTacticalL.Value;
            max = txtStaffTacticalH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TACTICAL, (sbyte)min, (sbyte)max); });

            min = txtStaffTechnicalL.Value;
            max = txtStaffTechnicalH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.TECHNICAL, (sbyte)min, (sbyte)max); });

            min = txtStaffWorkYoungL.Value;
            max = txtStaffWorkYoungH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.WORK_YOUNG, (sbyte)min, (sbyte)max); });
            #endregion

            #region Staff props
            // These personality values come from value.contract and use the same 0 to 20 skip rule
            // as the attributes above.
            min = txtAdaptabilityL.Value;
            max = txtAdaptabilityH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.ADAPTABILITY, (sbyte)min, (sbyte)max); });

            min = txtAmbitionL.Value;
            max = txtAmbitionH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.AMBITION, (sbyte)min, (sbyte)max); });

            min = txtControversyL.Value;
            max = txtControversyH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.CONTROVERSY, (sbyte)min, (sbyte)max); });

            min = txtLoyaltyL.Value;
            max = txtLoyaltyH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.LOYALTY, (sbyte)min, (sbyte)max); });

            min = txtPressureL.Value;
            max = txtPressureH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.PRESSURE, (sbyte)min, (sbyte)max); });

            min = txtProfessionalL.Value;
            max = txtProfessionalH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.PROFESSIONALISM, (sbyte)min, (sbyte)max); });

            min = txtSportsmanshipL.Value;
            max = txtSportsmanshipH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.SPORTSMANSHIP, (sbyte)min, (sbyte)max); });

            min = txtTemperamentL.Value;
            max = txtTemperamentH.Value;
            if (!(min == 0 && max == 20))
                result = result.FindAll(delegate(Staff value) { return insideRange(value.contract.TEMPERAMENT, (sbyte)min, (sbyte)max); });
            #endregion
        }

        /// <summary>
        /// The range is inclusive at both ends: Value 20 with min 0 and max 20 is inside. If min is
        /// greater than max no value matches, so such a filter empties the list. Callers pass
        /// (sbyte) casts, which widen back to int here.
        /// </summary>
        private bool insideRange(sbyte Value, int min, int max)
        {
            if (Value >= min && Value <= max) return true; else return false;
        }

        /// <summary>
        /// Tests one rating against an inclusive range. It uses ActualRating when currentRating is
        /// true and PotentialRating otherwise; a value outside min..max returns false either way.
        /// </summary>
        private bool insideRange(PlayerPositionalRating value, int min, int max, bool currentRating)
        {
            if (currentRating)
            {
                if (value.ActualRating <= max && value.ActualRating >= min) return true;
            }
            else
            {
                if (value.PotentialRating <= max && value.PotentialRating >= min) return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as the positional overload, applied to a PlayerRating.
        /// </summary>
        private bool insideRange(PlayerRating value, int min, int max, bool currentRating)
        {
            if (currentRating)
            {
                if (value.ActualRating <= max && value.ActualRating >= min) return true;
            }
            else
            {
                if (value.PotentialRating <= max && value.PotentialRating >= min) return true;
            }
            return false;
        }

        private void searchPositions(ref sbyte position, ref List<Player> result)
        {
            if (position == 0)
            {

            }
        }


        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// When isMassFilter is set, the close is cancelled and the window is hidden instead, so
        /// this instance and its filter values stay available. Otherwise the close goes ahead
        /// normally.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isMassFilter)
            {
                e.Cancel = true;
                // All three tabs are collapsed before the window is hidden.
                tabStaff.Visibility = System.Windows.Visibility.Collapsed;
                tabClubs.Visibility = System.Windows.Visibility.Collapsed;
                tabPlayerrs.Visibility = System.Windows.Visibility.Collapsed;
                // Hide is queued on the dispatcher at Background priority, so it runs after this
                // Closing handler has returned rather than while the window is still closing.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(
                    delegate { Hide(); return null; }), null);
            }
        }

        #region Import/Export
        /// <summary>
        /// Writes the player tab's filters to fname as SearchFilter/Players with sections General,
        /// Contract, Attributes and PPMs, each filled from the named controls in its grids. Element
        /// names are the controls' Name values, and that is how loadXMLFile finds the controls
        /// again.
        /// </summary>
        private void CreatePlayerXMLFile(string fname)
        {
            XmlDocument xmlDom = new XmlDocument();
            // The root has no namespace. The loader ignores the root's name and walks its
            // children, so Players, Staff and Club files all load through the same path.
            xmlDom.AppendChild(xmlDom.CreateElement("", "SearchFilter", ""));
            XmlElement Root = xmlDom.DocumentElement;

            XmlElement Players = xmlDom.CreateElement("Players");

            XmlElement tabGen = xmlDom.CreateElement("General");
            
            // The foreach casts every child of the grid to GroupBox, so any other kind of child
            // here throws InvalidCastException. Only each GroupBox's Content subtree is searched
            // for controls.
            foreach (GroupBox g in gridPlayerGeneral.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            // The filled section is attached to Players, and tabGen is then reused for the next
            // section.
            Players.AppendChild(tabGen);

            tabGen = xmlDom.CreateElement("Contract");

            foreach (GroupBox g in gridPlayerContract.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            Players.AppendChild(tabGen);

            tabGen = xmlDom.CreateElement("Attributes");

            // The three attribute grids all write into one Attributes element, in grid order.
            foreach (GroupBox g in gridPlayerAttr1.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            foreach (GroupBox g in gridPlayerAttr2.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            foreach (GroupBox g in gridPlayerAttr3.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            Players.AppendChild(tabGen);

            tabGen = xmlDom.CreateElement("PPMs");

            XmlElement xe;

            // The PPM check boxes are items of listPPM rather than children of a grid, so they are
            // written here directly instead of through WriteToXML_Fields.
            foreach (System.Windows.Controls.CheckBox cb in listPPM.Items)
            {
                xe = xmlDom.CreateElement(cb.Name);
                // A bool concatenated with "" gives "True" or "False". An indeterminate box gets
                // an empty Value, which the loader turns back into IsChecked = null.
                if (cb.IsChecked.HasValue)
                    xe.SetAttribute("Value", cb.IsChecked.Value + "");
                else
                    xe.SetAttribute("Value", "");
                tabGen.AppendChild(xe);
            }

            Players.AppendChild(tabGen);

            Root.AppendChild(Players);
            // Save replaces any existing file at fname.
            xmlDom.Save(fname);
        }

        /// <summary>
        /// Same layout as the player file but rooted at Staff, with a General section and one
        /// Attributes section gathered from three grids.
        /// </summary>
        private void CreateStaffXMLFile(string fname)
        {
            XmlDocument xmlDom = new XmlDocument();
            xmlDom.AppendChild(xmlDom.CreateElement("", "SearchFilter", ""));
            XmlElement Root = xmlDom.DocumentElement;

            XmlElement Staff = xmlDom.CreateElement("Staff");

            XmlElement tabGen = xmlDom.CreateElement("General");

            foreach (GroupBox g in gridStaffGeneral.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            Staff.AppendChild(tabGen);

            tabGen = xmlDom.CreateElement("Attributes");

            foreach (GroupBox g in gridStaffAttr1.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            foreach (GroupBox g in gridStaffAttr2.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            foreach (GroupBox g in gridStaffAttr3.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            Staff.AppendChild(tabGen);
            Root.AppendChild(Staff);

            xmlDom.Save(fname);
        }

        /// <summary>
        /// Club filters have a single General section, built from gridClubs.
        /// </summary>
        private void CreateClubXMLFile(string fname)
        {
            XmlDocument xmlDom = new XmlDocument();
            xmlDom.AppendChild(xmlDom.CreateElement("", "SearchFilter", ""));
            XmlElement Root = xmlDom.DocumentElement;

            XmlElement Club = xmlDom.CreateElement("Club");

            XmlElement tabGen = xmlDom.CreateElement("General");

            foreach (GroupBox g in gridClubs.Children)
                WriteToXML_Fields(0, g.Content as DependencyObject, ref xmlDom, ref tabGen);

            Club.AppendChild(tabGen);

            Root.AppendChild(Club);
            xmlDom.Save(fname);
        }

        /// <summary>
        /// Restores filter controls from a file written by the Create…XMLFile methods. Every child
        /// of the root is walked recursively, so section elements such as General act only as
        /// containers. Any element whose name matches a control is applied, whichever tab it came
        /// from.
        /// </summary>
        private void loadXMLFile(string fname)
        {
            XmlDocument xmlDom = new XmlDocument();
            // With no resolver, external resources that the document refers to, such as a DTD, are
            // not fetched while loading.
            xmlDom.XmlResolver = null;
            xmlDom.Load(fname);
            XmlElement xmlRoot = xmlDom.DocumentElement;

            foreach (XmlNode crt in xmlRoot.ChildNodes)
                loadXMLFileAux(crt);
            
            // Runs once, after all values are applied, so the position control redraws from its
            // newly set fields.
            txtPositions.reloadImages();
        }

        /// <summary>
        /// Applies one element to the control with the same name, then recurses into the element's
        /// children. Text nodes have null Attributes and container elements have no attributes, so
        /// both go straight to the recursion.
        /// </summary>
        private void loadXMLFileAux(XmlNode elem)
        {
            if (elem.Attributes != null)
            {
                object n;
                foreach (XmlAttribute attr in elem.Attributes)
                {
                    // The lookup uses the element's name, not the attribute's, so every attribute
                    // of one element reaches the same control. Only the userPlayerPositions branch
                    // looks at the attribute name.
                    n = this.FindName(elem.Name);
                    // Fallback for names not found in the window's name scope: the PPM list is
                    // scanned ignoring case, and if several boxes match, the last one wins.
                    if (n == null)
                    {
                        foreach (CheckBox cb in listPPM.Items)
                        {
                            if (cb.Name.Equals(elem.Name, StringComparison.InvariantCultureIgnoreCase))
                                n = cb;
                        }
                    }
                    // Elements with no matching control are ignored without notice.
                    if (n != null)
                    {
                        // The attribute value is used whatever the attribute is called, so the
                        // Text, Value and Selected attributes from the writer all arrive here.
                        if (n is TextBox)
                        {
                            ((TextBox)n).Text = attr.Value;
                        }
                        else if (n is WelnoRia.CustomControls.userNumericText)
                        {
                            int val;
                            // A non-numeric value leaves Value unchanged, but Text is still
                            // overwritten with the raw string.
                            if (Int32.TryParse(attr.Value, out val))
                                ((WelnoRia.CustomControls.userNumericText)n).Value = val;
                            ((WelnoRia.CustomControls.userNumericText)n).Text = attr.Value;
                        }
                        else if (n is ComboBox)
                        {
                            int val;
                            // Example: Selected="3" selects index 3, and a value that does not
                            // parse selects index 0. "-1", which the writer produces for an empty
                            // selection, parses and is assigned as -1.
                            if (Int32.TryParse(attr.Value, out val))
                                ((ComboBox)n).SelectedIndex = val;
                            else
                                ((ComboBox)n).SelectedIndex = 0;
                        }
                        else if (n is CheckBox)
                        {
                            // Compared ignoring case, matching the "True"/"False" that a bool
                            // produces when written. Anything else, including the empty string
                            // written for an indeterminate PPM box, gives null.
                            if (attr.Value.Equals("True", StringComparison.InvariantCultureIgnoreCase))
                                ((CheckBox)n).IsChecked = true;
                            else if (attr.Value.Equals("False", StringComparison.InvariantCultureIgnoreCase))
                                ((CheckBox)n).IsChecked = false;
                            else
                                ((CheckBox)n).IsChecked = null;
                        }
                        else if (n is userPlayerPositions)
                        {
                            // Each attribute sets one position field, chosen by attribute name
                            // ignoring case. Names not listed are skipped, and a value that does
                            // not fit an sbyte leaves its field as it was.
                            userPlayerPositions uppcon = (userPlayerPositions)n;
                            if (attr.Name.Equals("GK", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posGK = val;
                            }
                            else if (attr.Name.Equals("SW", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posSW = val;
                            }
                            else if (attr.Name.Equals("DC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posDC = val;
                            }
                            else if (attr.Name.Equals("DL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posDL = val;
                            }
                            else if (attr.Name.Equals("DR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posDR = val;
                            }
                            else if (attr.Name.Equals("DMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posDMC = val;
                            }
                            else if (attr.Name.Equals("WBL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posWBL = val;
                            }
                            else if (attr.Name.Equals("WBR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posWBR = val;
                            }
                            else if (attr.Name.Equals("MC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posMC = val;
                            }
                            else if (attr.Name.Equals("MR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posMR = val;
                            }
                            else if (attr.Name.Equals("ML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posML = val;
                            }
                            else if (attr.Name.Equals("AMC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The AMC attribute maps to posAM, the same pairing the writer
                                // uses.
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posAM = val;
                            }
                            else if (attr.Name.Equals("AMR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posAMR = val;
                            }
                            else if (attr.Name.Equals("AML", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posAML = val;
                            }
                            else if (attr.Name.Equals("FC", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sbyte val = 0;
                                if (SByte.TryParse(attr.Value, out val))
                                    uppcon.posFC = val;
                            }                        
                        }
                    }
                }
            }
            // Recursion continues into child elements even after this element has been applied.
            if (elem.HasChildNodes)
            {
                foreach (XmlNode crt in elem.ChildNodes)
                    loadXMLFileAux(crt);
            }
        }


        /// <summary>
        /// Appends one element to parent for each supported control in obj's visual subtree.
        /// Children are visited before obj itself, so nested controls are written before their
        /// container. Each element takes the control's Name, and its attribute depends on the
        /// control type, matching what loadXMLFileAux reads back.
        /// </summary>
        public static void WriteToXML_Fields(int depth, DependencyObject obj, ref XmlDocument xmlDom, ref XmlElement parent)
        {
            // The walk follows visual children, so it also reaches the parts inside composite
            // controls such as userNumericText. That is why the TextBox branch below has to tell
            // an inner box from a stand-alone one.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                WriteToXML_Fields(depth + 1, VisualTreeHelper.GetChild(obj, i), ref xmlDom, ref parent);

            if (obj is TextBox)
            {
                TextBox tb = (TextBox)obj;
                XmlElement xe;
                // A text box whose parent Grid belongs to a userNumericText is that control's
                // inner box. The element built here is never appended, so the numeric control adds
                // exactly one element, written when the walk reaches the control itself.
                if (tb.Parent is Grid && ((Grid)tb.Parent).Parent is WelnoRia.CustomControls.userNumericText)
                {
                    WelnoRia.CustomControls.userNumericText userN = (WelnoRia.CustomControls.userNumericText)((Grid)tb.Parent).Parent;
                    xe = xmlDom.CreateElement(userN.Name);
                    xe.SetAttribute("Value", userN.Value + "");
                }
                else
                {
                    // A stand-alone text box stores its contents in a Text attribute.
                    xe = xmlDom.CreateElement(tb.Name);
                    xe.SetAttribute("Text", tb.Text);
                    parent.AppendChild(xe);
                }

            }
            else if (obj is WelnoRia.CustomControls.userNumericText)
            {
                // A numeric control stores its integer Value, and the loader sets both Value and
                // Text from it.
                WelnoRia.CustomControls.userNumericText userN = (WelnoRia.CustomControls.userNumericText)obj;
                XmlElement xe = xmlDom.CreateElement(userN.Name);
                xe.SetAttribute("Value", userN.Value + "");
                parent.AppendChild(xe);
            }
            else if (obj is CheckBox)
            {
                // A ticked box is written with Value="True" and an unticked one with
                // Value="False", the forms the loader compares against.
                CheckBox cb = (CheckBox)obj;
                XmlElement xe = xmlDom.CreateElement(cb.Name);
                xe.SetAttribute("Value", cb.IsChecked.Value + "");
                parent.AppendChild(xe); 
            }
            else if (obj is ComboBox)
            {
                ComboBox cb = (ComboBox)obj;
                XmlElement xe = xmlDom.CreateElement(cb.Name);
                // The index is written, not the item, so a reload restores a position in the list.
                // When nothing is selected, -1 is written.
                xe.SetAttribute("Selected", cb.SelectedIndex + "");
                parent.AppendChild(xe);
            }
            else if (obj is userPlayerPositions)
            {
                // Writes the fifteen position values as attributes of one element. These attribute
                // names are the ones loadXMLFileAux compares against, so renaming one here needs
                // the same change there.
                userPlayerPositions userP = (userPlayerPositions)obj;
                XmlElement xe = xmlDom.CreateElement(userP.Name);
                xe.SetAttribute("GK", userP.posGK + "");
                xe.SetAttribute("SW", userP.posSW + "");
                xe.SetAttribute("DC", userP.posDC + "");
                xe.SetAttribute("DL", userP.posDL + "");
                xe.SetAttribute("DR", userP.posDR + "");
                xe.SetAttribute("DMC", userP.posDMC + "");
                xe.SetAttribute("WBL", userP.posWBL + "");
                xe.SetAttribute("WBR", userP.posWBR + "");
                xe.SetAttribute("MC", userP.posMC + "");
                xe.SetAttribute("ML", userP.posML + "");
                xe.SetAttribute("MR", userP.posMR + "");
                xe.SetAttribute("AMC", userP.posAM + "");
                xe.SetAttribute("AML", userP.posAML + "");
                xe.SetAttribute("AMR", userP.posAMR + "");
                xe.SetAttribute("FC", userP.posFC + "");
                parent.AppendChild(xe);                         
            }
        }
        
        #endregion
    }
}
