/*
 * Runs a companion window that retries a game connection in the background, then on a second
 * background thread watches which object the game reports as selected and shows a grid of
 * attribute cells for it. Three Grids (players, clubs, staff) hold Mini_FMRTE.userAttributeItem
 * cells placed by their attached Grid row and column. Three matching ItemPosition lists mirror
 * those cells: they are written to XML files whenever the layout changes and read back when the
 * window loads. Edit mode makes the cells editable, pauses the monitor's updates, and lets the
 * add/remove handlers resize the grid of the type chosen in the selector. Interface labels come
 * from XPath lookups on a language XML document held in a static XmlDataProvider. Window_Loaded
 * starts layout loading and monitoring only after construction, once the controls exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Exceptions;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for LauncherWindow.xaml
    /// </summary>
    public sealed partial class LauncherWindow : Window
    {
        /// <summary>
        /// Entry assembly's file version, set by the constructor before LoadLanguage reads it;
        /// stays null if the assembly has no AssemblyFileVersionAttribute.
        /// </summary>
        string fileVersion;
        /// <summary>
        /// Static so the static lookup helpers can read it without a window instance; LoadLanguage
        /// and LoadDefaultLanguage replace it with a new provider rather than re-pointing the old
        /// one.
        /// </summary>
        private static XmlDataProvider languageProvider;
        /// <summary>
        /// Object the monitor loop last showed; compared by reference and by MemoryAddress to
        /// decide whether to refresh, and set to null to force the next poll to treat any selection
        /// as new.
        /// </summary>
        internal static BaseObject currentObject;
        /// <summary>
        /// Polling thread from StartMonitoring; only one is kept, because starting again aborts the
        /// previous one first.
        /// </summary>
        Thread monitorThread = null;
        private DoWorkEventHandler doWorkHandler;
        /// <summary>
        /// True while the layout editor is open; the monitor thread reads it and leaves the grids
        /// alone while it is set.
        /// </summary>
        private bool editMode = false;
        /// <summary>
        /// Type whose grid the add/remove and save handlers act on; changed only through the
        /// selector's SelectionChanged handler.
        /// </summary>
        private Mini_FMRTE.AttributeObjectType selectedType = Mini_FMRTE.AttributeObjectType.Player;
        /// <summary>
        /// Mirror of the player grid's cells: rebuilt from the grid by SaveLayout, replaced from
        /// disk by LoadLayout, and turned back into cells by ShowLayout.
        /// </summary>
        private List<Mini_FMRTE.ItemPosition> playersAttributes = new List<Mini_FMRTE.ItemPosition>();
        private List<Mini_FMRTE.ItemPosition> clubsAttributes = new List<Mini_FMRTE.ItemPosition>();
        private List<Mini_FMRTE.ItemPosition> staffAttributes = new List<Mini_FMRTE.ItemPosition>();
        /// <summary>
        /// Time of the last grid refresh; DateTime.MinValue means none yet, which lets the first
        /// selection skip the 500 ms throttle in the monitor loop.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;
        /// <summary>
        /// MemoryAddress of currentObject when it was shown, so the same reference found at a
        /// different address counts as a new selection.
        /// </summary>
        private int lastMemoryAddress = 0;

        /// <summary>
        /// User settings load first and the file version is read next, because LoadLanguage uses
        /// both. The game wait runs on a BackgroundWorker so the UI thread stays free; any
        /// exception inside the try is shown in a message box and the window still opens.
        /// </summary>
        public LauncherWindow()
        {
            InitializeComponent();
            try
            {
                AppContext2.UserSettings.Load();

                BackgroundWorker keepRunner_ProgressChecker;
                // Scans every custom attribute of the entry assembly; if several file-version
                // attributes were present the last one found would win.
                foreach (object obj in Assembly.GetEntryAssembly().GetCustomAttributes(true))
                {
                    if (obj.GetType() == typeof(AssemblyFileVersionAttribute))
                    {
                        fileVersion = ((AssemblyFileVersionAttribute)obj).Version ?? string.Empty;
                    }
                }
                LoadLanguage();
                // The worker is held only in this local; WaitForGame keeps it busy until
                // ConnectToGame succeeds, after which the worker completes.
                keepRunner_ProgressChecker = new BackgroundWorker();
                keepRunner_ProgressChecker.DoWork += new DoWorkEventHandler(WaitForGame);
                keepRunner_ProgressChecker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private static AppConfig appConfig = null;
        /// <summary>
        /// Error paths in this class funnel here to ErrorLogger.createErrorLog; LogException
        /// forwards with an empty message.
        /// </summary>
        internal static void LogError(Exception exception, string message)
        {
            ErrorLogger.createErrorLog(exception, message);
        }
        public static void LogException(Exception exception)
        {
            LogError(exception, string.Empty);
        }
        public static void WriteDiagnostics(System.Text.StringBuilder diagnostics)
        {
            ErrorLogger.createDiagnosticsLog(diagnostics);
        }
        /// <summary>
        /// The given message and caption are used unless they are empty strings, in which case the
        /// exception's message and a StringTable caption replace them. A null message or caption
        /// throws, since Equals is called on it. The dialog is queued with BeginInvoke so any
        /// thread can call this, and the method returns without waiting for the user; the exception
        /// is logged without waiting for the dialog.
        /// </summary>
        public static void ShowErrorDialog(Exception exception, string message, string caption)
        {
            string dialogCaption = string.Empty;
            string dialogText = string.Empty;
            if (!message.Equals(string.Empty))
            {
                dialogText = message;
            }
            else
            {
                dialogText = exception.Message;
            }
            if (!caption.Equals(string.Empty))
            {
                dialogCaption = caption;
            }
            else
            {
                dialogCaption = StringTable.dod(251875211);
            }
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate (object state)
            {
                MessageBox.Show(dialogText, dialogCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }), null);
            LogException(exception);
        }
        /// <summary>
        /// Runs on the worker thread and retries ConnectToGame every five seconds until it returns
        /// true; there is no cancellation, so it keeps trying as long as the connection fails.
        /// </summary>
        void WaitForGame(object sender, DoWorkEventArgs e)
        {
            while (!ConnectToGame())
            {
                // Thread.Sleep can throw ThreadInterruptedException; the empty catch swallows it
                // so the retry loop continues.
                try
                {
                    Thread.Sleep(5000);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Lets the user drag the window by pressing the left button on any part not handled by a
        /// child control.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) { base.OnMouseLeftButtonDown(e); DragMove(); }
        /// <summary>
        /// Called from the worker thread, so the loading label is shown through the dispatcher
        /// rather than touched directly. It takes the AppConfig from acj, keeps it in the static
        /// appConfig field, gives it a new SessionSettings when aca is null, raises
        /// SessionEvent.Connect through acn and sets AppContext.btf. It reports success only when
        /// aby.chn() returns SessionState.Connected. Only FMRTE_Exception is caught; it is shown to
        /// the user and counted as a failure.
        /// </summary>
        bool ConnectToGame()
        {
            bool connected;
            try
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(ShowLoadingLabel), null);
                AppConfig acFacade = AppConfig.acj();
                appConfig = acFacade;
                if (appConfig.aca == null)
                {
                    appConfig.aca = new SessionSettings();
                }
                appConfig.acn(SessionEvent.Connect, string.Empty, null);
                AppContext.btf = true;
                if (appConfig.aby.chn() == global::SessionState.Connected)
                {
                    connected = true;
                    return connected;
                }
                connected = false;
            }
            catch (FMRTE_Exception ex)
            {
                MessageBox.Show(ex.Message);
                connected = false;
            }
            return connected;
        }
        /// <summary>
        /// Only Player and Coach are offered, so through the selector selectedType can only become
        /// one of those two. DisplayMemberPath, read from StringTable, is the property path WPF
        /// uses for each pair's shown text. Setting SelectedIndex to 0 raises SelectionChanged,
        /// which makes the player grid the visible and selected one.
        /// </summary>
        private void FillObjectTypes()
        {
            objectTypeSelector.Items.Clear();
            objectTypeSelector.Items.Add(new KeyValuePair<Mini_FMRTE.AttributeObjectType, string>(Mini_FMRTE.AttributeObjectType.Player, StringTable.dod(251880555)));
            objectTypeSelector.Items.Add(new KeyValuePair<Mini_FMRTE.AttributeObjectType, string>(Mini_FMRTE.AttributeObjectType.Coach, StringTable.dod(251880568)));
            objectTypeSelector.DisplayMemberPath = StringTable.dod(251885261);
            objectTypeSelector.SelectedIndex = 0;
        }
        /// <summary>
        /// A null selection, as happens when the items are cleared, is ignored. The handler reads
        /// only the selector and never its arguments, which is why EditButton_Click can call it
        /// with nulls. All grids are collapsed first, so afterwards exactly one grid is visible for
        /// the three handled types.
        /// </summary>
        private void ObjectTypeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (objectTypeSelector.SelectedItem != null)
            {
                KeyValuePair<Mini_FMRTE.AttributeObjectType, string> keyValuePair = (KeyValuePair<Mini_FMRTE.AttributeObjectType, string>)objectTypeSelector.SelectedItem;
                Mini_FMRTE.AttributeObjectType key = keyValuePair.Key;
                selectedType = key;
                playersGrid.Visibility = Visibility.Collapsed;
                clubsGrid.Visibility = Visibility.Collapsed;
                staffGrid.Visibility = Visibility.Collapsed;
                switch (selectedType)
                {
                    case Mini_FMRTE.AttributeObjectType.Player:
                        playersGrid.Visibility = Visibility.Visible;
                        break;
                    case Mini_FMRTE.AttributeObjectType.Club:
                        clubsGrid.Visibility = Visibility.Visible;
                        break;
                    case Mini_FMRTE.AttributeObjectType.Coach:
                        staffGrid.Visibility = Visibility.Visible;
                        break;
                }
            }
        }
        /// <summary>
        /// The row definition is added before refreshUI_AddItem because that method places cells in
        /// row RowDefinitions.Count - 1. Example: a player grid with 2 rows and 3 columns gets a
        /// third row, then three empty cells at row 2, columns 0 to 2.
        /// </summary>
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            RowDefinition keepRunner_ProgressChecker = new RowDefinition();
            switch (selectedType)
            {
                case Mini_FMRTE.AttributeObjectType.Player:
                    playersGrid.RowDefinitions.Add(keepRunner_ProgressChecker);
                    refreshUI_AddItem(true, playersGrid);
                    break;
                case Mini_FMRTE.AttributeObjectType.Club:
                    clubsGrid.RowDefinitions.Add(keepRunner_ProgressChecker);
                    refreshUI_AddItem(true, clubsGrid);
                    break;
                case Mini_FMRTE.AttributeObjectType.Coach:
                    staffGrid.RowDefinitions.Add(keepRunner_ProgressChecker);
                    refreshUI_AddItem(true, staffGrid);
                    break;
            }
        }
        /// <summary>
        /// Removes only the last row, and nothing when there are none. refreshUI_RemItem tests the
        /// cells' attached row values, not RowDefinitions, so removing the definition before or
        /// after it takes out the same cells. Example: with 3 rows, index 2 is passed and every
        /// cell at row 2 or beyond goes.
        /// </summary>
        private void RemoveRowButton_Click(object sender, RoutedEventArgs e)
        {
            int totalItems;
            switch (selectedType)
            {
                case Mini_FMRTE.AttributeObjectType.Player:
                    totalItems = playersGrid.RowDefinitions.Count;
                    if (totalItems > 0)
                    {
                        playersGrid.RowDefinitions.RemoveAt(totalItems - 1);
                        refreshUI_RemItem(true, playersGrid, totalItems - 1);
                    }
                    break;
                case Mini_FMRTE.AttributeObjectType.Club:
                    totalItems = clubsGrid.RowDefinitions.Count;
                    if (totalItems > 0)
                    {
                        refreshUI_RemItem(true, clubsGrid, totalItems - 1);
                        clubsGrid.RowDefinitions.RemoveAt(totalItems - 1);
                    }
                    break;
                case Mini_FMRTE.AttributeObjectType.Coach:
                    totalItems = staffGrid.RowDefinitions.Count;
                    if (totalItems > 0)
                    {
                        refreshUI_RemItem(true, staffGrid, totalItems - 1);
                        staffGrid.RowDefinitions.RemoveAt(totalItems - 1);
                    }
                    break;
            }
        }
        /// <summary>
        /// The new column is Auto width so it sizes to its cells; one empty cell is then made per
        /// existing row. With zero rows no cells are created, and the column stays empty until a
        /// row is added. Exceptions are logged, not shown.
        /// </summary>
        private void btnNewHor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ColumnDefinition c = new ColumnDefinition();
                c.SetValue(ColumnDefinition.WidthProperty, new GridLength(1.0, GridUnitType.Auto));
                switch (selectedType)
                {
                    case Mini_FMRTE.AttributeObjectType.Player:
                        playersGrid.ColumnDefinitions.Add(c);
                        refreshUI_AddItem(false, playersGrid);
                        break;
                    case Mini_FMRTE.AttributeObjectType.Club:
                        clubsGrid.ColumnDefinitions.Add(c);
                        refreshUI_AddItem(false, clubsGrid);
                        break;
                    case Mini_FMRTE.AttributeObjectType.Coach:
                        staffGrid.ColumnDefinitions.Add(c);
                        refreshUI_AddItem(false, staffGrid);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
        /// <summary>
        /// Removes the last column; unlike row removal, only cells whose column equals that exact
        /// index are taken out.
        /// </summary>
        private void btnRemHor_Click(object sender, RoutedEventArgs e)
        {
            int totalItems;
            switch (selectedType)
            {
                case Mini_FMRTE.AttributeObjectType.Player:
                    totalItems = playersGrid.ColumnDefinitions.Count;
                    if (totalItems > 0)
                    {
                        playersGrid.ColumnDefinitions.RemoveAt(totalItems - 1);
                        refreshUI_RemItem(false, playersGrid, totalItems - 1);
                    }
                    break;
                case Mini_FMRTE.AttributeObjectType.Club:
                    totalItems = clubsGrid.ColumnDefinitions.Count;
                    if (totalItems > 0)
                    {
                        clubsGrid.ColumnDefinitions.RemoveAt(totalItems - 1);
                        refreshUI_RemItem(false, clubsGrid, totalItems - 1);
                    }
                    break;
                case Mini_FMRTE.AttributeObjectType.Coach:
                    totalItems = staffGrid.ColumnDefinitions.Count;
                    if (totalItems > 0)
                    {
                        staffGrid.ColumnDefinitions.RemoveAt(totalItems - 1);
                        refreshUI_RemItem(false, staffGrid, totalItems - 1);
                    }
                    break;
            }
        }
        /// <summary>
        /// Fills the newest row or column with new cells in edit mode, each built for selectedType;
        /// callers must add the definition first because the target index is Count - 1. Example:
        /// adding a column to a grid with 4 rows yields 4 cells, one per row, in the new column.
        /// The layout is then saved for selectedType, so the grid passed in must be the one for
        /// that type.
        /// </summary>
        private void refreshUI_AddItem(bool isRow, Grid grid)
        {
            int columnCount = grid.ColumnDefinitions.Count;
            int rowCount = grid.RowDefinitions.Count;
            if (isRow)
            {
                for (int i = 0; i < columnCount; i++)
                {
                    Mini_FMRTE.userAttributeItem userAttributeItem = new Mini_FMRTE.userAttributeItem(selectedType);
                    userAttributeItem.EditMode = true;
                    userAttributeItem.SetValue(Grid.RowProperty, rowCount - 1);
                    userAttributeItem.SetValue(Grid.ColumnProperty, i);
                    grid.Children.Add(userAttributeItem);
                }
            }
            else
            {
                for (int j = 0; j < rowCount; j++)
                {
                    Mini_FMRTE.userAttributeItem userAttributeItem2 = new Mini_FMRTE.userAttributeItem(selectedType);
                    userAttributeItem2.EditMode = true;
                    userAttributeItem2.SetValue(Grid.RowProperty, j);
                    userAttributeItem2.SetValue(Grid.ColumnProperty, columnCount - 1);
                    grid.Children.Add(userAttributeItem2);
                }
            }
            SaveLayout(selectedType);
        }
        /// <summary>
        /// Matching cells are collected first and removed in a second pass, because removing from
        /// grid.Children while indexing through it would shift later elements and skip some. A row
        /// removal takes every cell at or beyond index; a column removal takes only cells exactly
        /// at index. Children that are not cells are left in place. The layout is saved afterwards
        /// so the file matches the grid.
        /// </summary>
        private void refreshUI_RemItem(bool isRow, Grid grid, int index)
        {
            List<UIElement> itemsToRemove = new List<UIElement>();
            for (int i = 0; i < grid.Children.Count; i++)
            {
                if (grid.Children[i] is Mini_FMRTE.userAttributeItem)
                {
                    int row = (int)grid.Children[i].GetValue(Grid.RowProperty);
                    int column = (int)grid.Children[i].GetValue(Grid.ColumnProperty);
                    if (isRow && row >= index)
                    {
                        itemsToRemove.Add(grid.Children[i]);
                    }
                    else if (!isRow && column == index)
                    {
                        itemsToRemove.Add(grid.Children[i]);
                    }
                }
            }
            for (int j = 0; j < itemsToRemove.Count; j++)
            {
                grid.Children.Remove(itemsToRemove[j]);
                itemsToRemove[j] = null;
            }
            itemsToRemove.Clear();
            itemsToRemove = null;
            SaveLayout(selectedType);
        }
        /// <summary>
        /// Adds a read-only cell for each saved position of the Player or Coach list to its grid,
        /// tracking the largest row and column seen, then adds definitions until the grid has at
        /// least maxRow + 1 rows and maxColumn + 1 columns. Example: positions (0,0), (0,2) and
        /// (1,1) give maxRow 1 and maxColumn 2, so an empty grid gets 2 rows and 3 columns. An
        /// empty list leaves both maxima at -1 and adds nothing.
        /// </summary>
        private void ShowLayout(Mini_FMRTE.AttributeObjectType type)
        {
            Mini_FMRTE.userAttributeItem juk;
            switch (type)
            {
                case Mini_FMRTE.AttributeObjectType.Player:
                    {
                        int maxRow = -1;
                        int maxColumn = -1;
                        foreach (Mini_FMRTE.ItemPosition position in playersAttributes)
                        {
                            if (position.Row > maxRow)
                            {
                                maxRow = position.Row;
                            }
                            if (position.Column > maxColumn)
                            {
                                maxColumn = position.Column;
                            }
                            juk = new Mini_FMRTE.userAttributeItem(Mini_FMRTE.AttributeObjectType.Player);
                            juk.Item = position.AttributeInfo;
                            juk.EditMode = false;
                            juk.SetValue(Grid.RowProperty, position.Row);
                            juk.SetValue(Grid.ColumnProperty, position.Column);
                            playersGrid.Children.Add(juk);
                        }
                        while (playersGrid.ColumnDefinitions.Count - 1 < maxColumn)
                        {
                            playersGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        }
                        while (playersGrid.RowDefinitions.Count - 1 < maxRow)
                        {
                            playersGrid.RowDefinitions.Add(new RowDefinition());
                        }
                        break;
                    }
                case Mini_FMRTE.AttributeObjectType.Coach:
                    {
                        int maxColumn = -1;
                        int maxRow = -1;
                        foreach (Mini_FMRTE.ItemPosition position in staffAttributes)
                        {
                            if (position.Row > maxRow)
                            {
                                maxRow = position.Row;
                            }
                            if (position.Column > maxColumn)
                            {
                                maxColumn = position.Column;
                            }
                            juk = new Mini_FMRTE.userAttributeItem(Mini_FMRTE.AttributeObjectType.Coach);
                            juk.Item = position.AttributeInfo;
                            juk.EditMode = false;
                            juk.SetValue(Grid.RowProperty, position.Row);
                            juk.SetValue(Grid.ColumnProperty, position.Column);
                            staffGrid.Children.Add(juk);
                        }
                        while (staffGrid.ColumnDefinitions.Count - 1 < maxColumn)
                        {
                            staffGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        }
                        while (staffGrid.RowDefinitions.Count - 1 < maxRow)
                        {
                            staffGrid.RowDefinitions.Add(new RowDefinition());
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// The type's position list is cleared and rebuilt from the grid's current cells, so it
        /// always mirrors the grid rather than being edited in place; children that are not cells
        /// are skipped. Each ItemPosition takes the cell's Item and its attached Row and Column.
        /// The finished list is written to that type's layout file.
        /// </summary>
        private void SaveLayout(Mini_FMRTE.AttributeObjectType type)
        {
            Mini_FMRTE.userAttributeItem jkl;
            int row;
            int idmod;
            if (type == Mini_FMRTE.AttributeObjectType.Player)
            {
                playersAttributes.Clear();
                foreach (UIElement element in playersGrid.Children)
                {
                    if (!(element is Mini_FMRTE.userAttributeItem))
                    {
                        continue;
                    }
                    jkl = (Mini_FMRTE.userAttributeItem)element;
                    row = (int)jkl.GetValue(Grid.RowProperty);
                    idmod = (int)jkl.GetValue(Grid.ColumnProperty);
                    Mini_FMRTE.ItemPosition position = new Mini_FMRTE.ItemPosition();
                    position.AttributeInfo = jkl.Item;
                    position.Column = idmod;
                    position.Row = row;
                    playersAttributes.Add(position);
                }
                WriteLayout(StringTable.dod(251851713), playersAttributes);
                return;
            }
            if (type == Mini_FMRTE.AttributeObjectType.Club)
            {
                clubsAttributes.Clear();
                foreach (UIElement element in clubsGrid.Children)
                {
                    if (element is Mini_FMRTE.userAttributeItem)
                    {
                        jkl = (Mini_FMRTE.userAttributeItem)element;
                        row = (int)jkl.GetValue(Grid.RowProperty);
                        idmod = (int)jkl.GetValue(Grid.ColumnProperty);
                        Mini_FMRTE.ItemPosition position = new Mini_FMRTE.ItemPosition();
                        position.AttributeInfo = jkl.Item;
                        position.Column = idmod;
                        position.Row = row;
                        clubsAttributes.Add(position);
                    }
                }
                WriteLayout(StringTable.dod(251851731), clubsAttributes);
                return;
            }
            if (type == Mini_FMRTE.AttributeObjectType.Coach)
            {
                staffAttributes.Clear();
                foreach (UIElement element in staffGrid.Children)
                {
                    if (element is Mini_FMRTE.userAttributeItem)
                    {
                        jkl = (Mini_FMRTE.userAttributeItem)element;
                        row = (int)jkl.GetValue(Grid.RowProperty);
                        idmod = (int)jkl.GetValue(Grid.ColumnProperty);
                        Mini_FMRTE.ItemPosition position = new Mini_FMRTE.ItemPosition();
                        position.AttributeInfo = jkl.Item;
                        position.Column = idmod;
                        position.Row = row;
                        staffAttributes.Add(position);
                    }
                }
                WriteLayout(StringTable.dod(251851683), staffAttributes);
            }
        }
        /// <summary>
        /// CreateDirectory does nothing when the directory already exists. The StreamWriter
        /// overwrites any earlier file of that name with the serialized list. Failures show the
        /// full exception text and are logged, never thrown, so a failed save leaves the in-memory
        /// list updated while the file may be unchanged or partly written.
        /// </summary>
        private void WriteLayout(string fileName, List<Mini_FMRTE.ItemPosition> positions)
        {
            try
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + StringTable.dod(251851699));
                string text = AppDomain.CurrentDomain.BaseDirectory + StringTable.dod(251851653);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Mini_FMRTE.ItemPosition>));
                TextWriter textWriter = new StreamWriter(text + StringTable.dod(251860499) + fileName);
                try
                {
                    xmlSerializer.Serialize(textWriter, positions);
                    textWriter.Close();
                }
                finally
                {
                    if (textWriter != null)
                    {
                        ((IDisposable)textWriter).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Concat(ex));
                LogException(ex);
            }
        }
        /// <summary>
        /// Reads the saved list for the given type, replaces the field with it, and draws it with
        /// ShowLayout. Any exception, such as a missing file before the first save, is swallowed
        /// and the type keeps its empty list and grid. Each type is a separate call from
        /// Window_Loaded, so a failure in one does not stop the others from loading.
        /// </summary>
        private void LoadLayout(Mini_FMRTE.AttributeObjectType type)
        {
            try
            {
                string text = AppDomain.CurrentDomain.BaseDirectory + StringTable.dod(251851653);
                if (type == Mini_FMRTE.AttributeObjectType.Player)
                {
                    TextReader textReader = new StreamReader(text + StringTable.dod(251851670));
                    try
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Mini_FMRTE.ItemPosition>));
                        playersAttributes = (xmlSerializer.Deserialize(textReader) as List<Mini_FMRTE.ItemPosition>);
                        textReader.Close();
                    }
                    finally
                    {
                        if (textReader != null)
                        {
                            ((IDisposable)textReader).Dispose();
                        }
                    }
                    ShowLayout(type);
                }
                else if (type == Mini_FMRTE.AttributeObjectType.Club)
                {
                    TextReader textReader = new StreamReader(text + StringTable.dod(251851369));
                    try
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Mini_FMRTE.ItemPosition>));
                        clubsAttributes = (xmlSerializer.Deserialize(textReader) as List<Mini_FMRTE.ItemPosition>);
                        textReader.Close();
                    }
                    finally
                    {
                        if (textReader != null)
                        {
                            ((IDisposable)textReader).Dispose();
                        }
                    }
                    ShowLayout(type);
                }
                else if (type == Mini_FMRTE.AttributeObjectType.Coach)
                {
                    TextReader textReader = new StreamReader(text + StringTable.dod(251851386));
                    try
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Mini_FMRTE.ItemPosition>));
                        staffAttributes = (xmlSerializer.Deserialize(textReader) as List<Mini_FMRTE.ItemPosition>);
                        textReader.Close();
                    }
                    finally
                    {
                        if (textReader != null)
                        {
                            ((IDisposable)textReader).Dispose();
                        }
                    }
                    ShowLayout(type);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Saves only selectedType's grid; the other grids keep whatever was last written for them.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            SaveLayout(selectedType);
        }
        /// <summary>
        /// Any earlier monitor is aborted, and the new thread is a background thread so it does not
        /// keep the process alive. Every 100 ms it asks AppConfig.aci().acg() for a context; when
        /// that is non-null and its __n0d5405f87e987223b0859c71() returns true, the loading label
        /// is hidden and AppConfig.acq() supplies the selected object. Grid changes go through
        /// Dispatcher.Invoke because WPF controls belong to the UI thread, and Invoke blocks until
        /// the UI work has run.
        /// </summary>
        public void StartMonitoring()
        {
            if (monitorThread != null)
            {
                monitorThread.Abort();
            }
            monitorThread = new Thread(delegate ()
            {
                while (true)
                {
                    GameContext gameContext = AppConfig.aci().acg();
                    if (gameContext != null && gameContext.__n0d5405f87e987223b0859c71())
                    {
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(HideLoadingLabel), null);
                        BaseObject vmMemorySearch = AppConfig.acq();
                        if (!editMode)
                        {
                            // Unchanged means the same reference at the same MemoryAddress as last
                            // shown, and then nothing is done. A null result also lands here, but
                            // it hides the grids only when more than a second has passed since the
                            // last refresh, so a null within a second of a refresh leaves the grid
                            // on screen.
                            if ((currentObject != null && currentObject == vmMemorySearch && currentObject.MemoryAddress == lastMemoryAddress) || vmMemorySearch == null)
                            {
                                if (vmMemorySearch == null && DateTime.Now.Subtract(lastUpdate).TotalSeconds > 1)
                                {
                                    contentPanel.Dispatcher.Invoke(new VoidAction(HideGrids), new object[0]);
                                    currentObject = null;
                                }
                            }
                            else
                            {
                                // Throttle: a new selection arriving less than 500 ms after the
                                // last refresh is not shown yet, and the loop polls again until
                                // the gap is reached. Example: refresh at 0 s, a new object at 0.3
                                // s is skipped, and once 0.5 s has passed it is shown.
                                if (lastUpdate != DateTime.MinValue && DateTime.Now.Subtract(lastUpdate).TotalMilliseconds < 500)
                                {
                                    continue;
                                }
                                // Both values are stored before the refresh so the next poll finds
                                // this object unchanged and does nothing.
                                currentObject = vmMemorySearch;
                                lastMemoryAddress = vmMemorySearch.MemoryAddress;
                                if (currentObject != null)
                                {
                                    // Players and staff refresh their own grid's bindings and
                                    // stamp lastUpdate; any other object type only hides the
                                    // grids, and because currentObject is already stored, later
                                    // polls do not repeat the hide.
                                    if (currentObject is Player)
                                    {
                                        playersGrid.Dispatcher.Invoke(new VoidAction(delegate
                                        {
                                            HideGrids();
                                            playersGrid.Visibility = Visibility.Visible;
                                            // The loop casts every child, so the player grid must
                                            // contain only userAttributeItem cells.
                                            foreach (Mini_FMRTE.userAttributeItem userAttributeItem in playersGrid.Children)
                                            {
                                                userAttributeItem.updateBindings();
                                            }
                                        }), new object[0]);
                                        lastUpdate = DateTime.Now;
                                    }
                                    else if (currentObject is Staff)
                                    {
                                        contentPanel.Dispatcher.Invoke(new VoidAction(ShowStaffGrid), new object[0]);
                                        lastUpdate = DateTime.Now;
                                    }
                                    else
                                    {
                                        contentPanel.Dispatcher.Invoke(new VoidAction(HideGrids), new object[0]);
                                    }
                                }
                            }
                        }
                    }
                    Thread.Sleep(100);
                }
            });
            monitorThread.IsBackground = true;
            monitorThread.Start();
        }
        /// <summary>
        /// Run on the UI thread through the monitor's Invoke; like the player branch it shows one
        /// grid and refreshes every cell's bindings, so the staff grid must likewise hold only
        /// cells.
        /// </summary>
        private void ShowStaffGrid()
        {
            HideGrids();
            staffGrid.Visibility = Visibility.Visible;
            foreach (Mini_FMRTE.userAttributeItem userAttributeItem in staffGrid.Children)
            {
                userAttributeItem.updateBindings();
            }
        }
        /// <summary>
        /// Collapses all three grids; callers then make at most one visible again.
        /// </summary>
        private void HideGrids()
        {
            playersGrid.Visibility = Visibility.Collapsed;
            clubsGrid.Visibility = Visibility.Collapsed;
            staffGrid.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// The document loads synchronously (IsAsynchronous false, then Refresh), so Document is
        /// ready before the first node is read. Its URI is a StringTable prefix plus the user's
        /// Language setting. The text of the node at the first StringTable XPath has a StringTable
        /// substring removed and is parsed as an integer; below 40005 a message is shown and the
        /// default language loads. Example: text that strips to 40004 loads the default, while
        /// 40005 keeps the user's file. If either string fails to parse, the user's file is kept.
        /// Empty node text or any exception also falls back to the default, and labels are applied
        /// on every path.
        /// </summary>
        private void LoadLanguage()
        {
            try
            {
                languageProvider = new XmlDataProvider();
                languageProvider.IsAsynchronous = false;
                if (languageProvider != null)
                {
                    languageProvider.Source = new Uri(StringTable.dod(251910522) + AppContext2.UserSettings.Language, UriKind.Absolute);
                }
                languageProvider.Refresh();
                string text = SelectNodeText(StringTable.dod(251910435), true);
                if (text != string.Empty)
                {
                    int num;
                    int num2;
                    if (int.TryParse(text.Replace(StringTable.dod(251871723), string.Empty), out num) && int.TryParse(fileVersion.Replace(StringTable.dod(251871723), string.Empty), out num2))
                    {
                        if (num < 40005)
                        {
                            MessageBox.Show(StringTable.dod(251851339));
                            LoadDefaultLanguage();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(fileVersion);
                    MessageBox.Show(StringTable.dod(251910421));
                    LoadDefaultLanguage();
                }
                ApplyLabels();
            }
            catch (Exception)
            {
                LoadDefaultLanguage();
                ApplyLabels();
            }
        }
        /// <summary>
        /// Sets the four grid-edit buttons and the save button from the language document; a
        /// missing node gives GetLabel's fixed fallback string rather than empty text.
        /// </summary>
        private void ApplyLabels()
        {
            addColumnButton.Content = GetLabel(StringTable.dod(251851458));
            removeColumnButton.Content = GetLabel(StringTable.dod(251851445));
            addRowButton.Content = GetLabel(StringTable.dod(251851112));
            removeRowButton.Content = GetLabel(StringTable.dod(251851096));
            saveButton.Content = GetLabel(StringTable.dod(251851016));
        }
        /// <summary>
        /// Replaces the provider with a new one pointed at a fixed absolute URI from StringTable.
        /// </summary>
        private void LoadDefaultLanguage()
        {
            languageProvider = new XmlDataProvider();
            languageProvider.IsAsynchronous = false;
            if (languageProvider != null)
            {
                languageProvider.Source = new Uri(StringTable.dod(251910535), UriKind.Absolute);
            }
        }
        /// <summary>
        /// Because SelectNodeText is called with emptyIfMissing true, an empty result covers a
        /// missing node, an empty node, and a document that is not loaded; all of these, and any
        /// exception, return defP. Example: a node with text "Save" returns "Save", while no such
        /// node returns defP.
        /// </summary>
        public static string GetNodeTextOrDefault(string absP, string defP)
        {
            string text = string.Empty;
            try
            {
                string value = SelectNodeText(absP, true);
                if (value != null && value != string.Empty)
                {
                    text = value;
                }
                else
                {
                    text = defP;
                }
            }
            catch (Exception)
            {
                text = defP;
            }
            return text;
        }
        /// <summary>
        /// name is placed between two StringTable fragments to form the XPath, so it goes into the
        /// expression unescaped and must not contain characters that change its meaning; a missing
        /// node gives an empty string.
        /// </summary>
        public static string GetSettingValue(string name)
        {
            return SelectNodeText(StringTable.dod(251871255) + name + StringTable.dod(251871697), true);
        }
        /// <summary>
        /// Unlike GetSettingValue, a missing node or document gives the fixed StringTable fallback
        /// instead of empty text.
        /// </summary>
        public static string GetLabel(string path)
        {
            return SelectNodeText(path, false);
        }
        /// <summary>
        /// Returns the InnerText of the first node matching the XPath, which joins the text of all
        /// its descendants. With no provider, no loaded document, no match, or an exception such as
        /// a malformed XPath, it returns empty text when emptyIfMissing is true and a fixed
        /// StringTable string otherwise, so it never throws.
        /// </summary>
        public static string SelectNodeText(string xpath, bool emptyIfMissing)
        {
            string empty;
            try
            {
                if (languageProvider != null && languageProvider.Document != null)
                {
                    XmlNode xmlNode = languageProvider.Document.SelectSingleNode(xpath);
                    if (xmlNode != null)
                    {
                        empty = xmlNode.InnerText;
                        return empty;
                    }
                    if (emptyIfMissing)
                    {
                        empty = string.Empty;
                        return empty;
                    }
                    empty = StringTable.dod(251873977);
                    return empty;
                }
                if (emptyIfMissing)
                {
                    empty = string.Empty;
                    return empty;
                }
                empty = StringTable.dod(251873977);
                return empty;
            }
            catch (Exception)
            {
                if (emptyIfMissing)
                {
                    empty = string.Empty;
                    return empty;
                }
                empty = StringTable.dod(251873977);
                return empty;
            }
        }
        /// <summary>
        /// Same lookup and fallbacks as SelectNodeText, except that an exception also shows a
        /// message box before returning; a missing node or document does not show it.
        /// </summary>
        public static string SelectNodeTextWithAlert(string xpath, bool emptyIfMissing)
        {
            string empty;
            try
            {
                if (languageProvider != null && languageProvider.Document != null)
                {
                    XmlNode xmlNode = languageProvider.Document.SelectSingleNode(xpath);
                    if (xmlNode != null)
                    {
                        empty = xmlNode.InnerText;
                        return empty;
                    }
                    if (emptyIfMissing)
                    {
                        empty = string.Empty;
                        return empty;
                    }
                    empty = StringTable.dod(251873977);
                    return empty;
                }
                if (emptyIfMissing)
                {
                    empty = string.Empty;
                    return empty;
                }
                empty = StringTable.dod(251873977);
                return empty;
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.dod(251807963));
                if (emptyIfMissing)
                {
                    empty = string.Empty;
                    return empty;
                }
                empty = StringTable.dod(251873977);
                return empty;
            }
        }
        /// <summary>
        /// The monitor is aborted and its reference cleared around AppConfig.ack(), then the
        /// application shuts down with exit code 1.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (monitorThread != null)
            {
                monitorThread.Abort();
            }
            AppConfig.ack();
            monitorThread = null;
            Application.Current.Shutdown(1);
        }
        public DoWorkEventHandler GetDoWorkHandler()
        {
            return doWorkHandler;
        }
        public void SetDoWorkHandler(DoWorkEventHandler handler)
        {
            doWorkHandler = handler;
        }
        /// <summary>
        /// Order matters: filling the selector makes the player grid visible, the saved layouts are
        /// drawn into their grids, and HideGrids then hides everything until the game selects an
        /// object. Monitoring starts only after this, so the monitor thread never works on grids
        /// that are still being built.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FillObjectTypes();
            LoadLayout(Mini_FMRTE.AttributeObjectType.Player);
            LoadLayout(Mini_FMRTE.AttributeObjectType.Club);
            LoadLayout(Mini_FMRTE.AttributeObjectType.Coach);
            HideGrids();
            StartMonitoring();
        }
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// The toggled state (!editMode) is pushed to every cell in all three grids before the flag
        /// flips, so cells and flag agree afterwards. SelectedIndex is reset to 0 and the handler
        /// is also called directly, because assigning an index the selector already has raises no
        /// event. On leaving edit mode the grids are hidden again and currentObject is cleared, so
        /// the monitor treats the next selection as new and redraws it.
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement element in playersGrid.Children)
            {
                if (element is Mini_FMRTE.userAttributeItem)
                {
                    Mini_FMRTE.userAttributeItem userAttributeItem = (Mini_FMRTE.userAttributeItem)element;
                    userAttributeItem.EditMode = !editMode;
                }
            }
            foreach (UIElement element2 in clubsGrid.Children)
            {
                if (element2 is Mini_FMRTE.userAttributeItem)
                {
                    Mini_FMRTE.userAttributeItem userAttributeItem2 = (Mini_FMRTE.userAttributeItem)element2;
                    userAttributeItem2.EditMode = !editMode;
                }
            }
            foreach (UIElement element3 in staffGrid.Children)
            {
                if (element3 is Mini_FMRTE.userAttributeItem)
                {
                    Mini_FMRTE.userAttributeItem userAttributeItem3 = (Mini_FMRTE.userAttributeItem)element3;
                    userAttributeItem3.EditMode = !editMode;
                }
            }
            HideGrids();
            editMode = !editMode;
            if (editMode)
            {
                editPanel.Visibility = Visibility.Visible;
                saveButton.Visibility = Visibility.Visible;
            }
            else
            {
                editPanel.Visibility = Visibility.Collapsed;
                saveButton.Visibility = Visibility.Collapsed;
            }
            objectTypeSelector.SelectedIndex = 0;
            ObjectTypeSelector_SelectionChanged(null, null);
            if (!editMode)
            {
                HideGrids();
                currentObject = null;
            }
        }
        /// <summary>
        /// Its signature matches DispatcherOperationCallback so worker threads can queue it with
        /// BeginInvoke; the null return is unused.
        /// </summary>
        object ShowLoadingLabel(object state)
        {
            loadingLabel.Visibility = Visibility.Visible;
            object empty = null;
            return empty;
        }
        object HideLoadingLabel(object state)
        {
            loadingLabel.Visibility = Visibility.Collapsed;
            object empty = null;
            return empty;
        }
        /// <summary>
        /// Parameterless delegate the monitor thread hands to Dispatcher.Invoke, which takes a
        /// Delegate and so needs a concrete delegate type rather than a bare lambda.
        /// </summary>
        public delegate void VoidAction();
    }
}
