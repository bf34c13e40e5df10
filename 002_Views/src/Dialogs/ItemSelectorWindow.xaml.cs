/*
 * Runs a pattern search over the loaded game data and lets the user pick one entry, leaving the
 * chosen memory address in selectedKey. A search click, or Enter, sends the text to the address
 * lookup when it parses as an integer and otherwise to a name search picked by mode. Each
 * mode-specific method returns an ArrayList of KeyValuePair<int, string> pairs (address, display
 * text), or null when the data can't be reached. UpdateList sorts the pairs, drops repeated
 * addresses and fills ResultList and dataMemoryAddresses in step, so a row index maps straight to
 * an address. Selecting a row copies that address into selectedKey, and OK or Cancel sets
 * DialogResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;

namespace Dialogs
{
    internal sealed partial class EntityPickerWindow : Window
    {
        /// <summary>
        /// Starts as a bare object and becomes a boxed int only when a row is selected, so holding
        /// an int means a pick was made; -1 is the value of the blank row.
        /// </summary>
        public object selectedKey;

        /// <summary>
        /// Kept parallel to ResultList.Items: entry i is the address shown in row i, and
        /// ResultListSelectionChanged indexes it with SelectedIndex. Any change to one list must be
        /// made to the other in the same order.
        /// </summary>
        private List<int> dataMemoryAddresses;
        /// <summary>
        /// Chooses which data set and display format UpdateListByName and
        /// UpdateListWithMemoryAddress use.
        /// </summary>
        public EntityKind mode;

        /// <summary>
        /// Leaves mode at its default value and dataMemoryAddresses null until the first search
        /// fills them.
        /// </summary>
        public EntityPickerWindow()
        {
            InitializeComponent();

            selectedKey = new object();

            // Enter runs a search rather than confirming, and Escape triggers the cancel handler.
            SearchButton.IsDefault = true;
            CancelButton.IsCancel = true;

            ResultList.SelectionMode = SelectionMode.Single;
        }

        public EntityPickerWindow(EntityKind mode)
        {
            InitializeComponent();
            ResultList.SelectionMode = SelectionMode.Single;
            selectedKey = new object();

            SearchButton.IsDefault = true;
            CancelButton.IsCancel = true;

            this.mode = mode;

            // Leagues mode shows a blank row before any search, mapped to -1 at index 0, so an
            // empty choice can be picked straight away.
            if (mode == EntityKind.Leagues)
            {
                dataMemoryAddresses = new List<int>();

                ResultList.Items.Clear();
                ResultList.Items.Add(string.Empty);
                dataMemoryAddresses.Add(-1);
            }
        }

        /// <summary>
        /// Calls DragMove while the left button is held, letting the window be dragged from any
        /// spot that doesn't handle the click itself.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void SearchButtonClick(object sender, RoutedEventArgs e)
        {
            int count = 0;

            try
            {
                int memory_address;

                // Text that parses as an integer, such as "1234", is treated as an address;
                // anything else, including an empty box, is searched for as a name.
                if (int.TryParse(SearchBox.Text, out memory_address))
                    count = UpdateListWithMemoryAddress(memory_address);
                else
                    count = UpdateListByName(SearchBox.Text);
            }
            catch (Exception ex)
            {
                // An error is reported here, count stays 0, and the list is hidden with its old
                // rows still in it.
                MessageBox.Show("Error: " + ex.Message);
            }

            // Hides the list whenever the last search yielded nothing, so stale rows are never
            // left visible after an empty or failed search.
            if (count > 0)
                ResultList.Visibility = Visibility.Visible;
            else
                ResultList.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Returns 0 and leaves the current rows untouched when al is null. Otherwise it rebuilds
        /// both lists. The count returned is al.Count, taken before duplicates are dropped: for
        /// (30,"B"), (10,"A"), (30,"B2") the rows are A(10) and B(30), B2 is skipped because 30 is
        /// already present, and 3 is returned.
        /// </summary>
        private int UpdateList(ArrayList al)
        {
            if (al != null)
            {
                dataMemoryAddresses = new List<int>();
                ResultList.Items.Clear();
                // Each row is a KeyValuePair, so the list shows Value and uses Key as the selected
                // value.
                ResultList.DisplayMemberPath = "Value";
                ResultList.SelectedValuePath = "Key";

                // Every element must be a KeyValuePair<int, string>, or Cast throws
                // InvalidCastException when the query runs. The default string comparer places the
                // empty string before any other text, so the blank (-1) row always comes first.
                List<KeyValuePair<int, string>> vals = (from c in al.Cast<KeyValuePair<int, string>>() orderby c.Value select c).ToList();

                for (int i = 0; i < vals.Count; i++)
                {
                    var kvp = vals[i];
                    // Keeps the first row for each address in sorted order; Contains is a linear
                    // scan, so the cost grows with the square of the result count.
                    if (!dataMemoryAddresses.Contains(kvp.Key))
                    {
                        ResultList.Items.Add(kvp);
                        dataMemoryAddresses.Add(kvp.Key);
                    }
                }

                return al.Count;
            }
            else
            {
                return 0;
            }
        }

        private int UpdateListWithMemoryAddress(int address)
        {
            int count = 0;

            // Only Clubs is routed; every other mode returns 0, which hides the list.
            switch (mode)
            {
                case EntityKind.Clubs:
                    count = UpdateListWithMemoryAddressForClubs(address);
                    break;
            }

            return count;
        }

        private int UpdateListWithMemoryAddressForClubs(int address)
        {
            ArrayList filtered_names = new ArrayList();

            return filtered_names.Count;
        }

        private int UpdateListByName(string name)
        {
            // Stays null for any mode not listed below, which UpdateList turns into a count of 0.
            ArrayList filtered_names = null;

            switch (mode)
            {
                case EntityKind.CurrentClubs:
                    filtered_names = UpdateListByNameForClubs(name);
                    break;

                case EntityKind.Clubs:
                    filtered_names = UpdateListByNameForClubs(name);
                    break;

                case EntityKind.FirstNames:
                case EntityKind.LastNames:
                case EntityKind.NickNames:
                case EntityKind.AllNames:
                    filtered_names = UpdateListByNameForNames(name, mode);
                    break;

                case EntityKind.Cities:
                    filtered_names = UpdateListByNameForCities(name);
                    break;

                case EntityKind.Staffs:
                    filtered_names = UpdateListByNameForStaffs(name);
                    break;

                case EntityKind.Players:
                    filtered_names = UpdateListByNameForPlayers(name);
                    break;

                case EntityKind.PlayersAndStaffs:
                    // Staff rows are appended after the players; order doesn't matter because
                    // UpdateList sorts, but a staff address equal to a player address would be
                    // dropped as a duplicate.
                    ArrayList staffs = UpdateListByNameForStaffs(name);
                    filtered_names = UpdateListByNameForPlayers(name);
                    filtered_names.AddRange(staffs);
                    break;

                case EntityKind.CurrentTeams:
                    filtered_names = UpdateListByNameForCurrentTeams(name);
                    break;

                case EntityKind.Teams:
                    filtered_names = UpdateListByNameForTeams(name);
                    break;

                case EntityKind.Nations:
                    filtered_names = UpdateListByNameForNations(name);
                    break;

                case EntityKind.Leagues:
                    filtered_names = UpdateListByNameForLeagues(name);
                    break;

                case EntityKind.Injuries:
                    filtered_names = UpdateListByNameForInjuries(name);
                    break;

                case EntityKind.Weather:
                    filtered_names = UpdateListByNameForWeather(name);
                    break;

                case EntityKind.LocalRegions:
                    filtered_names = UpdateListByNameForLocalRegions(name);
                    break;

                case EntityKind.Languages:
                    filtered_names = UpdateListByNameForLanguages(name);
                    break;

                case EntityKind.Stadiums:
                    filtered_names = UpdateListByNameForStadiums(name);
                    break;
            }

            return UpdateList(filtered_names);
        }

        private ArrayList UpdateListByNameForNations(string name)
        {
            ArrayList filtered_names;

            List<Nation> na = new List<Nation>();

            // Reads GameData only when the application's main window is a MainWindow; otherwise
            // null is returned and the search shows nothing.
            if (Application.Current.MainWindow is MainWindow)
            {
                na = GameData.Nations;
                filtered_names = new ArrayList();

                foreach (Nation n in na.FindAll(x => RegexSearch(x.Name, name)))
                {
                    filtered_names.Add(new KeyValuePair<int, string>(n.MemoryAddress, n.Name));
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForLanguages(string name)
        {
            ArrayList filtered_names;

            List<Language> langs = new List<Language>();

            if (Application.Current.MainWindow is MainWindow)
            {
                langs = GameData.Languages;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            // Adds a blank row with address -1 so the user can choose "none"; it sorts to the top
            // in UpdateList.
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            foreach (var l in langs.FindAll(x => RegexSearch(x.Name, name)))
            {
                // Skips entries with an empty name, which would otherwise look the same as the
                // blank row.
                if (l.Name.Length > 0)
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForWeather(string name)
        {
            ArrayList filtered_names;

            List<Weather> wea = new List<Weather>();

            if (Application.Current.MainWindow is MainWindow)
            {
                wea = GameData.Weathers;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            foreach (var l in wea.FindAll(x => RegexSearch(x.Name, name)))
            {
                if (l.Name.Length > 0)
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForLocalRegions(string name)
        {
            ArrayList filtered_names;

            List<LocalRegion> regions = new List<LocalRegion>();

            if (Application.Current.MainWindow is MainWindow)
            {
                regions = GameData.LocalRegions;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            foreach (var l in regions.FindAll(x => RegexSearch(x.Name, name)))
            {
                if (l.Name.Length > 0)
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name + " (" + l.Nation + ")"));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForLeagues(string name)
        {
            ArrayList filtered_names;

            List<League> leagues = new List<League>();

            if (Application.Current.MainWindow is MainWindow)
            {
                leagues = GameData.Leagues;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            // Each league is labelled by its nation when that is named, else by its continent,
            // else by nothing; for nation "N", league "L", reputation 5 the row reads "N - L (5)",
            // and with neither it reads "L (5)".
            foreach (League l in leagues.FindAll(x => RegexSearch(x.Name, name)))
            {
                if (l.Name.Equals(string.Empty))
                    continue;

                // Set once a row has been added so the continent and bare-name branches are
                // skipped and each league gives exactly one row.
                bool added_l = false;

                if (l.Nation != null && l.Nation.Name.Length > 0)
                {
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, string.Format("{0} - {1} ({2})", l.Nation.Name, l.Name, l.Reputation)));
                    added_l = true;
                }

                if (!added_l && l.Continent != null && l.Continent.Name.Length > 0)
                {
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, string.Format("{0} - {1} ({2})", l.Continent.Name, l.Name, l.Reputation)));
                    added_l = true;
                }

                if (!added_l)
                    filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, string.Format("{0} ({1})", l.Name, l.Reputation)));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForInjuries(string name)
        {
            ArrayList filtered_names;

            List<Injury> injuries = new List<Injury>();

            if (Application.Current.MainWindow is MainWindow)
            {
                injuries = GameData.Injuries;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            foreach (Injury l in injuries.FindAll(x => RegexSearch(x.Name, name)))
            {
                if (l.Name.Equals(string.Empty))
                {
                    continue;
                }

                // Shows category and seriousness in brackets, for example "Name (Category -
                // Seriousness)", using the injury's text properties.
                filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name + " (" + l.CategoryToString + " - " + l.SeriousnessToString + ")"));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForStadiums(string name)
        {
            ArrayList filtered_names;

            List<Stadium> stadiums = new List<Stadium>();

            if (Application.Current.MainWindow is MainWindow)
            {
                stadiums = GameData.Stadiums;
            }
            else
            {
                return null;
            }

            filtered_names = new ArrayList();
            filtered_names.Add(new KeyValuePair<int, string>(-1, string.Empty));

            foreach (Stadium l in stadiums.FindAll(x => RegexSearch(x.Name, name)))
            {
                if (l.Name.Equals(string.Empty))
                    continue;

                filtered_names.Add(new KeyValuePair<int, string>(l.MemoryAddress, l.Name));
            }

            return filtered_names;
        }

        /// <summary>
        /// Each pass lists a player's name with the address of that name field, not of the player.
        /// AllNames runs all three passes, so a player whose first and last names both match gives
        /// two rows. Rows that share a name address collapse into one in UpdateList.
        /// </summary>
        private ArrayList UpdateListByNameForNames(string name, EntityKind kind)
        {
            ArrayList filtered_names;

            List<Player> pla = new List<Player>();

            if (Application.Current.MainWindow is MainWindow)
            {
                pla = GameData.Players;
            }
            else
                return null;

            filtered_names = new ArrayList();

            if (kind == EntityKind.FirstNames || kind == EntityKind.AllNames)
            {
                foreach (Player p in pla.FindAll(x => RegexSearch(x.FirstName, name)))
                    filtered_names.Add(new KeyValuePair<int, string>(p.FirstNameAddress, p.FirstName));
            }

            if (kind == EntityKind.LastNames || kind == EntityKind.AllNames)
            {
                foreach (Player p in pla.FindAll(x => RegexSearch(x.LastName, name)))
                    filtered_names.Add(new KeyValuePair<int, string>(p.LastNameAddress, p.LastName));
            }

            if (kind == EntityKind.NickNames || kind == EntityKind.AllNames)
            {
                foreach (Player p in pla.FindAll(x => RegexSearch(x.Nickname, name)))
                    filtered_names.Add(new KeyValuePair<int, string>(p.NickNameAddress, p.Nickname));
            }

            return filtered_names;
        }

        private ArrayList UpdateListByNameForPlayers(string name)
        {
            ArrayList filtered_names;

            List<Player> pla = new List<Player>();

            if (Application.Current.MainWindow is MainWindow)
            {
                pla = GameData.Players;
                filtered_names = new ArrayList();

                // Matches against first, last and nickname joined by spaces, so the pattern "A B"
                // finds a player whose first name ends in A and whose last name starts with B.
                foreach (Player p in pla.FindAll(x => RegexSearch(x.FirstName + " " + x.LastName + " " + x.Nickname, name)))
                {
                    // Players under contract show their club in brackets after the displayed name.
                    if (p.HasContract)
                    {
                        filtered_names.Add(new KeyValuePair<int, string>(p.MemoryAddress,
                            string.Format("{0} ({1})", p.DisplayedName, p.Contract.Club)));
                    }
                    else
                    {
                        filtered_names.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName));
                    }
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForStaffs(string name)
        {
            ArrayList filtered_names;

            List<Staff> sta = new List<Staff>();

            if (Application.Current.MainWindow is MainWindow)
            {
                sta = GameData.Staffs;
                filtered_names = new ArrayList();

                foreach (Staff s in sta.FindAll(x => RegexSearch(x.FirstName + " " + x.LastName + " " + x.Nickname, name)))
                {
                    if (s.HasContract)
                    {
                        filtered_names.Add(new KeyValuePair<int, string>(s.MemoryAddress,
                            string.Format("{0} ({1})", s.DisplayedName, s.Contract.Club)));
                    }
                    else
                    {
                        filtered_names.Add(new KeyValuePair<int, string>(s.MemoryAddress, s.DisplayedName));
                    }
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForCurrentTeams(string name)
        {
            ArrayList filtered_names;

            List<Club> cl = new List<Club>();

            if (Application.Current.MainWindow is MainWindow)
            {
                cl = GameData.Clubs;
                filtered_names = new ArrayList();

                foreach (Club c in cl.FindAll(x => RegexSearch(x.Name + " " + x.ShortName, name)))
                {
                    // Lists the address of the first entry in Teams under the club's name; clubs
                    // with no teams or a null first entry are left out.
                    if (c.Teams != null && c.Teams.Length > 0 && c.Teams[0] != null)
                    {
                        filtered_names.Add(new KeyValuePair<int, string>(c.Teams[0].MemoryAddress, c.Name));
                    }
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForTeams(string name)
        {
            ArrayList filtered_names;

            List<Club> cl = new List<Club>();

            if (Application.Current.MainWindow is MainWindow)
            {
                cl = GameData.Clubs;
                filtered_names = new ArrayList();

                foreach (Club c in cl.FindAll(x => RegexSearch(x.Name + " " + x.ShortName, name)))
                {
                    // Clubs without teams are skipped; each remaining team becomes its own row,
                    // all with the club's name.
                    if (c.Teams == null || c.Teams.Length <= 0)
                        continue;

                    foreach (Team t in c.Teams)
                    {
                        sbyte type = t.Type;
                        string home = string.Empty;

                        // Looks up a label per team type; the code treats a result equal to the
                        // requested key as no entry. For type 2 it asks for "t_type_display_h_2"
                        // and, if that same text comes back, uses "t_type_display" instead.
                        if ((home = MainWindow.getString("t_type_display_h_" + type)) == "t_type_display_h_" + type)
                        {
                            home = MainWindow.getString("t_type_display");
                        }

                        // An empty label leaves the row as just the club name; otherwise the label
                        // follows " - ".
                        if (home.Length > 0)
                            filtered_names.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name + " - " + home));
                        else
                            filtered_names.Add(new KeyValuePair<int, string>(t.MemoryAddress, c.Name));
                    }
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForClubs(string name)
        {
            ArrayList filtered_names;

            List<Club> cl = new List<Club>();

            if (Application.Current.MainWindow is MainWindow)
            {
                cl = GameData.Clubs;
                filtered_names = new ArrayList();

                foreach (Club c in cl.FindAll(x => RegexSearch(x.Name + " " + x.ShortName, name)))
                {
                    filtered_names.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
                }

                return filtered_names;
            }

            return null;
        }

        private ArrayList UpdateListByNameForCities(string name)
        {
            ArrayList filtered_names;

            List<City> ci = new List<City>();

            // Unlike the other searches this one checks only that the city list exists, not the
            // main window type.
            if (GameData.Cities == null)
                return null;

            ci = GameData.Cities;
            filtered_names = new ArrayList();

            foreach (City c in ci.FindAll(x => RegexSearch(x.Name, name)))
            {
                filtered_names.Add(new KeyValuePair<int, string>(c.MemoryAddress, c.Name));
            }

            return filtered_names;
        }

        private bool RegexSearch(string candidate, string pattern)
        {
            // The user's text is matched as literal text, case-insensitively, so "." or "("
            // match only themselves, and an empty text matches every name.
            if (Regex.IsMatch(candidate, Regex.Escape(pattern), RegexOptions.IgnoreCase))
            {
                return true;
            }

            return false;
        }

        private void OkButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and gives the caller
            // true; selectedKey keeps whatever row was last selected.
            DialogResult = true;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void ResultListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the list is cleared for a new search, and selectedKey then
            // keeps the previous pick.
            if (ResultList.SelectedIndex != -1)
            {
                // Valid only because rows and addresses were added in step; in Leagues mode index
                // 0 before a search gives -1.
                selectedKey = dataMemoryAddresses[ResultList.SelectedIndex];
            }
        }

        private void SearchBoxPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The placeholder reappears only when the box loses focus while empty, so it never
            // overlaps typed text.
            if (SearchBox.Text == string.Empty)
            {
                PlaceholderLabel.Visibility = Visibility.Visible;
            }
            else
            {
                PlaceholderLabel.Visibility = Visibility.Hidden;
            }
        }

        private void SearchBoxPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Hidden as soon as the box gains focus, so typing starts on a clear field.
            PlaceholderLabel.Visibility = Visibility.Hidden;
        }
    }
}
