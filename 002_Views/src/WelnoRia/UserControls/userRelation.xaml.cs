/*
 * Edits one relation record in a row of controls. load fills the type list for a person or
 * non-person owner, shows the linked object and value, and selects the stored type; save copies
 * type, value and object address back into the public relation. Choosing a type decides which
 * object kind the row expects and whether the value box is shown, and may clear the chosen object.
 * The change button opens a search window for that kind and stores the picked address. relation
 * must be set before load, and detectedType and ObjectAddress carry the state between these steps.
 */
using System;
using System.Collections.Generic;
using FMRTE_Framework;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using WelnoRia.windows;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userRelation.xaml
    /// </summary>
    public partial class userRelation : UserControl
    {
        /// <summary>
        /// The record being edited; load, save and the fallback path of showObjectTypeName all read
        /// it, so it must be assigned before load, and save writes into this same instance.
        /// </summary>
        public Relation relation = null;

        /// <summary>
        /// Kind of object the row currently points at; it picks the search window in
        /// btnChangeObject_Click and is compared with the kind a new relation type needs in
        /// cmbType_SelectionChanged.
        /// </summary>
        RelationObjectType detectedType;
        /// <summary>
        /// Address of the linked object as stored in the relation; -1 means none is chosen, and
        /// save writes nothing while it is not above zero.
        /// </summary>
        private int ObjectAddress = -1;
        private bool isPerson;
        /// <summary>
        /// Label content from the markup, kept so each type change can undo the "Number" caption
        /// that LeagueRegistration sets.
        /// </summary>
        private object defaultValueLabel;

        public userRelation()
        {
            InitializeComponent();
            // Captured right after InitializeComponent, before any selection handler can change
            // the label.
            this.defaultValueLabel = this.lblValue.Content;
        }

        /// <summary>
        /// Order matters: fillCombo runs first so the list holds pairs keyed by RelationType when
        /// SelectedValue is set, and detectedType and ObjectAddress are known before that
        /// assignment, because it raises cmbType_SelectionChanged, which compares the new type's
        /// object kind with detectedType.
        /// </summary>
        public void load(bool isPerson)
        {

            fillCombo(isPerson);

            showObjectTypeName(relation.ObjectAddress);
            ObjectAddress = relation.ObjectAddress;

            // The stored value is shown first; for types whose value box is hidden the selection
            // handler then overwrites it with a fixed code, e.g. LikesCountry_0_21 always ends as
            // "2".
            this.txtValue.Text = relation.Value + "";
           

            // If relation.Type is not among the listed pairs nothing is selected and save will
            // skip writing; if the type needs a different object kind than was detected, the
            // handler clears ObjectAddress.
            this.cmbType.SelectedValue = relation.Type;

        }

        /// <summary>
        /// Works out which collection an address belongs to and shows its name and a matching
        /// label. Collections are tried in a fixed order (players, teams, clubs, nations, staff,
        /// cities) and the first hit wins; players and staff are matched on AddressUsedInGame, the
        /// others on MemoryAddress. When nothing matches, the kind falls back to the relation's
        /// stored ObjectType and the name shows the unknown text.
        /// </summary>
        private void showObjectTypeName(int add)
        {

            Player p; Staff s;
            
            #region person
            if ((p = ObjectManager.Players.Find(x => x.AddressUsedInGame == add)) != null)
            {
                this.txtObjectName.Text = p.DisplayedName;
                detectedType = RelationObjectType.Person;

                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Player/@Name");
            }
            #endregion
            #region team
            else if (ObjectManager.Teams.Find(x => x.MemoryAddress == add) != null)
            {
                Team t3 = new Team(add);
                // The short club name is preferred; an empty short name falls back to the full
                // name.
                if (t3.Club.ShortName.Length > 0)
                    this.txtObjectName.Text = t3.Club.ShortName;
                else
                    this.txtObjectName.Text = t3.Club.Name;
                
                detectedType = RelationObjectType.Team;

                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Team/@Name");
            }
            #endregion
            #region club
            else if (ObjectManager.Clubs.Find(x => x.MemoryAddress == add) != null)
            {

                Club c3 = new Club(add);
                // Same short-name-first rule as for teams.
                if (c3.ShortName.Length > 0)
                    this.txtObjectName.Text = c3.ShortName;
                else
                    this.txtObjectName.Text = c3.Name;

                detectedType = RelationObjectType.Club;

                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Team/@Name");
            }
            #endregion
            #region nation
            else if (ObjectManager.Countries.Find(x => x.MemoryAddress == add) != null)
            {
                Nation n3 = new Nation(add);
                this.txtObjectName.Text = n3.Name;
                detectedType = RelationObjectType.Country;

                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Nation/@Name");
            }
            #endregion
            #region staff
            else if ((s = ObjectManager.NonPlayingStaff.Find(x => x.AddressUsedInGame == add)) != null)
            {
                this.txtObjectName.Text = s.DisplayedName;
                detectedType = RelationObjectType.Person;

                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Staff/@Name");
            }
            #endregion
            #region city
            else if (ObjectManager.Cities.Find(c => c.MemoryAddress == add) != null)
            {
                City c3 = new City(add);
                this.txtObjectName.Text = c3.Name;
                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Staff/@Name");
            }
            #endregion
            else
            {
                // This fallback reads this.relation, so the method needs relation set even when
                // called from the search button.
                detectedType = this.relation.ObjectType;
                switch (this.relation.ObjectType)
                {
                    case RelationObjectType.Club: this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Team/@Name"); break;
                    case RelationObjectType.Country: this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Nation/@Name"); break;
                    case RelationObjectType.ClubV2: this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Team/@Name"); break;
                    case RelationObjectType.Person: this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Staff/@Name"); break;
                    case RelationObjectType.Team: this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Team/@Name"); break;
                    // ClubV2 and Team share the team label; any kind not listed gets the unknown
                    // text.
                    default: this.lblObject.Content = mainFrm.getString("/MainWindow/Common/Unknown/@Name"); break;
                }
                this.txtObjectName.Text = mainFrm.getString("/MainWindow/Common/Unknown/@Name");
            }
        }

        /// <summary>
        /// Writes back only when a type is selected and an object address above zero is held;
        /// otherwise the relation stays as it was.
        /// </summary>
        public void save()
        {
            if (this.cmbType.SelectedValue != null && this.ObjectAddress > 0)
            {
                // SelectedItem is one of the pairs added by fillCombo, so the cast gives the
                // RelationType as Key.
                KeyValuePair<RelationType, string> key = (KeyValuePair<RelationType, string>)this.cmbType.SelectedItem;

                byte i = 0;
                // The value is a byte, 0 to 255; text that is empty, not numeric or out of range
                // (e.g. "300") keeps the relation's previous value instead of failing.
                if (!Byte.TryParse(txtValue.Text, out i))
                    i = relation.Value;

                relation.Type = key.Key;
                relation.Value = i;
                relation.ObjectAddress = ObjectAddress;

            }
        }

        /// <summary>
        /// Rebuilds the type list: fifteen entries when the owner is a person, three (rival club,
        /// likes person, dislikes person) otherwise.
        /// </summary>
        private void fillCombo(bool isPerson)
        {

            this.isPerson = isPerson;
           
            // Clearing drops any current selection, which raises SelectionChanged with no added
            // items; the handler's guard ignores that.
            this.cmbType.Items.Clear();

            if (isPerson)
            {

                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LikesClub,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LikesTeam/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.DeslikesClub,
                    mainFrm.getString("/MainWindow/Attributes/Relations/DislikesTeam/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LikesPerson,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LikesPerson/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.DeslikesPerson,
                    mainFrm.getString("/MainWindow/Attributes/Relations/DislikesPerson/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LikesCountry_0_21,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LikesCountry/@Name") + " (0-21)"));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LikesCountry_15_21,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LikesCountry/@Name") + " (15-21)"));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.OtherNationality,
                    mainFrm.getString("/MainWindow/Attributes/Relations/OtherNationality/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.FormedAtClub_0_21,
                    mainFrm.getString("/MainWindow/Attributes/Relations/FormedAtClub/@Name") + " (0-21)"));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.FormedAtClub_15_21,
                    mainFrm.getString("/MainWindow/Attributes/Relations/FormedAtClub/@Name") + " (15-21)"));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.UEFARegistration,
                    mainFrm.getString("/MainWindow/Attributes/Relations/UEFARegistration/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LibertadoresRegistration,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LibertadoresRegistration/@Name", "LibertadoresRegistration")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LeagueRegistration,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LeagueRegistration/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.SquadRegistration,
                    mainFrm.getString("/MainWindow/Attributes/Relations/SquadRegistration/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.PlayedUEFAGame,
                    mainFrm.getString("/MainWindow/Attributes/Relations/PlayedUEFAGame/@Name", "PlayedUEFAGame")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.GamesPlayed,
                    mainFrm.getString("/MainWindow/Attributes/Relations/GamesPlayed/@Name", "GamesPlayed")));
                
               
            }
            else
            {
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.RivalClub,
                    mainFrm.getString("/MainWindow/Attributes/Relations/Rival/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.LikesPerson,
                    mainFrm.getString("/MainWindow/Attributes/Relations/LikesPerson/@Name")));
                this.cmbType.Items.Add(
                    new KeyValuePair<RelationType, string>(RelationType.DeslikesPerson,
                    mainFrm.getString("/MainWindow/Attributes/Relations/DislikesPerson/@Name")));
            
            }

            // Items show their Value text while SelectedValue yields the Key, which is what lets
            // load select by relation.Type.
            this.cmbType.DisplayMemberPath = "Value";
            this.cmbType.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Removes the row only when its direct parent is a StackPanel; any other parent leaves the
        /// row in place, and the relation object itself is not touched here.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips events without an added item, such as the one raised when fillCombo clears the
            // list.
            if (e != null && e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0] != null)
            {
                KeyValuePair<RelationType, string> key = (KeyValuePair<RelationType, string>)((ComboBox)sender).SelectedItem;

                // Person stays the kind for any type not handled below.
                RelationObjectType newType = RelationObjectType.Person;
                // Reset first so a caption set for a previous type does not remain.
                this.lblValue.Content = this.defaultValueLabel;

                switch (key.Key)
                {
                    #region LikesClub - DeslikesClub - RivalClub
                    case RelationType.LikesClub:
                    case RelationType.DeslikesClub:
                    case RelationType.RivalClub:
                        newType = RelationObjectType.Club;
                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        break;
                    #endregion
                    #region LikesPerson - DeslikesPerson
                    case RelationType.LikesPerson:
                    case RelationType.DeslikesPerson:
                        newType = RelationObjectType.Person;
                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        break;
                    #endregion
                    #region OtherNationality
                    case RelationType.OtherNationality:

                        newType = RelationObjectType.Country;

                        // Hidden value types get a fixed code in the text box so that save stores
                        // that byte; here 0.
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "0";    
                        break;
                    #endregion
                    #region LikesCountry_15_21
                    case RelationType.LikesCountry_15_21:
                        newType = RelationObjectType.Country;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "1";
                        break;
                    #endregion
                    #region LikesCountry_0_21
                    case RelationType.LikesCountry_0_21:
                        newType = RelationObjectType.Country;
                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "2";
                        break;
                    #endregion

                    #region FormedAtClub_15_21
                    // FormedAtClub and the registration types point at a ClubV2 object; the 15-21
                    // and 0-21 ranges use the same codes 1 and 2 as the LikesCountry pair.
                    case RelationType.FormedAtClub_15_21:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "1";
                        break;
                    #endregion
                    #region FormedAtClub_0_21
                    case RelationType.FormedAtClub_0_21:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "2";
                        break;
                    #endregion
                    #region Libertadores Registration
                    case RelationType.LibertadoresRegistration:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "0";
                        break;
                    #endregion
                    #region UEFA Registration
                    case RelationType.UEFARegistration:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "0";
                        break;
                    #endregion
                    #region SquadRegistration
                    case RelationType.SquadRegistration:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;

                        this.txtValue.Text = "0";
                        break;

                    #endregion
                    #region LeagueRegistration
                    case RelationType.LeagueRegistration:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;

                        // League registration keeps the box visible and relabels it; the reset
                        // above restores the caption on the next change.
                        this.lblValue.Content = "Number";
                        break;
                    #endregion
                    #region GamesPlayed
                    case RelationType.GamesPlayed:
                        newType = RelationObjectType.Club;

                        this.txtValue.Visibility = Visibility.Visible;
                        this.lblValue.Visibility = Visibility.Visible;
                        break;
                    #endregion
                    #region PlayedUEFAGame
                    // Unlike the other hidden types, no code is written, so whatever text the box
                    // already holds is what save will store.
                    case RelationType.PlayedUEFAGame:
                        newType = RelationObjectType.ClubV2;

                        this.txtValue.Visibility = Visibility.Hidden;
                        this.lblValue.Visibility = Visibility.Hidden;
                        break;
                    #endregion
                    default:
                        break;
                }

                // Example: a loaded team address (Team) switching to UEFARegistration (ClubV2)
                // keeps its address and name.
                if (newType == RelationObjectType.ClubV2 &&
                    (detectedType == RelationObjectType.Team || detectedType == RelationObjectType.ClubV2))
                {
                    // do nothing, clubV2 and Team are essentially the same 
                    // we should not override the opbject only because we change between these
                }
                else
                {
                    // Any other change of kind drops the object, e.g. LikesPerson to LikesClub
                    // goes from Person to Club, so ObjectAddress becomes -1 and save writes
                    // nothing until a new object is picked.
                    if (newType != detectedType)
                    {
                        detectedType = newType;
                        ObjectAddress = -1;
                        txtObjectName.Text = "";
                    }

                }
            }
        }

        /// <summary>
        /// Opens a search window for the kind in detectedType and links the chosen object. Club
        /// searches clubs, while Team and ClubV2 both search teams; a kind not listed leaves
        /// searchType as the window sets it, with the default texts set just below.
        /// </summary>
        private void btnChangeObject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames srch = new wnd_searchNames();

                // Default texts, replaced in each branch below.
                srch.lblTitle.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/ChangeFirstName/@Name");
                srch.lblInfo.Content = mainFrm.getString("/MainWindow/PlayerInformation/ChangeNames/SearchPlayersNamesMessage/@Name");

                if (detectedType == RelationObjectType.Person)
                {
                    srch.searchType = wnd_searchNames.SearchType.Persons;
                    srch.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Person/Title/@Name");
                    srch.lblInfo.Content = mainFrm.getString("/MainWindow/SearchMessages/Person/Message/@Name");
                }
                else if (detectedType == RelationObjectType.Country)
                {
                    srch.searchType = wnd_searchNames.SearchType.Nations;
                    srch.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Nation/Title/@Name");
                    srch.lblInfo.Content = mainFrm.getString("/MainWindow/SearchMessages/Nation/Message/@Name");
                }
                else if (detectedType == RelationObjectType.Team)
                {
                    srch.searchType = wnd_searchNames.SearchType.Teams;
                    srch.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Title/@Name");
                    srch.lblInfo.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Message/@Name");
                }
                else if (detectedType == RelationObjectType.Club)
                {
                    srch.searchType = wnd_searchNames.SearchType.Clubs;
                    srch.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Title/@Name");
                    srch.lblInfo.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Message/@Name");
                }
                else if (detectedType == RelationObjectType.ClubV2)
                {
                    srch.searchType = wnd_searchNames.SearchType.Teams;
                    srch.lblTitle.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Title/@Name");
                    srch.lblInfo.Content = mainFrm.getString("/MainWindow/SearchMessages/Club/Message/@Name");
                }


                // The result is used only when the dialog returns true and returnObj is an int.
                if (srch.ShowDialog() == true)
                {
                    if (srch.returnObj is int)
                    {
                        // The search returns a MemoryAddress, but relations store
                        // AddressUsedInGame, so the person is looked up in players and then staff
                        // and the in-game address is kept; if neither list matches, nothing
                        // changes.
                        if (detectedType == RelationObjectType.Person)
                        {
                            Player p; Staff s;

                            if ((p = ObjectManager.Players.Find(x => x.MemoryAddress == (int)srch.returnObj)) != null)
                            {
                                this.txtObjectName.Text = p.DisplayedName;
                                this.ObjectAddress = p.AddressUsedInGame;

                                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Player/@Name");
                            }
                            else if ((s = ObjectManager.NonPlayingStaff.Find(x => x.MemoryAddress == (int)srch.returnObj)) != null)
                            {
                                this.txtObjectName.Text = s.DisplayedName;
                                this.ObjectAddress = s.AddressUsedInGame;

                                this.lblObject.Content = mainFrm.getString("/MainWindow/Attributes/Relations/Staff/@Name");
                            }
                        }
                        else
                        {
                            // For other kinds the address is kept as returned and
                            // showObjectTypeName re-derives detectedType from it, so a team picked
                            // through a ClubV2 search becomes Team.
                            ObjectAddress = (int)srch.returnObj;

                            this.showObjectTypeName(ObjectAddress);

                        }




                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or using the search window is shown as a message
                // rather than passed on.
                MessageBox.Show(ex.Message);
            }
        }

    }
}
