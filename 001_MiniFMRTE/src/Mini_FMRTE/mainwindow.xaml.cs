/*
 * Shows the attributes of whichever game object is active in a set of grids, one grid each for
 * players, clubs and staff, and lets the user edit and save the layout of those grids. The
 * constructor loads settings, reads the program's file version, loads the language file and tries
 * to attach to the game process. The Loaded handler then fills the type combo, rebuilds each grid
 * from its XML layout file and starts a background thread. Once a second that thread checks
 * Global.ActiveObject and, through the dispatcher, shows the matching grid. Edit mode pauses that
 * display, and every layout change is written back to the XML files at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.Settings;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using System.Reflection;
using Mini_FMRTE.windows;

//For Serializing
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Threading;

namespace Mini_FMRTE
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class mainFrm : Window
    {
        /// <summary>
        /// Parameterless delegate used with Dispatcher.Invoke to run showPlayer, showStaff and
        /// hideGridsUnlessEditing on the UI thread from the polling thread.
        /// </summary>
        public delegate void BasicDelegate();

        /// <summary>
        /// One layout file per grid type, stored in the miniFMRTE folder under the application base
        /// directory; exportToXml and importFromXml build the full path from these names.
        /// </summary>
        public const string Players_FILENAME = "players.xml";
        public const string Staff_FILENAME = "staff.xml";
        public const string Clubs_FILENAME = "clubs.xml";
        
        /// <summary>
        /// Each list mirrors one grid as cells of attribute info with a row and column. saveChanges
        /// rebuilds a list from its grid's children, and importFromXml replaces it wholesale from
        /// disk.
        /// </summary>
        private List<ItemPosition> playersAttributes = new List<ItemPosition>();
        private List<ItemPosition> clubsAttributes = new List<ItemPosition>();
        private List<ItemPosition> staffAttributes = new List<ItemPosition>();

        /// <summary>
        /// While editMode is true the polling thread skips all updates and showPlayer and showStaff
        /// return early; editingType picks the grid that the add, remove and save buttons act on.
        /// </summary>
        private bool editMode = false;
        private AttributeObjectType editingType = AttributeObjectType.Player;

        /// <summary>
        /// File version of the entry assembly, compared with the language file's supported version
        /// in reloadLang; it stays null when the assembly carries no file version attribute.
        /// </summary>
        private string buildV;

        /// <summary>
        /// Order matters: settings must load before reloadLang because the language file name comes
        /// from FMRTESettings.Config.Language, and buildV must be set before reloadLang because the
        /// version check reads it.
        /// </summary>
        public mainFrm()
        {
            InitializeComponent();
            FMRTESettings.Config.Load();
            Assembly a = Assembly.GetEntryAssembly();
            Type t = typeof(AssemblyFileVersionAttribute);

            // Every custom attribute is scanned and matched on its exact type; if more than one
            // matched, the last one would win.
            object[] docAttrs = a.GetCustomAttributes(true);
            foreach (object obj in docAttrs)
            {
                if (obj.GetType() == t)
                {
                    buildV = ((AssemblyFileVersionAttribute)obj).Version ?? "";
                }
            }
            reloadLang();
            loadGame();
        }
        #region Game
        /// <summary>
        /// Runs once the window is loaded. fillCombos makes Player the editing type, the three
        /// imports fill the grids, hideGrids hides them all until an object is active, and the
        /// polling thread starts last so it finds the grids already filled.
        /// </summary>
        private void miniFMRTE1_Loaded(object sender, RoutedEventArgs e)
        {
            fillCombos();
            importFromXml(AttributeObjectType.Player);
            importFromXml(AttributeObjectType.Club);
            importFromXml(AttributeObjectType.Coach);
            hideGrids();
            startCurrentObjectThread();
            
        }
        /// <summary>
        /// Starts a window drag whenever the left button goes down on an area that does not handle
        /// the click itself, so the window can be moved from anywhere.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
        /// <summary>
        /// Attaches to the game process and checks that a save game is loaded. There are four
        /// outcomes: game not detected gives a warning; status NOT_DETECTED checks the save game
        /// right away; WSM status with a stored version reuses that version; anything else asks for
        /// the version in a dialog. In every path that builds an FMGameData, a false validSaveGame
        /// shows the "load your save game" message.
        /// </summary>
        private void loadGame()
        {
            // Status and process are cleared before the checks below read them, so a previous
            // attach is not carried over.
            ProcessManager.isLoaded = GameLoadedStatus.UNKNOWN;
            ProcessManager.FMProcess = null;
            bool b = false;
            if (ProcessManager.isLoaded == GameLoadedStatus.NOT_DETECTED)
            {
                b = true;
            }
            if (ProcessManager.gameDetected)
            {
                if (b)
                {
                    FMGameData gdt = new FMGameData();
                    if (gdt.validSaveGame)
                    {
                    }
                    else
                    {
                        gdt = null;
                        b = false;
                        System.Windows.MessageBox.Show(getString("/MainWindow/Common/YouNeedToLoadYourSaveGame/@Name"));
                    }

                }
                else
                {
                    // The stored version is used only with WSM status and when the config holds a
                    // real version. This skips the selection dialog on later starts.
                    if (ProcessManager.isLoaded == GameLoadedStatus.WSM_DETECTED && FMRTESettings.Config.FMVersion != FullGameVersions.NOT_LOADED)
                    {
                        ProcessManager.FMProcess = ProcessManager.LoadProcess(FMRTESettings.Config.FMVersion);
                        FMGameData gdt = new FMGameData();
                        if (gdt.validSaveGame)
                        {
                            b = true;
                        }
                        else
                        {
                            gdt = null;
                            b = false;
                            System.Windows.MessageBox.Show(getString("/MainWindow/Common/YouNeedToLoadYourSaveGame/@Name"));
                        }
                    }
                    else
                    {
                        // The dialog is initialised and told whether WSM applies before it is
                        // shown. If it is cancelled, nothing is loaded and no message appears.
                        windows.wnd_SelectFMVersion f = new windows.wnd_SelectFMVersion();
                        f.init();
                        f.IsWSM = ProcessManager.isWSM;
                        if (f.ShowDialog() == true)
                        {
                            // The chosen version is remembered only for WSM status. Otherwise
                            // NOT_LOADED is stored, which fails the stored-version test above, so
                            // the dialog appears again on the next start; the process itself is
                            // still loaded with the chosen version.
                            if (ProcessManager.isLoaded == GameLoadedStatus.WSM_DETECTED)
                            {

                                FMRTESettings.Config.FMVersion = f.version;
                            }
                            else
                            {
                                FMRTESettings.Config.FMVersion = FullGameVersions.NOT_LOADED;
                            }
                            FMRTESettings.Config.Save();
                            ProcessManager.FMProcess = ProcessManager.LoadProcess(f.version);
                            FMGameData gdt = new FMGameData();
                            if (gdt.validSaveGame)
                            {
                                b = true;
                            }
                            else
                            {
                                gdt = null;
                                b = false;
                                System.Windows.MessageBox.Show(getString("/MainWindow/Common/YouNeedToLoadYourSaveGame/@Name"));
                            }
                        }
                        f = null;
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(getString("/MainWindow/Common/FMNotDetected/@Name"), getString("/MainWindow/Common/ERROR/@Name"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion

        #region EditMode
        /// <summary>
        /// Only Player and Coach are offered, labelled "Player" and "Staff", so the club grid
        /// cannot be chosen from the combo. Setting SelectedIndex to 0 raises SelectionChanged,
        /// which sets editingType to Player.
        /// </summary>
        private void fillCombos()
        {
            comboTypes.Items.Clear();
            comboTypes.Items.Add(new KeyValuePair<AttributeObjectType, string>(AttributeObjectType.Player, "Player"));
            comboTypes.Items.Add(new KeyValuePair<AttributeObjectType, string>(AttributeObjectType.Coach, "Staff"));
            comboTypes.DisplayMemberPath = "Value";
            comboTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// The cast holds because fillCombos adds only KeyValuePair items of this type. All grids
        /// are hidden first so that exactly one grid, the one matching the chosen type, ends up
        /// visible.
        /// </summary>
        private void comboTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboTypes.SelectedItem != null)
            {
                editingType = ((KeyValuePair<AttributeObjectType, string>)comboTypes.SelectedItem).Key;
                //Hide all Grids
                PlayersGrid.Visibility = System.Windows.Visibility.Hidden;
                ClubsGrid.Visibility = System.Windows.Visibility.Hidden;
                StaffGrid.Visibility = System.Windows.Visibility.Hidden;

                switch (editingType)
                {
                    case AttributeObjectType.Player:
                        PlayersGrid.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case AttributeObjectType.Club:
                        ClubsGrid.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case AttributeObjectType.Coach:
                        StaffGrid.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        break;
                }
                   
              
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
          
        }

        /// <summary>
        /// Toggles edit mode. Every attribute item in all three grids gets the new state
        /// (!editMode) before the flag itself flips, and the three edit panels follow the new
        /// state.
        /// </summary>
        private void btnEditMode_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in PlayersGrid.Children)
	        {
                if (item is userAttributeItem)
                {
                    userAttributeItem attr = (userAttributeItem)item;
                    attr.EditMode = !editMode;                    
                }
	        }
            foreach (var item in ClubsGrid.Children)
            {
                if (item is userAttributeItem)
                {
                    userAttributeItem attr = (userAttributeItem)item;
                    attr.EditMode = !editMode;
                }
            }
            foreach (var item in StaffGrid.Children)
            {
                if (item is userAttributeItem)
                {
                    userAttributeItem attr = (userAttributeItem)item;
                    attr.EditMode = !editMode;
                }
            }
            hideGrids();
            editMode = !editMode;
            if (editMode == false)
            {
                gridEdit_Bottom.Visibility = System.Windows.Visibility.Hidden;
                gridEdit_Top.Visibility = System.Windows.Visibility.Hidden;
                gridEdit_Side.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                gridEdit_Bottom.Visibility = System.Windows.Visibility.Visible;
                gridEdit_Top.Visibility = System.Windows.Visibility.Visible;
                gridEdit_Side.Visibility = System.Windows.Visibility.Visible;
            }
            // Setting SelectedIndex to 0 when it is already 0 raises no SelectionChanged, so the
            // handler is called directly; it ignores its arguments, so nulls are fine, and it
            // shows the players grid.
            comboTypes.SelectedIndex = 0;
            comboTypes_SelectionChanged(null, null);
            // On leaving edit mode the grids are hidden and currentObject is cleared. The polling
            // thread then sees a change on its next tick and redisplays the active object.
            if (!editMode)
            {
                hideGrids();
                currentObject = null;
            }
        }

        /// <summary>
        /// Adds a row to the grid being edited and fills it with one new item per existing column.
        /// For example, a grid of 3 columns and 2 rows gains row index 2 holding items at columns
        /// 0, 1 and 2. With no columns, the row stays empty.
        /// </summary>
        private void btnNewVer_Click(object sender, RoutedEventArgs e)
        {
            RowDefinition rd = new RowDefinition();
            switch (editingType)
            {
                case AttributeObjectType.Player:
                    PlayersGrid.RowDefinitions.Add(rd);
                    refreshUI_AddItem(true,PlayersGrid);
                    break;
                case AttributeObjectType.Club:
                    ClubsGrid.RowDefinitions.Add(rd);
                    refreshUI_AddItem(true, ClubsGrid);
                    break;
                case AttributeObjectType.Coach:
                    StaffGrid.RowDefinitions.Add(rd);
                    refreshUI_AddItem(true, StaffGrid);
                    break;
            }
        }

        /// <summary>
        /// Removes the last row and its items. The players branch removes the definition first, the
        /// others remove the items first; both pass index len - 1 rather than a fresh count, so the
        /// same items go either way. For example, 4 rows give index 3.
        /// </summary>
        private void btnRemVer_Click(object sender, RoutedEventArgs e)
        {
            int len;
            switch (editingType)
            {
                case AttributeObjectType.Player:
                    len = PlayersGrid.RowDefinitions.Count;
                    if (len > 0)
                    {
                        PlayersGrid.RowDefinitions.RemoveAt(len - 1);
                        refreshUI_RemItem(true, PlayersGrid, len - 1);
                    }
                    break;
                case AttributeObjectType.Club:
                    len = ClubsGrid.RowDefinitions.Count;
                    if (len > 0)
                    {
                        refreshUI_RemItem(true, ClubsGrid, len - 1);  
                        ClubsGrid.RowDefinitions.RemoveAt(len - 1);                        
                    }
                    break;
                case AttributeObjectType.Coach:
                    len = StaffGrid.RowDefinitions.Count;
                    if (len > 0)
                    {
                        refreshUI_RemItem(true, StaffGrid, len -1);                       
                        StaffGrid.RowDefinitions.RemoveAt(len - 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// The new column uses Auto width, so it sizes to its items; every existing row gets one
        /// item in it.
        /// </summary>
        private void btnNewHor_Click(object sender, RoutedEventArgs e)
        {
            ColumnDefinition cd = new ColumnDefinition();
            cd.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Auto));
            switch (editingType)
            {
                case AttributeObjectType.Player:
                    PlayersGrid.ColumnDefinitions.Add(cd);
                    refreshUI_AddItem(false, PlayersGrid);
                    break;
                case AttributeObjectType.Club:
                    ClubsGrid.ColumnDefinitions.Add(cd);
                    refreshUI_AddItem(false, ClubsGrid);
                    break;
                case AttributeObjectType.Coach:
                    StaffGrid.ColumnDefinitions.Add(cd);
                    refreshUI_AddItem(false, StaffGrid);
                    break;
            }
        }
        /// <summary>
        /// Removes the last column, and with it the items whose column equals the old last index;
        /// with no columns nothing happens.
        /// </summary>
        private void btnRemHor_Click(object sender, RoutedEventArgs e)
        {
            int len;
            switch (editingType)
            {
                case AttributeObjectType.Player:
                    len = PlayersGrid.ColumnDefinitions.Count;
                    if (len > 0)
                    {
                        PlayersGrid.ColumnDefinitions.RemoveAt(len - 1);
                        refreshUI_RemItem(false, PlayersGrid, len - 1);
                    }
                    break;
                case AttributeObjectType.Club:
                    len = ClubsGrid.ColumnDefinitions.Count;
                    if (len > 0)
                    {
                        ClubsGrid.ColumnDefinitions.RemoveAt(len - 1);
                        refreshUI_RemItem(false, ClubsGrid, len - 1);
                    }
                    break;
                case AttributeObjectType.Coach:
                    len = StaffGrid.ColumnDefinitions.Count;
                    if (len > 0)
                    {
                        StaffGrid.ColumnDefinitions.RemoveAt(len - 1);
                        refreshUI_RemItem(false, StaffGrid, len-1);
                    }
                    break;
            }
        }
        /// <summary>
        /// Puts new items in the last row or last column, so the caller must add the definition
        /// before calling; both counts are read after that addition. New items take editingType and
        /// start in edit mode, and the whole layout is then saved, so each addition is written to
        /// disk at once.
        /// </summary>
        private void refreshUI_AddItem(bool isVertical, Grid LayoutRoot)
        {
            int countCol = LayoutRoot.ColumnDefinitions.Count;
            int countRow = LayoutRoot.RowDefinitions.Count;

            if (isVertical)
            {
                for (int i = 0; i < countCol; i++)
                {
                    userAttributeItem attr = new userAttributeItem(editingType);
                    attr.EditMode = true;
                    attr.SetValue(Grid.RowProperty, countRow - 1);
                    attr.SetValue(Grid.ColumnProperty, i);
                    LayoutRoot.Children.Add(attr);
                }
            }
            else
            {
                for (int i = 0; i < countRow; i++)
                {
                    userAttributeItem attr = new userAttributeItem(editingType);
                    attr.EditMode = true;
                    attr.SetValue(Grid.RowProperty, i);
                    attr.SetValue(Grid.ColumnProperty, countCol -1);
                    LayoutRoot.Children.Add(attr);
                }
            }
            saveChanges(editingType);
        }
        /// <summary>
        /// Matching items are collected first and removed afterwards, because removing from
        /// Children inside the index loop would shift later elements and skip some. Rows match on
        /// &gt;= the index, so items placed in rows past it go too; columns match only on ==.
        /// </summary>
        private void refreshUI_RemItem(bool isVertical, Grid LayoutRoot, int indexRemoved)
        {
            List<UIElement> listUI = new List<UIElement>();
            for (int i = 0; i < LayoutRoot.Children.Count; i++)
			        {
                if (LayoutRoot.Children[i] is userAttributeItem)
                {
                    int row = (int)LayoutRoot.Children[i].GetValue(Grid.RowProperty);
                    int column = (int)LayoutRoot.Children[i].GetValue(Grid.ColumnProperty);
                    if (isVertical && row >= indexRemoved)
                    {
                        listUI.Add(LayoutRoot.Children[i]);
                    }
                    else if (!isVertical && column == indexRemoved)
                    {
                        listUI.Add(LayoutRoot.Children[i]);
                    }
                }
			        }
            for (int i = 0; i < listUI.Count; i++)
            {
                UIElement ui = listUI[i];
                LayoutRoot.Children.Remove(ui);
                ui = null;                                
                listUI[i] = null;
            }
            listUI.Clear();
            listUI = null;
          
            // Saves straight away, so the file always matches the grid after a removal.
            saveChanges(editingType);
        }
        /// <summary>
        /// Adds one item per stored position without clearing existing children, so it fits only a
        /// freshly imported list. It tracks the highest row and column so that the definitions
        /// cover every item placed; items start outside edit mode.
        /// </summary>
        private void refreshUI(AttributeObjectType type)
        {
            switch (type)
            {
                case AttributeObjectType.Player:                    
                    int maxRow = -1;
                    int maxColumn = -1;
                    foreach (ItemPosition item in playersAttributes)
                    {
                        if (item.Row > maxRow)
                            maxRow = item.Row;
                        if (item.Column > maxColumn)
                            maxColumn = item.Column;

                        userAttributeItem itemUI = new userAttributeItem(AttributeObjectType.Player);
                        itemUI.Item = item.AttributeInfo;
                        itemUI.EditMode = false;
                        itemUI.SetValue(Grid.RowProperty, item.Row);
                        itemUI.SetValue(Grid.ColumnProperty, item.Column);
                        PlayersGrid.Children.Add(itemUI);                        
                    }
                    // Definitions are added until the highest index used fits. For example, items
                    // at rows 0, 1 and 3 give maxRow 3, so the grid grows to four rows. An empty
                    // list leaves both maxima at -1 and adds nothing.
                    while (PlayersGrid.ColumnDefinitions.Count-1 < maxColumn)
                    {
                        PlayersGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    }
                    while (PlayersGrid.RowDefinitions.Count-1 < maxRow)
                    {
                        PlayersGrid.RowDefinitions.Add(new RowDefinition());
                    }                    
                    break;
                case AttributeObjectType.Coach:                    
                    int maxRowStaff = -1;
                    int maxColumnStaff = -1;
                    foreach (ItemPosition item in staffAttributes)
                    {
                        if (item.Row > maxRowStaff)
                            maxRowStaff = item.Row;
                        if (item.Column > maxColumnStaff)
                            maxColumnStaff = item.Column;

                        userAttributeItem itemUI = new userAttributeItem(AttributeObjectType.Coach);
                        itemUI.Item = item.AttributeInfo;
                        itemUI.EditMode = false;
                        itemUI.SetValue(Grid.RowProperty, item.Row);
                        itemUI.SetValue(Grid.ColumnProperty, item.Column);
                        StaffGrid.Children.Add(itemUI);
                    }
                    while (StaffGrid.ColumnDefinitions.Count-1 < maxColumnStaff)
                    {
                        StaffGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    }
                    while (StaffGrid.RowDefinitions.Count-1 < maxRowStaff)
                    {
                        StaffGrid.RowDefinitions.Add(new RowDefinition());
                    }                    
                    break;
                // Club and any other type land here, leaving the grid unchanged.
                default:
                    break;
            }
        }
        #endregion


        /// <summary>
        /// Rebuilds the layout list of the given type from every attribute item in its grid,
        /// reading each item's attached Row and Column and its Item. Other children are ignored.
        /// The list keeps the Children order and is then written to that type's file.
        /// </summary>
        private void saveChanges(AttributeObjectType type)
        {
            if (type == AttributeObjectType.Player)
            {
                playersAttributes.Clear();
                foreach (var item in PlayersGrid.Children)
                {
                    if (item is userAttributeItem)
                    {
                        userAttributeItem attr = (userAttributeItem)item;
                        int row = (int)attr.GetValue(Grid.RowProperty);
                        int column = (int)attr.GetValue(Grid.ColumnProperty);
                        ItemPosition p = new ItemPosition();
                        p.AttributeInfo = attr.Item;
                        p.Column = column;
                        p.Row = row;
                        playersAttributes.Add(p);
                    }
                }
                exportToXml(Players_FILENAME, playersAttributes);
            }
            else if (type == AttributeObjectType.Club)
            {
                clubsAttributes.Clear();
                foreach (var item in ClubsGrid.Children)
                {
                    if (item is userAttributeItem)
                    {
                        userAttributeItem attr = (userAttributeItem)item;
                        int row = (int)attr.GetValue(Grid.RowProperty);
                        int column = (int)attr.GetValue(Grid.ColumnProperty);
                        ItemPosition p = new ItemPosition();
                        p.AttributeInfo = attr.Item;
                        p.Column = column;
                        p.Row = row;
                        clubsAttributes.Add(p);
                    }
                }
                exportToXml(Clubs_FILENAME, clubsAttributes);
            }
            else if (type == AttributeObjectType.Coach)
            {
                staffAttributes.Clear();
                foreach (var item in StaffGrid.Children)
                {
                    if (item is userAttributeItem)
                    {
                        userAttributeItem attr = (userAttributeItem)item;
                        int row = (int)attr.GetValue(Grid.RowProperty);
                        int column = (int)attr.GetValue(Grid.ColumnProperty);
                        ItemPosition p = new ItemPosition();
                        p.AttributeInfo = attr.Item;
                        p.Column = column;
                        p.Row = row;
                        staffAttributes.Add(p);
                    }
                }
                exportToXml(Staff_FILENAME, staffAttributes);
            }                        
        }



        /// <summary>
        /// Creates the folder, which does nothing if it already exists, and serializes the list
        /// into the file, overwriting any previous content. Any error is shown with its full
        /// exception text in a message box and is not rethrown.
        /// </summary>
        private void exportToXml(string filename, List<ItemPosition> items)
        {
            try
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\miniFMRTE\\");
                string folder = AppDomain.CurrentDomain.BaseDirectory + "\\miniFMRTE";
                XmlSerializer x = new XmlSerializer(typeof(List<ItemPosition>));
                TextWriter writer = new StreamWriter(folder + "\\"+ filename);
                x.Serialize(writer, items);
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }            
        }

        /// <summary>
        /// Reads the layout file of the given type into its list, then places the items on the
        /// grid. Any exception is swallowed, such as a missing file on first run or malformed XML;
        /// in that case the list keeps its earlier value and refreshUI is not called.
        /// </summary>
        private void importFromXml(AttributeObjectType type)
        {
            try
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory + "\\miniFMRTE";
                if (type == AttributeObjectType.Player)
                {
                    using (TextReader reader = new StreamReader(folder + "\\"+Players_FILENAME))
                    {
                        XmlSerializer x = new XmlSerializer(typeof(List<ItemPosition>));
                        playersAttributes = (List<ItemPosition>)x.Deserialize(reader);
                        reader.Close();
                    }
                    refreshUI(type);
                }
                else if (type == AttributeObjectType.Club)
                {
                    using (TextReader reader = new StreamReader(folder + "\\" + Clubs_FILENAME))
                    {
                        XmlSerializer x = new XmlSerializer(typeof(List<ItemPosition>));
                        clubsAttributes = (List<ItemPosition>)x.Deserialize(reader);
                        reader.Close();
                    }
                    refreshUI(type);
                }
                else if (type == AttributeObjectType.Coach)
                {
                    using (TextReader reader = new StreamReader(folder + "\\" + Staff_FILENAME))
                    {
                        XmlSerializer x = new XmlSerializer(typeof(List<ItemPosition>));
                        staffAttributes = (List<ItemPosition>)x.Deserialize(reader);
                        reader.Close();
                    }
                    refreshUI(type);
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Saves only the type currently selected in the combo.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            saveChanges(editingType);
        }

        #region CurrentObject

        /// <summary>
        /// Static and internal, so code outside this window reads the object last shown.
        /// </summary>
        internal static BaseObject currentObject;

        /// <summary>
        /// A thread already running is aborted before a new one starts. The thread is a background
        /// thread, so it does not keep the process alive after the window closes.
        /// </summary>
        private Thread threadCurrentObj = null;
        public void startCurrentObjectThread()
        {
            if (threadCurrentObj != null)
                threadCurrentObj.Abort();
            threadCurrentObj = new Thread(threadCurrentObj_DoWork);
            threadCurrentObj.IsBackground = true;
            threadCurrentObj.Start();
        }

        /// <summary>
        /// Polls once a second and compares references. Example: A becomes active, so it is shown;
        /// on the next tick A is still active, so nothing is redrawn; A goes null, so the grids are
        /// hidden and currentObject is cleared; A returns and is shown again. Dispatcher.Invoke
        /// blocks until the UI thread has run the delegate.
        /// </summary>
        private void threadCurrentObj_DoWork()
        {
            while (true)
            {
                if (!editMode)
                {
                    if (currentObject == null || (currentObject != null && currentObject != Global.ActiveObject))
                    {
                        if (Global.ActiveObject != null)
                        {
                            currentObject = Global.ActiveObject;
                            if (currentObject != null)
                            {
                                // Player is tested before Staff. Any other object type hides the
                                // grids instead of showing one.
                                if (currentObject is Player)
                                {
                                    PlayersGrid.Dispatcher.Invoke(new BasicDelegate(showPlayer));
                                }
                                else if (currentObject is Staff)
                                {
                                    stackPanel.Dispatcher.Invoke(new BasicDelegate(showStaff));
                                }
                                else
                                {
                                    stackPanel.Dispatcher.Invoke(new BasicDelegate(hideGridsUnlessEditing));
                                }
                            }
                        }
                    }
                    if (Global.ActiveObject == null)
                    {
                        stackPanel.Dispatcher.Invoke(new BasicDelegate(hideGridsUnlessEditing));
                        currentObject = null;
                    }
                }
                Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// editMode is checked again on the UI thread because it may have changed after the polling
        /// thread's check. Every child is cast to userAttributeItem, so the grid must hold only
        /// such items, and each item is asked to update its bindings for the new object.
        /// </summary>
        private void showPlayer()
        {
            if (editMode) return;
            hideGrids();            
            PlayersGrid.Visibility = System.Windows.Visibility.Visible;
            foreach (var item in PlayersGrid.Children)
            {
                userAttributeItem atUI = (userAttributeItem)item;
                atUI.updateBindings();
            }
        }

        /// <summary>
        /// Same steps as showPlayer, applied to the staff grid.
        /// </summary>
        private void showStaff()
        {
            if (editMode) return;
            hideGrids();
            StaffGrid.Visibility = System.Windows.Visibility.Visible;
            foreach (var item in StaffGrid.Children)
            {
                userAttributeItem atUI = (userAttributeItem)item;
                atUI.updateBindings();
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the grids keep their layout space while invisible.
        /// </summary>
        private void hideGrids()
        {
            PlayersGrid.Visibility = System.Windows.Visibility.Hidden;
            ClubsGrid.Visibility = System.Windows.Visibility.Hidden;
            StaffGrid.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Runs on the UI thread for the polling thread, and leaves the grids alone while the user
        /// is editing them.
        /// </summary>
        private void hideGridsUnlessEditing()
        {
            if (!editMode)
                hideGrids();
        }
        #endregion

        /// <summary>
        /// Static so that the static getString can read it. reloadLang, loadInternalLangFile and
        /// loadLanguages each replace it with a new provider.
        /// </summary>
        private static System.Windows.Data.XmlDataProvider xmlLang = null;
        /// <summary>
        /// Loads the configured language file synchronously from the application's site of origin;
        /// Refresh makes it load now. The supported version is read with retNull true, so a missing
        /// entry gives an empty string. An empty version or any exception switches to the built-in
        /// English file, and the control labels are set in every path.
        /// </summary>
        private void reloadLang()
        {
            try
            {
                xmlLang = new System.Windows.Data.XmlDataProvider();
                xmlLang.IsAsynchronous = false;
                if (xmlLang != null)
                {
                    xmlLang.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }
                xmlLang.Refresh();
                string ver = getString("/MainWindow/EditorInfo/SupportedVersion/@ID", true);
                if (ver != string.Empty)
                {
                    Version locVer; Version langVer;
                    // Versions are compared part by part, with missing parts read as 0. If either
                    // string fails to parse, the chosen file is kept.
                    if (Version.TryParse(ver, out langVer) && Version.TryParse(buildV, out locVer))
                    {
                        if (padVersion(langVer) < padVersion(locVer))
                        {
                            MessageBox.Show("You are using an old Translation File, this file is not supported, FMRTE will now change the Language to English");
                            loadInternalLangFile();
                        }
                    }

                }
                else
                {
                    MessageBox.Show(buildV);
                    MessageBox.Show("You are using an unknown Translation File, this file is not supported, FMRTE will change to the default one");
                    loadInternalLangFile();
                }
                reloadLangAux();
            }
            catch (Exception ex)
            {
                loadInternalLangFile();
                reloadLangAux();
            }
        }
        /// <summary>
        /// Version parsed from "1.2" has Build and Revision set to -1, and -1 sorts below 0, so 1.2
        /// would count as older than 1.2.0.0. Raising them to 0 makes the two equal.
        /// </summary>
        private static Version padVersion(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }
        /// <summary>
        /// Sets the edit-panel captions from the current language document, so it must run after
        /// xmlLang has been assigned.
        /// </summary>
        private void reloadLangAux()
        {
            lblEdit.Content = getString("/MainWindow/MiniFMRTE/Config/Edit/@Name");
            btnNewHor.Content = getString("/MainWindow/MiniFMRTE/Config/AddColumn/@Name");
            btnRemHor.Content = getString("/MainWindow/MiniFMRTE/Config/RemColumn/@Name");
            btnNewVer.Content = getString("/MainWindow/MiniFMRTE/Config/AddRow/@Name");
            btnRemVer.Content = getString("/MainWindow/MiniFMRTE/Config/RemRow/@Name");
            btnSave.Content = getString("/MainWindow/MiniFMRTE/Config/SaveChanges/@Name");
        }
        /// <summary>
        /// Points the provider at the English file built into the application assembly, unlike the
        /// site-of-origin folder that reloadLang reads.
        /// </summary>
        private void loadInternalLangFile()
        {
            xmlLang = new System.Windows.Data.XmlDataProvider();
            xmlLang.IsAsynchronous = false;
            if (xmlLang != null)
            {
                xmlLang.Source = new Uri("pack://application:,,,/Languages/english.xml", UriKind.Absolute);
            }
        }

        /// <summary>
        /// Missing text comes back as "BAD LANG FILE", which makes a missing key visible in the UI.
        /// </summary>
        public static string getString(string xpath)
        {
            return getString(xpath, false);
        }

        /// <summary>
        /// Loads a fixed Dutch file from the site-of-origin Languages folder.
        /// </summary>
        private void loadLanguages()
        {
            xmlLang = new System.Windows.Data.XmlDataProvider();
            xmlLang.IsAsynchronous = false;
            xmlLang.Source = new Uri("pack://siteoforigin:,,,/Languages/dutch.xml", UriKind.Absolute);
        }

        public static string getString(string xpath, bool retNull)
        {
            try
            {
                if (xmlLang != null && xmlLang.Document != null)
                {
                    XmlNode node = xmlLang.Document.SelectSingleNode(xpath);
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                    if (retNull) return "";
                    return "BAD LANG FILE";
                }
                if (retNull) return "";
                return "BAD LANG FILE";
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR Reading Language File");
                if (retNull) return "";
                return "BAD LANG FILE";
            }
        }
        /// <summary>
        /// Aborts the polling thread and clears its field before closing the window.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if(threadCurrentObj != null)
                threadCurrentObj.Abort();
            threadCurrentObj = null;
            this.Close();
        }
        /// <summary>
        /// Minimizes the window.
        /// </summary>
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
    }
}
