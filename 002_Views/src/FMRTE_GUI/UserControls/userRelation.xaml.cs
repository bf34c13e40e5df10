/*
 * A WPF control that edits one Relation. load fills the subtype list for a person or non-person
 * holder. It then matches the relation's stored object address against the ObjectManager
 * collections to show a name and a kind, and selects the stored subtype. Changing the subtype runs
 * cmbType_SelectionChanged: it shows or hides the value and object fields, may force a fixed
 * value, and clears the chosen object when the new subtype expects another kind.
 * btnChangeObject_Click opens a search dialog for the expected kind and keeps the picked address.
 * save writes subtype, value and address back, so relation must be set and load called first;
 * detectedType and ObjectAddress are the state these handlers share.
 */
using FMRTE_Framework.DataManagment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userRelation.xaml
    /// </summary>
    internal partial class userRelation : UserControl
    {
        /// <summary>
        /// Must be assigned before load is called. save may replace it with the object returned by
        /// Setup, so the holder should read this field back after save.
        /// </summary>
        public Relation relation = null;
        /// <summary>
        /// The kind of object the current address is taken to be. showObjectTypeName and subtype
        /// changes set it, and btnChangeObject_Click reads it to choose the search type.
        /// </summary>
        private RelationObjectType detectedType;
        private bool isPerson;
        /// <summary>
        /// -1 means no object is known; save then leaves relation.ObjectAddress as it was.
        /// </summary>
        private int ObjectAddress = -1;
        /// <summary>
        /// Keeps the value label's XAML content so that a subtype that relabels it, such as
        /// LeagueRegistration, is undone on the next selection.
        /// </summary>
        private object defaultValueLabel;

        public userRelation()
        {
            InitializeComponent();
            // Read after InitializeComponent, because lblValue holds its XAML content only once
            // the markup is loaded.
            this.defaultValueLabel = this.lblValue.Content;
        }

        /// <summary>
        /// Populates control with the correct values
        /// </summary>
        /// <param name="isPerson">Is the relation held by a person</param>
        public void load(bool isPerson)
        {
            // The list is filled first so that setting SelectedValue below can find a matching
            // item.
            this.fillCombo(isPerson);

            // Detection runs before the subtype is selected, because the SelectionChanged handler
            // compares the subtype's expected object kind with detectedType and clears the object
            // on a mismatch.
            this.showObjectTypeName((int)relation.ObjectAddress);
            this.ObjectAddress = (int)relation.ObjectAddress;
            // For subtypes that hide the value field, the SelectionChanged raised by the selection
            // below overwrites this text with a fixed number. For example, OtherNationality always
            // shows "16", whatever relation.Value held.
            txtValue.Text = relation.Value.ToString();
            // If relation.SubType is not among the listed items, nothing is selected and save()
            // writes nothing.
            cmbType.SelectedValue = relation.SubType;

        }

        /// <summary>
        /// Shows the name of the related value for display.
        /// While the relation only stores the int memory address for the object, this method serves to determine what the object type is (team, player, etc.)
        /// </summary>
        /// <param name="add">The int memory address for the object</param>
        private void showObjectTypeName(int add)
        {
            // Candidates are tried in a fixed order: players, teams, clubs, nations, non-playing
            // staff, cities. The first collection holding the address wins. Players and staff are
            // matched on PersonMemoryAddress, the others on MemoryAddress.
            Player p = (from pl in ObjectManager.Players
                        where pl.PersonMemoryAddress == add
                        select pl).FirstOrDefault();

            if (p != null)
            {
                txtObjectName.Text = p.DisplayedName;
                detectedType = RelationObjectType.Person;
                // A player gives detectedType Person, so the change button will search for
                // persons.
                this.lblObject.Content = mainFrm.getString("Person");
            }
            else if ((from t in ObjectManager.Teams where t.MemoryAddress == add select t).FirstOrDefault() != null)
            {
                // The query only tests for a match; a Team is then built from the address to read
                // its club's names.
                Team tm = new Team(add);
                // The short name is preferred; an empty short name falls back to the full club
                // name.
                if (tm.Club.ShortName.Length > 0)
                    txtObjectName.Text = tm.Club.ShortName;
                else
                    txtObjectName.Text = tm.Club.Name;
                detectedType = RelationObjectType.Team;
                this.lblObject.Content = mainFrm.getString("Team");
            }
            else if ((from c in ObjectManager.Clubs where c.MemoryAddress == add select c).FirstOrDefault() != null)
            {
                Club cl = new Club(add);
                // Same short-name-first rule as for teams.
                if (cl.ShortName.Length > 0)
                    txtObjectName.Text = cl.ShortName;
                else
                    txtObjectName.Text = cl.Name;
                // Club is not among the kinds a ClubV2 subtype exempts, so switching to such a
                // subtype clears an object detected here.
                detectedType = RelationObjectType.Club;
                this.lblObject.Content = mainFrm.getString("Team");
            }
            else if ((from r in ObjectManager.Countries where r.MemoryAddress == add select r).FirstOrDefault() != null)
            {
                Nation n = new Nation(add);
                txtObjectName.Text = n.Name;
                detectedType = RelationObjectType.Country;
                this.lblObject.Content = mainFrm.getString("Nation");
            }
            else if ((from s in ObjectManager.NonPlayingStaff where s.PersonMemoryAddress == add select s).FirstOrDefault() != null)
            {
                // The staff query runs a second time to get the matched object itself.
                Staff s = (from sta in ObjectManager.NonPlayingStaff where sta.PersonMemoryAddress == add select sta).FirstOrDefault();
                txtObjectName.Text = s.DisplayedName;
                detectedType = RelationObjectType.Person;
                this.lblObject.Content = mainFrm.getString("Staff");
            }
            else if ((from ct in ObjectManager.Cities where ct.MemoryAddress == add select ct).FirstOrDefault() != null)
            {
                City ct = new City(add);
                txtObjectName.Text = ct.Name;
                this.lblObject.Content = mainFrm.getString("Staff");
            }
            else
            {
                // Reached when the address matches no loaded object. The label then comes from the
                // relation's stored object type, which detectedType takes too.
                detectedType = this.relation.ObjectType;
                switch (this.relation.ObjectType)
                {
                    case RelationObjectType.Club:
                        this.lblObject.Content = mainFrm.getString("Team");
                        break;
                    case RelationObjectType.Country:
                        this.lblObject.Content = mainFrm.getString("Nation");
                        break;
                    case RelationObjectType.ClubV2:
                        this.lblObject.Content = mainFrm.getString("Team");
                        break;
                    case RelationObjectType.Person:
                        this.lblObject.Content = mainFrm.getString("Staff");
                        break;
                    case RelationObjectType.Team:
                        this.lblObject.Content = mainFrm.getString("Team");
                        break;
                    case RelationObjectType.Other:
                        this.lblObject.Content = mainFrm.getString("Other", "Skip");
                        break;
                    default:
                        this.lblObject.Content = mainFrm.getString("Unknown");
                        break;
                }
                // Whatever the stored type, the shown name is the "Unknown" string, since no
                // loaded object matched the address.
                txtObjectName.Text = mainFrm.getString("Unknown");
                
            }
        }

        /// <summary>
        /// Saves changes made to the relation back to the parent's Relation Object
        /// </summary>
        public void save()
        {
            // A null selection leaves the whole relation untouched, value and address included.
            if (this.cmbType.SelectedValue != null)
            {
                // SelectedItem is the pair added by fillCombo, and its key is the chosen subtype.
                KeyValuePair<RelationSubType, string> kvp = (KeyValuePair<RelationSubType, string>)this.cmbType.SelectedItem;
                byte tmpValue = 0;
                // byte.TryParse accepts only 0 to 255. Text such as "300", "-1" or an empty box
                // fails, and the relation keeps its old Value.
                if (!byte.TryParse(this.txtValue.Text, out tmpValue))
                {
                    tmpValue = this.relation.Value;
                }
                // Setup is called only on a real subtype change, and its return value replaces the
                // relation field.
                if (kvp.Key != this.relation.SubType)
                    this.relation = this.relation.Setup(kvp.Key);
                this.relation.Value = tmpValue;

                // The address is written only when one is known. After a subtype change has reset
                // it to -1, the relation keeps its old address.
                if (this.ObjectAddress > -1)
                {
                    this.relation.ObjectAddress = (uint)this.ObjectAddress;
                }
            }
        }

        /// <summary>
        /// Fills the combo box with the correct values based on the person type.
        /// </summary>
        /// <param name="isPerson">Is the person a person (true) or a staff (false)</param>
        private void fillCombo(bool isPerson)
        {
            this.isPerson = isPerson;
            // Clearing also drops the selection, so the SelectedValue set in load counts as a
            // change and raises SelectionChanged.
            this.cmbType.Items.Clear();
            // true gives the 17 person subtypes; false gives only rival club and the two like and
            // dislike person entries.
            if (isPerson)
            {
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.LikesClub, mainFrm.getString("Likes Club")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.DeslikesClub, mainFrm.getString("Dislikes Club")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.LikesPerson, mainFrm.getString("Likes Person")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.DeslikesPerson, mainFrm.getString("Dislikes Person")));
                // Both country entries share one caption and differ only in the age range
                // appended.
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.FormedAtCountry_0_21, mainFrm.getString("Likes country") + " 0-21"));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.FormedAtCountry_15_21, mainFrm.getString("Likes country") + " 15-21"));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.OtherNationality, mainFrm.getString("Other Nationality")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.FormedAtClub_0_21, mainFrm.getString("Formed at club") + " 0-21"));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.FormedAtClub_15_21, mainFrm.getString("Formed at club") + " 15-21"));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.UEFARegistration, mainFrm.getString("UEFA Registration (Squad ID)")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.LibertadoresRegistration, mainFrm.getString("Libertadores Registration", "Squad ID")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.LeagueRegistration, mainFrm.getString("League Registration (Squad ID)")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.SquadRegistration, mainFrm.getString("Squad Registration (Squad Number)")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.PlayedUEFAGame, mainFrm.getString("Played in UEFA", "Game")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.GamesPlayed, mainFrm.getString("Games played", "Count")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.InternationalWithdrawal, mainFrm.getString("International", "Withdrawal")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.RetiredFromInternationalFootball, mainFrm.getString("Retired from", "International Football")));
            }
            else
            {
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.RivalClub, mainFrm.getString("Rival Club")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.LikesPerson, mainFrm.getString("Likes Person")));
                cmbType.Items.Add(new KeyValuePair<RelationSubType, string>(RelationSubType.DeslikesPerson, mainFrm.getString("Dislikes Person")));
            }
            // Shows the text part of each pair while SelectedValue exposes the RelationSubType key,
            // which load() and save() rely on.
            cmbType.DisplayMemberPath = "Value";
            cmbType.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Removes this user control where it's placed on the parents' stackpanel
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // Removal happens only inside a StackPanel; under any other parent the click does
            // nothing.
            if (this.Parent is StackPanel)
                ((StackPanel)this.Parent).Children.Remove(this);
        }

        /// <summary>
        /// Changes screen types based off of type chosen (person to team, person to club, person to country, etc.)
        /// </summary>
        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores events with no newly added item, such as the one raised when fillCombo
            // clears the list.
            if ((e != null && e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0] != null))
            {
                // The cast holds because fillCombo adds only this pair type.
                KeyValuePair<RelationSubType, string> kvp = (KeyValuePair<RelationSubType, string>)((ComboBox)sender).SelectedItem;
                // Guess if there's a object Search box needed
                RelationObjectType objType = RelationObjectType.Person;
                // Every field is made visible and the value label restored first, so hiding done
                // for an earlier subtype does not carry over. The switch then hides what the new
                // subtype does not use.
                this.txtObjectName.Visibility = Visibility.Visible;
                this.lblObject.Visibility = Visibility.Visible;
                this.btnChangeObject.Visibility = Visibility.Visible;
                this.lblValue.Content = this.defaultValueLabel;
                switch (kvp.Key)
                {
                    case RelationSubType.OtherNationality:
                        objType = RelationObjectType.Country;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        // Hidden value fields get a fixed text here, and save later parses it as
                        // the relation's value.
                        this.txtValue.Text = "16";
                        break;
                    case RelationSubType.FormedAtCountry_15_21:
                        objType = RelationObjectType.Country;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "20";
                        break;
                    case RelationSubType.LikesClub:
                    case RelationSubType.DeslikesClub:
                    case RelationSubType.RivalClub:
                    case RelationSubType.GamesPlayed:
                        // GamesPlayed is grouped with the club subtypes, so it asks for a club and
                        // shows the value box.
                        objType = RelationObjectType.Club;
                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        break;
                    case RelationSubType.LikesPerson:
                    case RelationSubType.DeslikesPerson:
                        objType = RelationObjectType.Person;
                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        break;
                    case RelationSubType.FormedAtCountry_0_21:
                        objType = RelationObjectType.Country;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "7";
                        break;
                    case RelationSubType.FormedAtClub_0_21:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "7";
                        break;
                    case RelationSubType.FormedAtClub_15_21:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "20";
                        break;
                    case RelationSubType.LibertadoresRegistration:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "16";
                        break;
                    case RelationSubType.UEFARegistration:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "16";
                        break;
                    case RelationSubType.SquadRegistration:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        this.txtValue.Text = "16";
                        break;
                    case RelationSubType.LeagueRegistration:
                        objType = RelationObjectType.ClubV2;
                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        // This text is set directly, not through mainFrm.getString.
                        this.lblValue.Content = "Squad Number";
                        break;
                    case RelationSubType.PlayedUEFAGame:
                        objType = RelationObjectType.ClubV2;
                        // PlayedUEFAGame hides the value but sets no text, so save writes whatever
                        // the box held before.
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        break;
                    case RelationSubType.InternationalWithdrawal:
                    case RelationSubType.RetiredFromInternationalFootball:
                        // These two subtypes need no object, so the object row is hidden along
                        // with the value.
                        objType = RelationObjectType.Other;
                        this.btnChangeObject.Visibility = Visibility.Hidden;
                        this.txtObjectName.Visibility = Visibility.Hidden;
                        this.lblObject.Visibility = Visibility.Hidden;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        break;
                }

                // A ClubV2 subtype keeps an object already detected as a team or ClubV2. Any other
                // mismatch resets the object: switching from LikesPerson (Person) to
                // OtherNationality (Country) sets ObjectAddress to -1 and blanks the name.
                if (!(objType == RelationObjectType.ClubV2 && (this.detectedType == RelationObjectType.Team || this.detectedType == RelationObjectType.ClubV2)))
                {
                    if (objType != this.detectedType)
                    {
                        // Taking the new kind here makes the next search dialog look for it.
                        this.detectedType = objType;
                        this.ObjectAddress = -1;
                        this.txtObjectName.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Button click event
        /// </summary>
        private void btnChangeObject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames srch = new wnd_searchNames();

                // -- Set default text
                srch.lblTitle.Content = mainFrm.getString("Search club");
                // Club captions are the defaults. For a kind no branch below matches, such as
                // Other, they stay and searchType is not set here.
                srch.lblInfo.Content = mainFrm.getString("Select the club that is the object");

                // -- Discover and update controls based off discovered type
                if (this.detectedType == RelationObjectType.Person)
                {
                    // For Person, the dialog's result is looked up below among players and then
                    // non-playing staff.
                    srch.searchType = windows.wnd_searchNames.SearchType.Persons;
                    srch.lblTitle.Content = mainFrm.getString("Search person");
                    srch.lblInfo.Content = mainFrm.getString("Select the staff or player that is the object");
                }
                else if (this.detectedType == RelationObjectType.Country)
                {
                    srch.searchType = windows.wnd_searchNames.SearchType.Nations;
                    srch.lblTitle.Content = mainFrm.getString("Search nation");
                    srch.lblInfo.Content = mainFrm.getString("Select the nation that is the object");
                }
                else if (this.detectedType == RelationObjectType.Team)
                {
                    srch.searchType = windows.wnd_searchNames.SearchType.Teams;
                    srch.lblTitle.Content = mainFrm.getString("Search team");
                    srch.lblInfo.Content = mainFrm.getString("Select the team that is the object");
                }
                else if (this.detectedType == RelationObjectType.Club)
                {
                    // The Club kind searches clubs but reuses the team captions.
                    srch.searchType = windows.wnd_searchNames.SearchType.Clubs;
                    srch.lblTitle.Content = mainFrm.getString("Search team");
                    srch.lblInfo.Content = mainFrm.getString("Select the team that is the object");
                }
                else if (this.detectedType == RelationObjectType.ClubV2)
                {
                    // ClubV2 searches teams, the same as Team.
                    srch.searchType = windows.wnd_searchNames.SearchType.Teams;
                    srch.lblTitle.Content = mainFrm.getString("Search team");
                    srch.lblInfo.Content = mainFrm.getString("Select the team that is the object");
                }
                
                // -- Show the dialog for us
                if (srch.ShowDialog() == true && srch.returnObj is int)
                {
                    // Just make sure that the return object is correct.
                    if (this.detectedType == RelationObjectType.Person)
                    {
                        // The dialog's int is matched on MemoryAddress, but PersonMemoryAddress is
                        // stored, which is the field showObjectTypeName uses to find people.
                        Player t = (from p in ObjectManager.Players where p.MemoryAddress == (int)srch.returnObj select p).FirstOrDefault();
                        if (t != null)
                        {
                            this.txtObjectName.Text = t.DisplayedName;
                            this.ObjectAddress = t.PersonMemoryAddress;
                            this.lblObject.Content = mainFrm.getString("Person");
                        }
                        else if ((from p in ObjectManager.NonPlayingStaff where p.MemoryAddress == (int)srch.returnObj select p).FirstOrDefault() != null)
                        {
                            // Staff are checked only when no player matches; if neither matches,
                            // name and address stay as they were.
                            Staff pp = (from s in ObjectManager.NonPlayingStaff where s.MemoryAddress == (int)srch.returnObj select s).FirstOrDefault();
                            if (pp != null)
                            {
                                this.txtObjectName.Text = pp.DisplayedName;
                                this.ObjectAddress = pp.PersonMemoryAddress;
                                this.lblObject.Content = mainFrm.getString("Staff");
                            }
                        }
                    }
                    else
                    {
                        // A non-person pick is stored as returned and passed through
                        // showObjectTypeName, which refreshes name, label and detectedType.
                        this.ObjectAddress = (int)srch.returnObj;
                        this.showObjectTypeName(this.ObjectAddress);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure while building, showing or reading the dialog is shown in a message
                // box and not passed on.
                MessageBox.Show(exc.Message);
            }
        }
    }
}
