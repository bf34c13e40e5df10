/*
 * Lists the staff of a club or a national team in a sortable grid and offers bulk edits on them.
 * loadWithExtraArg records the pointer and the nation flag, fillStaffList builds StaffList from a
 * Club or Nation object read at that pointer, and updateGrid binds the list and creates one column
 * per name in the saved column settings. Dragging a column reorders and saves that settings list,
 * and clicking a header sorts the grid's default collection view by the column's binding path. The
 * bulk edit handlers write through the game objects and then rebuild the list and grid, because
 * the column bindings are one-time and would otherwise keep showing the old values.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_Framework.Converters;
using System.Collections.ObjectModel;
using FMRTE_Framework.ActionsCenter;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for team_staffList.xaml
    /// </summary>
    internal partial class team_StaffList : basePage
    {

        /// <summary>
        /// Plain property holder with no logic of its own; nothing in this class reads or fills it.
        /// </summary>
        public class PlayerData
        {
            public int Pointer { get; set; }
            public string Name { get; set; }            
            public short CA { get; set; }
            public short PA { get; set; }
            public string Nation { get; set; }
            public short Age { get; set; }
            public byte IntCaps { get; set; }
            public byte IntGoals { get; set; }
            public byte S21Caps { get; set; }
            public byte S21Goals { get; set; }           
        }
               
        #region privateDefinitions
              
        /// <summary>
        /// Replaced with a new list on every loadWithExtraArg and refilled by fillStaffList; it is
        /// the ItemsSource of list1, so the grid shows exactly its contents.
        /// </summary>
        private List<Staff> StaffList;
        private readonly ObservableCollection<Player> _GameCollection = new ObservableCollection<Player>();
        /// <summary>
        /// Chooses both the data source in fillStaffList (Nation or Club) and which saved column
        /// list updateGrid and the column-move handler use.
        /// </summary>
        private bool IsNationTeam = false;
        /// <summary>
        /// Pointer passed to the last load, kept so the edit handlers can reload the same club or
        /// nation after changing it.
        /// </summary>
        private int Ptr;
        /// <summary>
        /// Extra argument handed to loadWithExtraArg by load and by every reload; it is cast to int
        /// there, and 1 means national team.
        /// </summary>
        public int Extra;

        #endregion

        #region ContextMenu privates

        /// <summary>
        /// Created in createStaffContextMenu and shown, hidden and relabelled in
        /// list1_ContextMenuOpening for the one selected person.
        /// </summary>
        private MenuItem nationalJob, clubJob;
        #endregion
        
        #region Constructor
        /// <summary>
        /// Columns are cleared before the handler is attached; updateGrid later clears and adds
        /// columns, which raise Reset and Add rather than Move, so only a user drag of a header
        /// reaches the save logic.
        /// </summary>
        public team_StaffList()
        {
            InitializeComponent();
            gridView1.Columns.Clear();
            gridView1.Columns.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(StaffColumns_CollectionChanged);           
        }

        /// <summary>
        /// Mirrors a column drag in the saved column-name list so the order survives a reload. It
        /// relies on the grid's columns standing in the same order as that list, which is how
        /// updateGrid creates them.
        /// </summary>
        void StaffColumns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
            {
                // A national team's staff list keeps its own column order.
                List<string> columns = IsNationTeam ? FMRTESettings.Config.NationStaffColumns : FMRTESettings.Config.TeamStaffColumns;
                // Shifts the entries between the two indexes by one and drops the moved name into
                // its new slot. Example with [Name, Nationality, Birth_Date, Job]: moving 0 to 2
                // gives [Nationality, Birth_Date, Name, Job]; moving 3 to 1 gives [Name, Job,
                // Nationality, Birth_Date].
                string tmp = columns[e.OldStartingIndex];
                if (e.OldStartingIndex < e.NewStartingIndex)
                {                    
                    for (int i = e.OldStartingIndex; i < e.NewStartingIndex; i++)
                    {
                        columns[i] = columns[i + 1];
                    }
                    columns[e.NewStartingIndex] = tmp;
                }
                else
                {
                    for (int i = e.OldStartingIndex; i > e.NewStartingIndex; i--)
                    {
                        columns[i] = columns[i - 1];
                    }
                    columns[e.NewStartingIndex] = tmp;
                }
                // Saved at once; updateGrid reads this list back as the column order on the next
                // load.
                FMRTESettings.Config.Save();
            }
        }
        #endregion
        
        public ObservableCollection<Player> GameCollection { get { return _GameCollection; } }

        #region Sorting

        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Sorts the default view of the list's ItemsSource by a single property path; clearing the
        /// old descriptions first means the new key replaces the previous one rather than becoming
        /// a secondary key. Any exception is shown in a message box instead of being raised.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                ICollectionView dataView =
                 CollectionViewSource.GetDefaultView(list.ItemsSource);

                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.Source);
            }
        }

        /// <summary>
        /// Sorts when a column header is clicked. Clicking a new header sorts ascending; clicking
        /// the same header again flips the direction. Example: Name, Name, Job gives ascending,
        /// descending, then ascending on Job with the arrow removed from Name.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = (sender as ListView).View as GridView;

            ListSortDirection direction;

            // The padding header fills the space to the right of the last column and has no
            // column, so it is ignored.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                // Получаем связанные данные из DisplayMemberBinding для сортировки
                string sortField = string.Empty;
                // The sort key is the clicked column's binding path, found by matching header
                // text. For the List1 column this is "List1.ContractStatus". If no header matches,
                // sortField stays empty.
                for (int i = 0; i < gridView.Columns.Count; i++)
                {
                    if(gridView.Columns[i].Header.ToString()== headerClicked.Column.Header.ToString())
                    {
                        sortField = (gridView.Columns[i].DisplayMemberBinding as Binding).Path.Path;
                        break;
                    }
                }

                // Выполняем сортировку
                Sort(sortField, direction, sender as ListView);

                // The arrow template only marks the direction and has no effect on the sort
                // itself.
                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate =
                      Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                      Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Удаляем стрелки если столбец отличается
                if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                {
                    // Only one column shows an arrow at a time, so the previously sorted column
                    // loses its template when a different one is clicked.
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                // Сохраняем последний столбец
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }
        #endregion       
       

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Uses the Extra field as the argument, so callers set Extra beforehand to choose between
        /// a club and a national team.
        /// </summary>
        public override void load(int ptr) 
        {
            this.loadWithExtraArg(ptr, Extra);
        }

        /// <summary>
        /// Order matters: Ptr and IsNationTeam must be set before fillStaffList reads them, and the
        /// grid is bound only after the list is filled. extra must be a boxed int, because the
        /// unboxing cast fails for any other type.
        /// </summary>
        public override void loadWithExtraArg(int ptr, object extra)
        {
            Ptr = ptr;
            StaffList = new List<Staff>();
            if ((int)extra == 1)
            {
                IsNationTeam = true;
            }
            else
            {
                IsNationTeam = false;
            }
            // A new StaffList object becomes the ItemsSource, so a sort set on the previous list's
            // default view does not carry over to the reloaded grid.
            fillStaffList();
            updateGrid();
            createCustomPresetsContextMenu();
        }

        /// <summary>
        /// Rebuilds the preset button's menu on every load: one submenu per registered staff
        /// command category and one item per command, with the command name stored in Tag for
        /// MenuStaffApplyCommand. When no commands are registered, the menu stays empty.
        /// </summary>
        private void createCustomPresetsContextMenu()
        {
            btnCustomPresets.ContextMenu = new ContextMenu();
            Dictionary<string, List<string>> commandsCollection = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);
            if (commandsCollection.Count > 0)
            {
                foreach (string categoryName in commandsCollection.Keys)
                {
                    List<string> commandsName = null;
                    if (commandsCollection.TryGetValue(categoryName, out commandsName))
                    {
                        MenuItem commandCategory = new MenuItem();
                        commandCategory.Header = categoryName;
                        foreach (string commandName in commandsName)
                        {
                            MenuItem item = new MenuItem();
                            item.Header = mainFrm.getString("MenuApplyContextMenu") + commandName;
                            item.Tag = commandName;
                            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            commandCategory.Items.Add(item);                            
                        }
                        btnCustomPresets.ContextMenu.Items.Add(commandCategory);
                    }
                }
            }

        }

        /// <summary>
        /// Applies the chosen command to every row in the grid, not only the selected ones, then
        /// reloads so the one-time bindings show the changed values.
        /// </summary>
        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            string actionName = (string)((MenuItem)(e.Source)).Tag;
            for (int i = 0; i < list1.Items.Count; i++)
            {
                // Gamer is tested before Staff, so any row that is a Gamer is sent as
                // DestinationType.Gamer and the Staff branch is not reached for it.
                if (list1.Items[i] is Gamer)
                {
                    ActionManager.ApplyTo(actionName, ((Gamer)list1.Items[i]).MemoryAddress, DestinationType.Gamer);
                }
                else if (list1.Items[i] is Staff)
                {
                    ActionManager.ApplyTo(actionName, ((Staff)list1.Items[i]).MemoryAddress, DestinationType.Staff);
                }
            }
            loadWithExtraArg(Ptr, Extra);
        }

        /// <summary>
        /// Opens a tab for every staff row. Each person is looked up by ID among
        /// ObjectManager.Players; if a PlayerStaff with that ID exists, its tab is opened instead
        /// of the plain Staff object.
        /// </summary>
        private void btnAddAll_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow is mainFrm)
            {
                for (int i = 0; i < list1.Items.Count; i++)
                {
                    if (list1.Items[i] is Staff)
                    {
                        PlayerStaff ps = ObjectManager.Players.Find(p => p is PlayerStaff && p.ID == ((Staff)list1.Items[i]).ID) as PlayerStaff;
                        if(ps==null)
                        {
                            (Application.Current.MainWindow as mainFrm).genericAddTabItem(list1.Items[i], false);
                        }
                        else
                        {
                            (Application.Current.MainWindow as mainFrm).genericAddTabItem(ps, false);
                        }
                        
                    }
                }
            }          
        }

        /// <summary>
        /// Rebuilds StaffList in a fixed order. For a nation this is each team's manager, then
        /// coaches, then physios; for a club it is the chairman, directors, each team's manager,
        /// coaches, physios and scouts. Missing managers and null collections are skipped, and
        /// nothing removes duplicate people.
        /// </summary>
        private void fillStaffList()
        {
            StaffList.Clear();
            if (IsNationTeam)
            {
                Nation n = new Nation(Ptr);
                
                foreach (Team t in n.Teams)
                {
                    Staff manager = t.Manager;
                    if(manager != null)
                    {
                        StaffList.Add(manager);
                    }                    
                }
                if (n.Coaches != null)
                {
                    StaffList.AddRange(n.Coaches);
                }
                if (n.Physio != null)
                {
                    StaffList.AddRange(n.Physio);
                }
                
            }
            else
            {
                // Club and Nation are built fresh from Ptr on each fill, so the list reflects the
                // current state rather than a cached copy.
                Club c = new Club(Ptr);
                if (c.Chairman != null)
                {
                    StaffList.Add(c.Chairman);
                }
               
                if (c.ManDirectors != null)
                {
                    StaffList.AddRange(c.ManDirectors);
                }
                foreach (Team t in c.Teams)
                {
                    Staff manager = t.Manager;
                    if (manager != null)
                    {
                        StaffList.Add(manager);
                    } 
                }
                if (c.Coaches != null)
                {
                    StaffList.AddRange(c.Coaches);
                }
                if (c.Physio != null)
                {
                    StaffList.AddRange(c.Physio);
                }
                if (c.Scouts != null)
                {
                    StaffList.AddRange(c.Scouts);
                }                
            }
        }

        /// <summary>
        /// Rebuilds the list's context menu and all grid columns on each load. When no column list
        /// is saved for the current kind of team, a default set is written to the settings and
        /// saved before use.
        /// </summary>
        private void updateGrid()
        {
            createStaffContextMenu();
            gridView1.Columns.Clear();             
            // Set before the columns are added; the columns only define which properties each row
            // shows.
            list1.ItemsSource = StaffList;
            List<string> columnsList = null;
            if(IsNationTeam)
            {
                // A null or empty saved list counts as missing. The nation default uses
                // NationalJob where the club default uses Job, and the two lists also differ in
                // column order.
                if(FMRTESettings.Config.NationStaffColumns == null || FMRTESettings.Config.NationStaffColumns.Count == 0)
                {
                    FMRTESettings.Config.NationStaffColumns = new List<string>();
                    FMRTESettings.Config.NationStaffColumns.Add("Name");
                    FMRTESettings.Config.NationStaffColumns.Add("Birth_Date");
                    FMRTESettings.Config.NationStaffColumns.Add("Nationality");
                    FMRTESettings.Config.NationStaffColumns.Add("NationalJob");
                    FMRTESettings.Config.NationStaffColumns.Add("List1");
                    FMRTESettings.Config.Save();
                }
                columnsList = FMRTESettings.Config.NationStaffColumns;
            }
            else
            {
                if (FMRTESettings.Config.TeamStaffColumns == null || FMRTESettings.Config.TeamStaffColumns.Count == 0)
                {
                    FMRTESettings.Config.TeamStaffColumns = new List<string>();
                    FMRTESettings.Config.TeamStaffColumns.Add("Name");
                    FMRTESettings.Config.TeamStaffColumns.Add("Nationality");
                    FMRTESettings.Config.TeamStaffColumns.Add("Birth_Date");
                    FMRTESettings.Config.TeamStaffColumns.Add("Job");
                    FMRTESettings.Config.TeamStaffColumns.Add("List1");
                    FMRTESettings.Config.Save();
                }
                columnsList = FMRTESettings.Config.TeamStaffColumns;
            }
            if(columnsList != null)
            {
                foreach (string value in columnsList)
                {
                    if (value != null && value != string.Empty)
                    {
                        GridViewColumn column = new GridViewColumn();

                        // Header text first comes from a page-specific key and then falls back to
                        // a global one. Example: "Birth_Date" tries "List1Birth_DateHeader", then
                        // "GlobalBirth_DateHeader".
                        column.Header = mainFrm.getString("List1" + value + "Header", true);
                        if (string.IsNullOrEmpty((string)column.Header))
                        {
                            column.Header = mainFrm.getString("Global" + value + "Header");
                        }
                        // The List1 entry binds to the ContractStatus member of the object's List1
                        // property; every other name is bound directly as a property path on the
                        // staff object.
                        if (value == "List1")
                        {
                            column.DisplayMemberBinding = new Binding(value + ".ContractStatus") { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        }
                        else
                        {
                            // OneTime bindings read each value once, which is why every edit
                            // handler rebuilds the list and grid afterwards.
                            column.DisplayMemberBinding = new Binding(value) { Mode = BindingMode.OneTime, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
                        }
                        gridView1.Columns.Add(column);
                    }
                }
            }
            
        }

        private void list1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the double-clicked staff member in a tab, using the same PlayerStaff-by-ID
        /// substitution as btnAddAll.
        /// </summary>
        private void list1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (Application.Current.MainWindow is mainFrm && list1.SelectedItem is Staff)
            {
                var selectedItem =(sender as System.Windows.Controls.ListView).SelectedItem;
                if (selectedItem != null && selectedItem is Staff)
                {
                    PlayerStaff ps = ObjectManager.Players.Find(p => p is PlayerStaff && p.ID == ((Staff)selectedItem).ID) as PlayerStaff;                    
                    if (ps == null)
                    {
                        (Application.Current.MainWindow as mainFrm).genericAddTabItem(selectedItem, false);
                    }
                    else
                    {
                        (Application.Current.MainWindow as mainFrm).genericAddTabItem(ps, false);
                    }
                }                
            }
        }


        #region ListContextMenu
        /// <summary>
        /// Changes only rows that are Player objects; each row's injury flag, condition, fitness
        /// and the value named Jadeness are set, then the page reloads and the status label is
        /// updated.
        /// </summary>
        private void btnHealTeam_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    ((Player)list1.Items[i]).IsInjured = false;
                    ((Player)list1.Items[i]).Condition = 10000;
                    ((Player)list1.Items[i]).Jadeness = 0;
                    ((Player)list1.Items[i]).Fitness = 10000;
                }
            }
            this.loadWithExtraArg(Ptr, Extra);
            if (Application.Current.MainWindow is mainFrm)
            {             
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnHealTeamClickStatusLabel");
            }
        }

        /// <summary>
        /// Sets morale and Jadeness on Player rows and, for those with a contract, resets
        /// unhappiness and happiness, then reloads.
        /// </summary>
        private void btnInspire_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    ((Player)list1.Items[i]).Morale = 20;
                    ((Player)list1.Items[i]).Jadeness = 0;
                    // Contract is only touched when HasContract is true.
                    if (((Player)list1.Items[i]).HasContract)
                    {
                        ((Player)list1.Items[i]).Contract.NumberOfUnhappinessMotives = 0;
                        ((Player)list1.Items[i]).Contract.Happiness = 100;
                    }
                }
            }
            this.loadWithExtraArg(Ptr, Extra);
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnInspireClickStatusLabel");
            }
        }

        /// <summary>
        /// Clears the ban flag on every Player row, then reloads and reports in the status label.
        /// </summary>
        private void btnRemoveBans_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    ((Player)list1.Items[i]).IsBanned = false;
                }
            }
            this.loadWithExtraArg(Ptr, Extra);
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnRemoveBansClickStatusLabel");
            }
        }

        /// <summary>
        /// Writes fixed morale, Jadeness, fitness and condition values to every Player row, then
        /// reloads.
        /// </summary>
        private void btnDestroyTeam_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Player)
                {
                    ((Player)list1.Items[i]).Morale = 1;
                    ((Player)list1.Items[i]).Jadeness = 10000;
                    ((Player)list1.Items[i]).Fitness = 5000;
                    ((Player)list1.Items[i]).Condition = 5000;
                }
            }
            this.loadWithExtraArg(Ptr, Extra);
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnDestroyTeamClickStatusLabel");
            }            
        }

        /// <summary>
        /// Builds a fresh menu each time: copy name, a separator, the two job-swap items whose
        /// labels are filled when the menu opens, and, if any staff commands are registered, a
        /// "custom" submenu grouped by category that uses the same handler as the preset button.
        /// </summary>
        private void createStaffContextMenu()
        {
            list1.ContextMenu = null;
            list1.ContextMenu = new ContextMenu();
            MenuItem item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            item.Header = mainFrm.getString("MenuCopyNameToClipboard");
            list1.ContextMenu.Items.Add(item);
            list1.ContextMenu.Items.Add(new Separator());

            // The job items get no header here; list1_ContextMenuOpening sets the header along
            // with the visibility.
            nationalJob = new MenuItem();
            nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
            list1.ContextMenu.Items.Add(nationalJob);
            clubJob = new MenuItem();
            clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
            list1.ContextMenu.Items.Add(clubJob);
            
            Dictionary<string, List<string>> commandsCollection = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);
            if (commandsCollection.Count > 0)
            {
                MenuItem mainCategory = new MenuItem();
                mainCategory.Header = mainFrm.getString("MenuCustom");
                foreach (string categoryName in commandsCollection.Keys)
                {
                    List<string> commandsName = null;
                    if(commandsCollection.TryGetValue(categoryName, out commandsName))
                    {
                        MenuItem commandCategory = new MenuItem();
                        commandCategory.Header = categoryName;
                        foreach (string commandName in commandsName)
                        {
                            MenuItem itemApply = new MenuItem();
                            itemApply.Header = mainFrm.getString("MenuApplyContextMenu") + commandName;
                            itemApply.Tag = commandName;
                            itemApply.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            commandCategory.Items.Add(itemApply);
                        }
                        mainCategory.Items.Add(commandCategory);
                    }
                }
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(mainCategory);
            }
        }

        /// <summary>
        /// Opens the swap dialog for the selected person's national-team job, with the final
        /// argument set to true. A message box appears when the dialog is accepted and reports a
        /// gamer.
        /// </summary>
        private void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff person = (Staff)list1.SelectedItem;
                windows.wnd_Swap wnd = new windows.wnd_Swap();
                wnd.load(person.NationJob, FMRTE_GUI.windows.wnd_Swap.PersonType.Staff, person, true);
                wnd.lblInfo.Content = mainFrm.getString("MenuSwapInfo");
                wnd.lblTitle.Content = mainFrm.getString("MenuSwapTitle");
                if (wnd.ShowDialog() == true)
                {
                    if (wnd.isGamer)
                    {
                        MessageBox.Show(mainFrm.getString("MenuSwapMessageBox"));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same dialog for the club job, passing the contract's JobType and false as the final
        /// argument. People without a contract are skipped, as the menu item is hidden for them
        /// anyway.
        /// </summary>
        private void MenuSwapClubJob_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff person = (Staff)list1.SelectedItem;
                if (person.HasContract)
                {
                    windows.wnd_Swap wnd = new windows.wnd_Swap();
                    wnd.load(person.Contract.JobType, FMRTE_GUI.windows.wnd_Swap.PersonType.Staff, person, false);
                    wnd.lblInfo.Content = mainFrm.getString("MenuSwapInfo");
                    wnd.lblTitle.Content = mainFrm.getString("MenuSwapTitle");
                    if (wnd.ShowDialog() == true)
                    {
                        if (wnd.isGamer)
                        {
                            MessageBox.Show(mainFrm.getString("MenuSwapMessageBox"));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected person's displayed name to the clipboard through the framework
        /// helper.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Staff p = (Staff)list1.SelectedItem;
                FMRTE_Framework.Converters.Common.setClipboardText(p.DisplayedName);
            }
        }

        /// <summary>
        /// Sets up the two job-swap items just before the menu shows, because their text depends on
        /// the current selection.
        /// </summary>
        private void list1_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Swapping works on one person, so with no selection or several selected rows both job
            // items are hidden; the copy and custom items stay visible.
            if (list1.SelectedItems.Count > 1 || list1.SelectedItem == null)
            {
                nationalJob.Visibility = System.Windows.Visibility.Collapsed;
                clubJob.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            Staff p = (Staff)list1.SelectedItem;

            // Each label names the team the job belongs to, e.g. the swap-nation text followed by
            // the national team in parentheses.
            if (p.NationalTeam != null)
            {
                nationalJob.Visibility = System.Windows.Visibility.Visible;
                nationalJob.Header = mainFrm.getString("MenuSwapNationJob") + "(" + p.NationalTeam + ")";
            }
            else
            {
                nationalJob.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (p.HasContract)
            {
                clubJob.Visibility = System.Windows.Visibility.Visible;
                clubJob.Header = mainFrm.getString("MenuSwapClubJob") + "(" + p.Team + ")";
            }
            else
            {
                clubJob.Visibility = System.Windows.Visibility.Collapsed;
            }
             
        }


        #endregion

        /// <summary>
        /// Extends every contracted staff member's expiry by four years, then refills and regrids
        /// without rebuilding the preset button menu. AddYears keeps the day and month, except that
        /// 29 February becomes 28 February in a non-leap target year.
        /// </summary>
        private void btnRenew_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff tmp = (Staff)list1.Items[i];
                    if (tmp.HasContract)
                    {
                        tmp.Contract.ContractExpiryDate = tmp.Contract.ContractExpiryDate.AddYears(4);
                    }
                }
            }
            fillStaffList();
            updateGrid();
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnRenewClickStatusLabel");
            }
        }

        /// <summary>
        /// Sets every contracted staff member's expiry to the current in-game date, then refreshes
        /// the list and grid.
        /// </summary>
        private void btnExpire_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff tmp = (Staff)list1.Items[i];
                    if (tmp.HasContract)
                    {
                        tmp.Contract.ContractExpiryDate = Global.IngameDate;
                    }
                }
            }
            fillStaffList();
            updateGrid();
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnExpireClickStatusLabel");
            }
        }

        /// <summary>
        /// Adds one year to every staff contract expiry, then refreshes the list and grid.
        /// </summary>
        private void btnOneMoreYear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff tmp = (Staff)list1.Items[i];
                    if (tmp.HasContract)
                    {
                        tmp.Contract.ContractExpiryDate = tmp.Contract.ContractExpiryDate.AddYears(1);
                    }
                }
            }
            fillStaffList();
            updateGrid();
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnOneMoreYearClickStatusLabel");
            }
        }

        /// <summary>
        /// Takes a year off a contract only when the expiry lies after the in-game date and at
        /// least 365 days remain.
        /// </summary>
        private void btnRemoveOneYear_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < list1.Items.Count; i++)
            {
                if (list1.Items[i] is Staff)
                {
                    Staff tmp = (Staff)list1.Items[i];
                    if (tmp.HasContract)
                    {
                        DateTime d = Global.IngameDate;
                        if (tmp.Contract.ContractExpiryDate > d)
                        {
                            // The remaining time is turned into a DateTime counted from 1 January
                            // of year 1, so Year is 1 until 365 days have passed. Example: 516
                            // days left gives a date in year 2, so a year is removed; 200 days
                            // left gives year 1, so the contract is unchanged.
                            d = new DateTime(tmp.Contract.ContractExpiryDate.Ticks - d.Ticks);
                            if(d.Year-1>0)
                            {
                                tmp.Contract.ContractExpiryDate = tmp.Contract.ContractExpiryDate.AddYears(-1);
                            }
                        }
                    }
                }
            }
            fillStaffList();
            updateGrid();
            if (Application.Current.MainWindow is mainFrm)
            {
                (Application.Current.MainWindow as mainFrm).statusLabel.Content = mainFrm.getString("btnRemoveOneYearClickStatusLabel");
            }
        }

        /// <summary>
        /// Opens the preset menu on a normal click, placed relative to the page, instead of waiting
        /// for a right click on the button.
        /// </summary>
        private void btnCustomPresets_Click(object sender, RoutedEventArgs e)
        {
            if(btnCustomPresets.ContextMenu!=null)
            {
                btnCustomPresets.ContextMenu.PlacementTarget = this;
                btnCustomPresets.ContextMenu.IsOpen = true;
            }
          
        }
    }
}
