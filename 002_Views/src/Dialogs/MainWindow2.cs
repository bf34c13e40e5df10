/*
 * Runs a draggable editor dialog whose constructor fills its pick lists from game data and
 * resource strings: contract types, club statuses, a three-state skill checklist, filters and
 * alphabetically sorted nation names. One submit handler branches on the selected main tab to
 * search players, save staff edits or apply club changes. The staff path works on the staffList
 * field. After a Yes confirmation it reuses one FieldUpdater, loading each numeric slot's value
 * and sign prefix into it before a single pass over the list, so the passes must run in their set
 * order. Failures are logged and reported through the dispatcher, and the dialog hides rather than
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    internal sealed partial class MainWindow2 : Window
    {
        private RecordSelection selectedRecord = null;
        private List<NORVATEC_Framework.GameObjects.Player> playerList = null;
        /// <summary>
        /// The staff records that SaveStaffRecords edits in place. While it is null or empty, a
        /// save stops with an information message and changes nothing.
        /// </summary>
        private List<NORVATEC_Framework.GameObjects.Staff> staffList = null;
        private List<NORVATEC_Framework.GameObjects.Club> clubList = null;
        public MainWindow2()
        {
            // Must run first, because every later step in the constructor reads or fills controls
            // that InitializeComponent creates.
            InitializeComponent();
            CreateContextMenu();
            // With IsCancel set, pressing Escape clicks ApplyButton.
            ApplyButton.IsCancel = true;
            PopulateContractTypes();
            PopulateNations();
            PopulateSkillList();
            PopulateFilters();
            PopulateClubStatuses();
            PitchView.loadPositions();
            ClearSummaryLabels();
            // Makes the first secondary tab the one shown when the dialog opens.
            SecondaryTabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the contract type box with pairs whose byte keys run from 0 to 3. Only the first
        /// label is used as returned by ResourceStrings.Get; the other three also pass through
        /// MainWindow3.getString.
        /// </summary>
        private void PopulateContractTypes()
        {
            StaffComboBox3.Items.Clear();
            StaffComboBox3.Items.Add(new KeyValuePair<byte, string>(0x00, ResourceStrings.Get(251887333)));
            StaffComboBox3.Items.Add(new KeyValuePair<byte, string>(0x01, MainWindow3.getString(ResourceStrings.Get(251905373))));
            StaffComboBox3.Items.Add(new KeyValuePair<byte, string>(0x02, MainWindow3.getString(ResourceStrings.Get(251905304))));
            StaffComboBox3.Items.Add(new KeyValuePair<byte, string>(0x03, MainWindow3.getString(ResourceStrings.Get(251905491))));
            // The two paths, read from resource strings, tell WPF which part of each pair serves
            // as the selected value and which part is shown.
            StaffComboBox3.SelectedValuePath = ResourceStrings.Get(251904995);
            StaffComboBox3.DisplayMemberPath = ResourceStrings.Get(251885261);
        }
        /// <summary>
        /// Each entry pairs a ClubStatus with a label. The leading entry has an empty label, so the
        /// box opens with a blank choice even though that entry's key is Professional.
        /// </summary>
        private void PopulateClubStatuses()
        {
            StaffComboBox2.Items.Clear();
            StaffComboBox2.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.ClubStatus, string>(NORVATEC_Framework.GameObjects.ClubStatus.Professional, string.Empty));
            StaffComboBox2.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.ClubStatus, string>(NORVATEC_Framework.GameObjects.ClubStatus.Professional, MainWindow3.getString(ResourceStrings.Get(251902300))));
            StaffComboBox2.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.ClubStatus, string>(NORVATEC_Framework.GameObjects.ClubStatus.SemiProfessional, MainWindow3.getString(ResourceStrings.Get(251902219))));
            StaffComboBox2.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.ClubStatus, string>(NORVATEC_Framework.GameObjects.ClubStatus.Amateur, MainWindow3.getString(ResourceStrings.Get(251902461))));
            StaffComboBox2.DisplayMemberPath = ResourceStrings.Get(251885261);
            StaffComboBox2.SelectedValuePath = ResourceStrings.Get(251904995);
        }

        /// <summary>
        /// Builds 51 three-state checkboxes, tagged 1 to 48 and then 51 to 53, so no box has tag 49
        /// or 50. Each box's label is fetched with a key built from a prefix, the tag number and a
        /// suffix.
        /// </summary>
        private void PopulateSkillList()
        {
            AttributeList.Items.Clear();
            SolidColorBrush brush = Application.Current.TryFindResource(ResourceStrings.Get(251821266)) as SolidColorBrush;
            for (Int32 i = 1; i <= 48; i++)
            {
                CheckBox cb = new CheckBox();
                if (brush != null) cb.Foreground = brush;
                cb.IsThreeState = true;
                // A null IsChecked shows the indeterminate state, which is also where
                // UncheckAllSkills returns each box.
                cb.IsChecked = null;
                cb.Tag = i;
                // Each control name is a fixed prefix plus the tag, for example the prefix
                // followed by 51 for the first box of the second run.
                cb.Name = ResourceStrings.Get(251863618) + cb.Tag;
                cb.Content = MainWindow3.getString(ResourceStrings.Get(251821235) + i + ResourceStrings.Get(251871697));
                AttributeList.Items.Add(cb);
            }
            for (Int32 i = 51; i <= 53; i++)
            {
                CheckBox cb = new CheckBox();
                if (brush != null) cb.Foreground = brush;
                cb.IsThreeState = true;
                cb.IsChecked = null;
                cb.Tag = i;
                cb.Name = ResourceStrings.Get(251863618) + cb.Tag;
                cb.Content = MainWindow3.getString(ResourceStrings.Get(251821235) + i + ResourceStrings.Get(251871697));
                AttributeList.Items.Add(cb);
            }
        }

        /// <summary>
        /// Sets every item to checked. The cast assumes AttributeList holds only the CheckBox items
        /// that PopulateSkillList adds.
        /// </summary>
        private void CheckAllSkills(Object sender, RoutedEventArgs e)
        {
            for (Int32 i = 0; i < AttributeList.Items.Count; i++)
            {
                ((CheckBox)AttributeList.Items[i]).IsChecked = true;
            }
        }
        /// <summary>
        /// Resets every box to the indeterminate null state, not to false, so "unchecked" here
        /// means the starting state.
        /// </summary>
        private void UncheckAllSkills(Object sender, RoutedEventArgs e)
        {
            for (Int32 i = 0; i < AttributeList.Items.Count; i++)
            {
                ((CheckBox)AttributeList.Items[i]).IsChecked = null;
            }
        }

        /// <summary>
        /// Puts the empty placeholder from FormatHelper.FormatEmpty(false) into the name, number
        /// and four staff name labels.
        /// </summary>
        public void ClearSummaryLabels()
        {
            NameLabel.Content = FormatHelper.FormatEmpty(false);
            NumberLabel.Content = FormatHelper.FormatEmpty(false);
            StaffNameLabel1.Content = FormatHelper.FormatEmpty(false);
            StaffNameLabel2.Content = FormatHelper.FormatEmpty(false);
            StaffNameLabel3.Content = FormatHelper.FormatEmpty(false);
            StaffNameLabel4.Content = FormatHelper.FormatEmpty(false);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the window by pressing the left button anywhere on it that does
            // not handle the click itself.
            DragMove();
        }
        private void OnCloseButtonClick(Object sender, RoutedEventArgs e)
        {
            // Hide keeps the window object usable, whereas a WPF window that has been closed
            // cannot be shown again.
            Hide();
        }
        private void OnHideButtonClick(Object sender, RoutedEventArgs e)
        {
            Hide();
        }
        private void OnSubmitClick(Object sender, RoutedEventArgs e)
        {
            // Tab 0 runs a player search and tab 1 saves staff edits. Any other tab index applies
            // club changes.
            if (MainTabs.SelectedIndex == 0) SearchPlayers();
            else if (MainTabs.SelectedIndex == 1) SaveStaffRecords();
            else ApplyClubChanges();
        }

        /// <summary>
        /// Lists the club names in alphabetical order below an empty first entry, and selects that
        /// empty entry.
        /// </summary>
        private void PopulateClubNames()
        {
            DetailsComboBox3.Items.Clear();
            DetailsComboBox3.Items.Add(string.Empty);
            // The list starts with capacity for every club so that adding names does not force it
            // to grow.
            List<String> names = new List<String>(GameContext.Clubs.Count);
            foreach (NORVATEC_Framework.GameObjects.Club club in GameContext.Clubs) names.Add(club.Name);
            names.Sort();
            foreach (String name in names) DetailsComboBox3.Items.Add(name);
            DetailsComboBox3.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills three combo boxes with the same sorted nation names, each below a selected empty
        /// entry. SaveStaffRecords reads an empty or null choice in TacticsComboBox as "leave
        /// nationality unchanged".
        /// </summary>
        private void PopulateNations()
        {
            StaffComboBox1.Items.Clear();
            FormationComboBox.Items.Clear();
            TacticsComboBox.Items.Clear();
            FormationComboBox.Items.Add(string.Empty);
            TacticsComboBox.Items.Add(string.Empty);
            StaffComboBox1.Items.Add(string.Empty);
            List<String> names = new List<String>(GameContext.Nations.Count);
            foreach (NORVATEC_Framework.GameObjects.Nation nation in GameContext.Nations) names.Add(nation.Name);
            names.Sort();
            foreach (String name in names)
            {
                FormationComboBox.Items.Add(name);
                TacticsComboBox.Items.Add(name);
                StaffComboBox1.Items.Add(name);
            }
            FormationComboBox.SelectedIndex = 0;
            TacticsComboBox.SelectedIndex = 0;
            StaffComboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills two filter boxes, each led by an empty entry that is selected by default.
        /// </summary>
        private void PopulateFilters()
        {
            DetailsComboBox1.Items.Clear();
            DetailsComboBox1.Items.Add(string.Empty);
            DetailsComboBox1.Items.Add(MainWindow3.getString(ResourceStrings.Get(251914120)));
            DetailsComboBox1.Items.Add(MainWindow3.getString(ResourceStrings.Get(251796734)));
            DetailsComboBox1.Items.Add(MainWindow3.getString(ResourceStrings.Get(251796659)));
            DetailsComboBox1.Items.Add(MainWindow3.getString(ResourceStrings.Get(251794285)));
            DetailsComboBox2.Items.Clear();
            DetailsComboBox2.Items.Add(string.Empty);
            DetailsComboBox2.Items.Add(MainWindow3.getString(ResourceStrings.Get(251896620)));
            DetailsComboBox2.Items.Add(MainWindow3.getString(ResourceStrings.Get(251896807)));
            DetailsComboBox2.Items.Add(MainWindow3.getString(ResourceStrings.Get(251896741)));
            DetailsComboBox1.SelectedIndex = 0;
            DetailsComboBox2.SelectedIndex = 0;
        }
        private void ResetValidation()
        {
        }
        private void EndSubmit()
        {
        }

        private void SaveStaffRecords()
        {
            // The outer finally calls EndSubmit on every exit, including the early returns for an
            // empty list or a declined confirmation.
            try
            {
                try
                {
                    ResetValidation();
                    if (staffList == null || !(staffList.Count > 0))
                    {
                        MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794326)), MainWindow3.getString(ResourceStrings.Get(251794352)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // Any answer other than Yes ends the save before any record is touched.
                    if (MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794216)), MainWindow3.getString(ResourceStrings.Get(251794196)), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes) return;
                    FieldUpdater updater = new FieldUpdater();
                    updater.Owner = this;
                    // The same updater is used for every field. Each block first overwrites Delta
                    // and Adjustment with its own slot's values, then runs its pass, so no pass
                    // sees another slot's values.
                    updater.Delta = PlayerSlot71.Value;
                    updater.Adjustment = PlayerSlot71.GetSignPrefix();
                    // A value of 0 leaves ages unchanged. A nonzero value is either set outright
                    // or applied as an adjustment, depending on the slot's sign prefix.
                    if (PlayerSlot71.Value != 0)
                    {
                        if (updater.Adjustment == AttributeKind.Exactly)
                        {
                            StaffBirthDate birthDate = new StaffBirthDate();
                            birthDate.Host = updater;
                            // An exact age becomes a birth date that is that many years before the
                            // game date, keeping the game date's day and month. For example, with
                            // a value of 25 the birth year is the game year minus 25.
                            birthDate.birthYear = AppServices.GetGameDate().Year - PlayerSlot71.Value;
                            birthDate.birthDay = AppServices.GetGameDate().Day;
                            birthDate.birthMonth = AppServices.GetGameDate().Month;
                            staffList.ForEach(birthDate.SetBirthDate);
                        }
                        else
                        {
                            staffList.ForEach(updater.ApplyAge);
                        }
                    }
                    // NationName stays set on the updater for the rest of the save, because no
                    // later step clears it.
                    updater.NationName = (String)TacticsComboBox.SelectedItem;
                    if (updater.NationName != String.Empty && updater.NationName != null)
                    {
                        staffList.ForEach(updater.CheckNationName);
                    }
                    updater.Delta = PlayerSlot72.Value;
                    updater.Adjustment = PlayerSlot72.GetSignPrefix();
                    // Caps and goals, like age, act on any nonzero value.
                    if (PlayerSlot72.Value != 0) staffList.ForEach(updater.ApplyIntCaps);
                    updater.Delta = PlayerSlot73.Value;
                    updater.Adjustment = PlayerSlot73.GetSignPrefix();
                    if (PlayerSlot73.Value != 0) staffList.ForEach(updater.ApplyIntGoals);
                    updater.Delta = PlayerSlot74.Value;
                    updater.Adjustment = PlayerSlot74.GetSignPrefix();
                    // From this slot on, a pass runs only when the slot value is above zero, so a
                    // zero or negative value leaves that field unchanged.
                    if (PlayerSlot74.Value > 0) staffList.ForEach(updater.ApplyHomeReputation);
                    updater.Delta = PlayerSlot75.Value;
                    updater.Adjustment = PlayerSlot75.GetSignPrefix();
                    if (PlayerSlot75.Value > 0) staffList.ForEach(updater.ApplyCurrentReputation);
                    updater.Delta = PlayerSlot76.Value;
                    updater.Adjustment = PlayerSlot76.GetSignPrefix();
                    if (PlayerSlot76.Value > 0) staffList.ForEach(updater.ApplyWorldReputation);
                    updater.Delta = PlayerSlot77.Value;
                    updater.Adjustment = PlayerSlot77.GetSignPrefix();
                    if (PlayerSlot77.Value > 0) staffList.ForEach(updater.ApplyCA);
                    updater.Delta = PlayerSlot78.Value;
                    updater.Adjustment = PlayerSlot78.GetSignPrefix();
                    if (PlayerSlot78.Value > 0) staffList.ForEach(updater.ApplyPA);
                    // This copy runs after both the CA and PA passes, so each staff member's CA
                    // takes the PA value that the PA pass may already have adjusted.
                    if (MentalityCheckBox.IsChecked.Value) staffList.ForEach(delegate(NORVATEC_Framework.GameObjects.Staff staff)
                    {
                        staff.CA = staff.PA;
                    });
                    updater.Delta = PlayerSlot79.Value;
                    updater.Adjustment = PlayerSlot79.GetSignPrefix();
                    if (PlayerSlot79.Value > 0) staffList.ForEach(updater.ApplyStarsStrengthAerobics);
                    updater.Delta = PlayerSlot80.Value;
                    updater.Adjustment = PlayerSlot80.GetSignPrefix();
                    if (PlayerSlot80.Value > 0) staffList.ForEach(updater.ApplyStarsStrengthAerobicsAgain);
                    updater.Delta = PlayerSlot81.Value;
                    updater.Adjustment = PlayerSlot81.GetSignPrefix();
                    if (PlayerSlot81.Value > 0) staffList.ForEach(updater.ApplyStarsGoalkeeper);
                    updater.Delta = PlayerSlot82.Value;
                    updater.Adjustment = PlayerSlot82.GetSignPrefix();
                    if (PlayerSlot82.Value > 0) staffList.ForEach(updater.ApplyStarsTactics);
                    updater.Delta = PlayerSlot83.Value;
                    updater.Adjustment = PlayerSlot83.GetSignPrefix();
                    if (PlayerSlot83.Value > 0) staffList.ForEach(updater.ApplyStarsBallControl);
                    updater.Delta = PlayerSlot84.Value;
                    updater.Adjustment = PlayerSlot84.GetSignPrefix();
                    if (PlayerSlot84.Value > 0) staffList.ForEach(updater.ApplyDefense);
                    updater.Delta = PlayerSlot85.Value;
                    updater.Adjustment = PlayerSlot85.GetSignPrefix();
                    if (PlayerSlot85.Value > 0) staffList.ForEach(updater.ApplyAttack);
                    updater.Delta = PlayerSlot86.Value;
                    updater.Adjustment = PlayerSlot86.GetSignPrefix();
                    if (PlayerSlot86.Value > 0) staffList.ForEach(updater.ApplyShooting);
                    updater.Delta = PlayerSlot87.Value;
                    updater.Adjustment = PlayerSlot87.GetSignPrefix();
                    if (PlayerSlot87.Value > 0) staffList.ForEach(updater.ApplySetPieces);
                    // Called only after every field pass has finished, and then a completion
                    // message is shown and the dialog is hidden.
                    HighlightStaff(ref staffList);
                    MessageBox.Show(MainWindow3.getString(ResourceStrings.Get(251794429)), MainWindow3.getString(ResourceStrings.Get(251794352)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Hide();
                }
                catch (Exception ex)
                {
                    // The callback is created on the first failure and reused after that. It is
                    // queued on the application dispatcher rather than called directly, then the
                    // exception is logged.
                    if (errorCallback == null)
                    {
                        errorCallback = new DispatcherOperationCallback(ShowError);
                    }
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, errorCallback, null);
                    MainWindow3.LogError(ex);
                }
            }
            finally
            {
                EndSubmit();
            }
        }
    }
}
