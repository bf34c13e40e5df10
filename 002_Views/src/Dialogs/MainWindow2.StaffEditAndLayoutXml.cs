/*
 * Part of the editor window's partial class that batch-edits staff attributes, opens a record
 * picker and saves or loads panel layouts as XML. HighlightStaff walks a fixed list of slider
 * controls, sets one reused AttributeUpdater's Adjustment and Curve from each, and applies the
 * matching per-attribute method to every staff member. The AddClamped helpers combine a current
 * value with a delta, either relatively and capped or as an absolute replacement.
 * OnOpenPickerClick creates a single RecordPickerWindow on first use and, on its close, stores the
 * chosen players, staff or clubs in the field for that tab. The Save methods walk GroupBoxes in
 * named grids into section and group elements, and the Load methods feed each top-level element of
 * such a document to ApplyXmlAttributes before refreshing the pitch images.
 */
using System.Windows;
using System.Collections.Generic;
using FMRTE_Framework.GameDataLayer;
using FMRTE_Framework.GameObjects;
using System;
namespace Dialogs
{
    sealed partial class MainWindow2 : Window
    {

        /// <summary>
        /// Applies every non-zero slider adjustment to all members of staffMembers, one attribute
        /// at a time. The list is only read and never reassigned, so the ref changes nothing for
        /// the caller. Slots are visited in the order written here, not in numeric order (for
        /// example 131–141, then 119–122, then 105–118), so any attribute whose Apply method
        /// depends on another sees the earlier ones already changed.
        /// </summary>
        void HighlightStaff(ref List <FMRTE_Framework.GameObjects.Staff > staffMembers)
        {
            // One updater serves every attribute: it carries whatever Adjustment and Curve were
            // set last, so each pair of assignments must come before the ForEach that uses them.
            var updater = new AttributeUpdater();
            // Gives the updater a reference to this window.
            updater.Editor = this;

            // Each pair reads the slider's Value into Adjustment and the result of its hmn() into
            // Curve, then passes the method group to List.ForEach so the method runs once per
            // staff member with those settings.
            updater.Adjustment = PlayerSlot131.Value; updater.Curve = PlayerSlot131.hmn();
            // A zero Adjustment skips the whole pass for that attribute, so untouched sliders
            // leave staff unchanged; the same guard repeats for every slot below.
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyChairmanBusiness);
            updater.Adjustment = PlayerSlot132.Value; updater.Curve = PlayerSlot132.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyChairmanInterference);
            updater.Adjustment = PlayerSlot133.Value; updater.Curve = PlayerSlot133.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyChairmanPatience);
            updater.Adjustment = PlayerSlot134.Value; updater.Curve = PlayerSlot134.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyChairmanResources);
            updater.Adjustment = PlayerSlot135.Value; updater.Curve = PlayerSlot135.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesAssistantManager);
            updater.Adjustment = PlayerSlot136.Value; updater.Curve = PlayerSlot136.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesCoach);
            updater.Adjustment = PlayerSlot137.Value; updater.Curve = PlayerSlot137.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesFitnessCoach);
            updater.Adjustment = PlayerSlot138.Value; updater.Curve = PlayerSlot138.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesGoalkeepingCoach);
            updater.Adjustment = PlayerSlot139.Value; updater.Curve = PlayerSlot139.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesManager);
            updater.Adjustment = PlayerSlot140.Value; updater.Curve = PlayerSlot140.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesPhysio);
            updater.Adjustment = PlayerSlot141.Value; updater.Curve = PlayerSlot141.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyRolesScout);
            updater.Adjustment = PlayerSlot119.Value; updater.Curve = PlayerSlot119.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyNonTacticalBuyingPlayers);
            updater.Adjustment = PlayerSlot120.Value; updater.Curve = PlayerSlot120.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyNonTacticalHardnessOfTraining);
            updater.Adjustment = PlayerSlot121.Value; updater.Curve = PlayerSlot121.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyNonTacticalMindGames);
            updater.Adjustment = PlayerSlot122.Value; updater.Curve = PlayerSlot122.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyNonTacticalSquadRotation);
            updater.Adjustment = PlayerSlot105.Value; updater.Curve = PlayerSlot105.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTacticalAttacking);
            updater.Adjustment = PlayerSlot106.Value; updater.Curve = PlayerSlot106.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTacticalDepth);
            updater.Adjustment = PlayerSlot107.Value; updater.Curve = PlayerSlot107.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyDirectness);
            updater.Adjustment = PlayerSlot108.Value; updater.Curve = PlayerSlot108.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyFlamboyancy);
            updater.Adjustment = PlayerSlot109.Value; updater.Curve = PlayerSlot109.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyFlexibility);
            updater.Adjustment = PlayerSlot110.Value; updater.Curve = PlayerSlot110.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyFreeRoles);
            updater.Adjustment = PlayerSlot111.Value; updater.Curve = PlayerSlot111.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyMarking);
            updater.Adjustment = PlayerSlot112.Value; updater.Curve = PlayerSlot112.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyOffSide);
            updater.Adjustment = PlayerSlot113.Value; updater.Curve = PlayerSlot113.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyPressing);
            updater.Adjustment = PlayerSlot114.Value; updater.Curve = PlayerSlot114.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplySittingBack);
            updater.Adjustment = PlayerSlot115.Value; updater.Curve = PlayerSlot115.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTempo);
            updater.Adjustment = PlayerSlot116.Value; updater.Curve = PlayerSlot116.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyUseOfPlaymaker);
            updater.Adjustment = PlayerSlot117.Value; updater.Curve = PlayerSlot117.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyUseOfSubstitutions);
            updater.Adjustment = PlayerSlot118.Value; updater.Curve = PlayerSlot118.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyWidth);
            updater.Adjustment = PlayerSlot98.Value; updater.Curve = PlayerSlot98.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyDetermination);
            updater.Adjustment = PlayerSlot99.Value; updater.Curve = PlayerSlot99.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyJudgingPlayerAbility);
            updater.Adjustment = PlayerSlot100.Value; updater.Curve = PlayerSlot100.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyJudgingPlayerPotential);
            updater.Adjustment = PlayerSlot101.Value; updater.Curve = PlayerSlot101.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyLevelOfDiscipline);
            updater.Adjustment = PlayerSlot102.Value; updater.Curve = PlayerSlot102.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyMotivating);
            updater.Adjustment = PlayerSlot103.Value; updater.Curve = PlayerSlot103.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyPhysiotherapy);
            updater.Adjustment = PlayerSlot104.Value; updater.Curve = PlayerSlot104.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTacticalKnowledge);
            updater.Adjustment = PlayerSlot88.Value; updater.Curve = PlayerSlot88.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachAttacking);
            updater.Adjustment = PlayerSlot89.Value; updater.Curve = PlayerSlot89.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachDefending);
            updater.Adjustment = PlayerSlot90.Value; updater.Curve = PlayerSlot90.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachFitness);
            updater.Adjustment = PlayerSlot91.Value; updater.Curve = PlayerSlot91.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachGoalkeepers);
            updater.Adjustment = PlayerSlot96.Value; updater.Curve = PlayerSlot96.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachManManagement);
            updater.Adjustment = PlayerSlot92.Value; updater.Curve = PlayerSlot92.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyCoachMental);
            updater.Adjustment = PlayerSlot93.Value; updater.Curve = PlayerSlot93.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyPlayerCoaching);
            updater.Adjustment = PlayerSlot94.Value; updater.Curve = PlayerSlot94.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTacticalCoaching);
            updater.Adjustment = PlayerSlot95.Value; updater.Curve = PlayerSlot95.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTechnicalCoaching);
            updater.Adjustment = PlayerSlot97.Value; updater.Curve = PlayerSlot97.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyYoungstersCoaching);
            updater.Adjustment = PlayerSlot123.Value; updater.Curve = PlayerSlot123.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyAdaptability);
            updater.Adjustment = PlayerSlot124.Value; updater.Curve = PlayerSlot124.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyAmbition);
            updater.Adjustment = PlayerSlot130.Value; updater.Curve = PlayerSlot130.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyControversy);
            updater.Adjustment = PlayerSlot125.Value; updater.Curve = PlayerSlot125.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyLoyalty);
            updater.Adjustment = PlayerSlot126.Value; updater.Curve = PlayerSlot126.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyPressure);
            updater.Adjustment = PlayerSlot127.Value; updater.Curve = PlayerSlot127.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyProfessionalism);
            updater.Adjustment = PlayerSlot128.Value; updater.Curve = PlayerSlot128.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplySportsmanship);
            updater.Adjustment = PlayerSlot129.Value; updater.Curve = PlayerSlot129.hmn();
            if (updater.Adjustment != 0) staffMembers.ForEach(updater.ApplyTemperament);
        }
        /// <summary>
        /// Returns the new value for a short attribute. In Default or Relative mode it adds delta
        /// and caps the result at max, or at short.MaxValue when max is null; in any other mode
        /// delta replaces the value outright. Example with max 100: value 90, delta 25, Relative
        /// gives 115, capped to 100; in another mode the result is 25.
        /// </summary>
        short AddClampedShort(short value, short delta, AttributeKind mode, int? max)
        {
            // The default cap applies only when the caller gives no max; a supplied max overrides
            // it completely.
            int limit = short.MaxValue;
            if (max != null)
                limit = max.Value;
            // Only Default and Relative treat delta as an offset; every other AttributeKind makes
            // delta the absolute new value with no clamping at all.
            if (mode == AttributeKind.Default || mode == AttributeKind.Relative)
            {
                value += delta;
                // Upper bound is checked first; a result below zero is raised to 0.
                if (value > limit)
                    value = (short)limit;
                else if (value < 0)
                    value = 0;
            }
            else
                value = delta;
            return value;
        }
        /// <summary>
        /// Same scheme as AddClampedShort for byte attributes, with byte.MaxValue (255) as the cap
        /// when max is null. Example: value 250, delta 3, Default, max null gives 253, below 255,
        /// so 253 is returned.
        /// </summary>
        byte AddClampedByte (byte value, byte delta, AttributeKind mode, int? max)
        {
            int limit = byte.MaxValue;
            if (max != null)
                limit = max.Value;
            if (mode == AttributeKind.Default || mode == AttributeKind.Relative)
            {
                value += delta;
                if (value > limit)
                    value = (byte)limit;
                else if (value < 0)
                    value = 0;
            }
            else
                value = delta;
            return value;
        }
        /// <summary>
        /// Same scheme for sbyte attributes, but the cap defaults to 20 rather than the type's
        /// maximum, so these values are kept on a 0–20 scale unless max says otherwise. Example:
        /// value 15, delta 8, Relative gives 23, capped to 20; value 3, delta -5 gives -2, raised
        /// to 0.
        /// </summary>
        sbyte AddClampedSByte (sbyte value, sbyte delta, AttributeKind mode, int? max)
        {
            int limit = 20;
            if (max != null)
                limit = max.Value;
            if (mode == AttributeKind.Default || mode == AttributeKind.Relative)
            {
                value += delta;
                if (value > limit)
                    value = (sbyte)limit;
                else if (value < 0)
                    value = 0;
            }
            else
                value = delta;
            return value;
        }
        bool CanAcceptSByte (sbyte value,int limit)
        {
            bool result = false; 
            return result;
        }
        void ValidatePlayers (ref sbyte value, ref List<FMRTE_Framework.GameObjects.Player> players)
        {
            if (value != 0)
            {
            }
        }
        void OnPlaceholderClick(object sender, RoutedEventArgs e)
        {
            
        }
        /// <summary>
        /// Opens the record picker for the tab currently shown. The picker window is created only
        /// once and kept in selectedRecord, so the Closing handler below is attached exactly once
        /// and later clicks just reconfigure and reshow the same window.
        /// </summary>
        void OnOpenPickerClick(object sender, RoutedEventArgs e)
        {
            if (selectedRecord == null)
            {
                selectedRecord = new RecordPickerWindow();

                // Runs whenever the picker tries to close. It copies the picked records only when
                // AllowClose is true; AllowClose is set to false before each showing, so it has to
                // be set to true elsewhere for a selection to be taken.
                selectedRecord.Closing += ((closingSender, closingArgs) =>
                 {
                     if (selectedRecord.AllowClose)
                     {
                         // The picker's Context decides which of the three list fields receives
                         // the data and which label is used on SaveButton; GetContextData is cast
                         // to the list type matching that context.
                         switch (selectedRecord.Context)
                         {
                             case ClubTab.Players:
                                 {
                                     // A null result leaves playerList null and the button text
                                     // unchanged.
                                     playerList = (List<Player>)selectedRecord.GetContextData();
                                     if (playerList != null)
                                     {
                                         // Button text is the count followed by a separator string
                                         // and a localized label for the record kind.
                                         SaveButton.Content = playerList.Count + ResourceStrings.dod(251887333) + MainWindow3.getString(ResourceStrings.dod(251793985));
                                     }
                                     break;
                                 }
                             case ClubTab.Staff:
                                 {
                                     staffList = (List<Staff>)selectedRecord.GetContextData();
                                     if (staffList != null)
                                     {
                                         SaveButton.Content = staffList.Count + ResourceStrings.dod(251887333) + MainWindow3.getString(ResourceStrings.dod(251793962));
                                     }
                                     break;
                                 }
                             case ClubTab.Teams:
                                 {
                                     clubList = (List<Club>)selectedRecord.GetContextData();
                                     if (clubList != null)
                                     {
                                         SaveButton.Content = clubList.Count + ResourceStrings.dod(251887333) + MainWindow3.getString(ResourceStrings.dod(251793937));
                                     }
                                     break;
                                 }

                         }
                     }
                 });
            }


            // Reset so that only a confirmed close from the picker delivers data, not an earlier
            // state.
            selectedRecord.AllowClose = false;
            // Tab index 0 maps to players and 1 to staff; every other index, including -1 when
            // nothing is selected, maps to teams.
            ClubTab selectedTab =
                MainTabs.SelectedIndex == 0 ? ClubTab.Players :
                MainTabs.SelectedIndex == 1 ? ClubTab.Staff
                                        : ClubTab.Teams;
            // Clears the list for the current tab before showing the picker, so if the picker
            // closes without delivering data the field stays null instead of keeping the previous
            // selection.
            if (MainTabs.SelectedIndex==0)
            {
                playerList = null;
            }
            else if (MainTabs.SelectedIndex == 1)
            {
                staffList = null;
            }
            else
            {
                clubList = null;
            }
            // The tab has to be set before ShowEditor so the picker opens in the matching context.
            selectedRecord.SetCurrentTab(selectedTab);
            selectedRecord.ShowEditor();

        }


        /// <summary>
        /// Writes one layout file: a root element holding one section with four groups, namely
        /// overview panels, pitch panels, a combined group for details, reserves and youth, and the
        /// checked state of the attribute list. doc.Save replaces any existing file at path.
        /// </summary>
        void SaveLayoutXml(string path)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Element names come from ResourceStrings.dod; the same root name is used by all three
            // Save methods.
            doc.AppendChild(doc.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));

            System.Xml.XmlElement group,
                section;
            var root = doc.DocumentElement;
            // section and group are built in memory and attached only when complete; group is
            // reassigned after each AppendChild, so each group must be appended before the next
            // one is created.
            section = doc.CreateElement(ResourceStrings.dod(251916767));
            group = doc.CreateElement(ResourceStrings.dod(251863811));
            // Each child of the grid is cast to GroupBox and its Content to DependencyObject, so
            // any other child type there throws InvalidCastException. BuildXmlFromVisualTree
            // receives depth 0 and the group to fill.
            foreach (System.Windows.Controls.GroupBox box in OverviewGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            group = doc.CreateElement(ResourceStrings.dod(251866517));
            foreach (System.Windows.Controls.GroupBox box in PitchCanvas.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            // Details, reserves and youth panels all write into this one group, in that order.
            group = doc.CreateElement(ResourceStrings.dod(251863945));
            foreach (System.Windows.Controls.GroupBox box in DetailsGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }

            foreach (System.Windows.Controls.GroupBox box in ReservesGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }

            foreach (System.Windows.Controls.GroupBox box in YouthGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            group = doc.CreateElement(ResourceStrings.dod(251863658));
            // Every item in AttributeList is cast to CheckBox, and the control's Name becomes the
            // element name, so names must be valid and unique XML element names.
            foreach (System.Windows.Controls.CheckBox check in AttributeList.Items)
            {
                System.Xml.XmlElement item = doc.CreateElement(check.Name);
                // A checked or unchecked box is stored as the bool's text, "True" or "False"; an
                // indeterminate (null) box is stored as an empty attribute.
                if (check.IsChecked != null)
                    item.SetAttribute(ResourceStrings.dod(251885261), check.IsChecked.Value + string.Empty);
                else
                    item.SetAttribute(ResourceStrings.dod(251885261), string.Empty);
                group.AppendChild(item);
            }
            section.AppendChild(group);
            root.AppendChild(section);
            doc.Save(path);
        }
        /// <summary>
        /// Writes a second layout file with a single section of two groups: tactics panels in the
        /// first, and training, contract and scouting panels in the second. Group element names
        /// match those used in SaveLayoutXml, while the section name differs.
        /// </summary>
        void SaveGroupsXml(string path)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));

            System.Xml.XmlElement group,
                section;
            var root = doc.DocumentElement;
            section = doc.CreateElement(ResourceStrings.dod(251880568));
            group = doc.CreateElement(ResourceStrings.dod(251863811));

            foreach (System.Windows.Controls.GroupBox box in TacticsGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            // Everything from the three grids below is appended into this one group in the order
            // visited.
            group = doc.CreateElement(ResourceStrings.dod(251863945));
            foreach (System.Windows.Controls.GroupBox box in TrainingGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            foreach (System.Windows.Controls.GroupBox box in ContractGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            foreach (System.Windows.Controls.GroupBox box in ScoutingGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            root.AppendChild(section);
            doc.Save(path);
        }
        /// <summary>
        /// Writes a third layout file whose only section holds a single group built from the panels
        /// of StaffGrid.
        /// </summary>
        void SaveSectionXml(string path)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.AppendChild(doc.CreateElement(string.Empty, ResourceStrings.dod(251794087), string.Empty));

            System.Xml.XmlElement group,
                section;
            var root = doc.DocumentElement;
            section = doc.CreateElement(ResourceStrings.dod(251880751));
            group = doc.CreateElement(ResourceStrings.dod(251863811));

            foreach (System.Windows.Controls.GroupBox box in StaffGrid.Children)
            {
                BuildXmlFromVisualTree(0, (DependencyObject)box.Content, ref doc, ref group);
            }
            section.AppendChild(group);
            root.AppendChild(section);
            doc.Save(path);
        }
        /// <summary>
        /// Loads a layout file from disk and passes each top-level child of the root, that is each
        /// section written by the Save methods, to ApplyXmlAttributes. Children are applied in
        /// document order, so a later section can overwrite settings from an earlier one.
        /// </summary>
        void LoadLayoutXml (string path)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, XmlDocument does not fetch external DTDs or entities referenced by
            // the file.
            doc.XmlResolver = null;
            doc.Load(path);
            var root = doc.DocumentElement;
            foreach (var node in root.ChildNodes)
            {
                ApplyXmlAttributes((System.Xml.XmlNode)node);
            }
            // Pitch images are reloaded only after all sections are applied, so they reflect the
            // final layout.
            PitchView.reloadImages();
        }
        /// <summary>
        /// Applies the layout embedded in the application's resources, reached through an absolute
        /// URI, in the same way LoadLayoutXml applies a file from disk.
        /// </summary>
        void LoadDefaultLayout()
        {
            System.Uri layoutUri = new Uri(ResourceStrings.dod(251794106), UriKind.Absolute);
            var stream =
            System.Windows.Application.GetResourceStream(layoutUri).Stream;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The document is read completely from the resource stream before any section is
            // applied.
            doc.Load(stream);
            var root = doc.DocumentElement;
            foreach (var node in root.ChildNodes)
            {
                ApplyXmlAttributes((System.Xml.XmlNode)node);
            }
            // The resource stream is closed only after every section has been applied.
            stream.Close();
            layoutUri = null;
            // As with a loaded file, pitch images are refreshed last.
            PitchView.reloadImages();
        }
    }
}
