/*
 * Applies bulk changes from the window's numeric controls to a list of staff, and saves or
 * restores the window's lineup, formation and bench controls as XML. ApplyIncrements reuses one
 * AttributeUpdater: for each control it copies the value and increment mode onto the updater and
 * then runs one attribute's update over every staff member. The IncrementShort, IncrementByte and
 * IncrementSByte helpers either add an amount and clamp the sum to the range from zero to a
 * maximum, or return a fixed value. The Save methods walk GroupBox containers and pass each box's
 * content to WriteControlsToXml, which fills a shared group element. The Load methods feed each
 * top-level section of a file or of the built-in default resource to ApplyXmlNode and then refresh
 * the player position images.
 */
using FMRTE;
using FMRTE.Extensions;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI;
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window, IComponentConnector
    {
        /// <summary>
        /// Runs one pass over the whole staff list for each numeric control whose amount is
        /// non-zero. All passes share a single updater, so every pass must finish before the next
        /// control's values overwrite Amount and Increment; List.ForEach is synchronous, which
        /// keeps that true. The passes run in the order written, not in the numbering of the
        /// controls: contract 9 to 19, club 1 to 18, staff 28 to 34, staff 18 to 21, 26, 22 to 25
        /// and 27, and then contract 1, 2, 8 and 3 to 7. An empty list makes every pass do nothing.
        /// </summary>
        private void ApplyIncrements(ref List<Staff> staffList)
        {
            // A single updater is created for the whole call and owned by this window, so one set
            // of state carries every pass.
            AttributeEditWindow.AttributeUpdater updater = new AttributeEditWindow.AttributeUpdater();
            updater.Owner = this;
            // Each block follows the same two steps: copy the control's amount and mode onto the
            // updater, then apply it, so a stale Increment can never pair with a new Amount.
            updater.Amount = ContractNumeric9.Value;
            updater.Increment = ContractNumeric9.IncrementType;
            // A zero amount skips the pass whatever the mode, so a control left at zero leaves
            // that attribute unchanged on every staff member. It also means a fixed value of zero
            // cannot be set through this path.
            if (updater.Amount != 0)
            {
                // The method is wrapped as an Action<Staff> bound to the shared updater, so each
                // call made by ForEach runs against the updater state assigned just above.
                staffList.ForEach(new Action<Staff>(updater.ApplyBusiness));
            }
            updater.Amount = ContractNumeric10.Value;
            updater.Increment = ContractNumeric10.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyInterference));
            }
            updater.Amount = ContractNumeric11.Value;
            updater.Increment = ContractNumeric11.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyPatience));
            }
            updater.Amount = ContractNumeric12.Value;
            updater.Increment = ContractNumeric12.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyResources));
            }
            updater.Amount = ContractNumeric13.Value;
            updater.Increment = ContractNumeric13.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyAssistantManager));
            }
            updater.Amount = ContractNumeric14.Value;
            updater.Increment = ContractNumeric14.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyCoach));
            }
            updater.Amount = ContractNumeric15.Value;
            updater.Increment = ContractNumeric15.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyFitnessCoach));
            }
            updater.Amount = ContractNumeric16.Value;
            updater.Increment = ContractNumeric16.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyGoalkeepingCoach));
            }
            updater.Amount = ContractNumeric17.Value;
            updater.Increment = ContractNumeric17.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyManager));
            }
            updater.Amount = ContractNumeric18.Value;
            updater.Increment = ContractNumeric18.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyPhysio));
            }
            updater.Amount = ContractNumeric19.Value;
            updater.Increment = ContractNumeric19.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyScout));
            }
            // The club controls come next and use the same assign-then-apply pattern, still on the
            // same updater.
            updater.Amount = ClubNumeric1.Value;
            updater.Increment = ClubNumeric1.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyBuyingPlayers));
            }
            updater.Amount = ClubNumeric2.Value;
            updater.Increment = ClubNumeric2.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyHardnessOfTraining));
            }
            updater.Amount = ClubNumeric3.Value;
            updater.Increment = ClubNumeric3.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyMindGames));
            }
            updater.Amount = ClubNumeric4.Value;
            updater.Increment = ClubNumeric4.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplySquadRotation));
            }
            updater.Amount = ClubNumeric5.Value;
            updater.Increment = ClubNumeric5.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyAttacking));
            }
            updater.Amount = ClubNumeric6.Value;
            updater.Increment = ClubNumeric6.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyDepth));
            }
            updater.Amount = ClubNumeric7.Value;
            updater.Increment = ClubNumeric7.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyDirectness));
            }
            updater.Amount = ClubNumeric8.Value;
            updater.Increment = ClubNumeric8.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyFlamboyancy));
            }
            updater.Amount = ClubNumeric9.Value;
            updater.Increment = ClubNumeric9.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyFlexibility));
            }
            updater.Amount = ClubNumeric10.Value;
            updater.Increment = ClubNumeric10.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyFreeRoles));
            }
            updater.Amount = ClubNumeric11.Value;
            updater.Increment = ClubNumeric11.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyMarking));
            }
            updater.Amount = ClubNumeric12.Value;
            updater.Increment = ClubNumeric12.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyOffSide));
            }
            updater.Amount = ClubNumeric13.Value;
            updater.Increment = ClubNumeric13.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyPressing));
            }
            updater.Amount = ClubNumeric14.Value;
            updater.Increment = ClubNumeric14.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplySittingBack));
            }
            updater.Amount = ClubNumeric15.Value;
            updater.Increment = ClubNumeric15.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyTempo));
            }
            updater.Amount = ClubNumeric16.Value;
            updater.Increment = ClubNumeric16.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdatePlaymakerUse));
            }
            updater.Amount = ClubNumeric17.Value;
            updater.Increment = ClubNumeric17.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateSubstitutionUse));
            }
            updater.Amount = ClubNumeric18.Value;
            updater.Increment = ClubNumeric18.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateWidth));
            }
            // The staff controls are not processed in number order: 28 to 34 come first, then 18
            // to 21, then 26, then 22 to 25, and 27 comes last.
            updater.Amount = StaffNumeric28.Value;
            updater.Increment = StaffNumeric28.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateDetermination));
            }
            updater.Amount = StaffNumeric29.Value;
            updater.Increment = StaffNumeric29.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateJudgingPlayerAbility));
            }
            updater.Amount = StaffNumeric30.Value;
            updater.Increment = StaffNumeric30.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateJudgingPlayerPotential));
            }
            updater.Amount = StaffNumeric31.Value;
            updater.Increment = StaffNumeric31.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateLevelOfDiscipline));
            }
            updater.Amount = StaffNumeric32.Value;
            updater.Increment = StaffNumeric32.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateMotivating));
            }
            updater.Amount = StaffNumeric33.Value;
            updater.Increment = StaffNumeric33.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdatePhysiotherapy));
            }
            updater.Amount = StaffNumeric34.Value;
            updater.Increment = StaffNumeric34.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateTacticalKnowledge));
            }
            updater.Amount = StaffNumeric18.Value;
            updater.Increment = StaffNumeric18.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingAttacking));
            }
            updater.Amount = StaffNumeric19.Value;
            updater.Increment = StaffNumeric19.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingDefending));
            }
            updater.Amount = StaffNumeric20.Value;
            updater.Increment = StaffNumeric20.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingFitness));
            }
            updater.Amount = StaffNumeric21.Value;
            updater.Increment = StaffNumeric21.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingGoalkeepers));
            }
            updater.Amount = StaffNumeric26.Value;
            updater.Increment = StaffNumeric26.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateManManagement));
            }
            updater.Amount = StaffNumeric22.Value;
            updater.Increment = StaffNumeric22.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingMental));
            }
            updater.Amount = StaffNumeric23.Value;
            updater.Increment = StaffNumeric23.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingPlayer));
            }
            updater.Amount = StaffNumeric24.Value;
            updater.Increment = StaffNumeric24.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingTactical));
            }
            updater.Amount = StaffNumeric25.Value;
            updater.Increment = StaffNumeric25.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateCoachingTechnical));
            }
            updater.Amount = StaffNumeric27.Value;
            updater.Increment = StaffNumeric27.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateWorkingWithYoungsters));
            }
            // The contract controls 1 to 8 run last, after 9 to 19 were applied at the start; 8 is
            // handled between 2 and 3.
            updater.Amount = ContractNumeric1.Value;
            updater.Increment = ContractNumeric1.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateAdaptability));
            }
            updater.Amount = ContractNumeric2.Value;
            updater.Increment = ContractNumeric2.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateAmbition));
            }
            updater.Amount = ContractNumeric8.Value;
            updater.Increment = ContractNumeric8.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateControversy));
            }
            updater.Amount = ContractNumeric3.Value;
            updater.Increment = ContractNumeric3.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdateLoyalty));
            }
            updater.Amount = ContractNumeric4.Value;
            updater.Increment = ContractNumeric4.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.UpdatePressure));
            }
            updater.Amount = ContractNumeric5.Value;
            updater.Increment = ContractNumeric5.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyProfessional));
            }
            updater.Amount = ContractNumeric6.Value;
            updater.Increment = ContractNumeric6.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplySportsmanship));
            }
            updater.Amount = ContractNumeric7.Value;
            updater.Increment = ContractNumeric7.IncrementType;
            if (updater.Amount != 0)
            {
                staffList.ForEach(new Action<Staff>(updater.ApplyTemperament));
            }
        }

        /// <summary>
        /// Returns a new short attribute value. In add mode the sum is clamped to the range from
        /// zero to the maximum. In any other mode the amount is returned unchanged as a fixed
        /// value.
        /// </summary>
        private short IncrementShort(short current, short amount, IncrementType type, int? maximum)
        {
            // With no maximum supplied, the upper limit falls back to the largest value a short
            // can hold.
            int num = 32767;
            if (maximum != null)
            {
                num = maximum.Value;
            }
            // Decrement goes down the same path as Increment and the amount is added in both
            // cases, so the sign of amount alone sets the direction. For example, current 3 with
            // amount -5 gives -2, which the lower clamp raises to 0.
            if (type == IncrementType.Increment || type == IncrementType.Decrement)
            {
                current += amount;
                // An upper clamp example: current 15, amount 10 and maximum 20 give 25, which is
                // above 20, so the result is 20.
                if ((int)current > num)
                {
                    current = (short)num;
                }
                else if ((int)current < 0)
                {
                    current = 0;
                }
            }
            else
            {
                // Every other increment type counts as a fixed value. The amount is returned
                // without being checked against the maximum or zero.
                current = amount;
            }
            return current;
        }

        /// <summary>
        /// This is the byte version of IncrementShort: the same add-and-clamp or fixed-value rule,
        /// with the default upper limit at the largest byte value.
        /// </summary>
        private byte IncrementByte(byte current, byte amount, IncrementType type, int? maximum)
        {
            // Without an explicit maximum the limit is 255, the full byte range.
            int num = 255;
            if (maximum != null)
            {
                num = maximum.Value;
            }
            // Both Increment and Decrement add the amount. For example, current 200, amount 40 and
            // maximum 220 give 240, which is clamped to 220.
            if (type == IncrementType.Increment || type == IncrementType.Decrement)
            {
                current += amount;
                if ((int)current > num)
                {
                    current = (byte)num;
                }
                else if ((int)current < 0)
                {
                    current = 0;
                }
            }
            else
            {
                // Fixed-value mode returns the amount as it is, with no clamping.
                current = amount;
            }
            return current;
        }

        /// <summary>
        /// This is the signed-byte version of the helper. Unlike the other two, its default upper
        /// limit is a small fixed cap, not the full range of the type.
        /// </summary>
        private sbyte IncrementSByte(sbyte current, sbyte amount, IncrementType type, int? maximum)
        {
            // When no maximum is passed, results in add mode are capped at 20.
            int num = 20;
            if (maximum != null)
            {
                num = maximum.Value;
            }
            // Increment and Decrement both add the amount, so a negative amount lowers the value.
            // For example, current 2 with amount -4 gives -2, which is clamped to 0.
            if (type == IncrementType.Increment || type == IncrementType.Decrement)
            {
                current += amount;
                // An example of the default cap: current 18 plus amount 5 gives 23, which is above
                // 20, so the result is 20.
                if ((int)current > num)
                {
                    current = (sbyte)num;
                }
                else if ((int)current < 0)
                {
                    current = 0;
                }
            }
            else
            {
                // Any other mode stores the amount directly; the default cap of 20 is not applied
                // here.
                current = amount;
            }
            return current;
        }

        private bool CanIncrement(sbyte value, int aim)
        {
            return false;
        }

        private void ValidateSelection(ref sbyte value, ref List<Player> players)
        {
        }

        private void HandleClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Writes the lineup controls to fileName as XML: one root element, one section element,
        /// and four group elements inside it. Each group is filled by WriteControlsToXml from the
        /// content of every GroupBox in the listed containers, in container order. Save replaces
        /// any existing file, and any exception from building or saving the document goes to the
        /// caller.
        /// </summary>
        private void SaveLineup(string fileName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // The root element is created with an empty prefix and an empty namespace. The two
            // other Save methods use the same lookup key for the root, so all three kinds of file
            // share one root element name.
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringLookup.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            // The section element for the lineup is created here. The group element is then
            // reassigned for each group, while the section collects the groups.
            XmlElement newChild = xmlDocument.CreateElement(StringLookup.yo(-2054506192));
            XmlElement newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442936));
            // The foreach casts every child to GroupBox, so a child of any other type throws
            // InvalidCastException and stops the save before any file is written.
            foreach (GroupBox groupBox in DefenceGrid.Children)
            {
                // WriteControlsToXml takes the document and the current group by reference and
                // appends whatever it writes for this box's content into that group.
                WriteControlsToXml(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref newChild2);
            }
            // The group is attached only after all its boxes have been written, and the variable
            // is pointed at a new element straight after, so each group holds only its own
            // containers.
            newChild.AppendChild(newChild2);
            newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442574));
            foreach (UIElement child in PitchCanvas.Children)
            {
                GroupBox box = (GroupBox)child;
                WriteControlsToXml(0, (DependencyObject)box.Content, ref xmlDocument, ref newChild2);
            }
            newChild.AppendChild(newChild2);
            // This third group gathers three containers, ClubPanel, AttackGrid and PlayerPanel, in
            // that order, into a single element.
            newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442058));
            foreach (UIElement child2 in ClubPanel.Children)
            {
                GroupBox box2 = (GroupBox)child2;
                WriteControlsToXml(0, (DependencyObject)box2.Content, ref xmlDocument, ref newChild2);
            }
            foreach (UIElement child3 in AttackGrid.Children)
            {
                GroupBox box3 = (GroupBox)child3;
                WriteControlsToXml(0, (DependencyObject)box3.Content, ref xmlDocument, ref newChild2);
            }
            foreach (UIElement child4 in PlayerPanel.Children)
            {
                GroupBox box4 = (GroupBox)child4;
                WriteControlsToXml(0, (DependencyObject)box4.Content, ref xmlDocument, ref newChild2);
            }
            newChild.AppendChild(newChild2);
            newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442089));
            // Each checkbox becomes its own element named after the checkbox's Name, so a loader
            // can match each element back to its control by name.
            foreach (CheckBox checkBox in ExtraCheckList.Items)
            {
                XmlElement xmlElement = xmlDocument.CreateElement(checkBox.Name);
                // A three-state checkbox can be null when indeterminate; that case is saved as an
                // empty attribute value so it stays distinct from a stored boolean.
                if (checkBox.IsChecked != null)
                {
                    // string.Concat on the bool writes the bool's text form, True or False.
                    xmlElement.SetAttribute(StringLookup.yo(-2054426482), string.Concat(checkBox.IsChecked.Value));
                }
                else
                {
                    xmlElement.SetAttribute(StringLookup.yo(-2054426482), string.Empty);
                }
                newChild2.AppendChild(xmlElement);
            }
            newChild.AppendChild(newChild2);
            documentElement.AppendChild(newChild);
            // The document is written only after every section is complete, so a failure while
            // building it leaves the target file untouched.
            xmlDocument.Save(fileName);
        }

        /// <summary>
        /// Writes the formation controls to fileName with the same layout as SaveLineup: one root,
        /// one section element of its own, and two group elements filled through
        /// WriteControlsToXml.
        /// </summary>
        private void SaveFormation(string fileName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // This uses the same root key as the lineup file, and the group keys below are the
            // same as the lineup's first and third groups; only the section element differs.
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringLookup.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            XmlElement newChild = xmlDocument.CreateElement(StringLookup.yo(-2054430020));
            XmlElement newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442936));
            // ReserveGrid children are cast to GroupBox by the foreach, so any other child type
            // throws before saving.
            foreach (GroupBox groupBox in ReserveGrid.Children)
            {
                WriteControlsToXml(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref newChild2);
            }
            newChild.AppendChild(newChild2);
            // The second group gathers the boxes of BenchGrid, ClubPanel2 and ContractPanel, in
            // the order of the loops below, into one element.
            newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442058));
            foreach (UIElement child in BenchGrid.Children)
            {
                GroupBox box = (GroupBox)child;
                WriteControlsToXml(0, (DependencyObject)box.Content, ref xmlDocument, ref newChild2);
            }
            foreach (UIElement child2 in ClubPanel2.Children)
            {
                GroupBox box2 = (GroupBox)child2;
                WriteControlsToXml(0, (DependencyObject)box2.Content, ref xmlDocument, ref newChild2);
            }
            foreach (UIElement child4 in ContractPanel.Children)
            {
                GroupBox box4 = (GroupBox)child4;
                WriteControlsToXml(0, (DependencyObject)box4.Content, ref xmlDocument, ref newChild2);
            }
            newChild.AppendChild(newChild2);
            documentElement.AppendChild(newChild);
            xmlDocument.Save(fileName);
        }

        /// <summary>
        /// Writes the bench controls as a single group taken from ContractPanel2, inside a section
        /// element of its own under the shared root.
        /// </summary>
        private void SaveBench(string fileName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateElement(string.Empty, StringLookup.yo(-2054506171), string.Empty));
            XmlElement documentElement = xmlDocument.DocumentElement;
            // Only the section element tells this file apart from the lineup and formation files;
            // the root and group keys are the same as theirs.
            XmlElement newChild = xmlDocument.CreateElement(StringLookup.yo(-2054429813));
            XmlElement newChild2 = xmlDocument.CreateElement(StringLookup.yo(-2054442936));
            foreach (GroupBox groupBox in ContractPanel2.Children)
            {
                WriteControlsToXml(0, (DependencyObject)groupBox.Content, ref xmlDocument, ref newChild2);
            }
            newChild.AppendChild(newChild2);
            documentElement.AppendChild(newChild);
            xmlDocument.Save(fileName);
        }

        /// <summary>
        /// Loads settings from an XML file written by one of the Save methods. Each direct child of
        /// the root, which is a section element, goes to ApplyXmlNode, and the position images are
        /// refreshed after the loop.
        /// </summary>
        private void LoadLineup(string fileName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Clearing XmlResolver means the document is loaded without fetching any external
            // resources it references.
            xmlDocument.XmlResolver = null;
            // Load throws if the file is missing or is not well-formed XML, and the exception goes
            // to the caller. No controls have been changed at that point.
            xmlDocument.Load(fileName);
            XmlElement documentElement = xmlDocument.DocumentElement;
            // Sections are applied in file order, so a section that appears later can override
            // settings applied by an earlier one.
            foreach (XmlNode node in documentElement.ChildNodes)
            {
                ApplyXmlNode(node);
            }
            // The images are reloaded once, after every section has been applied, so they reflect
            // the final state and are not redrawn for each node.
            PlayerPositions.reloadImages();
        }

        /// <summary>
        /// Restores the default lineup from an XML resource built into the application, using the
        /// same apply loop and image refresh as LoadLineup.
        /// </summary>
        private void LoadDefaultLineup()
        {
            // The resource is looked up by an absolute URI. GetResourceStream returns a
            // StreamResourceInfo, and its Stream is read directly.
            Stream stream = Application.GetResourceStream(new Uri(StringLookup.yo(-2054506202), UriKind.Absolute)).Stream;
            XmlDocument xmlDocument = new XmlDocument();
            // The resource stream is parsed into a document the same way a saved file is.
            xmlDocument.Load(stream);
            XmlElement documentElement = xmlDocument.DocumentElement;
            foreach (XmlNode node in documentElement.ChildNodes)
            {
                ApplyXmlNode(node);
            }
            // The stream is closed only after every node has been applied, because the document
            // has already been read from it in full by then.
            stream.Close();
            PlayerPositions.reloadImages();
        }
    }
}
