using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using System.Windows;
using System.Windows.Input;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_searchNames.xaml
    /// </summary>
    internal partial class wnd_searchNames
    {
        #region Variables

        public object returnObj;
        List<int> searchResults;
        public SearchType searchType;

        /// <summary>
        /// SearchType
        /// 0 - Search Names of Clubs
        /// 1 - Search First Name of Players
        /// 2 - Search Last Name of Players
        /// 3 - Search Nickname of Players
        /// 4 - Based on Players Names
        /// 5 - Based on Persons Names
        /// 6 - Search Any Name of Players
        /// 7 - Search All Lists of Clubs
        /// 8 - Search All Teams of Clubs
        /// 9 - Search All Teams of Augmented Clubs
        /// 10 - Search Cities
        /// 11 - Search Nations
        /// 12 - Search Competition
        /// 13 - Search Injuries
        /// 14 - Search Weather
        /// 15 - Search Local Regions
        /// 16 - Search Languages
        /// 17 - Search Stadiums
        /// 18 - Search Staff 
        /// </summary>
        public enum SearchType
        {
            /// <summary>
            /// Values are numbered 0 to 18 in declaration order, as the summary lists; inserting or
            /// reordering members renumbers every member after it.
            /// </summary>
            ClubsNames,
            PlayerFirstName,
            PlayerSecondName,
            PlayerCommonName,
            Players,
            Persons,
            PlayersNames,
            Clubs,
            Teams,
            AllTeams,
            Cities,
            Nations,
            Competition,
            Injuries,
            Weather,
            LocalRegion,
            Language,
            Stadiums,
            Staff
        }

        #endregion

        #region Initialize

        /// <summary>
        /// searchType keeps its default, ClubsNames, the first enum value.
        /// </summary>
        public wnd_searchNames() {
            InitializeComponent();
            // Until a row is selected, returnObj holds a plain object rather than a key.
            returnObj = new object();
            // Enter runs the search rather than confirming; Escape closes the dialog with
            // DialogResult false.
            btnSearch.IsDefault = true;
            btnCancel.IsCancel = true;
            listSearchResult.SelectionMode = System.Windows.Controls.SelectionMode.Single;
        }

        public wnd_searchNames(SearchType type) {
            InitializeComponent();

            listSearchResult.SelectionMode = System.Windows.Controls.SelectionMode.Single;
            returnObj = new object();
            btnSearch.IsDefault = true;
            btnCancel.IsCancel = true;
            searchType = type;

            // Only competition searches start with a blank row keyed -1, so it can be chosen
            // before any search is run. Selecting it sets returnObj to -1.
            if( type == SearchType.Competition ) {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();
                listSearchResult.Items.Add(string.Empty);
                searchResults.Add(-1);
            }
        }

        #endregion

        #region Events

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            // With WindowStyle None there is no title bar, so a press anywhere on the window that
            // no control handles starts a drag.
            DragMove();
        }


        #region Search Methods

        private void Button_Click(object sender, RoutedEventArgs e) {
            int count = 0;

            try {
                int id;

                // Text that parses as an int goes only to searchByID and is never matched as a
                // name, so a name made only of digits is not searched by name.
                count = int.TryParse(txtSearch.Text, out id)
                    ? searchByID(id)
                    : searchByName(txtSearch.Text);
            }

            catch( Exception ex ) {
                // On an error, count stays 0, so the list is hidden
                // even if it was already cleared.
                MessageBox.Show("Error! " + ex.Message);
            }


            // Hidden, unlike Collapsed, keeps the list's space in the layout.
            listSearchResult.Visibility = count > 0
                ? Visibility.Visible
                : Visibility.Hidden;
        }

        /// <summary>
        /// Searches the list of foo based on the specified txt.
        /// </summary>
        /// <param name="txt">The text to search.</param>
        /// <returns></returns>
        private int searchByName(string txt) {
            // This local ArrayList shadows the field of the same name. Below it,
            // this.searchResults is the List<int> of keys whose positions match the ListBox rows.
            var searchResults = (ArrayList)null;

            switch( searchType ) {
                case SearchType.Clubs:
                    searchResults = searchClubByName(txt);
                    break;
                case SearchType.ClubsNames:
                    searchResults = searchClubByName(txt);
                    break;
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                case SearchType.PlayersNames:
                    searchResults = searchPlayersNames(txt, searchType);
                    break;
                case SearchType.Cities:
                    searchResults = searchCities(txt);
                    break;
                case SearchType.Staff:
                    searchResults = searchStaffByTheirName(txt);
                    break;
                case SearchType.Players:
                    searchResults = searchPlayersByTheirName(txt);
                    break;
                // Players and staff are merged into one list; their order here does not matter
                // because searchByName sorts the rows afterwards.
                case SearchType.Persons: {
                    ArrayList tList = new ArrayList();

                    tList = searchStaffByTheirName(txt);

                    searchResults = searchPlayersByTheirName(txt);
                    searchResults.AddRange(tList);
                    break;
                }
                case SearchType.Teams:
                    searchResults = searchTeamsByTheirName(txt);
                    break;
                case SearchType.AllTeams:
                    searchResults = searchAllTeamsByTheirName(txt);
                    break;
                case SearchType.Nations:
                    searchResults = searchNationsByTheirName(txt);
                    break;
                case SearchType.Competition:
                    searchResults = searchCompetitionByTheirName(txt);
                    break;
                case SearchType.Injuries:
                    searchResults = searchInjuriesByTheirName(txt);
                    break;
                case SearchType.Weather:
                    searchResults = searchWeatherByTheirName(txt);
                    break;
                case SearchType.LocalRegion:
                    searchResults = searchLocalRegionByTheirName(txt);
                    break;
                case SearchType.Language:
                    searchResults = searchLanguageByTheirName(txt);
                    break;
                case SearchType.Stadiums:
                    searchResults = searchStadiumsByTheirName(txt);
                    break;
                default:
                    break;
            }

            if( searchResults != null ) {
                // Every row added below must add its key at the same index, because
                // listSearchResult_SelectionChanged looks keys up by SelectedIndex. Clearing a
                // list that has a selection raises SelectionChanged with SelectedIndex -1, which
                // that handler ignores, so returnObj keeps the last chosen key.
                this.searchResults = new List<int>();
                listSearchResult.Items.Clear();

                // Rows are KeyValuePair items; the list shows Value and uses Key as SelectedValue.
                listSearchResult.DisplayMemberPath = "Value";
                listSearchResult.SelectedValuePath = "Key";

                // Rows are sorted by display text with the default string comparer, so an empty
                // placeholder row keyed -1 sorts ahead of named rows. Cast throws
                // InvalidCastException if any element is not a KeyValuePair<int, string>.
                var list = searchResults
                    .Cast<KeyValuePair<int, string>>()
                    .OrderBy(p => {
                        return p.Value;
                    }).ToList();

                for( int i=0; i<list.Count; i++ ) {
                    var k = list[i];
                    // A key already listed is skipped, so when two matches share an address only
                    // the first row after sorting is kept.
                    if( !this.searchResults.Contains(k.Key) ) {
                        listSearchResult.Items.Add(k);
                        this.searchResults.Add(k.Key);
                    }
                }

                // This is the match count before duplicates are dropped, and it includes any
                // placeholder row. Button_Click uses it only to choose whether the list is shown,
                // so a list with a -1 row stays visible even when nothing else matched.
                return searchResults.Count;
            }

            return 0;
        }

        private int searchByID(int id) {
            var searchResults = 0;

            switch( searchType ) {
                case SearchType.ClubsNames:
                    searchResults = searchClubByID(id);
                    break;
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                    break;
                case SearchType.Nations:
                    return searchResults;
                case SearchType.Players:
                    break;
            }

            return searchResults;
        }

        private int searchClubByID(int id) {
            ArrayList results = new ArrayList();

            var count = results.Count;

            return count;
        }

        /// <summary>
        /// Searches the club.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchClubByName(string txt) {
            var results = new ArrayList();

            // Returns null when the main window is not mainFrm; searchByName then returns 0 and
            // leaves the list as it was.
            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisClub = ObjectManager.Clubs;

                // Name and ShortName are joined with a space, so the pattern may match either one
                // or text spanning the join.
                lisClub = lisClub.FindAll(c => checkName(c.Name + " " + c.ShortName, txt));

                foreach( Club c in lisClub ) {
                    results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the player.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private int searchPlayerByName(string txt) {
            var searchResults = (ArrayList)null;

            switch( searchType ) {
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                case SearchType.PlayersNames:
                    searchResults = searchPlayersNames(txt, searchType);
                    break;
                case SearchType.Players:
                    searchResults = searchPlayersByTheirName(txt);
                    break;
                case SearchType.Persons: {
                    ArrayList tList = new ArrayList();

                    tList = searchStaffByTheirName(txt);

                    searchResults = searchPlayersByTheirName(txt);
                    searchResults.AddRange(tList);
                    break;
                }
                default:
                    break;
            }

            if( searchResults != null ) {
                this.searchResults = new List<int>();
                listSearchResult.Items.Clear();

                for( int i=0; i<searchResults.Count; i++ ) {
                    var kov = ( KeyValuePair<int, string> )searchResults[i];
                    listSearchResult.Items.Add(kov.Value);
                    this.searchResults.Add(kov.Key);
                }

                return searchResults.Count;
            }

            return 0;
        }

        /// <summary>
        /// Searches the staff by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchStaffByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisStaff = ObjectManager.NonPlayingStaff;

                // First, last and nick names are joined with spaces, so one pattern can match any
                // of them.
                lisStaff = lisStaff.FindAll(c => checkName(c.FirstName + " " + c.LastName + " " + c.Nickname, txt));

                foreach( Staff c in lisStaff ) {
                    if( c.HasContract ) {
                        // Contracted staff show their club in brackets after the displayed name.
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.DisplayedName + " [" + c.Contract.Club + "]"));
                    } else {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.DisplayedName));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the teams by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchTeamsByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisClub = ObjectManager.Clubs;

                lisClub = lisClub.FindAll(c => checkName(c.Name + " " + c.ShortName, txt));

                foreach( Club c in lisClub ) {
                    // Only the club's first team is offered, keyed by that team's address but
                    // labelled with the club name. Clubs with no teams or a null first team are
                    // left out.
                    if( c.Teams != null && c.Teams.Length > 0 && c.Teams[0] != null ) {
                        results.Add(new KeyValuePair<int, string>(c.Teams[0].MemoryAddress, c.Name));
                    }
                }

                return results;
            }

            return null;
        }

        private ArrayList searchAllTeamsByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisClub = ObjectManager.Clubs;

                lisClub = lisClub.FindAll(c => checkName(c.Name + " " + c.ShortName, txt));

                foreach( Club c in lisClub ) {
                    if( c.Teams != null && c.Teams.Length > 0 ) {
                        foreach( var t in c.Teams ) {
                            var teamType = t.Type;
                            var foo = string.Empty;

                            // The label is looked up under "club_team_type" followed by the team
                            // type number, e.g. "club_team_type2" for type 2. When the lookup
                            // returns exactly "club_team_type", the "club_team_type_0" text is
                            // used instead.
                            if( ( foo = mainFrm.getString("club_team_type" + teamType) ) != "club_team_type" ) {
                            } else {
                                foo = mainFrm.getString("club_team_type_0");
                            }

                            // An empty label leaves the club name on its own.
                            if( foo.Length > 0 ) {
                                results.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name + " - " + foo));
                            } else {
                                results.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name));
                            }
                        }
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the injuries by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchInjuriesByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisInjuries = ObjectManager.Injuries;

                // The blank row keyed -1 is added before filtering, so it appears for every
                // search. Records with an empty name are skipped, so no second blank row appears.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisInjuries = lisInjuries.FindAll(c => checkName(c.Name, txt));

                foreach( Injury c in lisInjuries ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name + " [" + c.CategoryToString + " - " + c.SeriousnessToString + "]"));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the weather by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchWeatherByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisWeather = ObjectManager.Weathers;

                // Blank row keyed -1, as in searchInjuriesByTheirName.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisWeather = lisWeather.FindAll(c => checkName(c.Name, txt));

                foreach( Weather c in lisWeather ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the stadiums by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchStadiumsByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisStadiums = ObjectManager.Stadiums;

                // Blank row keyed -1, as in searchInjuriesByTheirName.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisStadiums = lisStadiums.FindAll(c => checkName(c.Name, txt));

                foreach( Stadium c in lisStadiums ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the language by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchLanguageByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisLanguages = ObjectManager.Languages;

                // Blank row keyed -1, as in searchInjuriesByTheirName.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisLanguages = lisLanguages.FindAll(c => checkName(c.Name, txt));

                foreach( Language c in lisLanguages ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the local region by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchLocalRegionByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisLocalRegion = ObjectManager.LocalRegions;

                // Blank row keyed -1, as in searchInjuriesByTheirName.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisLocalRegion = lisLocalRegion.FindAll(c => checkName(c.Name, txt));

                foreach( LocalRegion c in lisLocalRegion ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name + " [" + c.Nation + "]"));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the competition by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchCompetitionByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisCompetition = ObjectManager.Competitions;

                // Blank row keyed -1, as in searchInjuriesByTheirName.
                results.Add(new KeyValuePair<int, string>(-1, string.Empty));

                lisCompetition = lisCompetition.FindAll(c => checkName(c.Name, txt));

                foreach( League c in lisCompetition ) {
                    if( !c.Name.Equals(string.Empty) ) {
                        // The label starts with the nation name, else the continent name, else
                        // just the competition name, and always ends with the reputation in
                        // brackets.
                        if( c.Nation != null && !c.Nation.Name.Equals(string.Empty) ) {
                            results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Nation.Name + " - " + c.Name + " [" + c.Reputation + "]"));
                        } else if( c.Continent != null && !c.Continent.Name.Equals(string.Empty) ) {
                            results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Continent.Name + " - " + c.Name + " [" + c.Reputation + "]"));
                        } else {
                            results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name + " [" + c.Reputation + "]"));
                        }
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the nations by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchNationsByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisNation = ObjectManager.Countries;

                lisNation = lisNation.FindAll(c => checkName(c.Name, txt));

                foreach( Nation c in lisNation ) {
                    results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the players by their name.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchPlayersByTheirName(string txt) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisPlayer = ObjectManager.Players;

                lisPlayer = lisPlayer.FindAll(c => checkName(c.FirstName + " " + c.LastName + " " + c.Nickname, txt));

                foreach( Player c in lisPlayer ) {
                    if( c.HasContract ) {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.DisplayedName + " [" + c.Contract.Club + "]"));
                    } else {
                        results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.DisplayedName));
                    }
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Searches the cities.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private ArrayList searchCities(string txt) {
            var results = new ArrayList();

            // Unlike the other searches, this checks that the city list is present rather than
            // that the main window is mainFrm.
            if( ObjectManager.Cities != null ) {
                var lisCities = ObjectManager.Cities;

                lisCities = lisCities.FindAll(c => checkName(c.Name, txt));

                foreach( City c in lisCities ) {
                    results.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                }

                return results;
            }

            return null;
        }

        #endregion

        #region Partial Searches

        /// <summary>
        /// Keys here are the addresses of the name fields, not of the players, and the rows show
        /// the name alone. PlayersNames runs all three filters, so one player can give up to three
        /// rows.
        /// </summary>
        private ArrayList searchPlayersNames(string txt, SearchType stype) {
            var results = new ArrayList();

            if( System.Windows.Application.Current.MainWindow is mainFrm ) {
                var lisPlayer = ObjectManager.Players;

                if( stype == SearchType.PlayerFirstName || stype == SearchType.PlayersNames ) {
                    var firstNames = lisPlayer.FindAll(c => checkName(c.FirstName, txt));

                    foreach( Player c in firstNames ) {
                        results.Add(new KeyValuePair<int, string>(c.FirstNameAddress, c.FirstName));
                    }
                }

                if( stype == SearchType.PlayerSecondName || stype == SearchType.PlayersNames ) {
                    var lastNames = lisPlayer.FindAll(c => checkName(c.LastName, txt));

                    foreach( Player c in lastNames ) {
                        results.Add(new KeyValuePair<int, string>(c.LastNameAddress, c.LastName));
                    }
                }

                if( stype == SearchType.PlayerCommonName || stype == SearchType.PlayersNames ) {
                    var nicknames = lisPlayer.FindAll(c => checkName(c.Nickname, txt));

                    foreach( Player c in nicknames ) {
                        results.Add(new KeyValuePair<int, string>(c.NickNameAddress, c.Nickname));
                    }
                }

                return results;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// The search text is matched as literal text, so characters such as "." or "(" match
        /// only themselves. An empty text matches every name, and a null name makes
        /// Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        private bool checkName(string txt1, string txt) {
            if( System.Text.RegularExpressions.Regex.IsMatch(txt1, System.Text.RegularExpressions.Regex.Escape(txt),
                System.Text.RegularExpressions.RegexOptions.IgnoreCase) ) {
                return true;
            }

            return false;
        }

        #region btnOk/Cancel/Grid

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            // Setting DialogResult closes the window and makes ShowDialog return that value; it
            // throws InvalidOperationException if the window was not opened with ShowDialog.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void listSearchResult_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Rows and searchResults share indexes, so the selected row's key is found by
            // position. -1 means no selection, as after Items.Clear.
            if( listSearchResult.SelectedIndex != -1 ) {
                returnObj = searchResults[listSearchResult.SelectedIndex];
            }
        }

        #endregion

        #endregion

        #region TextBox

        private void txtSearch_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // lblSearch is shown only while the box is empty and unfocused.
            if( txtSearch.Text == string.Empty ) {
                lblSearch.Visibility = Visibility.Visible;
            } else {
                lblSearch.Visibility = Visibility.Hidden;
            }
        }

        private void txtSearch_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            lblSearch.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
