/*
 * Runs a search-and-pick dialog that SetContext configures before use: the chosen mode fixes
 * Category, and Category decides which Find method SearchData calls. Each Find method filters an
 * in-memory Database list with a case-insensitive regex and returns pairs of memory address and
 * display text. SearchData puts the texts in ResultsList and the addresses, at the same indexes,
 * in dataAdressList. Picking a row copies its address into SelectedId. ConfirmButton_Click then
 * looks that address up among staff members and asks StaffRules to swap that person in for
 * CurrentStaff, closing with a true result on success or showing the reason in an OptionDialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using GarsaNia.Managers;

namespace Dialogs
{
    /// <summary>
    /// Interação lógica para CnRequestPickerV2.xaml
    /// </summary>
    internal sealed partial class StaffSwapWindow : Window
    {
        public enum SwapMode
        {
            Player = 0,
            Staff = 1
        }

        /// <summary>
        /// The search kind SearchData and SearchAddress switch on; as a field it starts at Club (0)
        /// until SetContext sets it.
        /// </summary>
        public enum SearchCategory
        {
            Club = 0,
            Player = 4,
            PlayerOrStaff = 5,
            Staff = 6,
            PlayerName = 7,
            ClubName = 8,
            Team = 9,
            Nation = 10
        }

        public bool HasPendingChange;
        public JobType Job;
        public bool AllowOverride;
        /// <summary>
        /// Held as BaseObject but always set from a Staff in SetContext, which is why
        /// ConfirmButton_Click can cast it back to Staff.
        /// </summary>
        public BaseObject CurrentStaff;

        public SwapMode Mode;
        /// <summary>
        /// Starts as a plain object so ConfirmButton_Click can tell that nothing has been picked
        /// yet; after a pick it holds a boxed int address.
        /// </summary>
        public object SelectedId;
        /// <summary>
        /// Parallel to ResultsList.Items: the address at index i belongs to the row at index i, so
        /// the two must always be filled together.
        /// </summary>
        private List<int> dataAdressList;
        public SearchCategory Category;

        public StaffSwapWindow()
        {
            InitializeComponent();
            // Any non-int value works here; only the "is int" test in ConfirmButton_Click depends
            // on it.
            this.SelectedId = new object();
            // Enter in the search box runs the search, and Escape activates CancelButton.
            SearchButton.IsDefault = true;
            CancelButton.IsCancel = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the borderless dialog be dragged by any spot that controls do not handle; the
            // left button is still down here, as DragMove requires.
            DragMove();
        }

        /// <summary>
        /// Carrega a janela dependendo do tipo de negociação e do tipo de preenchimento.
        /// </summary>
        public void SetContext(JobType jobtype, SwapMode mode, Staff staff, bool allowOverride)
        {
            // Puxa primeiro os dados essenciais.
            this.Job = jobtype;
            this.Mode = mode;
            this.CurrentStaff = staff;
            this.AllowOverride = allowOverride;

            // Configura qual tipo de seleção será requisiitada.
            switch (this.Mode)
            {
                // Only these two modes change Category; any other value leaves the previous
                // category in place.
                case SwapMode.Player:
                    this.Category = SearchCategory.Player;
                    break;
                case SwapMode.Staff:
                    this.Category = SearchCategory.Staff;
                    break;
            }
        }

        /// <summary>
        /// Faz a pesquisa de acordo com o determinado pelo Source DataType e o Bakcfield.
        /// </summary>
        void SingleSearchButton(object sender, RoutedEventArgs e)
        {
            // Declared outside the try so that a failed search leaves it at 0 and the results list
            // gets hidden below.
            int s = 0;
            try
            {
                int address;
                // Text that parses as an int is treated as an address, so a search for digits such
                // as "1234" never reaches the name search.
                if (!Int32.TryParse(SearchBox.Text, out address))
                {
                    s = this.SearchData(SearchBox.Text);
                }
                else
                {
                    s = this.SearchAddress(address);
                }
            }
            catch (Exception ex)
            {
                // Mostly reached when the typed text is not a valid regular expression, since
                // Filter passes it to Regex unchanged.
                MessageBox.Show("Error in pattern" + ex.Message);
            }
            if (s > 0)
            {
                ResultsList.Visibility = Visibility.Visible;
            }
            else
            {
                ResultsList.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Faz a busca dependendo do DataType determinado pela interface.
        /// </summary>
        private int SearchData(string searchString)
        {
            ArrayList a = null;
            // Busca através do tipo da seleção.
            switch (this.Category)
            {
                case SearchCategory.ClubName:
                    a = FindClubs(searchString);
                    break;
                case SearchCategory.Club:
                    a = FindClubs(searchString);
                    break;
                case SearchCategory.PlayerName:
                    a = FindPlayerNames(searchString);
                    break;
                case SearchCategory.Player:
                    a = FindPlayers(searchString);
                    break;
                case SearchCategory.PlayerOrStaff:
                    // Both lookups use the same pattern; staff rows are appended after the player
                    // rows, so players come first in the list.
                    ArrayList staff = FindStaff(searchString);
                    a = FindPlayers(searchString);
                    a.AddRange(staff);
                    break;
                case SearchCategory.Staff:
                    a = FindStaff(searchString);
                    break;
                case SearchCategory.Team:
                    a = FindTeams(searchString);
                    break;
                case SearchCategory.Nation:
                    a = FindNations(searchString);
                    break;
            }
            // A null result, which happens when the main window is not MainWindow3, leaves the
            // earlier rows and addresses untouched but returns 0 so the list is hidden.
            if (a != null)
            {
                // Limpa a lista de conteúdos e insere os dados.
                this.dataAdressList = new List<int>();
                this.SelectedId = new object();
                ResultsList.Items.Clear();
                for (int i = 0; i < a.Count; i++)
                {
                    // Every Find method fills its ArrayList with KeyValuePair<int, string>, so
                    // this unboxing cast holds for all of them.
                    KeyValuePair<int, string> keyValuePair = (KeyValuePair<int, string>)a[i];
                    ResultsList.Items.Add(keyValuePair.Value);
                    dataAdressList.Add(keyValuePair.Key);
                }
                return a.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Faz a busca dependendo do DataType determinado pela interface.
        /// </summary>
        private int SearchAddress(int searchAddress)
        {
            int s = 0;
            // Busca através do tipo da seleção.
            switch (this.Category)
            {
                // Only the Club category handles address input; every other category returns 0 and
                // the list is hidden.
                case SearchCategory.Club:
                    s = FindByAddress(searchAddress);
                    break;
            }
            return s;
        }

        private int FindByAddress(int searchAddress)
        {
            ArrayList list = new ArrayList();
            return list.Count;
        }

        private bool Filter(string inputString, string pattern)
        {
            // Retorna a comparação.
            if (Regex.IsMatch(inputString, pattern, RegexOptions.IgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Clubs

        /// <summary>
        /// Busca os clubes.
        /// </summary>
        private ArrayList FindClubs(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                // ### Main Search Line ### //
                List<Club> validClubs = Database.Clubs;
                // Name and short name are joined with a space, so a pattern may match either or
                // span the join.
                List<Club> clubs = validClubs.FindAll(a => Filter(a.Name + " " + a.ShortName, searchString));
                // ########################## //

                ArrayList list = new ArrayList();
                foreach (var club in clubs)
                {
                    list.Add(new KeyValuePair<int, string>(club.MemoryAddress, club.Name));
                }
                return list;
            }
            return null;
        }

        #endregion

        private ArrayList FindStaff(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Staff> staffList = Database.StaffMembers.FindAll(a => Filter(a.FirstName + " " + a.LastName + " " + a.Nickname, searchString));

                ArrayList list = new ArrayList();
                foreach (var staff in staffList)
                {
                    if (staff.HasContract)
                    {
                        // Contracted staff show their club between two localized text fragments;
                        // the key is still the staff member's own address.
                        list.Add(new KeyValuePair<int, string>(staff.MemoryAddress, staff.DisplayedName + StringTable.Get(251877424) + staff.Contract.Club + StringTable.Get(251879404)));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<int, string>(staff.MemoryAddress, staff.DisplayedName));
                    }
                }
                return list;
            }
            return null;
        }

        private ArrayList FindTeams(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                // Teams are matched and shown by their club's names, so teams of one club appear
                // as identical rows and differ only by the address stored for them.
                List<Team> teams = Database.Teams.FindAll(a => Filter(a.Club.Name + " " + a.Club.ShortName, searchString));

                ArrayList list = new ArrayList();
                foreach (var team in teams)
                {
                    list.Add(new KeyValuePair<int, string>(team.MemoryAddress, team.Club.Name));
                }
                return list;
            }
            return null;
        }

        private ArrayList FindNations(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Nation> nations = Database.Nations.FindAll(a => Filter(a.Name, searchString));

                ArrayList list = new ArrayList();
                foreach (var nation in nations)
                {
                    list.Add(new KeyValuePair<int, string>(nation.MemoryAddress, nation.Name));
                }
                return list;
            }
            return null;
        }

        private ArrayList FindPlayers(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Player> players = Database.Players.FindAll(a => Filter(a.FirstName + " " + a.LastName + " " + a.Nickname, searchString));

                ArrayList list = new ArrayList();
                foreach (var player in players)
                {
                    if (player.HasContract)
                    {
                        list.Add(new KeyValuePair<int, string>(player.MemoryAddress, player.DisplayedName + StringTable.Get(251877424) + player.Contract.Club + StringTable.Get(251879404)));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<int, string>(player.MemoryAddress, player.DisplayedName));
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Searches the three name fields separately and keys each row by the address of that name
        /// field, not of the player. A player whose first name and last name both match, e.g.
        /// "Juan" and "Sancho" for the pattern "an", gives two rows.
        /// </summary>
        private ArrayList FindPlayerNames(string searchString)
        {
            if (Application.Current.MainWindow is MainWindow3)
            {
                List<Player> players = Database.Players;
                ArrayList list = new ArrayList();

                foreach (var player in players.FindAll(a => Filter(a.FirstName, searchString)))
                {
                    list.Add(new KeyValuePair<int, string>(player.FirstNameAddress, player.FirstName));
                }
                foreach (var player in players.FindAll(a => Filter(a.LastName, searchString)))
                {
                    list.Add(new KeyValuePair<int, string>(player.LastNameAddress, player.LastName));
                }
                foreach (var player in players.FindAll(a => Filter(a.Nickname, searchString)))
                {
                    list.Add(new KeyValuePair<int, string>(player.NickNameAddress, player.Nickname));
                }
                return list;
            }
            return null;
        }

        private bool IsSelectedStaff(Staff staff)
        {
            // Unboxes SelectedId; this is only reached after ConfirmButton_Click has checked that
            // it holds an int.
            return staff.MemoryAddress == (int)SelectedId;
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(SelectedId is int))
                {
                    throw new Exception(StringTable.Get(251793194));
                }
                Staff current = (Staff)CurrentStaff;
                // List.Find returns null when no staff member has this address, for example when
                // the picked row came from a player or club search.
                Staff selected = Database.StaffMembers.Find(IsSelectedStaff);
                // On success DialogResult closes the window with true; on false the window simply
                // stays open with no message.
                if (StaffRules.SwapStaff(current, selected, Job, AllowOverride))
                {
                    DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                string message = string.Empty;
                SwapException swapException = ex as SwapException;
                if (swapException != null)
                {
                    // Each known kind maps to a localized reason; any other kind leaves the reason
                    // empty, but the code line is still appended.
                    switch (swapException.ExceptionType)
                    {
                        case ExceptionKind.InvalidJob:
                            message = MainWindow3.getString(StringTable.Get(251811618));
                            break;
                        case ExceptionKind.InvalidStaff:
                            message = MainWindow3.getString(StringTable.Get(251811607));
                            break;
                        case ExceptionKind.NotAllowed:
                            message = MainWindow3.getString(StringTable.Get(251809849));
                            break;
                    }
                    // Gives the reason, a new line, then a label, the numeric code and closing
                    // text.
                    message = string.Concat(message, Environment.NewLine, StringTable.Get(251811787), swapException.Code, StringTable.Get(251879404));
                }
                else
                {
                    // Other failures, including the no-selection check above, show their raw
                    // message and are logged.
                    message = ex.Message;
                    ErrorLogger.createErrorLog(ex);
                }
                OptionDialog dialog = new OptionDialog();
                dialog.SetMessage(StringTable.Get(251811807));
                dialog.SetInputText(message);
                // Configured as a one-button notice: only the confirm button is visible, with its
                // own localized caption.
                dialog.SetOptionVisible(false);
                dialog.SetConfirmVisible(true);
                dialog.SetDismissVisible(false);
                dialog.SetConfirmText(StringTable.Get(251882119));
                dialog.ShowDialog();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void ResultsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also fires when Items.Clear empties the list, giving index -1,
            // which this check skips.
            if (ResultsList.SelectedIndex != -1)
            {
                SelectedId = dataAdressList[ResultsList.SelectedIndex];
            }
        }

        private void SearchBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // HintLabel sits behind the transparent text box and does not take mouse input, so it
            // acts as placeholder text. It comes back only when the box is left empty.
            if (SearchBox.Text == string.Empty)
            {
                HintLabel.Visibility = Visibility.Visible;
            }
            else
            {
                HintLabel.Visibility = Visibility.Hidden;
            }
        }

        private void SearchBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HintLabel.Visibility = Visibility.Hidden;
        }
    }
}
