/*
 * Applies the staff tab's per-attribute changes to a list of staff, combines an old and a new
 * attribute value under a set, increase or decrease mode, and saves or loads the window's player,
 * staff and club settings as XML templates. The Apply-to button opens one shared filter window.
 * That window's Closing handler stores the chosen player, staff or club list in pList, sList or
 * cList, and mainTabControl_SelectionChanged relabels the button from the list that belongs to the
 * newly selected tab. Saving walks each tab's grids of group boxes and hands their contents to
 * WriteToXML_Fields. Loading hands each child of the file's root to loadXMLFileAux and then
 * redraws the positions control.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using System.Windows.Media.Animation;
using System.Xml;
using Microsoft.Win32;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    partial class wnd_massChanges : Window
    {
        /// <summary>
        /// Despite the name, no staff are removed. For each attribute box with a non-zero value,
        /// every staff member in result has that attribute changed by the box's value under the
        /// box's increment mode. A zero value means "leave alone", so these boxes can never set an
        /// attribute to zero. Only the elements change; result itself is not reassigned. Boxes run
        /// in the order written, and each one runs over the whole list.
        /// </summary>
        private void StaffAttributesFilter(ref List<Staff> result)
        {
            // min and incType are reused for every box, and each pair is read fresh just before it
            // is used.
            int min;
            IncrementType incType;

            // The first eighteen boxes, from chairman business through tactical directness, go
            // through named methods on a new StaffAttributeSelection that carries min, incType and
            // this window. A fresh instance per box keeps each box's values apart.
            min = Convert.ToInt32(txtStaffChairManBusinessL.Value);
            incType = txtStaffChairManBusinessL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyBusiness);

            min = Convert.ToInt32(txtStaffChairManInterferenceL.Value);
            incType = txtStaffChairManInterferenceL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyInterference);

            min = Convert.ToInt32(txtStaffChairManPatienceL.Value);
            incType = txtStaffChairManPatienceL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyPatience);

            min = Convert.ToInt32(txtStaffChairManResourcesL.Value);
            incType = txtStaffChairManResourcesL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyResources);

            min = Convert.ToInt32(txtStaffRolesAssMngL.Value);
            incType = txtStaffRolesAssMngL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyAssistantManager);

            min = Convert.ToInt32(txtStaffRolesCoachL.Value);
            incType = txtStaffRolesCoachL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyCoach);

            min = Convert.ToInt32(txtStaffRolesFitCoachL.Value);
            incType = txtStaffRolesFitCoachL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyFitnessCoach);

            min = Convert.ToInt32(txtStaffRolesGkCoachL.Value);
            incType = txtStaffRolesGkCoachL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyGoalkeepingCoach);

            min = Convert.ToInt32(txtStaffRolesMangL.Value);
            incType = txtStaffRolesMangL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyManager);

            min = Convert.ToInt32(txtStaffRolesPhysioL.Value);
            incType = txtStaffRolesPhysioL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyPhysio);

            min = Convert.ToInt32(txtStaffRolesScoutL.Value);
            incType = txtStaffRolesScoutL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyScout);

            min = Convert.ToInt32(txtStaffNonTacBuyingL.Value);
            incType = txtStaffNonTacBuyingL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyBuyingPlayers);

            min = Convert.ToInt32(txtStaffNonTacHardnessTrainingL.Value);
            incType = txtStaffNonTacHardnessTrainingL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyHardnessOfTraining);

            min = Convert.ToInt32(txtStaffNonTacMindGamesL.Value);
            incType = txtStaffNonTacMindGamesL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyMindGames);

            min = Convert.ToInt32(txtStaffNonTacSquadRotationL.Value);
            incType = txtStaffNonTacSquadRotationL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplySquadRotation);

            min = Convert.ToInt32(txtStaffTacAttAttackingL.Value);
            incType = txtStaffTacAttAttackingL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyAttacking);

            min = Convert.ToInt32(txtStaffTacAttDepthL.Value);
            incType = txtStaffTacAttDepthL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyDepth);

            min = Convert.ToInt32(txtStaffTacAttDirectnessL.Value);
            incType = txtStaffTacAttDirectnessL.IncrementType;
            if (min != 0)
                result.ForEach(new StaffAttributeSelection { min = min, incType = incType, window = this }.ApplyDirectness);

            min = Convert.ToInt32(txtStaffTacAttFlamboyancyL.Value);
            incType = txtStaffTacAttFlamboyancyL.IncrementType;
            // From flamboyancy on, the action is taken by position from
            // GetStaffAttributeSetters(min, incType). Indices 0 to 35 are tied to the boxes only
            // by order, so inserting or reordering an entry in that collection moves every later
            // box onto a different attribute. A box at zero never requests the collection; each
            // non-zero box requests it again.
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[0]);

            min = Convert.ToInt32(txtStaffTacAttFlexibilityL.Value);
            incType = txtStaffTacAttFlexibilityL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[1]);

            min = Convert.ToInt32(txtStaffTacAttFreeRolesL.Value);
            incType = txtStaffTacAttFreeRolesL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[2]);

            min = Convert.ToInt32(txtStaffTacAttMarkingL.Value);
            incType = txtStaffTacAttMarkingL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[3]);

            min = Convert.ToInt32(txtStaffTacAttOffsideL.Value);
            incType = txtStaffTacAttOffsideL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[4]);

            min = Convert.ToInt32(txtStaffTacAttPressingL.Value);
            incType = txtStaffTacAttPressingL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[5]);

            min = Convert.ToInt32(txtStaffTacAttSittingBackL.Value);
            incType = txtStaffTacAttSittingBackL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[6]);

            min = Convert.ToInt32(txtStaffTacAttTempoL.Value);
            incType = txtStaffTacAttTempoL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[7]);

            min = Convert.ToInt32(txtStaffTacAttUsePlaymakerL.Value);
            incType = txtStaffTacAttUsePlaymakerL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[8]);

            min = Convert.ToInt32(txtStaffTacAttUseSubsL.Value);
            incType = txtStaffTacAttUseSubsL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[9]);

            min = Convert.ToInt32(txtStaffTacAttWidthL.Value);
            incType = txtStaffTacAttWidthL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[10]);

            // Index 11 starts the general staff attributes, because the tactical block ended at
            // index 10 with width.
            min = Convert.ToInt32(txtStaffDeterminationL.Value);
            incType = txtStaffDeterminationL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[11]);

            min = Convert.ToInt32(txtStaffJudgingCAL.Value);
            incType = txtStaffJudgingCAL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[12]);

            min = Convert.ToInt32(txtStaffJudgingPAL.Value);
            incType = txtStaffJudgingPAL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[13]);

            min = Convert.ToInt32(txtStaffLevelDiscipL.Value);
            incType = txtStaffLevelDiscipL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[14]);

            min = Convert.ToInt32(txtStaffMotivatingL.Value);
            incType = txtStaffMotivatingL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[15]);

            min = Convert.ToInt32(txtStaffPhysiotherapyL.Value);
            incType = txtStaffPhysiotherapyL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[16]);

            min = Convert.ToInt32(txtStaffTacticalKnowledgeL.Value);
            incType = txtStaffTacticalKnowledgeL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[17]);

            min = Convert.ToInt32(txtStaffAttackingL.Value);
            incType = txtStaffAttackingL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[18]);

            min = Convert.ToInt32(txtStaffDefendingL.Value);
            incType = txtStaffDefendingL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[19]);

            min = Convert.ToInt32(txtStaffFitnessL.Value);
            incType = txtStaffFitnessL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[20]);

            min = Convert.ToInt32(txtStaffGoalKeepersL.Value);
            incType = txtStaffGoalKeepersL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[21]);

            min = Convert.ToInt32(txtStaffManManagementL.Value);
            incType = txtStaffManManagementL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[22]);

            min = Convert.ToInt32(txtStaffMentalL.Value);
            incType = txtStaffMentalL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[23]);

            min = Convert.ToInt32(txtStaffPlayerL.Value);
            incType = txtStaffPlayerL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[24]);

            min = Convert.ToInt32(txtStaffTacticalL.Value);
            incType = txtStaffTacticalL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[25]);

            min = Convert.ToInt32(txtStaffTechnicalL.Value);
            incType = txtStaffTechnicalL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[26]);

            min = Convert.ToInt32(txtStaffWorkYoungL.Value);
            incType = txtStaffWorkYoungL.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[27]);


            // The boxes with the L2 suffix feed indices 28 to 35, the last eight entries. If the
            // collection is shorter than the index a non-zero box uses, an out-of-range exception
            // is thrown there, and the staff keep whatever changes the earlier boxes already made.
            min = Convert.ToInt32(txtAdaptabilityL2.Value);
            incType = txtAdaptabilityL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[28]);

            min = Convert.ToInt32(txtAmbitionL2.Value);
            incType = txtAmbitionL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[29]);

            min = Convert.ToInt32(txtControversyL2.Value);
            incType = txtControversyL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[30]);

            min = Convert.ToInt32(txtLoyaltyL2.Value);
            incType = txtLoyaltyL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[31]);

            min = Convert.ToInt32(txtPressureL2.Value);
            incType = txtPressureL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[32]);

            min = Convert.ToInt32(txtProfessionalL2.Value);
            incType = txtProfessionalL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[33]);

            min = Convert.ToInt32(txtSportsmanshipL2.Value);
            incType = txtSportsmanshipL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[34]);

            min = Convert.ToInt32(txtTemperamentL2.Value);
            incType = txtTemperamentL2.IncrementType;
            if (min != 0)
                result.ForEach(GetStaffAttributeSetters(min, incType)[35]);
        }

        /// <summary>
        /// Combines a current value with a change according to incType. A null maxValue falls back
        /// to a per-type default.
        /// </summary>
        private Int16 SetAttributeValue(Int16 PlayerVal, Int16 newValue, IncrementType incType, int? maxValue = null)
        {
            // Int16 overload. With no maxValue, the ceiling is the largest Int16 value.
            int iMax = 32767;

            if (maxValue != null)
                iMax =  (int) maxValue;

            // In both increase modes newValue is simply added, so the direction comes from
            // newValue's sign and not from incType. The sum is then clamped to 0..iMax. For
            // example, 90 + 20 with maxValue 100 gives 100, and 5 + (-8) gives 0.
            if ((incType == IncrementType.Increment)
                || (incType == IncrementType.Decrement))
            {
                PlayerVal += newValue;
                if (PlayerVal > iMax)
                    PlayerVal = (Int16)iMax;
                else if (PlayerVal < 0)
                    PlayerVal = 0;
            }
            else
            {
                // Any other mode replaces the value with newValue as given, with no clamp against
                // iMax or 0.
                PlayerVal = newValue;
            }

            return PlayerVal;
        }

        private byte SetAttributeValue(byte PlayerVal, byte newValue, IncrementType incType, int? maxValue = null)
        {
            // byte overload. The ceiling defaults to 255, the whole byte range, so without
            // maxValue only the lower clamp at 0 can take effect.
            int iMax = 255;
            if (maxValue != null)
                iMax = (int)maxValue;

            if ((incType == IncrementType.Increment)
                || (incType == IncrementType.Decrement))
            {
                // The sum is clamped before it is cast back to byte, so 200 + 100 gives iMax. A
                // decrease arrives as the box's negative value cast to byte (-6 as 250), so it is
                // taken back below zero first: 10 - 6 gives 4 and 3 - 6 gives 0.
                int sum = PlayerVal + (incType == IncrementType.Decrement ? newValue - 256 : newValue);
                if (sum > iMax)
                    PlayerVal = (byte)iMax;
                else if (sum < 0)
                    PlayerVal = 0;
                else
                    PlayerVal = (byte)sum;
            }
            else
            {
                // Set mode stores newValue unclamped, so a value above maxValue can be stored this
                // way.
                PlayerVal = newValue;
            }

            return PlayerVal;
        }

        private sbyte SetAttributeValue(sbyte PlayerVal, sbyte newValue, IncrementType incType, int? maxValue = null)
        {
            // sbyte overload. The ceiling defaults to 20 unless maxValue is given.
            int iMax = 20;
            if (maxValue != null)
                iMax = (int)maxValue;

            if ((incType == IncrementType.Increment)
                || (incType == IncrementType.Decrement))
            {
                // newValue is added in both increase modes and the result is clamped to 0..iMax.
                // For example, 18 + 5 gives 20, 4 + (-6) gives 0, and Set mode with 25 stores 25
                // as is.
                PlayerVal += newValue;
                if (PlayerVal > iMax)
                    PlayerVal = (sbyte)iMax;
                else if (PlayerVal < 0)
                    PlayerVal = 0;
            }
            else
            {
                PlayerVal = newValue;
            }

            return PlayerVal;
        }

        private bool equalValue(sbyte Value, int min)
        {
            return false;
        }

        private void searchPositions(ref sbyte position, ref List<Player> result)
        {
            if (position == 0)
            { }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the filter window for whichever tab is active, after discarding that tab's earlier
        /// selection.
        /// </summary>
        private void btnApplyTo_Click(object sender, RoutedEventArgs e)
        {
            MassFilterType massFilterType;

            // The filter window is created once and then reused. Its Closing handler is attached
            // only here, so repeated clicks do not subscribe it again.
            if (wndFilter == null)
            {
                wndFilter = new wnd_serach();
                wndFilter.Closing += new System.ComponentModel.CancelEventHandler(wndFilter_Closing);
            }
            // Resetting OkPressed means that a close without confirming leaves wndFilter_Closing
            // storing nothing, so the cleared list stays null.
            wndFilter.OkPressed = false;

            // Tab 0 is players and tab 1 is staff. Every other index is treated as clubs.
            if (mainTabControl.SelectedIndex == 0)
            {
                massFilterType = MassFilterType.Player;
                // Only the active tab's list is cleared; the other two lists keep their earlier
                // selections.
                pList = null;
            }
            else if (mainTabControl.SelectedIndex == 1)
            {
                massFilterType = MassFilterType.Staff;
                sList = null;
            }
            else
            {
                massFilterType = MassFilterType.Clubs;
                cList = null;
            }

            // massFilter is given the type before the window is shown.
            wndFilter.massFilter(massFilterType);
            wndFilter.ShowWind();
        }

        /// <summary>
        /// Runs as the filter window closes and never sets e.Cancel. Only a confirmed close stores
        /// a result. getSearchList's return value is cast to the list type that matches
        /// massFilterType, so for that type it must really be a List of Player, Staff or Club, or
        /// the cast throws InvalidCastException.
        /// </summary>
        private void wndFilter_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MassFilterType massFilterType;

            if (wndFilter.OkPressed)
            {
                massFilterType = wndFilter.massFilterType;
                switch (massFilterType)
                {
                    case MassFilterType.Player:
                        // A null result is still stored, but the button keeps its previous text.
                        pList = (List<Player>) wndFilter.getSearchList();
                        if (pList != null)
                            btnApplyTo.Content = pList.Count + " " + mainFrm.getString("t_players");
                        break;
                    case MassFilterType.Staff:
                        sList = (List<Staff>) wndFilter.getSearchList();
                        if (sList != null)
                            btnApplyTo.Content = sList.Count + " " + mainFrm.getString("t_staff");
                        break;
                    case MassFilterType.Clubs:
                        cList = (List<Club>)wndFilter.getSearchList();
                        if (cList != null)
                            btnApplyTo.Content = cList.Count + " " + mainFrm.getString("t_clubs");
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the Apply-to button in step with the tab. A stored list shows its count, and a
        /// null list shows the t_allplayers text, which all three tabs use. An index other than 0,
        /// 1 or 2 leaves the text unchanged. SelectionChanged is a routed event in WPF, so
        /// selectors nested inside the tabs can also reach this handler. Because the handler only
        /// rereads SelectedIndex, that just refreshes the label.
        /// </summary>
        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (mainTabControl.SelectedIndex == 0)
            {
                if (pList != null)
                    btnApplyTo.Content = pList.Count + " " + mainFrm.getString("t_players");
                else
                    btnApplyTo.Content = mainFrm.getString("t_allplayers");
            }
            else if (mainTabControl.SelectedIndex == 1)
            {
                if (sList != null)
                    btnApplyTo.Content = sList.Count + " " + mainFrm.getString("t_staff");
                else
                    btnApplyTo.Content = mainFrm.getString("t_allplayers");
            }
            else if (mainTabControl.SelectedIndex == 2)
            {
                if (cList != null)
                    btnApplyTo.Content = cList.Count + " " + mainFrm.getString("t_clubs");
                else
                    btnApplyTo.Content = mainFrm.getString("t_allplayers");
            }
        }

        /// <summary>
        /// Saves the player tab as an XML template at fname. The file has an FMRTE root holding one
        /// MassChanges_PlayerData element, whose children are GeneralData, ContractBlock,
        /// AttributesBlock and PPmBlock, in that order.
        /// </summary>
        private void CreatePlayerXMLFile(string fname)
        {
            XmlDocument xmlDoc;
            XmlElement rootElm, elmAux;
            XmlElement xmlSFMRTE;

            xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement(string.Empty, "FMRTE", string.Empty));
            rootElm = xmlDoc.DocumentElement;

            // Write FMRTE node
            xmlSFMRTE = xmlDoc.CreateElement("MassChanges_PlayerData");
            elmAux = xmlDoc.CreateElement("GeneralData");

            // Every grid child must be a GroupBox, because foreach casts each child to that type.
            // The box's Content is handed to WriteToXML_Fields, which adds its field elements
            // under elmAux.
            foreach (GroupBox box in gridPlayerGeneral.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            elmAux = xmlDoc.CreateElement("ContractBlock");
            foreach (GroupBox box in gridPlayerContract.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write Attributes block
            elmAux = xmlDoc.CreateElement("AttributesBlock");
            // The three attribute grids are merged into one AttributesBlock element, in grid
            // order.
            foreach (GroupBox box in gridPlayerAttr1.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            foreach (GroupBox box in gridPlayerAttr2.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            foreach (GroupBox box in gridPlayerAttr3.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write ppm block
            elmAux = xmlDoc.CreateElement("PPmBlock");
            XmlElement xmlPPM;
            // Each PPM checkbox becomes an element named after the checkbox, so every Name must be
            // a valid, non-empty XML element name.
            foreach (CheckBox chk in listPPM.Items )
            {
                xmlPPM = xmlDoc.CreateElement(chk.Name);

                // A checked box stores bool.ToString, which gives True. An unchecked or
                // indeterminate box stores an empty string, so the attribute is written for every
                // checkbox.
                if ((chk.IsChecked != null) && (chk.IsChecked == true))
                {
                    xmlPPM.SetAttribute(FMRTE_Framework.Constants.NameConstants.CHECKBOX_CHECKED, chk.IsChecked.Value.ToString());
                }
                else
                    xmlPPM.SetAttribute(FMRTE_Framework.Constants.NameConstants.CHECKBOX_CHECKED, string.Empty);

                elmAux.AppendChild(xmlPPM);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write to xml file
            rootElm.AppendChild(xmlSFMRTE);
            // XmlDocument.Save creates or overwrites the file. An unwritable path throws here,
            // after the whole document has been built.
            xmlDoc.Save(fname);
        }

        /// <summary>
        /// Uses the same layout as the player template, under MassChanges_StaffData, but has only
        /// GeneralData and AttributesBlock, with no contract or PPM block.
        /// </summary>
        private void CreateStaffXMLFile(string fname)
        {
            XmlDocument xmlDoc;
            XmlElement rootElm, elmAux;
            XmlElement xmlSFMRTE;

            xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement(string.Empty, "FMRTE", string.Empty));
            rootElm = xmlDoc.DocumentElement;

            // Write FMRTE node
            xmlSFMRTE = xmlDoc.CreateElement("MassChanges_StaffData");

            // Write General Data block
            elmAux = xmlDoc.CreateElement("GeneralData");
            foreach (GroupBox box in gridStaffGeneral.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write Attributes block
            elmAux = xmlDoc.CreateElement("AttributesBlock");
            foreach (GroupBox box in gridStaffAttr1.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            foreach (GroupBox box in gridStaffAttr2.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            foreach (GroupBox box in gridStaffAttr3.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write to xml file
            rootElm.AppendChild(xmlSFMRTE);
            xmlDoc.Save(fname);
        }

        /// <summary>
        /// A club template holds only a GeneralData block, built from gridClubs under
        /// MassChanges_ClubsData.
        /// </summary>
        private void CreateClubXMLFile(string fname)
        {
            XmlDocument xmlDoc;
            XmlElement rootElm, elmAux;
            XmlElement xmlSFMRTE;

            xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement(string.Empty, "FMRTE", string.Empty));
            rootElm = xmlDoc.DocumentElement;

            // Write FMRTE node
            xmlSFMRTE = xmlDoc.CreateElement("MassChanges_ClubsData");

            // Write General Data block
            elmAux = xmlDoc.CreateElement("GeneralData");
            foreach (GroupBox box in gridClubs.Children)
            {
                WriteToXML_Fields(0, (DependencyObject)box.Content, ref xmlDoc, ref elmAux);
            }
            xmlSFMRTE.AppendChild(elmAux);

            // Write to xml file
            rootElm.AppendChild(xmlSFMRTE);
            xmlDoc.Save(fname);
        }

        // Templates load Data
        private void loadXMLFile(string fname)
        {
            // Reads a template in the layout that the Create*XMLFile methods write.
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch external resources, such as a DTD
            // or external entities, that the file refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fname);

            XmlElement rootElm = xmlDoc.DocumentElement;

            // The root's name is not checked. Every child node goes to loadXMLFileAux in document
            // order, so a file holding more than one data block loads each of them. Comment nodes
            // under the root are passed along as well.
            foreach (XmlNode node in rootElm.ChildNodes)
            {
                loadXMLFileAux(node);
            }

            // The positions control reloads its images once, after every node has been loaded.
            txtPositions.reloadImages();
        }
    }
}
