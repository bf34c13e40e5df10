/*
 * Implements a draggable dialog that finds game objects by a case-insensitive regular expression
 * and then swaps the job of one staff member with a staff member picked from the results. The
 * caller calls load first to set the staff member, the job and whether the job is national; load
 * also picks Players or Staff as the search kind. Each search helper returns pairs of a memory
 * address and a label. Labels fill listSearchResult, addresses go to searchResults at the same
 * index, and selecting a row copies that address into returnObj. OK looks up the picked staff
 * member by that address, applies the gamer rules, and swaps teams, club roles, jobs and, for club
 * jobs, contract data, then sets DialogResult and isGamer for the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using System.Text.RegularExpressions;
using FMRTE_Framework.DataManagment;

namespace WelnoRia.windows {
	/// <summary>
	/// Interaction logic for wnd_Swap.xaml
	/// </summary>
	public partial class wnd_Swap : Window {
		#region Definitions
		/// <summary>
		/// Chooses which helper the search uses; load only ever sets Players or Staff, and values
		/// with no case in searchByName or searchByID produce no results.
		/// </summary>
		public enum SearchType { ClubsNames = 0, PlayerFirstName, PlayerSecondName, PlayerCommonName, Players, Persons, Staff, PlayersNames, Clubs, Teams, Nations }
        /// <summary>
        /// load maps Player to SearchType.Players and Staff to SearchType.Staff.
        /// </summary>
        public enum PersonType { Player = 0, Staff }
		#endregion

		#region Varaibles
		/// <summary>
		/// After a row is selected this holds a boxed int address; until then it is a plain object,
		/// so the (int) casts in btnOk_Click throw and their catch shows the message.
		/// </summary>
		public object returnObj;
		/// <summary>
		/// Read only by the gamer check in btnOk_Click; the jobs actually swapped are read from the
		/// two staff members.
		/// </summary>
		public JobType job;
		public BaseObject person;
		/// <summary>
		/// Addresses kept in the same order as listSearchResult.Items, so a selected index reads
		/// back its address; rebuilt whenever a search returns a list.
		/// </summary>
		List<int> searchResults;
		public SearchType searchType;
        public PersonType personType;
        public bool nationalJob;
        /// <summary>
        /// Set by btnOk_Click after a swap: true when either side is a Gamer, so the caller can
        /// react to it.
        /// </summary>
        public bool isGamer;
		#endregion

		#region Constructor
		/// <summary>
		/// IsDefault makes Enter run the search, and IsCancel makes Esc close the dialog with
		/// false.
		/// </summary>
		public wnd_Swap() {
			InitializeComponent();
			returnObj = new object();
			btnSearch.IsDefault = true;
			btnCancel.IsCancel = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// DragMove lets the window be moved by pressing anywhere on it that does not handle the
		/// mouse itself; the left button is down here, as DragMove requires.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			DragMove();
		}

		/// <summary>
		/// Call before the user presses OK, since btnOk_Click casts person to Staff and reads job
		/// and nationalJob set here.
		/// </summary>
		public void load(JobType job, PersonType pType, Staff s, bool NationalJob) {
			this.job = job;
			this.personType = pType;
			this.person = s;
            this.nationalJob = NationalJob;

            // Other values leave searchType as it was.
            switch( this.personType ) {
                case PersonType.Player:
                    searchType = SearchType.Players;
                    break;
                case PersonType.Staff:
                    searchType = SearchType.Staff;
                    break;
            }
		}
		#endregion

		#region Events
		private void Button_Click(object sender, RoutedEventArgs e) {
			int found = 0;
			try {
				int id;

				// Integer text goes to searchByID, whose only live case returns 0, so with Players
				// or Staff a number such as "42" shows no results instead of matching names.
				if (int.TryParse(txtSearch.Text, out id)) { //if its an integer then search by ID
					found = searchByID(id);
				}
				else {
					found = searchByName(txtSearch.Text);
				}
			}
			catch(Exception ex) {
				// Invalid patterns from checkName, such as "(", end up here; found stays 0, so the
				// list is hidden.
				MessageBox.Show("ERROR - " + ex.Message);
			}

			// Hiding only changes visibility; the old items and searchResults stay in place.
			if (found > 0) {
                listSearchResult.Visibility = Visibility.Visible;
			}
			else {
                listSearchResult.Visibility = Visibility.Hidden;
			}
		}

		private int searchByName(string txt) {
            ArrayList searchResult = null;

			// Cases ending in a bare break leave searchResult null, so 0 is returned and the
			// previous list and searchResults are left intact.
			switch (searchType) {
				case SearchType.Clubs:
					searchResult = searchClubByName(txt);
					break;
				case SearchType.ClubsNames:
                    searchResult = searchClubByName(txt);
					break;
				case SearchType.PlayerFirstName:
					break;
				case SearchType.PlayersNames:
                    searchResult = searchPlayersNames(txt);
					break;
				case SearchType.Players:
					searchResult = searchPlayersByTheirName(txt);
					break;
				case SearchType.Persons:
                    // Persons puts player hits first and then staff hits into one list.
                    ArrayList personSearchResult = new ArrayList();
                    personSearchResult = searchStaffByTheirName(txt);
                    searchResult = searchPlayersByTheirName(txt);
                    searchResult.AddRange(personSearchResult);
					break;
				case SearchType.Staff:
                    ArrayList staffSearchResult = new ArrayList();
					searchResult = searchStaffByTheirName(txt);
					break;
                case SearchType.Teams:
                    searchResult = searchTeamsByTheirName(txt);
                    break;
                case SearchType.Nations:
                    searchResult = searchNationsByTheirName(txt);
                    break;
				case SearchType.PlayerSecondName:
					break;
				case SearchType.PlayerCommonName:
					break;
			}
			// Null also arrives from a helper when the main window is not a mainFrm.
			if (searchResult != null) {
				searchResults = new List<int>();
				listSearchResult.Items.Clear();

				for (int i = 0; i < searchResult.Count; i++) {
					// Every helper adds KeyValuePair<int, string> items, so this unboxing cast
					// holds for any list they return.
					KeyValuePair<int, string> item = (KeyValuePair<int, string>)searchResult[i];
					//the key (item.Key) is the memory address of the object being searched
					listSearchResult.Items.Add(item.Value);
					searchResults.Add(item.Key);
				}
				return searchResult.Count;
			}
			else
				return 0;
		}

		/// <summary>
		/// Only ClubsNames calls a lookup; all other kinds return 0.
		/// </summary>
		private int searchByID(int id) {
			var searchResult = 0;

			switch (searchType) {
				case SearchType.ClubsNames:
					searchResult = searchClubByID(id);
					break;
				case SearchType.PlayerFirstName:
					break;
				case SearchType.PlayerSecondName:
					break;
				case SearchType.PlayerCommonName:
					break;
				case SearchType.Players:
					break;
                case SearchType.Nations:
                    break;
			}
			return searchResult;
		}

        /// <summary>
        /// Builds an empty list and returns its count, so the result is 0 for every id.
        /// </summary>
        private int searchClubByID(int id) {
            ArrayList foundClubs = new ArrayList();

            return foundClubs.Count;
        }

        /// <summary>
        /// The pattern is tested against Name and ShortName joined by a space, so it can match
        /// either one or span the join; each hit is keyed by the club's address and labelled with
        /// Name.
        /// </summary>
        private ArrayList searchClubByName(string txt) {
            ArrayList foundClubs = new ArrayList();
            if( Application.Current.MainWindow is mainFrm ) {
                foreach( Club c in Enumerable.Where<Club>( ObjectManager.Clubs, c => checkName( c.Name + " " + c.ShortName, txt ) ) )
                    foundClubs.Add( new KeyValuePair<int, string>( c.MemoryAddress, c.Name ) );

                return foundClubs;
            }
            else
                return null;
        }

        /// <summary>
        /// Same dispatch and list filling as searchByName, restricted to player kinds; when a list
        /// comes back it also replaces listSearchResult and searchResults.
        /// </summary>
        private int searchPlayerByName( string txt ) {
            ArrayList searchResult = null;
            switch( searchType ) {
                case SearchType.PlayerFirstName:
                    break;
                case SearchType.PlayersNames:
                    searchResult = searchPlayersNames( txt );
                    break;
                case SearchType.Players:
                    searchResult = searchPlayersByTheirName( txt );
                    break;
                case SearchType.Persons:
                    ArrayList personSearchResult = new ArrayList();
                    personSearchResult = searchStaffByTheirName( txt );
                    searchResult = searchPlayersByTheirName( txt );
                    searchResult.AddRange( personSearchResult );
                    break;
                case SearchType.PlayerSecondName:
                    break;
                case SearchType.PlayerCommonName:
                    break;
            }
            if( searchResult != null ) {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();

                for( int i = 0; i < searchResult.Count; i++ ) {
                    KeyValuePair<int, string> item = (KeyValuePair<int, string>)searchResult[i];
                    //the key (item.Key) is the memory address of the object being searched
                    listSearchResult.Items.Add( item.Value );
                    searchResults.Add( item.Key );
                }
                return searchResult.Count;
            }
            else
                return 0;
        }

        /// <summary>
        /// Matches first name, last name and nickname joined by spaces; the key is the
        /// MemoryAddress that btnOk_Click later finds in NonPlayingStaff, and staff with a contract
        /// get their club in parentheses after DisplayedName.
        /// </summary>
        private ArrayList searchStaffByTheirName( string txt ) {
            ArrayList foundPlayers = new ArrayList();

            if( Application.Current.MainWindow is mainFrm ) {
                foreach( Staff player in Enumerable.Where<Staff>( ObjectManager.NonPlayingStaff, p => checkName( p.FirstName + " " + p.LastName + " " + p.Nickname, txt ) ) ) {
                    if( player.HasContract )
                        foundPlayers.Add( new KeyValuePair<int, String>( player.MemoryAddress, player.DisplayedName + " (" + player.Contract.Club + ")" ) );
                    else
                        foundPlayers.Add( new KeyValuePair<int, String>( player.MemoryAddress, player.DisplayedName ) );
                }
                return foundPlayers;
            }
            else
                return null;
        }

        /// <summary>
        /// Matches on the team's club names; the key is the team's address but the label is the
        /// club name, so two teams of one club show the same text.
        /// </summary>
        private ArrayList searchTeamsByTheirName( string txt ) {
            ArrayList foundTeams = new ArrayList();

            if( Application.Current.MainWindow is mainFrm ) {
                foreach( Team team in Enumerable.Where<Team>( ObjectManager.Teams, p => checkName( p.Club.Name + " " + p.Club.ShortName, txt ) ) ) { 
                 foundTeams.Add( new KeyValuePair<int, string>( team.MemoryAddress, team.Club.Name ) );
                }
                return foundTeams;
            }
            else
                return null;
        }

        /// <summary>
        /// Matches only the nation name within ObjectManager.Countries.
        /// </summary>
        private ArrayList searchNationsByTheirName( string txt ) {
            ArrayList foundNations = new ArrayList();
            if( Application.Current.MainWindow is mainFrm ) {
                foreach( Nation nation in Enumerable.Where<Nation>( ObjectManager.Countries, p => checkName( p.Name, txt ) ) ) {
                    foundNations.Add( new KeyValuePair<int, string>( nation.MemoryAddress, nation.Name ) );
                }
                return foundNations;
            }
            else
                return null;
        }

		/// <summary>
		/// Same matching and labels as the staff search, but over ObjectManager.Players, so the
		/// keys are player addresses.
		/// </summary>
		private ArrayList searchPlayersByTheirName(string txt) {
			ArrayList foundPlayers = new ArrayList();

			if( Application.Current.MainWindow is mainFrm ) {
				foreach( Player player in Enumerable.Where<Player>( ObjectManager.Players, p => checkName( p.FirstName + " " + p.LastName + " " + p.Nickname, txt ) ) ) {
					if( player.HasContract )
						foundPlayers.Add( new KeyValuePair<int, String>( player.MemoryAddress, player.DisplayedName + " (" + player.Contract.Club + ")" ) );
					else
						foundPlayers.Add( new KeyValuePair<int, string>( player.MemoryAddress, player.DisplayedName ) );
				}
				return foundPlayers;
			} else
				return null;
		}

		/// <summary>
		/// Runs three passes whose keys are the addresses of the name fields rather than of the
		/// player; a player whose first and last names both match, for example both containing
		/// "an", yields two rows.
		/// </summary>
		private ArrayList searchPlayersNames(string txt) {
			ArrayList foundNames = new ArrayList();

			if( Application.Current.MainWindow is mainFrm ) {
				foreach( Player player in Enumerable.Where<Player>( ObjectManager.Players, p => checkName( p.FirstName, txt ) ) )
					foundNames.Add( new KeyValuePair<int, string>( player.FirstNameAddress, player.FirstName ) );

				foreach( Player player in Enumerable.Where<Player>( ObjectManager.Players, p => checkName( p.LastName, txt ) ) )
					foundNames.Add( new KeyValuePair<int, string>( player.LastNameAddress, player.LastName ) );

				foreach( Player player in Enumerable.Where<Player>( ObjectManager.Players, p => checkName( p.Nickname, txt ) ) )
					foundNames.Add( new KeyValuePair<int, string>( player.NickNameAddress, player.Nickname ) );

				return foundNames;
			}
			else
				return null;
		}

        /// <summary>
        /// txt is a regular expression, not literal text: "jo.n" matches "John", and the match
        /// ignores case and may sit anywhere in txt1.
        /// </summary>
        private bool checkName(string txt1, string txt) {
            if( Regex.IsMatch( txt1, txt, RegexOptions.IgnoreCase ) ) {
                return true;
            }
            else return false;
        }

		/// <summary>
		/// Swaps the loaded staff member (frm) with the selected one (st) in teams, roles and jobs;
		/// each branch ends by setting DialogResult, which closes the dialog.
		/// </summary>
		private void btnOk_Click(object sender, RoutedEventArgs e) {
            Staff st;
            Staff frm;
            JobType t1, t2;
            Team team1, team2;

            try
            {
                st = (Staff)person;
                // Taken together, the two checks let a Gamer on either side through only when job
                // is Manager and nationalJob is true.
                if(((st is FMRTE_Framework.GameObjects.Gamer || ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == (int)returnObj) is FMRTE_Framework.GameObjects.Gamer) && job != JobType.Manager))
                    MessageBox.Show(mainFrm.getString("/MainWindow/Swap/GamersCanOnlyBeManagers/@Name"));
                else if ((st is FMRTE_Framework.GameObjects.Gamer || ObjectManager.NonPlayingStaff.Find(p => p.MemoryAddress == (int)returnObj) is FMRTE_Framework.GameObjects.Gamer) && !nationalJob)
                    MessageBox.Show(mainFrm.getString("/MainWindow/Swap/OnlyBeNationalManagers/@Name"));
                else
                {
                    if (nationalJob)
                    {
						frm = (Staff)person;
						team1 = frm.NationalTeam;
						t1 = frm.NationJob;

						// List.Find returns null when the address is not a non-playing staff
						// member, such as a result from a Players search; the next line then
						// throws and the catch reports it.
						st = ObjectManager.NonPlayingStaff.Find( s => s.MemoryAddress == (int)returnObj );
						team2 = st.NationalTeam;
						t2 = st.NationJob;
						// A national swap needs equal jobs, or a Free target; for example, t1
						// Manager and t2 Free leave frm Free and make st manager of team1.
						if (t1 == t2 || t2 == JobType.Free)
						{
							// Teams are swapped before the role swaps below, which receive the
							// outgoing person first and the incoming one second.
							frm.NationalTeam = team2;
							st.NationalTeam = team1;

							// SwapPhysio is tried only when SwapCoaches on that club returns
							// false.
							if( team1 != null && !team1.Club.SwapCoaches( frm, st ) )
								team1.Club.SwapPhysio( frm, st );
							if( team2 != null && !team2.Club.SwapCoaches( st, frm ) )
								team2.Club.SwapPhysio( st, frm );

							// Each team's Manager reference moves to the person who now holds that
							// team.
							if( team1 != null && t1 == JobType.Manager )
								team1.Manager = st;
							if( team2 != null && t2 == JobType.Manager )
								team2.Manager = frm;

							frm.NationJob = t2;
							st.NationJob = t1;

                        	if (st is FMRTE_Framework.GameObjects.Gamer || frm is FMRTE_Framework.GameObjects.Gamer)
                            	isGamer = true;
                        	else
                            	isGamer = false;

							DialogResult = true;
						}
						else
						{
							// The dialog still closes with true here although nothing was swapped.
							MessageBox.Show(mainFrm.getString("/MainWindow/Swap/StaffWithSameJob/@Name"));
							DialogResult = true;
						}											
                    }
                    else if (!nationalJob)
                    {
                        //Swap Normal Club
						frm = (Staff)person;
						team1 = frm.Team;
						t1 = frm.Job;
						// Clubs are read before Team is reassigned; reading frm.Team.Club after
						// the swap would give the other club.
						Club frmClub = null;
						Club toClub = null;

						if( frm.Team != null )
							frmClub = frm.Team.Club;

						st = ObjectManager.NonPlayingStaff.Find( s => s.MemoryAddress == (int)returnObj );
						team2 = st.Team;
						t2 = st.Job;

						if( st.Team != null )
							toClub = st.Team.Club;

						// Club swaps need identical jobs; unlike the national branch, Free gets no
						// exception.
						if (t1 == t2)
						{
							frm.Team = team2;
							st.Team = team1;

							// The roles are tried in order, coach, physio, managing director, then
							// scout, each only when the previous swap returns false.
							if( team1 != null && !team1.Club.SwapCoaches( frm, st ) )
								if( team1 != null && !team1.Club.SwapPhysio( frm, st ) )
									if( frmClub != null && !frmClub.SwapManDirectors( frm, st ) )
										frmClub.SwapScouts( frm, st );

							if( team2 != null && !team2.Club.SwapCoaches( st, frm ) )
								if( team2 != null && !team2.Club.SwapPhysio( st, frm ) )
									if( toClub != null && !toClub.SwapManDirectors( st, frm ) )
										toClub.SwapScouts( st, frm );

							// Manager is set on the team, but Chairman is set on the club.
							if( team1 != null && t1 == JobType.Manager )
								team1.Manager = st;
							else if( frmClub != null && t1 == JobType.Chairman )
								frmClub.Chairman = st;

							if( team2 != null && t2 == JobType.Manager )
								team2.Manager = frm;
							else if( toClub != null && t2 == JobType.Chairman )
								toClub.Chairman = frm;

							// Because t1 equals t2 in this branch, these assignments leave the job
							// values unchanged.
							frm.Job = t2;
							st.Job = t1;

							// Pointers are read before the addresses swap, since after it each
							// Contract refers to the record the other person held.
							int oldFrmPersPointer = frm.HasContract ? frm.Contract.PersonPointer : 0;
							int oldToPersPointer = st.HasContract ? st.Contract.PersonPointer : 0;
							int oldFrmContractAddress = frm.ContractAddress;
							int oldToContractAddress = st.ContractAddress;
							byte oldFrmContractsNum = frm.NumberOfContracts;
							byte oldToContractsNum = st.NumberOfContracts;

							// Swap Contract Addresses!
							frm.ContractAddress = oldToContractAddress;
							st.ContractAddress = oldFrmContractAddress;

							// Swap Number of Contracts!
							frm.NumberOfContracts = oldToContractsNum;
							st.NumberOfContracts = oldFrmContractsNum;

							// After the swap, frm.Contract is the record st held; setting its
							// PersonPointer to frm's old pointer makes it refer to frm. If frm had
							// no contract, the pointer is 0 and AddressUsedInGame is used.
							if (frm.HasContract)
							{
								if( oldFrmPersPointer <= 0 )
									oldFrmPersPointer = frm.AddressUsedInGame;

								frm.Contract.PersonPointer = oldFrmPersPointer;
							}

							if (st.HasContract)
							{
								if( oldToPersPointer <= 0 )
									oldToPersPointer = st.AddressUsedInGame;

								st.Contract.PersonPointer = oldToPersPointer;
							}

                        	if (st is FMRTE_Framework.GameObjects.Gamer || frm is FMRTE_Framework.GameObjects.Gamer)
                            	isGamer = true;
                        	else
                            	isGamer = false;
							DialogResult = true;
						}
						else
						{
							MessageBox.Show(mainFrm.getString("/MainWindow/Swap/StaffWithSameJob/@Name"));

							DialogResult = true;
						}
                    }
                }
			}
			catch (Exception ex)
			{
				// A null InnerException concatenates as an empty string, so the text then starts
				// with " - ".
				MessageBox.Show(ex.InnerException + " - " + ex.Message);
			}
        }

        /// <summary>
        /// Same result as Esc, because btnCancel.IsCancel is set in the constructor.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void listSearchResult_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The index is -1 when the selection is cleared, for example by Items.Clear during a
            // search; returnObj then keeps its previous address.
            if (listSearchResult.SelectedIndex != -1)
                returnObj = searchResults[listSearchResult.SelectedIndex];
        }

        private void txtSearch_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // lblSearch acts as a placeholder, visible only while the box is empty and unfocused.
            if (txtSearch.Text == "")
                lblSearch.Visibility = Visibility.Visible;
            else
                lblSearch.Visibility = Visibility.Hidden;
        }

        private void txtSearch_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            lblSearch.Visibility = Visibility.Hidden;
        }
        #endregion

    }
}
