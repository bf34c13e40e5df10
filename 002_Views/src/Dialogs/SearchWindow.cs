/*
 * Shows a modal picker that searches one of the game's database lists and returns the memory
 * address of the entry the user chooses. The caller sets Mode, usually through the constructor,
 * and shows the dialog. Pressing OkButton (the default button, so Enter as well) runs
 * OkButton_Click, which sends non-numeric text through SearchByText to one Find method per mode.
 * Each Find method filters a Database list with MatchesText and returns pairs of address and
 * label, or null when the main window is not MainWindow3. SearchByText sorts and de-duplicates
 * those pairs into ResultsList and fills resultKeys in the same order;
 * ResultsList_SelectionChanged copies the key at the selected index into SelectedKey, and
 * SearchButton or CancelButton closes the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using NORVATEC_Framework;
using NORVATEC_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class SearchWindow : Window
    {
        /// <summary>
        /// Chooses which list SearchByText searches and how its rows are labelled. The values are
        /// explicit, so each member keeps its number, and a window built with the parameterless
        /// constructor stays at Club (0).
        /// </summary>
        public enum SearchMode
        {
            Club = 0,
            FirstName = 1,
            LastName = 2,
            Nickname = 3,
            Player = 4,
            PlayerOrStaff = 5,
            AnyName = 6,
            ClubName = 7,
            FirstTeam = 8,
            Team = 9,
            City = 10,
            Nation = 11,
            League = 12,
            Injury = 13,
            Weather = 14,
            LocalRegion = 15,
            Language = 16,
            Stadium = 17,
            Staff = 18
        }

        /// <summary>
        /// Starts as a bare object rather than an int, so it holds no key until a row is selected.
        /// After a selection it holds the boxed int from resultKeys, which is -1 when the blank row
        /// is picked.
        /// </summary>
        public object SelectedKey;
        /// <summary>
        /// Parallel to ResultsList.Items: entry i is the key of row i, and
        /// ResultsList_SelectionChanged reads it by index. It is null until a search fills it,
        /// except in League mode, where the constructor seeds it.
        /// </summary>
        private List<int> resultKeys;
        /// <summary>
        /// Read by SearchByText and SearchById on every search, so changing it between searches
        /// switches the list being searched.
        /// </summary>
        public SearchMode Mode;

        /// <summary>
        /// Used when the caller assigns Mode afterwards; if the caller doesn't, Mode stays Club.
        /// </summary>
        public SearchWindow()
        {
            InitializeComponent();
            SelectedKey = new object();
            this.OkButton.IsDefault = true;
            this.CancelButton.IsCancel = true;
            // Single selection means the list yields at most one key, the one at SelectedIndex.
            this.ResultsList.SelectionMode = SelectionMode.Single;
        }

        public SearchWindow(SearchMode mode)
        {
            InitializeComponent();
            this.ResultsList.SelectionMode = SelectionMode.Single;
            SelectedKey = new object();
            this.OkButton.IsDefault = true;
            this.CancelButton.IsCancel = true;
            this.Mode = mode;
            // League mode starts with one blank row keyed -1, so an empty choice can be selected
            // before any search. A search later replaces both that row and the key list.
            if (mode == SearchMode.League)
            {
                resultKeys = new List<int>();
                ResultsList.Items.Clear();
                ResultsList.Items.Add(string.Empty);
                resultKeys.Add(-1);
            }
        }

        /// <summary>
        /// Lets the user drag the window from any spot whose mouse-down reaches the window.
        /// DragMove is only valid while the left button is down, and that holds inside this
        /// handler.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            base.DragMove();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            bool found;
            int count = 0;

            try
            {
                int id;

                // Text that parses as a whole int, such as "42" or "-7", takes the id path and is
                // never matched as text.
                found = int.TryParse(this.SearchBox.Text, out id);

                if (found)
                {
                    count = SearchById(id);
                }
                else
                {
                    count = SearchByText(this.SearchBox.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ettin Solo Exception: " + ex.Message);
            }

            // count is the number of rows before de-duplication. In modes whose Find method adds a
            // blank -1 row, it is at least 1 whenever the main window is MainWindow3, so the list
            // shows even when nothing real matched.
            found = count > 0;

            if (found)
            {
                ResultsList.Visibility = Visibility.Visible;
            }
            else
            {
                this.ResultsList.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Returns the raw row count, or 0 when the mode has no case here or its Find method
        /// returns null. In the null case ResultsList keeps its earlier rows and keys.
        /// </summary>
        private int SearchByText(string text)
        {
            ArrayList results = null;
            switch (Mode)
            {
                // ClubName and Club both search clubs and return club addresses. Most modes pass
                // the text through SearchText.dke first; the four name modes below pass it
                // unchanged.
                case SearchMode.ClubName:
                    results = FindClubs(SearchText.dke(text));
                    break;
                case SearchMode.Club:
                    results = FindClubs(SearchText.dke(text));
                    break;
                case SearchMode.FirstName:
                case SearchMode.LastName:
                case SearchMode.Nickname:
                case SearchMode.AnyName:
                    results = FindPlayerNames(text, Mode);
                    break;
                case SearchMode.City:
                    results = FindCities(SearchText.dke(text));
                    break;
                case SearchMode.Staff:
                    results = FindStaff(SearchText.dke(text));
                    break;
                case SearchMode.Player:
                    results = FindPlayers(SearchText.dke(text));
                    break;
                // Player rows come first and staff rows are appended after them. The sort below
                // interleaves them by label, and a staff row whose key equals a player key is
                // dropped as a duplicate.
                case SearchMode.PlayerOrStaff:
                    ArrayList staffResults;
                    staffResults = FindStaff(SearchText.dke(text));
                    results = FindPlayers(SearchText.dke(text));
                    results.AddRange(staffResults);
                    break;
                case SearchMode.FirstTeam:
                    results = FindFirstTeams(SearchText.dke(text));
                    break;
                case SearchMode.Team:
                    results = FindTeams(SearchText.dke(text));
                    break;
                case SearchMode.Nation:
                    results = FindNations(SearchText.dke(text));
                    break;
                case SearchMode.League:
                    results = FindLeagues(SearchText.dke(text));
                    break;
                case SearchMode.Injury:
                    results = FindInjuries(SearchText.dke(text));
                    break;
                case SearchMode.Weather:
                    results = FindWeather(SearchText.dke(text));
                    break;
                case SearchMode.LocalRegion:
                    results = FindLocalRegions(SearchText.dke(text));
                    break;
                case SearchMode.Language:
                    results = FindLanguages(SearchText.dke(text));
                    break;
                case SearchMode.Stadium:
                    results = FindStadiums(SearchText.dke(text));
                    break;
            }
            // Rows and keys are rebuilt together on each search that returns a list, so a row's
            // index always equals its key's index in resultKeys.
            if (results != null)
            {
                resultKeys = new List<int>();
                ResultsList.Items.Clear();
                // These paths point at the pair's Value and Key, so the list shows the label while
                // SelectedValue gives the address.
                ResultsList.DisplayMemberPath = "Value";
                ResultsList.SelectedValuePath = "Key";
                // Sorts by label with the default string comparer, so a blank row sorts first. For
                // example, rows "", "B", "A" end up at indexes 0, 1, 2 as "", "A", "B".
                var sorted = from item in results.Cast<KeyValuePair<int, string>>()
                orderby item.Value
                select item;

                List<KeyValuePair<int, string>> sortedList = sorted.ToList<KeyValuePair<int, string>>();
                int i = 0;

                while (i < sortedList.Count)
                {
                    KeyValuePair<int, string> pair = sortedList[i];

                    // Keeps only the first row for each key in sorted order, so two labels with
                    // the same address show once, under the label that sorts earlier. Contains
                    // scans the list, so this step grows with the square of the row count.
                    if (!resultKeys.Contains(pair.Key))
                    {
                        ResultsList.Items.Add(pair);
                        resultKeys.Add(pair.Key);
                    }

                    i++;
                }
                return results.Count;
            }
            return 0;
        }

        /// <summary>
        /// Only Club mode looks anything up by id; any other mode returns 0, so OkButton_Click
        /// hides the list.
        /// </summary>
        private int SearchById(int id)
        {
            int count = 0;
            switch (Mode)
            {
                case SearchMode.Club:
                    count = FindById(id);
                    break;
            }
            return count;
        }

        private int FindById(int id)
        {
            ArrayList results = new ArrayList();
            return results.Count;
        }

        /// <summary>
        /// Each Find method has this shape: filter a Database list with MatchesText on the entity's
        /// SearchableNames, then map each match to a pair of its MemoryAddress and a label.
        /// Returning null when the main window is not MainWindow3 makes SearchByText report 0 rows.
        /// </summary>
        private ArrayList FindClubs(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Club> matches = Database.apq.FindAll(delegate (Club club)
                {
                    return MatchesText(club.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Club club in matches)
                {
                    items.Add(new KeyValuePair<int, string>(club.MemoryAddress, club.Name));
                }

                return items;
            }
            return null;
        }

        private ArrayList FindStaff(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Staff> matches = Database.apt.FindAll(delegate (Staff staff)
                {
                    return MatchesText(staff.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Staff staff in matches)
                {
                    // A staff member under contract is labelled "Name (Club)", with the club
                    // turned into text by string concatenation; without a contract the label is
                    // the name alone.
                    if (staff.HasContract)
                    {
                        items.Add(new KeyValuePair<int, string>(staff.MemoryAddress, staff.DisplayedName + " (" + staff.Contract.Club + ")"));
                    }
                    else
                    {
                        items.Add(new KeyValuePair<int, string>(staff.MemoryAddress, staff.DisplayedName));
                    }

                }

                return items;
            }
            return null;
        }

        private ArrayList FindFirstTeams(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Club> matches = Database.apq.FindAll(delegate (Club club)
                {
                    return MatchesText(club.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Club club in matches)
                {
                    // Each club maps to its first team's address, labelled with the plain club
                    // name. A club with no team array, an empty one or a null first slot is left
                    // out.
                    if (club.Teams != null && club.Teams.Length > 0 && club.Teams[0] != null)
                    {
                        items.Add(new KeyValuePair<int, string>(club.Teams[0].MemoryAddress, club.Name));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindTeams(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Club> matches = Database.apq.FindAll(delegate (Club club)
                {
                    return MatchesText(club.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Club club in matches)
                {
                    if (club.Teams != null && club.Teams.Length > 0)
                    {
                        // Adds one row per team, all under the same club name, with the team's
                        // Type choosing a label suffix.
                        Team[] teams = club.Teams;
                        for (int i = 0; i < teams.Length; i++)
                        {
                            Team team = teams[i];
                            sbyte type = team.Type;
                            // The resource key is built from Type, so a Type of 2 looks up
                            // "team_reserve_category2". If the lookup returns the literal text
                            // "team_reserve_category0", that key is looked up once more, and an
                            // empty result leaves the label as the bare club name.
                            string category = MainWindow3.getString("team_reserve_category" + type);
                            if (category == "team_reserve_category0")
                            {
                                category = MainWindow3.getString("team_reserve_category0");
                            }
                            if (category.Length > 0)
                            {
                                items.Add(new KeyValuePair<int, string>(team.MemoryAddress, club.Name + " " + category));
                            }
                            else
                            {
                                items.Add(new KeyValuePair<int, string>(team.MemoryAddress, club.Name));
                            }
                        }
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindInjuries(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Injury> matches = Database.aql.FindAll(delegate (Injury injury)
                {
                    return MatchesText(injury.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                // A blank row keyed -1 lets the user pick no injury. After sorting it sits first,
                // and it counts toward the returned row count.
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (Injury injury in matches)
                {
                    // Injuries with an empty name are dropped; the others read "Name (Category
                    // Seriousness)".
                    if (!injury.Name.Equals(string.Empty))
                    {
                        items.Add(new KeyValuePair<int, string>(injury.MemoryAddress, injury.Name + " (" + injury.CategoryToString + " " + injury.SeriousnessToString + ")"));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindWeather(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Weather> matches = Database.aqj.FindAll(delegate (Weather weather)
                {
                    return MatchesText(weather.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (Weather weather in matches)
                {
                    if (!weather.Name.Equals(string.Empty))
                    {
                        items.Add(new KeyValuePair<int, string>(weather.MemoryAddress, weather.Name));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindStadiums(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Stadium> matches = Database.aps.FindAll(delegate (Stadium stadium)
                {
                    return MatchesText(stadium.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (Stadium stadium in matches)
                {
                    if (!stadium.Name.Equals(string.Empty))
                    {
                        items.Add(new KeyValuePair<int, string>(stadium.MemoryAddress, stadium.Name));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindLanguages(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Language> matches = Database.aqh.FindAll(delegate (Language language)
                {
                    return MatchesText(language.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (Language language in matches)
                {
                    if (!language.Name.Equals(string.Empty))
                    {
                        items.Add(new KeyValuePair<int, string>(language.MemoryAddress, language.Name));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindLocalRegions(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<LocalRegion> matches = Database.aqn.FindAll(delegate (LocalRegion region)
                {
                    return MatchesText(region.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (LocalRegion region in matches)
                {
                    if (!region.Name.Equals(string.Empty))
                    {
                        // The region's nation is appended in parentheses, so regions with the same
                        // name in different nations can be told apart.
                        items.Add(new KeyValuePair<int, string>(region.MemoryAddress, region.Name + " (" + region.Nation + ")"));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindLeagues(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<League> matches = Database.aqd.FindAll(delegate (League league)
                {
                    return MatchesText(league.SearchableNames, text);
                });

                ArrayList items = new ArrayList();
                items.Add(new KeyValuePair<int, string>(-1, string.Empty));

                foreach (League league in matches)
                {
                    if (!league.Name.Equals(string.Empty))
                    {
                        // The label starts with the nation's name, else the continent's, else
                        // nothing, and ends with the reputation. A league L in nation N with
                        // reputation 7 reads "N L (7)", and since rows sort by label, leagues
                        // group by nation or continent.
                        if (league.Nation != null && !league.Nation.Name.Equals(string.Empty))
                        {
                            items.Add(new KeyValuePair<int, string>(league.MemoryAddress, league.Nation.Name + " " + league.Name + " (" + league.Reputation + ")"));
                        }
                        else if (league.Continent != null && !league.Continent.Name.Equals(string.Empty))
                        {
                            items.Add(new KeyValuePair<int, string>(league.MemoryAddress, league.Continent.Name + " " + league.Name + " (" + league.Reputation + ")"));
                        }
                        else
                        {
                            items.Add(new KeyValuePair<int, string>(league.MemoryAddress, league.Name + " (" + league.Reputation + ")"));
                        }
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindNations(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Nation> matches = Database.aqe.FindAll(delegate (Nation nation)
                {
                    return MatchesText(nation.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Nation nation in matches)
                {
                    items.Add(new KeyValuePair<int, string>(nation.MemoryAddress, nation.Name));
                }

                return items;
            }
            return null;
        }

        private ArrayList FindPlayers(string text)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Player> matches = Database.apn.FindAll(delegate (Player player)
                {
                    return MatchesText(player.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (Player player in matches)
                {
                    if (player.HasContract)
                    {
                        // A contracted player is labelled "Name (Club)", like staff, which keeps
                        // players with the same name apart.
                        items.Add(new KeyValuePair<int, string>(player.MemoryAddress, player.DisplayedName + " (" + player.Contract.Club + ")"));
                    }
                    else
                    {
                        items.Add(new KeyValuePair<int, string>(player.MemoryAddress, player.DisplayedName));
                    }
                }

                return items;
            }
            return null;
        }

        private ArrayList FindCities(string text)
        {
            // Unlike the other Find methods, this one checks only that Database.aqg is not null,
            // not the main window type.
            if (Database.aqg != null)
            {
                List<City> matches = Database.aqg.FindAll(delegate (City city)
                {
                    return MatchesText(city.SearchableNames, text);
                });

                ArrayList items = new ArrayList();

                foreach (City city in matches)
                {
                    items.Add(new KeyValuePair<int, string>(city.MemoryAddress, city.Name));
                }

                return items;
            }
            return null;
        }

        /// <summary>
        /// Returns name entries rather than players: each key is the address of the matched first
        /// name, last name or nickname, and the label is that name. The text goes to MatchesText as
        /// typed, without SearchText.dke. AnyName runs all three passes, so one player can add up
        /// to three rows.
        /// </summary>
        private ArrayList FindPlayerNames(string text, SearchMode mode)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Player> players = Database.apn;

                ArrayList items = new ArrayList();

                if (mode == SearchMode.FirstName || mode == SearchMode.AnyName)
                {
                    foreach (Player player in players.FindAll(delegate (Player candidate)
                    {
                        return MatchesText(candidate.FirstName, text);
                    }))
                    {
                        items.Add(new KeyValuePair<int, string>(player.FirstNameAddress, player.FirstName));
                    }
                }

                if (mode == SearchMode.LastName || mode == SearchMode.AnyName)
                {
                    foreach (Player player in players.FindAll(delegate (Player candidate)
                    {
                        return MatchesText(candidate.LastName, text);
                    }))
                    {
                        items.Add(new KeyValuePair<int, string>(player.LastNameAddress, player.LastName));
                    }
                }

                if (mode == SearchMode.Nickname || mode == SearchMode.AnyName)
                {
                    foreach (Player player in players.FindAll(delegate (Player candidate)
                    {
                        return MatchesText(candidate.Nickname, text);
                    }))
                    {
                        items.Add(new KeyValuePair<int, string>(player.NickNameAddress, player.Nickname));
                    }
                }

                return items;
            }
            return null;
        }

        /// <summary>
        /// The pattern is matched as literal text, case-insensitively and anywhere in value, so
        /// "an" matches "Daniel" and "(" matches only itself. Regex.IsMatch throws for a null
        /// value.
        /// </summary>
        private bool MatchesText(string value, string pattern)
        {
            bool matches;

            if (Regex.IsMatch(value, Regex.Escape(pattern), RegexOptions.IgnoreCase))
            {
                matches = true;
           }
            else
            {
                matches = false;
            }

            return matches;
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true ends ShowDialog with success, and the caller then reads
            // SelectedKey. Searching happens on OkButton, the default button, so Enter searches
            // rather than closes the dialog.
            base.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with DialogResult false. CancelButton is also the window's cancel
            // button, so Escape does the same.
            base.DialogResult = false;
        }

        private void SearchBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The hint stays hidden while the box has focus. When focus leaves, it shows again
            // only if the box is empty.
            HintLabel.Visibility = Visibility.Hidden;
        }

        private void SearchBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (SearchBox.Text == string.Empty)
            {
                HintLabel.Visibility = Visibility.Visible;
            }
            else
            {
                HintLabel.Visibility = Visibility.Hidden;
            }
        }

        private void ResultsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1, as when nothing is selected, is skipped. In that case SelectedKey
            // keeps the last key picked until the user chooses another row.
            if (ResultsList.SelectedIndex != -1)
            {
                SelectedKey = resultKeys[ResultsList.SelectedIndex];
            }
        }
    }
}
