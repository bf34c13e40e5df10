namespace WelnoRia.windows
{
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Resources;
    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Interaction logic for wnd_searchNames.xaml
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class wnd_searchNames : Window
    {
        public object returnObj;
        private List<int> searchResults;
        public SearchType searchType;
        
        public enum SearchType
        {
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
        }

        public wnd_searchNames()
        {
            this.InitializeComponent();
            returnObj = new object();
            btnSearch.IsDefault = true;
            btnCancel.IsCancel = true;
            listSearchResult.SelectionMode = SelectionMode.Single;
        }

        public wnd_searchNames(SearchType type)
        {
            this.InitializeComponent();
            listSearchResult.SelectionMode = SelectionMode.Single;
            returnObj = new object();
            btnSearch.IsDefault = true;
            btnCancel.IsCancel = true;
            searchType = type;
            if (type == SearchType.Competition)
            {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();
                listSearchResult.Items.Add(string.Empty);
                searchResults.Add(-1);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            int res = 0;
            try
            {
                int id;
                if (int.TryParse(txtSearch.Text, out id))
                {
                    res = searchByID(id);
                }
                else
                {
                    res = searchByName(txtSearch.Text);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("ERROR - " + ex.Message);
            }

            if (res > 0)
            {
                this.listSearchResult.Visibility = Visibility.Visible;
            }
            else
            {
                this.listSearchResult.Visibility = Visibility.Hidden;
            }
        }

        private int searchByName(string txt)
        {
            ArrayList search = null;

            switch (searchType)
            {
                case SearchType.Clubs:
                    search = searchClubByName(txt);
                    break;
                case SearchType.ClubsNames:
                    search = searchClubByName(txt);
                    break;
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                case SearchType.PlayersNames:
                    search = searchPlayersNames(txt, searchType);
                    break;
                case SearchType.Cities:
                    search = searchCities(txt);
                    break;
                case SearchType.Players:
                    search = searchPlayersByTheirName(txt);
                    break;
                case SearchType.Persons:
                    ArrayList otherSearch = new ArrayList();
                    otherSearch = searchStaffByTheirName(txt);
                    search = searchPlayersByTheirName(txt);
                    search.AddRange(otherSearch);
                    break;
                case SearchType.Teams:
                    search = searchTeamsByTheirName(txt);
                    break;
                case SearchType.AllTeams:
                    search = searchAllTeamsByTheirName(txt);
                    break;
                case SearchType.Nations:
                    search = searchNationsByTheirName(txt);
                    break;
                case SearchType.Competition:
                    search = searchCompetitionByTheirName(txt);
                    break;
                case SearchType.Injuries:
                    search = searchInjuriesByTheirName(txt);
                    break;
                case SearchType.Weather:
                    search = searchWeatherByTheirName(txt);
                    break;
                case SearchType.LocalRegion:
                    search = searchLocalRegionByTheirName(txt);
                    break;
                case SearchType.Language:
                    search = searchLanguageByTheirName(txt);
                    break;
                case SearchType.Stadiums:
                    search = searchStadiumsByTheirName(txt);
                    break;
            }

            if (search != null)
            {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();

                var items = from pair in search.Cast<KeyValuePair<int, string>>()
                            orderby pair.Value
                            select pair;
                List<KeyValuePair<int, string>> itemsToReturn = items.ToList();

                for (int i = 0; i < itemsToReturn.Count; i++)
                {
                    KeyValuePair<int, string> args = itemsToReturn[i];
                    listSearchResult.Items.Add(args.Value);
                    searchResults.Add(args.Key);  
                }

                return search.Count;
            }

            return 0;
        }
        
        private int searchByID(int id)
        {
            int num = 0;

            switch (searchType)
            {
                case SearchType.ClubsNames:
                    num = searchClubByID(id);
                    break;
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                case SearchType.Players:
                case SearchType.Nations:
                    break;
            }

            return num;
        }

        private int searchClubByID(int id)
        {
            ArrayList search = new ArrayList();
            return search.Count;
        }

        private ArrayList searchClubByName(string txt)
        {
            ArrayList search = new ArrayList();
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Club> clubs = ObjectManager.Clubs;
                clubs = clubs.FindAll(c => checkName(c.Name + " " + c.ShortName, txt));
                foreach (Club c in clubs)
                    search.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                return search;
            }
            else
                return null;
        }

        private int searchPlayerByName(string txt)
        {
            ArrayList search = null;
            switch (searchType)
            {
                case SearchType.PlayerFirstName:
                case SearchType.PlayerSecondName:
                case SearchType.PlayerCommonName:
                case SearchType.PlayersNames:
                    search = searchPlayersNames(txt, searchType);
                    break;
                case SearchType.Players:
                    search = searchPlayersByTheirName(txt);
                    break;
                case SearchType.Persons:
                    ArrayList otherSearch = new ArrayList();
                    otherSearch = searchStaffByTheirName(txt);
                    search = searchPlayersByTheirName(txt);
                    search.AddRange(otherSearch);
                    break;
            }

            if (search != null)
            {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();

                for (int i = 0; i < search.Count; i++)
                {
                    KeyValuePair<int, string> args = (KeyValuePair<int, string>)search[i];
                    listSearchResult.Items.Add(args.Value);
                    searchResults.Add(args.Key);
                }

                return search.Count;
            }

            return 0;
        }

        private ArrayList searchStaffByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Staff> ourPlayers = ObjectManager.NonPlayingStaff;
                foreach (Staff p in ourPlayers.FindAll(p => checkName(p.FirstName + " " + p.LastName+" "+p.Nickname, txt)))
                {
                    if(p.HasContract)
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName + " (" + p.Contract.Club + ")"));
                    else
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName));
                }
                return search;
            }
            else
                return null;
        }

        private ArrayList searchTeamsByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Club> clubs = ObjectManager.Clubs;
                clubs = clubs.FindAll(p => checkName(p.Name + " " + p.ShortName, txt));
                
                foreach (Club c in clubs)
                {
                    if (c.Teams != null && c.Teams.Length > 0 && c.Teams[0] != null)
                        search.Add(new KeyValuePair<int, string>(c.Teams[0].MemoryAddress, c.Name));                    
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchAllTeamsByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Club> clubs = ObjectManager.Clubs;
                clubs = clubs.FindAll(p => checkName(p.Name + " " + p.ShortName, txt));

                foreach (Club c in clubs)
                {
                    if (c.Teams != null && c.Teams.Length > 0)
                    {
                        foreach (Team t in c.Teams)
                        {
                            sbyte type = t.Type;
                            string teamType = "";
                            if ((teamType = mainFrm.getString("/MainWindow/TreeView/Club/Team" + type + "/@Name")) == "BAD LANG FILE")
                            {
                                teamType = mainFrm.getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");                                
                            }

                            if (teamType.Length > 0)
                                search.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name + " - " + teamType));
                            else
                                search.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name));
                                
                        }
                    }
                }

                clubs = ObjectManager.Clubs;
                clubs = clubs.FindAll(p => checkName(p.Name + " " + p.ShortName, txt));

                foreach (Club c in clubs)
                {
                    if(c.Teams != null && c.Teams.Length > 0 && c.Teams[0] != null
                        && !search.Cast<KeyValuePair<int, string>>().Any(k => k.Key == c.Teams[0].MemoryAddress))
                        search.Add(new KeyValuePair<int, string>(c.Teams[0].MemoryAddress, c.Name));
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchInjuriesByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Injury> items = ObjectManager.Injuries;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (Injury p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!p.Name.Equals(string.Empty))
                    {
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name + " (" + p.CategoryToString + " - " + p.SeriousnessToString +")"));
                    }
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchWeatherByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Weather> items = ObjectManager.Weathers;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (Weather p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!p.Name.Equals(string.Empty))
                    {
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name));
                    }
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchStadiumsByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Stadium> items = ObjectManager.Stadiums;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (Stadium p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!p.Name.Equals(string.Empty))
                    {
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name));
                    }
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchLanguageByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Language> items = ObjectManager.Languages;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (Language p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!p.Name.Equals(string.Empty))
                    {
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name));
                    }
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchLocalRegionByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<LocalRegion> items = ObjectManager.LocalRegions;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (LocalRegion p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!p.Name.Equals(string.Empty))
                    {
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name + " (" + p.Nation +")"));
                    }
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchCompetitionByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<League> leagues = ObjectManager.Competitions;
                search.Add(new KeyValuePair<int, string>(-1, ""));
                foreach (League l in leagues.FindAll(p => checkName(p.Name, txt)))
                {
                    if (!l.Name.Equals(string.Empty))
                    {
                        if (l.Nation != null && !l.Nation.Name.Equals(string.Empty))
                        {
                            search.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Nation.Name + " - " + l.Name + " (" + l.Reputation + ")"));            
                        }
                        else if (l.Continent != null && !l.Continent.Name.Equals(string.Empty))
                        {
                            search.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Continent.Name + " - " + l.Name + " (" + l.Reputation + ")"));
                        }
                        else
                        {
                            search.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name + " (" + l.Reputation + ")"));
                        }
                    }
                }
                return search;
            }
            else
                return null;
        }

        private ArrayList searchNationsByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Nation> items = ObjectManager.Countries;
                foreach (Nation p in items.FindAll(p => checkName(p.Name, txt)))
                {
                    search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name));
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchPlayersByTheirName(string txt)
        {
            ArrayList search = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Player> ourPlayers = ObjectManager.Players;
                foreach (Player p in ourPlayers.FindAll(p => checkName(p.FirstName + " " 
                                                           + p.LastName+ " " + p.Nickname, txt)))
                {
                    if(p.HasContract)
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName+" ("+p.Contract.Club+")"));
                    else
                        search.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName));
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchCities(string txt)
        {
            ArrayList search = new ArrayList();

            if (FMRTE_Framework.DataManagment.ObjectManager.Cities != null)
            {
                List<City> cities = FMRTE_Framework.DataManagment.ObjectManager.Cities;
                foreach (City c in cities.FindAll(c => checkName(c.Name, txt)))
                {
                    search.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                }

                return search;
            }
            else
                return null;
        }

        private ArrayList searchPlayersNames(string txt, SearchType stype)
        {
            ArrayList search = new ArrayList();
            
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Player> ourPlayers = ObjectManager.Players;
                if(stype == SearchType.PlayerFirstName || stype == SearchType.PlayersNames)
                    foreach (Player p in ourPlayers.FindAll(p => checkName(p.FirstName, txt)))
                        search.Add(new KeyValuePair<int, string>(p.FirstNameAddress, p.FirstName));

                if(stype == SearchType.PlayerSecondName || stype == SearchType.PlayersNames)
                    foreach (Player p in ourPlayers.FindAll(p => checkName(p.LastName, txt)))
                        search.Add(new KeyValuePair<int, string>(p.LastNameAddress, p.LastName));

                if(stype == SearchType.PlayerCommonName || stype == SearchType.PlayersNames)
                    foreach (Player p in ourPlayers.FindAll(p => checkName(p.Nickname, txt)))
                        search.Add(new KeyValuePair<int, string>(p.NickNameAddress, p.Nickname));

                return search;
            }
            else
                return null;
        }

        private bool checkName(string txt1, string txt)
        {
            if (Regex.IsMatch(txt1, Regex.Escape(txt), RegexOptions.IgnoreCase))
            {
                return true;
            }
            else
                return false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void listSearchResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listSearchResult.SelectedIndex != -1)
            {
                returnObj = searchResults[listSearchResult.SelectedIndex];
            }
        }

        private void txtSearch_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (txtSearch.Text == "")
                lblSearch.Visibility = Visibility.Visible;
            else
                lblSearch.Visibility = Visibility.Hidden;
        }

        private void txtSearch_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            lblSearch.Visibility = Visibility.Hidden;
        }
    }

}
