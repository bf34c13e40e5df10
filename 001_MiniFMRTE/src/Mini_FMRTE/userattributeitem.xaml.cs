/*
 * A user control that lets the user pick one attribute of an object, whose kind is given by
 * AttributeObjectType, from a combo box, and then shows that attribute's translated label and live
 * value. Construction fills the combo for the object kind and selects the placeholder at index 0,
 * so no attribute is chosen yet. Choosing an entry stores it as Item through the selection
 * handler. Setting EditMode swaps between the combo and the info grid and brings the combo back in
 * line with Item. updateBindings must run after an Item exists, to point the value box at
 * mainFrm.currentObject, using the attribute name as a property path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace Mini_FMRTE
{
    public partial class userAttributeItem : UserControl
    {
        /// <summary>
        /// Last attribute chosen in the combo or assigned through Item. It is null until one of
        /// those happens, and choosing the "Nothing" entry resets it to null.
        /// </summary>
        AttrbiuteItem _item;
        /// <summary>
        /// Kind of object whose attributes are listed. It is read when the combo is filled and
        /// passed into each created entry, so the list reflects its value at that moment.
        /// </summary>
        AttributeObjectType type;

        /// <summary>
        /// Assigns type before initItem runs, because the fill methods branch on it and hand it to
        /// every AttrbiuteItem they create, where it later picks the ToString lookup path.
        /// </summary>
        public userAttributeItem(AttributeObjectType t)
        {
            InitializeComponent();

            type = t;

            initItem();
        }

        /// <summary>
        /// Leaves type at the enum's default value, so the list filled here is whichever branch
        /// that default matches. Setting Type afterwards does not refill the combo.
        /// </summary>
        public userAttributeItem()
        {
            InitializeComponent();

            initItem();
        }

        private void initItem()
        {
            // Only one branch runs. The coach and player fills start with Items.Clear, so their
            // placeholder and entries are added once per call.
            if (type == AttributeObjectType.Player)
            {
                fillCombo_Players();
            }
            else if (type == AttributeObjectType.Club)
            {
                fillCombo_Clubs();
            }
            else if (type == AttributeObjectType.Coach)
            {
                fillCombo_Coach();
            }
            
            // Index 0 is the "Nothing" string, for which combo_SelectionChanged sets Item to null,
            // so Item is still null after construction.
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the coach list: the placeholder first, then one entry per property path that
        /// updateBindings resolves on the current object.
        /// </summary>
        private void fillCombo_Coach()
        {
            combo.Items.Clear();
            // This placeholder is a plain string, not an AttrbiuteItem, so EditMode matching skips
            // it and the selection handler clears Item for it.
            combo.Items.Add("Nothing");
            // The trailing true marks an entry read-only. updateBindings turns that into
            // IsReadOnly and a OneWay binding, so the value box never writes that property back.
            combo.Items.Add(new AttrbiuteItem("DisplayedName",type,true));
            combo.Items.Add(new AttrbiuteItem("ID",type,true));
            combo.Items.Add(new AttrbiuteItem("FirstName",type,true));
            combo.Items.Add(new AttrbiuteItem("LastName", type,true));
            combo.Items.Add(new AttrbiuteItem("NickName", type,true));
            combo.Items.Add(new AttrbiuteItem("IsRegen", type,true));
            combo.Items.Add(new AttrbiuteItem("Age", type,true));
            combo.Items.Add(new AttrbiuteItem("Born", type,true));
            combo.Items.Add(new AttrbiuteItem("CityOfBirth", type,true));
            // Entries made with the two-argument constructor are editable. They get a TwoWay
            // binding, so text typed in the box is written to the property on
            // mainFrm.currentObject, by default when the box loses focus.
            combo.Items.Add(new AttrbiuteItem("CA", type));
            combo.Items.Add(new AttrbiuteItem("PA", type));
            combo.Items.Add(new AttrbiuteItem("IntCaps", type));
            combo.Items.Add(new AttrbiuteItem("IntGoals", type));
            combo.Items.Add(new AttrbiuteItem("U21Caps", type));
            combo.Items.Add(new AttrbiuteItem("U21Goals", type));
            combo.Items.Add(new AttrbiuteItem("WorldReputation", type));
            combo.Items.Add(new AttrbiuteItem("CurrentReputation", type));
            combo.Items.Add(new AttrbiuteItem("HomeReputation", type));
            combo.Items.Add(new AttrbiuteItem("HasContract", type,true));
            combo.Items.Add(new AttrbiuteItem("ContractJob", type,true));
            combo.Items.Add(new AttrbiuteItem("Team", type,true));
            combo.Items.Add(new AttrbiuteItem("NationalTeamJob", type,true));
            combo.Items.Add(new AttrbiuteItem("NationalTeam", type,true));
            // A dotted name serves as two things. It is a nested property path, so
            // StaffRating.Strength reads currentObject.StaffRating.Strength. It is also the source
            // of ToString's slash-joined label path.
            combo.Items.Add(new AttrbiuteItem("StaffRating.Strength", type,true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Aerobic", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Goalkeeping", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Tactics", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.BallControl", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Defending", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Attacking", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.Shooting", type, true));
            combo.Items.Add(new AttrbiuteItem("StaffRating.SetPieces", type, true));
            combo.Items.Add(new AttrbiuteItem("ChairmanAttributes.Business", type));
            combo.Items.Add(new AttrbiuteItem("ChairmanAttributes.Interference", type));
            combo.Items.Add(new AttrbiuteItem("ChairmanAttributes.Patience", type));
            combo.Items.Add(new AttrbiuteItem("ChairmanAttributes.Resources", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Attacking", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Defending", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Fitness", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Goalkeepers", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Mental", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Player", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Tactical", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.Technical", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.ManManagement", type));
            combo.Items.Add(new AttrbiuteItem("CoachingAttributes.WorkingWithYoungsters", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.Adaptability", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.JudgingPlayerAbility", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.JudgingPlayerPotential", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.LevelOfDiscipline", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.Motivating", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.Physiotherapy", type));
            combo.Items.Add(new AttrbiuteItem("StaffMentalAttributes.TacticalKnowledge", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Adaptability", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Ambition", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Controversy", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Determination", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Loyalty", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Pressure", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Professionalism", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Sportsmanship", type));
            combo.Items.Add(new AttrbiuteItem("StaffPersonality.Temperament", type));
            combo.Items.Add(new AttrbiuteItem("NonTacticalAttributes.BuyingPlayers", type));
            combo.Items.Add(new AttrbiuteItem("NonTacticalAttributes.HardnessOfTraining", type));
            combo.Items.Add(new AttrbiuteItem("NonTacticalAttributes.MindGames", type));
            combo.Items.Add(new AttrbiuteItem("NonTacticalAttributes.SquadRotation", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.AssistantManager", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.Coach", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.FitnessCoach", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.GoalkeepingCoach", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.Manager", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.Physio", type));
            combo.Items.Add(new AttrbiuteItem("RolesAttributes.Scout", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Attacking", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Depth", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Directness", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Flamboyancy", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Flexibility", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.FreeRoles", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Marking", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.OffSide", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Pressing", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.SittingBack", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Tempo", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.UseOfPlaymaker", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.UseOfSubstitutions", type));
            combo.Items.Add(new AttrbiuteItem("TacticalAttributes.Width", type));
        }

        private void fillCombo_Clubs()
        {
        }

        /// <summary>
        /// Builds the player list in the same pattern as the coach list. Shared names can differ in
        /// their read-only flag: Born is editable here but read-only for coaches.
        /// </summary>
        private void fillCombo_Players()
        {
            // Clearing first stops repeated calls from stacking a second copy of every entry.
            combo.Items.Clear();
            combo.Items.Add("Nothing");
            combo.Items.Add(new AttrbiuteItem("UID", type,true));
            combo.Items.Add(new AttrbiuteItem("DisplayedName", type, true));
            combo.Items.Add(new AttrbiuteItem("FirstName", type, true));
            combo.Items.Add(new AttrbiuteItem("LastName", type, true));
            combo.Items.Add(new AttrbiuteItem("Nickname", type, true));
            combo.Items.Add(new AttrbiuteItem("Born", type));
            combo.Items.Add(new AttrbiuteItem("Age", type, true));
            combo.Items.Add(new AttrbiuteItem("IsRegen", type, true));
            combo.Items.Add(new AttrbiuteItem("CA", type));
            combo.Items.Add(new AttrbiuteItem("PA", type));
            combo.Items.Add(new AttrbiuteItem("Height", type));
            combo.Items.Add(new AttrbiuteItem("Weight", type));
            combo.Items.Add(new AttrbiuteItem("WorldReputation", type));
            combo.Items.Add(new AttrbiuteItem("CurrentReputation", type));
            combo.Items.Add(new AttrbiuteItem("HomeReputation", type));
            combo.Items.Add(new AttrbiuteItem("Value", type));
            combo.Items.Add(new AttrbiuteItem("AskValue", type));
            combo.Items.Add(new AttrbiuteItem("InternationalRetirement", type, true));
            combo.Items.Add(new AttrbiuteItem("DeclaredForNation", type, true));
            combo.Items.Add(new AttrbiuteItem("CityOfBirth", type, true));
            combo.Items.Add(new AttrbiuteItem("IsInjured", type, true));
            combo.Items.Add(new AttrbiuteItem("IsBanned", type, true));
            combo.Items.Add(new AttrbiuteItem("Fitness", type));
            combo.Items.Add(new AttrbiuteItem("Condition", type));
            combo.Items.Add(new AttrbiuteItem("Jadeness", type));
            combo.Items.Add(new AttrbiuteItem("IntCaps", type));
            combo.Items.Add(new AttrbiuteItem("IntGoals", type));
            combo.Items.Add(new AttrbiuteItem("U21Caps", type));
            combo.Items.Add(new AttrbiuteItem("U21Goals", type));
            combo.Items.Add(new AttrbiuteItem("Morale", type));
            combo.Items.Add(new AttrbiuteItem("HasContract", type, true));
            combo.Items.Add(new AttrbiuteItem("HasLoanContract", type, true));
            combo.Items.Add(new AttrbiuteItem("PreferedMoves", type));
            // These PlayerRating entries are read-only dotted paths, so they display a nested
            // value of the player without writing to it.
            combo.Items.Add(new AttrbiuteItem("PlayerRating.PotentialRating", type, true));
            combo.Items.Add(new AttrbiuteItem("PlayerRating.ActualRating", type, true));
            combo.Items.Add(new AttrbiuteItem("PlayerRating.ActualBestPos", type, true));
            combo.Items.Add(new AttrbiuteItem("PlayerRating.PotentialBestPos", type, true));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.AerialAbility", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.CommandOfArea", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Communication", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Eccentricity", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Handling", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Kicking", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.OneOnOnes", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Reflexes", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.RushingOut", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.TendencyToPunch", type));
            combo.Items.Add(new AttrbiuteItem("GoalKeeperAttributes.Throwing", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Aggression", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Anticipation", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Bravery", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Composure", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Concentration", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Creativity", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Decisions", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Determination", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Flair", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Influence", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.OffTheBall", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Positioning", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Teamwork", type));
            combo.Items.Add(new AttrbiuteItem("MentalAttributes.Workrate", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Acceleration", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Agility", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Balance", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Jumping", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.LeftFoot", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.RightFoot", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.NaturalFitness", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Pace", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Stamina", type));
            combo.Items.Add(new AttrbiuteItem("PhysicalAttributes.Strength", type));
            combo.Items.Add(new AttrbiuteItem("HiddenAttributes.Consistency", type));
            combo.Items.Add(new AttrbiuteItem("HiddenAttributes.Dirtiness", type));
            combo.Items.Add(new AttrbiuteItem("HiddenAttributes.ImportantMatches", type));
            combo.Items.Add(new AttrbiuteItem("HiddenAttributes.InjuryProness", type));
            combo.Items.Add(new AttrbiuteItem("HiddenAttributes.Versatility", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Corners", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Crossing", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Dribbling", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Finishing", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.FirstTouch", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Freekicks", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Heading", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.LongShots", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Longthrows", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Marking", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Passing", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.PenaltyTaking", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Tackling", type));
            combo.Items.Add(new AttrbiuteItem("TechnicalAttributes.Technique", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Adaptability", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Ambition", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Loyalty", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Pressure", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Professional", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Sportsmanship", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Temperament", type));
            combo.Items.Add(new AttrbiuteItem("PersonalityAttributes.Controversy", type));
            // Selecting index 0 runs the selection handler with the placeholder string, which
            // clears Item. initItem's later selection of index 0 then changes nothing.
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Changing Type only updates the field. It neither rebuilds the combo nor alters entries
        /// already created with the old type.
        /// </summary>
        public AttributeObjectType Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// A plain field setter. Assigning Item does not move the combo selection or refresh the
        /// label and value; those change only when EditMode is set to true or updateBindings runs.
        /// </summary>
        public AttrbiuteItem Item
        {
            get { return _item; }
            set { _item = value; }
        }
        
        public bool EditMode
        {
            // Edit mode is read back from the combo's visibility rather than a stored flag, so it
            // reflects whatever the setter last applied.
            get
            {
                if (combo.Visibility == Visibility.Visible)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == true)
                {
                    // Entering edit mode hides the label-and-value grid and shows the combo in its
                    // place.
                    gridAttributeInfo.Visibility = Visibility.Collapsed;
                    combo.Visibility = Visibility.Visible;

                    // With no Item, the combo keeps its current selection. After construction, or
                    // after leaving edit mode with no Item, that selection is the placeholder.
                    if (Item != null)
                    {
                        // Matching is by AttributeName, ignoring case, not by reference, because
                        // an Item assigned from outside is a different instance from the combo's
                        // entries. For example, an Item named "ca" selects the combo's "CA" entry.
                        // If nothing matches, the selection and Item stay as they were.
                        foreach (Object o in combo.Items)
                        {
                            // This test skips the "Nothing" string, which has no AttributeName to
                            // compare.
                            if (o is AttrbiuteItem)
                            {
                                AttrbiuteItem item = (AttrbiuteItem)o;
                                if (item.AttributeName.Equals(Item.AttributeName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Setting SelectedItem fires the selection handler, which
                                    // replaces Item with the combo's own instance, so Item's
                                    // ReadOnly flag becomes that entry's. The loop does not stop
                                    // at a match, so if several entries matched, the last one
                                    // would end up selected.
                                    combo.SelectedItem = item;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Leaving edit mode always hides the combo. The grid is shown only when an
                    // attribute has been chosen.
                    combo.Visibility = Visibility.Collapsed;
                    if (Item == null)
                    {
                        gridAttributeInfo.Visibility = Visibility.Collapsed;
                        // Resetting to the placeholder runs the handler with the string again.
                        // This keeps Item null and leaves the combo ready for the next edit.
                        combo.SelectedIndex = 0;
                    }
                    else
                    {
                        // The grid shows whatever label and binding updateBindings last applied;
                        // this setter does not call it.
                        gridAttributeInfo.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the chosen attribute of the object the poller found: its language text, and its
        /// value bound by property path to mainFrm.currentObject, written back unless read-only.
        /// </summary>
        public void updateBindings()
        {
            // With no attribute chosen, the label and value box keep their earlier content and
            // binding.
            if (Item == null)
                return;
            // The label text comes from AttrbiuteItem.ToString, which looks up a path built from
            // the attribute name and destination type.
            lblAttributeName.Content = Item.ToString();
            // DataContext is set to the object that is current at this call. If
            // mainFrm.currentObject later refers to another object, the box keeps showing the old
            // one until updateBindings runs again.
            txtValue.DataContext = mainFrm.currentObject;
            txtValue.IsReadOnly = Item.ReadOnly;
            // SetBinding replaces any earlier binding on Text, so calling this again after
            // choosing another attribute switches the box to the new path. Read-only entries bind
            // OneWay, which matches the IsReadOnly set above.
            txtValue.SetBinding(TextBox.TextProperty, new Binding(Item.AttributeName) { Mode = Item.ReadOnly ? BindingMode.OneWay : BindingMode.TwoWay });
        }

        /// <summary>
        /// A real attribute entry becomes Item. Selecting the "Nothing" placeholder or clearing
        /// the selection sets Item to null, so the cleared selection is not shown or saved.
        /// </summary>
        private void combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (combo.SelectedItem != null && combo.SelectedItem is AttrbiuteItem)
            {
                // Stores the combo's own instance, which is the object that later EditMode name
                // matches select again.
                Item = (AttrbiuteItem)combo.SelectedItem;
            }
            else
            {
                Item = null;
            }
        }
    }
}
