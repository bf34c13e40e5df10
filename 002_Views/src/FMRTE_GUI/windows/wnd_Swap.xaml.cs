/*
 * A WPF dialog that lets the user find a second person in the loaded Database and swap jobs, teams
 * and contracts with a first person given through load. The caller calls load first, which sets
 * the search mode. The search button then runs a search whose matches fill listSearchResult, while
 * their keys go into a parallel list, and selecting a row copies that key into returnObj. The OK
 * button looks up the Staff with that key and runs either a national-team swap or a club swap,
 * leaving isGamer and DialogResult for the caller to read. Each search helper yields address/label
 * pairs and returns null unless the application's main window is a mainFrm.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_Swap.xaml
    /// </summary>
    partial class wnd_Swap : Window
    {
        /// <summary>
        /// Specifies the type of swap
        /// </summary>
        public enum PersonType
        {
            Player,
            Staff
        }
        /// <summary>
        /// Job passed to load; btnOk_Click only compares it with Manager, where it lets a swap
        /// involving a Gamer past the first check.
        /// </summary>
        public JobType job;
        /// <summary>
        /// Chooses between the national-team branch and the club branch of btnOk_Click; a swap
        /// involving a Gamer is accepted only when this is true.
        /// </summary>
        public bool nationalJob;
        /// <summary>
        /// Output for the caller, set after an accepted swap to true when either of the two people
        /// is a Gamer and to false otherwise.
        /// </summary>
        public bool isGamer;
        public PersonType personType;
        /// <summary>
        /// The first person of the swap, set from the Staff passed to load and cast back to Staff
        /// in btnOk_Click.
        /// </summary>
        public BaseObject person;
        /// <summary>
        /// Holds the key of the selected search result as a boxed int. Until a row is selected it
        /// is the plain object created in the constructor, so the int cast in btnOk_Click throws
        /// and the catch there reports it.
        /// </summary>
        public object returnObj;
        public SearchType searchType;
        /// <summary>
        /// Keys of the listed results in the same order as listSearchResult.Items, so a selected
        /// index maps straight to its key; rebuilt whenever a search returns a list.
        /// </summary>
        private List<int> searchResults;

        /// <summary>
        /// Search mode read by searchByName and searchByID; load sets only Players or Staff.
        /// </summary>
        public enum SearchType
        {
            ClubsNames,
            PlayerFirstName,
            PlayerSecondName,
            PlayerCommonName,
            Players,
            Persons,
            Staff,
            PlayersNames,
            Clubs,
            Teams,
            Nations,
        }

        public wnd_Swap()
        {
            InitializeComponent();

            returnObj = new object();
            // Enter activates the search button and Escape activates the cancel button while the
            // dialog is active.
            btnSearch.IsDefault = true;
            btnCancel.IsCancel = true;
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button is held on any part that does not
            // handle the press itself; it needs the left button down, which holds inside this
            // handler.
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        /// <summary>
        /// Stores the swap context and maps Player to the Players search and Staff to the Staff
        /// search; if load is not called, searchType keeps its default first value, ClubsNames.
        /// </summary>
        public void load(JobType job, PersonType pType, Staff s, bool NationalJob)
        {
            this.job = job;
            this.personType = pType;
            this.person = s;
            this.nationalJob = NationalJob;

            switch (this.personType)
            {
                case PersonType.Player:
                    {
                        this.searchType = SearchType.Players;
                        break;
                    }
                case PersonType.Staff:
                    {
                        this.searchType = SearchType.Staff;
                        break;
                    }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            int nResults = 0;

            try
            {
                int id;
                // Text that parses as an int goes to the ID search and anything else to the name
                // search; for example "123" takes the ID path and "Smith" takes the name path.
                bool isNumeric = int.TryParse(txtSearch.Text, out id);
                if (isNumeric)
                {
                    nResults = searchByID(id);
                }
                else
                {
                    nResults = searchByName(txtSearch.Text);
                }
            }
            catch (Exception ex)
            {
                // Any exception in a search, including an invalid regular expression built from
                // the text, is reported here and leaves nResults at zero, so the list is hidden.
                MessageBox.Show("An exception was thrown while performing the search.\n" + ex.Message);
            }

            if (nResults > 0)
            {
                listSearchResult.Visibility = Visibility.Visible;
            }
            else
            {
                listSearchResult.Visibility = Visibility.Hidden;
            }
        }


        /// <summary>
        /// Dispatches on searchType, then rebuilds listSearchResult and searchResults from the
        /// returned pairs. It returns their count, or 0 when the helper gives null, in which case
        /// the existing list contents stay as they were.
        /// </summary>
        private int searchByName(string txt)
        {
            ArrayList result = null;

            switch (searchType)
            {
                case SearchType.Clubs:
                    result = searchClubByName(txt);
                    break;
                case SearchType.ClubsNames:
                    result = searchClubByName(txt);
                    break;
                case SearchType.PlayerFirstName:
                    break;
                case SearchType.PlayersNames:
                    result = searchPlayersNames(txt);
                    break;
                case SearchType.Players:
                    result = searchPlayersByTheirName(txt);
                    break;
                case SearchType.Persons:
                    {
                        // Player matches are listed first and staff matches are appended after
                        // them.
                        ArrayList staffResult = new ArrayList();
                        staffResult = searchStaffByTheirName(txt);
                        result = searchPlayersByTheirName(txt);
                        result.AddRange(staffResult);
                        break;
                    }
                case SearchType.Staff:
                    {
                        ArrayList staffResult = new ArrayList();
                        result = searchStaffByTheirName(txt);
                        break;
                    }
                case SearchType.Teams:
                    result = searchTeamsByTheirName(txt);
                    break;
                case SearchType.Nations:
                    result = searchNationsByTheirName(txt);
                    break;
            }

            if (result != null)
            {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();

                for(int i = 0; i < result.Count; i++)
                {
                    // Each helper stores KeyValuePair<int, string> entries: the value is shown in
                    // the list and the key is kept in searchResults at the same index.
                    KeyValuePair<int, string> v = (KeyValuePair<int, string>)result[i];
                    listSearchResult.Items.Add(v.Value);
                    searchResults.Add(v.Key);
                }

                return result.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Only ClubsNames leads to a lookup; every other mode returns 0, so in those modes a
        /// numeric search hides the result list.
        /// </summary>
        private int searchByID(int id)
        {
            int nResults = 0;
            switch (searchType)
            {
                case SearchType.Clubs:
                    break;
                case SearchType.ClubsNames:
                    nResults = searchClubByID(id);
                    break;
                case SearchType.PlayerFirstName:
                    break;
                case SearchType.Players:
                    break;
                case SearchType.Nations:
                    break;
            }
            return nResults;
        }

        private int searchClubByID(int id)
        {
            ArrayList result = new ArrayList();

            return result.Count;
        }

        /// <summary>
        /// Matches the pattern against the full name and the short name joined by a space, so a
        /// term can hit either. Each match is keyed by the club's MemoryAddress and labelled with
        /// its full name.
        /// </summary>
        private ArrayList searchClubByName(string txt)
        {
            ArrayList list = new ArrayList();
            // Database.Instance is read only when the main window is a mainFrm; otherwise the
            // method returns null, which searchByName turns into zero results.
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Club> allPlayers = Database.Instance.Clubs;

                allPlayers = allPlayers.FindAll((Club c) =>
                {
                    return checkName(c.Name + " " + c.ShortName, txt);
                });

                foreach (Club club in allPlayers)
                {
                    list.Add(new KeyValuePair<int, string>(club.MemoryAddress, club.Name));
                }

            }
            else
            {
                list = null;
            }

            return list;

        }

        /// <summary>
        /// Same fill logic as searchByName over a smaller set of modes; for Staff and
        /// PlayerFirstName, result stays null, so the method returns 0 and leaves the list
        /// untouched.
        /// </summary>
        private int searchPlayerByName(string txt)
        {
            ArrayList result = null;

            switch (searchType)
            {
                case SearchType.PlayerFirstName:
                    break;
                case SearchType.Persons:
                    {
                        ArrayList staffResult = new ArrayList();
                        staffResult = searchStaffByTheirName(txt);
                        result = searchPlayersByTheirName(txt);
                        result.AddRange(staffResult);
                        break;
                    }
                case SearchType.Staff:
                    {
                        break;
                    }
                case SearchType.PlayersNames:
                    result = searchPlayersNames(txt);
                    break;
                case SearchType.Players:
                    result = searchPlayersByTheirName(txt);
                    break;
            }

            if (result != null)
            {
                searchResults = new List<int>();
                listSearchResult.Items.Clear();

                for (int i = 0; i < result.Count; i++)
                {
                    KeyValuePair<int, string> v = (KeyValuePair<int, string>)result[i];
                    listSearchResult.Items.Add(v.Value);
                    searchResults.Add(v.Key);
                }

                return result.Count;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Matches against first name, last name and nickname joined by spaces, so with IgnoreCase
        /// the text "john smith" matches a FirstName "John" followed by a LastName "Smith". Staff
        /// with a contract get the contract's club appended in parentheses.
        /// </summary>
        private ArrayList searchStaffByTheirName(string txt)
        {
            ArrayList list = new ArrayList();
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Staff> allStaff = Database.Instance.AllStaff;
                foreach (Staff p in allStaff.FindAll((Staff st) =>
                {
                    return checkName(st.FirstName + " " + st.LastName + " " + st.Nickname, txt);
                }))
                {
                    if (p.HasContract)
                    {
                        // Contract.Club is concatenated into the label, so the label uses that
                        // object's string conversion.
                        list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName + " (" + p.Contract.Club + ")"));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName));
                    }
                }
            }
            else
            {
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Teams are matched and labelled by their club's names but keyed by the team's own
        /// MemoryAddress.
        /// </summary>
        private ArrayList searchTeamsByTheirName(string txt)
        {
            ArrayList list = new ArrayList();
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Team> allTeams = Database.Instance.Teams;

                foreach (Team p in (allTeams.FindAll((Team t) =>
                {
                    return checkName(t.Club.Name + " " + t.Club.ShortName, txt);
                })))
                {
                    list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Club.Name));
                }
            }
            else
            {
                list = null;
            }

            return list;
        }

        private ArrayList searchNationsByTheirName(string txt)
        {
            ArrayList list = new ArrayList();
            if (Application.Current.MainWindow is mainFrm)
            {
                List<Nation> allNations = Database.Instance.Nations;

                foreach (Nation p in (allNations.FindAll((Nation n) =>
                {
                    return checkName(n.Name, txt);
                })))
                {
                    list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.Name));
                }
            }
            else
            {
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Each name part is searched separately and keyed by the address of that name rather than
        /// of the player. One player can therefore add up to three entries, for example when both
        /// the first name and the last name contain the text.
        /// </summary>
        private ArrayList searchPlayersNames(string txt)
        {
            ArrayList list = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Player> allPlayers = Database.Instance.Players;
                
                foreach (Player p in allPlayers.FindAll((Player pl) =>
                {
                    return checkName(pl.FirstName, txt);
                }))
                {
                    list.Add(new KeyValuePair<int, string>(p.FirstNameAddress, p.FirstName));
                }

                foreach (Player p in allPlayers.FindAll((Player pl) =>
                {
                    return checkName(pl.LastName, txt);
                }))
                {
                    list.Add(new KeyValuePair<int, string>(p.LastNameAddress, p.LastName));
                }
                foreach (Player p in allPlayers.FindAll((Player pl) =>
                {
                    return checkName(pl.Nickname, txt);
                }))
                {
                    list.Add(new KeyValuePair<int, string>(p.NickNameAddress, p.Nickname));
                }
            }
            else
            {
                list= null;
            }

            return list;
        }

        /// <summary>
        /// Same matching and labels as searchStaffByTheirName, run over Database.Instance.Players
        /// and keyed by each player's MemoryAddress.
        /// </summary>
        private ArrayList searchPlayersByTheirName(string txt)
        {
            ArrayList list = new ArrayList();

            if (Application.Current.MainWindow is mainFrm)
            {
                List<Player> allPlayers = Database.Instance.Players;
                foreach (Player p in allPlayers.FindAll((Player pl) =>
                {
                    return checkName(pl.FirstName + " " + pl.LastName + " " + pl.Nickname, txt);
                }))
                {
                    if (p.HasContract)
                    {
                        list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName + " (" + p.Contract.Club + ")"));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<int, string>(p.MemoryAddress, p.DisplayedName));
                    }
                }
            }
            else
            {
                list = null;
            }

            return list;
        }



        /// <summary>
        /// The search text is used as a regular expression pattern, not as literal text. For
        /// example "smi" matches anywhere in "Smith", "^a" matches only names starting with a, and
        /// an unbalanced "(" makes Regex throw an ArgumentException, which Button_Click catches. A
        /// null name also throws.
        /// </summary>
        private bool checkName(string txt1, string txt)
        {
            if (Regex.IsMatch(txt1, txt, RegexOptions.IgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the selected Staff, checks the Gamer and job rules, then swaps either
        /// national-team posts or club posts. It sets DialogResult so the dialog closes, and every
        /// exception ends in the catch at the bottom.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SwapPair p = new SwapPair();
                p.p1 = (Staff)person;
                // Find returns null when no staff entry has the selected MemoryAddress; later
                // member access on p.p2 then throws into the catch.
                p.p2 = Database.Instance.AllStaff.Find((Staff st) =>
                {
                    return st.MemoryAddress == (int)returnObj;
                });
                

                bool result = true;

                // Together the two checks accept a swap involving a Gamer only when job is Manager
                // and nationalJob is true; when neither person is a Gamer, both checks pass. For
                // example, a Gamer with job Manager on a club swap passes this check and fails the
                // next one.
                result = (!(p.p1 is Gamer) && !(p.p2 is Gamer)) || job == JobType.Manager;

                if (!result)
                {
                    MessageBox.Show(mainFrm.getString(UtilitiesClasses.LanguageConst.CANT_SWAP_PERSON_WITH));
                }
                else
                {
                    result = (!(p.p1 is Gamer) && !(p.p2 is Gamer)) || nationalJob;
                    if (!result)
                    {
                        MessageBox.Show(mainFrm.getString(UtilitiesClasses.LanguageConst.CANT_SWAP_PERSON_WITH));
                    }
                    else
                    {
                        if (nationalJob)
                        {
                            //{ NATIONAL TEAM JOB }
                            Team p1t = p.p1.NationalTeam;
                            Team p2t = p.p2.NationalTeam;

                            JobType p1j = p.p1.NationJob;
                            JobType p2j = p.p2.NationJob;

                            // The swap is allowed when both people hold the same national job or
                            // the second person's national job is Free; for example Manager with
                            // Free passes, while Manager with Coach does not.
                            result = (p1j == p2j || p2j == JobType.Free);

                            if (result) 
                            {
                                // National teams are swapped first. Each old team then hands its
                                // slot to the other person, trying the coach slot and falling back
                                // to the medical slot only when ReplaceCoach returns false; the
                                // ReplaceMedicalStaff result is not used.
                                p.p1.NationalTeam = p2t;
                                p.p2.NationalTeam = p1t;

                                if (p1t != null)
                                {
                                    result = p1t.Club.ReplaceCoach(p.p1, p.p2);

                                    if (!result)
                                    {
                                        p1t.Club.ReplaceMedicalStaff(p.p1, p.p2);
                                    }
                                }
                                if (p2t != null)
                                {
                                    result = p2t.Club.ReplaceCoach(p.p2, p.p1);
                                    if (!result)
                                    {
                                        p2t.Club.ReplaceMedicalStaff(p.p2, p.p1);
                                    }
                                }

                                if (p1t != null)
                                {
                                    // Manager is set only on a team that existed and only when its
                                    // old holder's national job was Manager. Since p2j may be
                                    // Free, p2 can take p1's Manager post while p1 takes the Free
                                    // job.
                                    if (p1j == JobType.Manager)
                                    {
                                        p1t.Manager = p.p2;
                                    }
                                }
                                if (p2t != null)
                                {
                                    if (p2j == JobType.Manager)
                                    {
                                        p2t.Manager = p.p1;
                                    }
                                }
                                // National jobs are swapped after the slot and Manager updates,
                                // which read the old p1j and p2j values.
                                p.p1.NationJob = p2j;
                                p.p2.NationJob = p1j;

                                if (p.p1 is Gamer || p.p2 is Gamer)
                                {
                                    isGamer = true;
                                }
                                else
                                {
                                    isGamer = false;
                                }
                                DialogResult = true;
                            }
                            else
                            {
                                // When the job pair is rejected, the message is shown and the
                                // dialog still closes with DialogResult true.
                                MessageBox.Show(mainFrm.getString(UtilitiesClasses.LanguageConst.CANT_SWAP_PERSON_WITH));
                                DialogResult = true;
                            }
                        }
                        else
                        {
                            // The club branch requires identical jobs, with no exception for Free.
                            Team p1t = p.p1.Team;

                            Team p2t = p.p2.Team;

                            JobType p1j = p.p1.Job;
                            JobType p2j = p.p2.Job;

                            result = (p1j == p2j);
                            if (result)
                            {

                                //have to do teams, clubs, contracts and and stuff
                                Club t1c = null;
                                // Clubs are read from Team before the teams are swapped below;
                                // after the swap, p.p1.Team would point at the other team and its
                                // club.
                                Club t2c = null;
                                if (p.p1.Team != null)
                                {
                                    t1c = p.p1.Team.Club;
                                }
                                if (p.p2.Team != null)
                                {
                                    t2c = p.p2.Team.Club;
                                }

                                //swap teams - this is easy
                                p.p1.Team = p2t;
                                p.p2.Team = p1t;

                                // Slots are tried in the order coach, medical staff,
                                // administrator, scout. Each later slot is tried only when the
                                // previous Replace call returned false, so a person is handed over
                                // in the first slot that accepts the replacement; here t1c is
                                // p1t.Club.
                                if (p1t != null)
                                {
                                    result = p1t.Club.ReplaceCoach(p.p1, p.p2);

                                    if (!result)
                                    {
                                        result = p1t.Club.ReplaceMedicalStaff(p.p1, p.p2);
                                        if (!result)
                                        {
                                            result = t1c.ReplaceAdministrator(p.p1, p.p2);
                                            if (!result)
                                            {
                                                t1c.ReplaceScout(p.p1, p.p2);
                                            }
                                        }
                                    }
                                }
                                if (p2t != null)
                                {
                                    result = p2t.Club.ReplaceCoach(p.p2, p.p1);
                                    if (!result)
                                    {
                                        result = p2t.Club.ReplaceMedicalStaff(p.p2, p.p1);
                                        if (!result)
                                        {
                                            result = t2c.ReplaceAdministrator(p.p2, p.p1);
                                            if (!result)
                                            {
                                                t2c.ReplaceScout(p.p2, p.p1);
                                            }
                                        }
                                    }
                                }

                                // Manager is set on the old team; otherwise Chairman is set on the
                                // club captured before the team swap.
                                if (p1t != null)
                                {
                                    if (p1j == JobType.Manager)
                                    {
                                        p1t.Manager = p.p2;
                                    }
                                    else
                                    {
                                        if (t1c != null)
                                        {
                                            if (p1j == JobType.Chairman)
                                            {
                                                t1c.Chairman = p.p2;
                                            }
                                        }
                                    }
                                }
                                if (p2t != null)
                                {
                                    if (p2j == JobType.Manager)
                                    {
                                        p2t.Manager = p.p1;
                                    }
                                    else
                                    {
                                        if (t2c != null)
                                        {
                                            if (p2j == JobType.Chairman)
                                            {
                                                t2c.Chairman = p.p1;
                                            }
                                        }
                                    }
                                }

                                // Coach assignments are moved training by training: an assignment
                                // held by p1 goes to p2 only when p1's contract club is that
                                // training's club, and the same holds the other way for p2. This
                                // runs before SwapContracts, so at this point Contract still names
                                // each person's old club.
                                foreach (Training t in Database.Instance.Trainings)
                                {
                                    CoachesAssignment ca = null;
                                    ca = t.CoachesAssignments.Find((CoachesAssignment c) =>
                                    {
                                        return c.Coach.MemoryAddress == p.p1.MemoryAddress;
                                    });
                                    if (ca != null)
                                    {
                                        if (p.p1.HasContract)
                                        {
                                            if (p.p1.Contract.Club.MemoryAddress == t.Club.MemoryAddress)
                                            {
                                                ca.Coach = p.p2;
                                            }
                                        }
                                    }
                                    ca = t.CoachesAssignments.Find((CoachesAssignment c) =>
                                    {
                                        return c.Coach.MemoryAddress == p.p2.MemoryAddress;
                                    });
                                    if (ca != null)
                                    {
                                        if (p.p2.HasContract)
                                        {
                                            if (p.p2.Contract.Club.MemoryAddress == t.Club.MemoryAddress)
                                            {
                                                ca.Coach = p.p1;
                                            }
                                        }
                                    }
                                }
                                // Club jobs are swapped only after the slot, Manager and Chairman
                                // updates, which used the old p1j and p2j values.
                                p.p1.Job = p2j;
                                p.p2.Job = p1j;

                                // A single call on p1 with p2 as argument exchanges the two
                                // contracts.
                                p.p1.SwapContracts(p.p2);

                                if (p.p1 is Gamer || p.p2 is Gamer)
                                {
                                    isGamer = true;
                                }
                                else
                                {
                                    isGamer = false;
                                }
                                DialogResult = true;
                            }
                            else
                            {
                                MessageBox.Show(mainFrm.getString(UtilitiesClasses.LanguageConst.CANT_SWAP_PERSON_WITH));
                                DialogResult = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows both the inner exception and the message for any failure in the lookup,
                // the casts or the Replace calls. DialogResult is not set here, so the dialog
                // stays open, and changes made before the exception are not undone.
                MessageBox.Show(ex.InnerException + "\n" + ex.Message);

            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with false; Escape also triggers this through IsCancel.
            DialogResult = false;
        }

        private void listSearchResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, for example by Items.Clear during
            // a new search; returnObj then keeps the previous key.
            if (listSearchResult.SelectedIndex != -1)
            {
                returnObj = searchResults[listSearchResult.SelectedIndex];
            }
        }

        private void txtSearch_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // lblSearch is a hint over the text box: it is shown again when focus leaves an empty
            // box and stays hidden while there is text.
            if (txtSearch.Text == string.Empty)
            {
                lblSearch.Visibility = Visibility.Visible;
            }
            else
            {
                lblSearch.Visibility = Visibility.Hidden;
            }
        }

        private void txtSearch_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Hidden as soon as the box gets focus, so the hint never overlaps typed text.
            lblSearch.Visibility = Visibility.Hidden;
        }
    }

    /// <summary>
    /// Holds the two Staff of one swap: p1 is the person given to load and p2 is the selected
    /// search result.
    /// </summary>
    class SwapPair
    {
        public Staff p1;
        public Staff p2;

    }

}
