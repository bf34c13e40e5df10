/*
 * Hosts a small window that lays out attribute editors on three grids, one each for players, staff
 * and clubs, and shows the grid that matches the object the game currently has active. On load it
 * restores each grid's layout from XML files, then opens a game session and starts a thread-pool
 * poller. The poller checks the active object once a second and switches grids through the
 * dispatcher. Edit mode lets the user add or remove rows and columns of editors, and each such
 * change is written straight back to the layout file of the selected kind. Static helpers look up
 * localized texts in a shared XML settings document, and static handlers turn exceptions into
 * message boxes and log entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Norvatec.Windows.Wpf.MiniFmrte;

namespace Views
{
    internal partial class MainWindow2 : Window
    {
        public const int LoadErrorCode = 40005;

        /// <summary>
        /// Toggled by BtnEditMode_Click on the UI thread and read by the ProcessWork loop on a pool
        /// thread. While it is true the poller leaves the grids alone.
        /// </summary>
        private bool isEditMode = false;

        /// <summary>
        /// Kind whose grid the row, column and save buttons act on. It is set from the selector and
        /// starts as Player, matching the selector's first item.
        /// </summary>
        private AttributeObjectType objectType = AttributeObjectType.Player;

        /// <summary>
        /// Saved layout of the player grid: one ItemPosition per editor. saveChanges rebuilds it
        /// from the grid, and LoadPositions replaces it wholesale from disk.
        /// </summary>
        private List<ItemPosition> playerPositions = new List<ItemPosition>();

        private List<ItemPosition> clubPositions = new List<ItemPosition>();

        private List<ItemPosition> staffPositions = new List<ItemPosition>();

        public const string PlayersFileName = "players.xml";

        public const string StaffFileName = "staff.xml";

        public const string ClubsFileName = "clubs.xml";

        private string versionText;

        /// <summary>
        /// Static, so the static lookup helpers (LocalizeName, FormatName, SelectNodeValue) all
        /// read the document loaded most recently by any instance.
        /// </summary>
        private static XmlDataProvider settingsProvider;

        private MiniFmrteViewModel viewModel;

        private ObjectBuilder objectBuilder = null;

        private GameSession session = null;

        /// <summary>
        /// Last object the poller switched to, compared by memory address. Null means nothing is
        /// shown, so the next active object found always triggers a grid switch.
        /// </summary>
        internal static BaseObject currentObject;

        private Thread workerThread;

        /// <summary>
        /// Source for the poller's token. It is replaced on every StartBackgroundWork and set back
        /// to null by CancelBackgroundWork.
        /// </summary>
        private CancellationTokenSource cancellation;

        private DateTime lastLoadTime = DateTime.MinValue;

        private BaseObject selectedObject = null;

        private Address address;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DoWorkEventHandler doWorkHandler;

        public MainWindow2()
        {
            // InitializeComponent must run before LoadLanguageSettings, because ApplyButtonTexts
            // writes into the named buttons it creates.
            this.address = new Address(0);
            this.InitializeComponent();
            try
            {
                LicenseCheck.Run();
                try
                {
                    // If the assembly version can't be read, the text falls back to empty and
                    // construction goes on.
                    this.versionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                catch (Exception)
                {
                    this.versionText = string.Empty;
                }
                this.LoadLanguageSettings();
                this.Closed += this.MiniWindow_Closed;
                // The worker runs Worker_DoWork on a pool thread. Nothing waits for its
                // completion.
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
                backgroundWorker.RunWorkerAsync();
                this.viewModel = new MiniFmrteViewModel();
                base.DataContext = this.viewModel;
            }
            catch (Exception ex)
            {
                ErrorRouter.Report(SelfHolder093.Logger, ex);
                ErrorLogger2.Write(ex.Message);
            }
        }

        /// <summary>
        /// On close, runs the licence check again and shows the main window instance, giving it the
        /// window state held in this window's view model.
        /// </summary>
        private void MiniWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                LicenseCheck.Run();
                Norvatec.Windows.Wpf.Windows.MainWindow.GetInstance().Show();
                Norvatec.Windows.Wpf.Windows.MainWindow.GetInstance().WindowState = this.viewModel.WindowState;
            }
            catch (Exception ex)
            {
                ErrorRouter.Report(SelfHolder093.Logger, ex);
            }
        }

        private static string GetVersionText()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Both overloads end in ExceptionLog.Write. The one-argument form passes an empty context.
        /// </summary>
        internal static void LogException(Exception exception, string context)
        {
            ExceptionLog.Write(exception, context);
        }

        public static void LogException(Exception exception)
        {
            MainWindow2.LogException(exception, "");
        }

        /// <summary>
        /// Ignores its argument and always returns an empty string.
        /// </summary>
        private static string GetEmptyText(string text)
        {
            return "";
        }

        /// <summary>
        /// Exceptions of type Any carry their own kind. Warning and Information get the matching
        /// icon, and every other kind gets the error icon, with the kind's name as the title. Any
        /// other exception shows a string-table prefix followed by its message. Every case is
        /// logged afterwards.
        /// </summary>
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            if (ex is Any anyException)
            {
                MessageBoxImage image = MessageBoxImage.Error;
                MessageKind kind = anyException.Kind;
                if (kind == MessageKind.Warning)
                {
                    image = MessageBoxImage.Warning;
                }
                else if (kind == MessageKind.Information)
                {
                    image = MessageBoxImage.Information;
                }
                MessageBox.Show(anyException.Message, kind.ToString(), MessageBoxButton.OK, image);
            }
            else
            {
                MessageBox.Show(StringTable.Get(3362) + ex.Message, StringTable.Get(3743), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ExceptionLog.Write(ex);
        }

        /// <summary>
        /// Same mapping as OnUnhandledException, plus a separate fixed message for an exception
        /// whose exact type is UnauthorizedAccessException. A subclass of it fails the GetType()
        /// equality test and falls to the generic branch.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            if (ex is Any anyException)
            {
                MessageBoxImage image = MessageBoxImage.Error;
                MessageKind kind = anyException.Kind;
                if (kind == MessageKind.Warning)
                {
                    image = MessageBoxImage.Warning;
                }
                else if (kind == MessageKind.Information)
                {
                    image = MessageBoxImage.Information;
                }
                MessageBox.Show(anyException.Message, kind.ToString(), MessageBoxButton.OK, image);
            }
            else if (ex.GetType() == typeof(UnauthorizedAccessException))
            {
                MessageBox.Show(StringTable.Get(4003), StringTable.Get(3864), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                MessageBox.Show(StringTable.Get(3852) + ex.Message, StringTable.Get(3864), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ExceptionLog.Write(ex);
        }

        /// <summary>
        /// Same three-way choice as OnThreadException, using its own string-table texts. Setting
        /// Handled to true stops WPF from treating the exception as fatal, so the application keeps
        /// running after the message.
        /// </summary>
        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            if (ex is Any anyException)
            {
                MessageBoxImage image = MessageBoxImage.Error;
                MessageKind kind = anyException.Kind;
                if (kind == MessageKind.Warning)
                {
                    image = MessageBoxImage.Warning;
                }
                else if (kind == MessageKind.Information)
                {
                    image = MessageBoxImage.Information;
                }
                MessageBox.Show(anyException.Message, kind.ToString(), MessageBoxButton.OK, image);
            }
            else if (ex.GetType() == typeof(UnauthorizedAccessException))
            {
                MessageBox.Show(StringTable.Get(1146), StringTable.Get(1504), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                MessageBox.Show(StringTable.Get(1510) + ex.Message, StringTable.Get(1504), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ExceptionLog.Write(ex);
            e.Handled = true;
        }

        /// <summary>
        /// Shows a fixed message chosen by the exception's exact type, marshalled synchronously
        /// onto the application dispatcher, then logs the exception and marks it handled.
        /// </summary>
        private void OnDispatcherException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Dispatcher dispatcher = Application.Current.Dispatcher;
            if (e.Exception.GetType() == typeof(UnauthorizedAccessException))
            {
                dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(arg =>
                {
                    MessageBox.Show(StringTable.Get(12667), StringTable.Get(12585), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
            }
            else
            {
                dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(arg =>
                {
                    MessageBox.Show(StringTable.Get(12573), StringTable.Get(12944), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
            }
            ExceptionLog.Write(e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// Runs on the BackgroundWorker's pool thread. It sleeps in 100 ms steps for as long as
        /// CheckAccess reports that the current thread is not the window's dispatcher thread. Any
        /// exception from Sleep is swallowed, so the loop keeps going.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!base.CheckAccess())
            {
                try
                {
                    Thread.Sleep(100);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Order matters here. FillObjectTypeSelector picks Player first. Coach layout is loaded
        /// next, then all grids are hidden before the player and club layouts are built. No grid is
        /// visible until the poller or the selector shows one.
        /// </summary>
        private void miniNORVATEC1_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.FillObjectTypeSelector();
                this.LoadPositions(AttributeObjectType.Coach);
                this.HideAllGrids();
                this.LoadPositions(AttributeObjectType.Player);
                this.LoadPositions(AttributeObjectType.Club);
                // The poller that follows the game's object starts behind the licence check.
                LicenseCheck.Run();
                this.LoadSession();
            }
            catch (Exception ex)
            {
                ErrorRouter.Report(SelfHolder093.Logger, ex, StringTable.Get(1318));
                ErrorLogger2.Write(ex.Message);
            }
        }

        /// <summary>
        /// DragMove lets the borderless window be moved by pressing the left button on any area
        /// that child controls don't handle themselves.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        /// <summary>
        /// Shows the loading label, stops any running poller, builds a fresh session and object
        /// builder, and starts a new poller, which hides the label again. It returns true only when
        /// the session reports Ready. The poller is started either way. Only exceptions of type Any
        /// are caught here; others reach the caller.
        /// </summary>
        private bool LoadSession()
        {
            try
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(this.ShowLoading), null);
                this.CancelBackgroundWork();
                this.session = GameSession.Create(GameContext.Current);
                ObjectBuildOptions options = new ObjectBuildOptions();
                // Hidden objects are left out and caching is off, so each GetActiveObject call in
                // the poller reads current data.
                options.IncludeHidden = false;
                options.UseCache = false;
                this.objectBuilder = ObjectBuilder.Create(this.session, options);
                this.StartBackgroundWork();
                if (this.session.State != SessionState.Ready)
                {
                    return false;
                }
                return true;
            }
            catch (Any ex)
            {
                ErrorRouter.Report(SelfHolder093.Logger, ex, StringTable.Get(1306));
                ErrorLogger2.Write(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Items are KeyValuePair entries, so the selection handler can cast SelectedItem back and
        /// read its Key. Only Player and Coach are offered. Setting SelectedIndex to 0 selects
        /// Player.
        /// </summary>
        private void FillObjectTypeSelector()
        {
            this.ObjectTypeSelector.Items.Clear();
            this.ObjectTypeSelector.DisplayMemberPath = StringTable.Get(1552);
            this.ObjectTypeSelector.Items.Add(new KeyValuePair<AttributeObjectType, string>(AttributeObjectType.Player, StringTable.Get(1558)));
            this.ObjectTypeSelector.Items.Add(new KeyValuePair<AttributeObjectType, string>(AttributeObjectType.Coach, StringTable.Get(7893)));
            this.ObjectTypeSelector.SelectedIndex = 0;
        }

        /// <summary>
        /// A null SelectedItem, as after SelectedIndex is set to -1, is ignored. Otherwise all
        /// three grids are collapsed and only the one for the chosen kind is made visible.
        /// </summary>
        private void ObjectTypeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.ObjectTypeSelector.SelectedItem != null)
            {
                KeyValuePair<AttributeObjectType, string> selected = (KeyValuePair<AttributeObjectType, string>)this.ObjectTypeSelector.SelectedItem;
                this.objectType = selected.Key;
                this.StaffGrid.Visibility = Visibility.Collapsed;
                this.ClubsGrid.Visibility = Visibility.Collapsed;
                this.PlayersGrid.Visibility = Visibility.Collapsed;
                switch (this.objectType)
                {
                    case AttributeObjectType.Player:
                        this.PlayersGrid.Visibility = Visibility.Visible;
                        break;
                    case AttributeObjectType.Coach:
                        this.StaffGrid.Visibility = Visibility.Visible;
                        break;
                    case AttributeObjectType.Club:
                        this.ClubsGrid.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        private void NoOp_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// ShowAttributeList takes the value of isEditMode before it is toggled. Entering edit mode
        /// (false to true) therefore shows every editor's attribute list, and leaving hides it,
        /// across all three grids.
        /// </summary>
        private void BtnEditMode_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement element in this.PlayersGrid.Children)
            {
                if (element is AttributeEditor editor)
                {
                    editor.ShowAttributeList = !this.isEditMode;
                }
            }
            foreach (UIElement element in this.ClubsGrid.Children)
            {
                if (element is AttributeEditor editor)
                {
                    editor.ShowAttributeList = !this.isEditMode;
                }
            }
            foreach (UIElement element in this.StaffGrid.Children)
            {
                if (element is AttributeEditor editor)
                {
                    editor.ShowAttributeList = !this.isEditMode;
                }
            }
            this.HideAllGrids();
            this.isEditMode = !this.isEditMode;
            if (!this.isEditMode)
            {
                this.btnSave.Visibility = Visibility.Collapsed;
                this.EditGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.EditGrid.Visibility = Visibility.Visible;
                this.btnSave.Visibility = Visibility.Visible;
            }
            // Setting the index to -1 and then back to 0 forces a second SelectionChanged event.
            // Assigning 0 while 0 is already selected would raise none, so the Player grid would
            // not be shown again.
            this.ObjectTypeSelector.SelectedIndex = -1;
            this.ObjectTypeSelector.SelectedIndex = 0;
            // When leaving edit mode, the current kind's layout is saved and the grids are hidden.
            // currentObject is cleared so the poller sees the next active object as new and shows
            // its grid.
            if (!this.isEditMode)
            {
                this.BtnSave_Click(null, null);
                this.HideAllGrids();
                currentObject = null;
            }
        }

        /// <summary>
        /// Adds one row at the bottom of the selected kind's grid. AddEditors then fills that row
        /// with one editor per existing column; a grid with no columns gets the row but no editors.
        /// </summary>
        private void BtnAddRow_Click(object sender, RoutedEventArgs e)
        {
            RowDefinition rowDefinition = new RowDefinition();
            switch (this.objectType)
            {
                case AttributeObjectType.Player:
                    this.PlayersGrid.RowDefinitions.Add(rowDefinition);
                    this.AddEditors(true, this.PlayersGrid);
                    break;
                case AttributeObjectType.Club:
                    this.ClubsGrid.RowDefinitions.Add(rowDefinition);
                    this.AddEditors(true, this.ClubsGrid);
                    break;
                case AttributeObjectType.Coach:
                    this.StaffGrid.RowDefinitions.Add(rowDefinition);
                    this.AddEditors(true, this.StaffGrid);
                    break;
            }
        }

        /// <summary>
        /// Removes the last row of the selected kind's grid, editors first and then the definition,
        /// and does nothing when the grid has no rows. For example, with 3 rows it removes every
        /// editor whose row is 2 or higher, then row definition 2.
        /// </summary>
        private void BtnRemoveRow_Click(object sender, RoutedEventArgs e)
        {
            int count;
            switch (this.objectType)
            {
                case AttributeObjectType.Player:
                    count = this.PlayersGrid.RowDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(true, this.PlayersGrid, count - 1);
                        this.PlayersGrid.RowDefinitions.RemoveAt(count - 1);
                    }
                    break;
                case AttributeObjectType.Club:
                    count = this.ClubsGrid.RowDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(true, this.ClubsGrid, count - 1);
                        this.ClubsGrid.RowDefinitions.RemoveAt(count - 1);
                    }
                    break;
                case AttributeObjectType.Coach:
                    count = this.StaffGrid.RowDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(true, this.StaffGrid, count - 1);
                        this.StaffGrid.RowDefinitions.RemoveAt(count - 1);
                    }
                    break;
            }
        }

        private void BtnAddColumn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                // New columns are auto-sized to their editors. Columns that BuildGrid creates from
                // a saved layout keep the default width.
                columnDefinition.SetValue(ColumnDefinition.WidthProperty, GridLength.Auto);
                switch (this.objectType)
                {
                    case AttributeObjectType.Player:
                        this.PlayersGrid.ColumnDefinitions.Add(columnDefinition);
                        this.AddEditors(false, this.PlayersGrid);
                        break;
                    case AttributeObjectType.Club:
                        this.ClubsGrid.ColumnDefinitions.Add(columnDefinition);
                        this.AddEditors(false, this.ClubsGrid);
                        break;
                    case AttributeObjectType.Coach:
                        this.StaffGrid.ColumnDefinitions.Add(columnDefinition);
                        this.AddEditors(false, this.StaffGrid);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Write(ex);
            }
        }

        private void BtnRemoveColumn_Click(object sender, RoutedEventArgs e)
        {
            int count;
            switch (this.objectType)
            {
                case AttributeObjectType.Player:
                    count = this.PlayersGrid.ColumnDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(false, this.PlayersGrid, count - 1);
                        this.PlayersGrid.ColumnDefinitions.RemoveAt(count - 1);
                    }
                    break;
                case AttributeObjectType.Club:
                    count = this.ClubsGrid.ColumnDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(false, this.ClubsGrid, count - 1);
                        this.ClubsGrid.ColumnDefinitions.RemoveAt(count - 1);
                    }
                    break;
                case AttributeObjectType.Coach:
                    count = this.StaffGrid.ColumnDefinitions.Count;
                    if (count > 0)
                    {
                        this.RemoveEditors(false, this.StaffGrid, count - 1);
                        this.StaffGrid.ColumnDefinitions.RemoveAt(count - 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the newest row or column with fresh editors of the current kind, all showing their
        /// attribute list. Example: with 2 columns and a fourth row just added, editors go to (row
        /// 3, column 0) and (row 3, column 1). The grid's layout is then saved at once.
        /// </summary>
        private void AddEditors(bool newRow, Grid grid)
        {
            int columnCount = grid.ColumnDefinitions.Count;
            int rowCount = grid.RowDefinitions.Count;
            if (newRow)
            {
                for (int column = 0; column < columnCount; column++)
                {
                    AttributeEditor editor = new AttributeEditor(this.objectType);
                    editor.SetValue(Grid.ColumnProperty, column);
                    editor.SetValue(Grid.RowProperty, rowCount - 1);
                    editor.ShowAttributeList = true;
                    grid.Children.Add(editor);
                }
            }
            else
            {
                for (int row = 0; row < rowCount; row++)
                {
                    AttributeEditor editor = new AttributeEditor(this.objectType);
                    editor.SetValue(Grid.RowProperty, row);
                    editor.SetValue(Grid.ColumnProperty, columnCount - 1);
                    editor.ShowAttributeList = true;
                    grid.Children.Add(editor);
                }
            }
            this.saveChanges(this.objectType);
        }

        /// <summary>
        /// Collects the matching editors first and removes them afterwards, because removing from
        /// Children while walking it by index would shift later elements. For a row index, any
        /// editor at that row or below it matches. For a column index, only editors in exactly that
        /// column match. The layout is saved afterwards.
        /// </summary>
        private void RemoveEditors(bool removeRow, Grid grid, int index)
        {
            List<UIElement> toRemove = new List<UIElement>();
            for (int i = 0; i < grid.Children.Count; i++)
            {
                if (grid.Children[i] is AttributeEditor)
                {
                    int column = (int)grid.Children[i].GetValue(Grid.ColumnProperty);
                    int row = (int)grid.Children[i].GetValue(Grid.RowProperty);
                    if (removeRow)
                    {
                        if (row >= index)
                        {
                            toRemove.Add(grid.Children[i]);
                        }
                    }
                    else if (column == index)
                    {
                        toRemove.Add(grid.Children[i]);
                    }
                }
            }
            for (int i = 0; i < toRemove.Count; i++)
            {
                UIElement element = toRemove[i];
                grid.Children.Remove(element);
                toRemove[i] = null;
            }
            toRemove.Clear();
            this.saveChanges(this.objectType);
        }

        /// <summary>
        /// Adds one editor per saved position to the grid and grows the row and column definitions
        /// to cover the largest indices. Example: positions in rows 0 to 4 leave the grid with at
        /// least 5 rows. Existing definitions and children are kept. Only the Player and Coach
        /// kinds are handled here; other kinds leave their grid as it is.
        /// </summary>
        private void BuildGrid(AttributeObjectType type)
        {
            if (type == AttributeObjectType.Player)
            {
                // Starting at -1 means an empty list adds no definitions at all.
                int maxRow = -1;
                int maxColumn = -1;
                foreach (ItemPosition position in this.playerPositions)
                {
                    if (position.Row > maxRow)
                    {
                        maxRow = position.Row;
                    }
                    if (position.Column > maxColumn)
                    {
                        maxColumn = position.Column;
                    }
                    AttributeEditor editor = new AttributeEditor(AttributeObjectType.Player);
                    editor.SetValue(Grid.ColumnProperty, position.Column);
                    editor.SetValue(Grid.RowProperty, position.Row);
                    editor.Item = position.AttributeInfo;
                    this.PlayersGrid.Children.Add(editor);
                    // Saved layouts open with the attribute list hidden, the same state as outside
                    // edit mode.
                    editor.ShowAttributeList = false;
                }
                while (this.PlayersGrid.ColumnDefinitions.Count - 1 < maxColumn)
                {
                    this.PlayersGrid.ColumnDefinitions.Add(new ColumnDefinition());
                }
                while (this.PlayersGrid.RowDefinitions.Count - 1 < maxRow)
                {
                    this.PlayersGrid.RowDefinitions.Add(new RowDefinition());
                }
            }
            else if (type == AttributeObjectType.Coach)
            {
                int maxRow = -1;
                int maxColumn = -1;
                foreach (ItemPosition position in this.staffPositions)
                {
                    if (position.Row > maxRow)
                    {
                        maxRow = position.Row;
                    }
                    if (position.Column > maxColumn)
                    {
                        maxColumn = position.Column;
                    }
                    AttributeEditor editor = new AttributeEditor(AttributeObjectType.Coach);
                    editor.SetValue(Grid.RowProperty, position.Row);
                    editor.SetValue(Grid.ColumnProperty, position.Column);
                    editor.Item = position.AttributeInfo;
                    this.StaffGrid.Children.Add(editor);
                    editor.ShowAttributeList = false;
                }
                while (this.StaffGrid.ColumnDefinitions.Count - 1 < maxColumn)
                {
                    this.StaffGrid.ColumnDefinitions.Add(new ColumnDefinition());
                }
                while (this.StaffGrid.RowDefinitions.Count - 1 < maxRow)
                {
                    this.StaffGrid.RowDefinitions.Add(new RowDefinition());
                }
            }
        }

        /// <summary>
        /// Rebuilds the selected kind's position list from the editors currently in its grid, in
        /// Children order, and writes it out under a file name taken from the string table.
        /// </summary>
        private void saveChanges(AttributeObjectType type)
        {
            if (type == AttributeObjectType.Player)
            {
                this.playerPositions.Clear();
                foreach (UIElement element in this.PlayersGrid.Children)
                {
                    if (element is AttributeEditor editor)
                    {
                        ItemPosition position = new ItemPosition();
                        position.AttributeInfo = editor.Item;
                        position.Column = (int)editor.GetValue(Grid.ColumnProperty);
                        position.Row = (int)editor.GetValue(Grid.RowProperty);
                        this.playerPositions.Add(position);
                    }
                }
                this.SavePositions(StringTable.Get(8029), this.playerPositions);
            }
            else if (type == AttributeObjectType.Club)
            {
                this.clubPositions.Clear();
                foreach (UIElement element in this.ClubsGrid.Children)
                {
                    if (element is AttributeEditor editor)
                    {
                        ItemPosition position = new ItemPosition();
                        position.AttributeInfo = editor.Item;
                        position.Column = (int)editor.GetValue(Grid.ColumnProperty);
                        position.Row = (int)editor.GetValue(Grid.RowProperty);
                        this.clubPositions.Add(position);
                    }
                }
                this.SavePositions(StringTable.Get(8009), this.clubPositions);
            }
            else if (type == AttributeObjectType.Coach)
            {
                this.staffPositions.Clear();
                foreach (UIElement element in this.StaffGrid.Children)
                {
                    if (element is AttributeEditor editor)
                    {
                        ItemPosition position = new ItemPosition();
                        position.AttributeInfo = editor.Item;
                        position.Column = (int)editor.GetValue(Grid.ColumnProperty);
                        position.Row = (int)editor.GetValue(Grid.RowProperty);
                        this.staffPositions.Add(position);
                    }
                }
                this.SavePositions(StringTable.Get(6910), this.staffPositions);
            }
        }

        /// <summary>
        /// Makes sure the target directory exists, then serializes the list as XML, overwriting the
        /// file. Any failure is written to both logs and not rethrown, so the caller carries on
        /// with only the in-memory list updated.
        /// </summary>
        private void SavePositions(string fileName, List<ItemPosition> positions)
        {
            try
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + StringTable.Get(5431));
                string folder = AppDomain.CurrentDomain.BaseDirectory + StringTable.Get(25071);
                XmlSerializer serializer = new XmlSerializer(typeof(List<ItemPosition>));
                using (TextWriter writer = new StreamWriter(folder + StringTable.Get(24977) + fileName))
                {
                    serializer.Serialize(writer, positions);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger2.Write(ex.ToString() ?? "");
                ExceptionLog.Write(ex);
            }
        }

        /// <summary>
        /// Replaces the chosen kind's list with the contents of its file, then builds that grid
        /// from it. Any exception, such as a missing or malformed file, is swallowed: the list
        /// keeps its previous contents and the grid is not built.
        /// </summary>
        private void LoadPositions(AttributeObjectType type)
        {
            try
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory + StringTable.Get(25218);
                if (type == AttributeObjectType.Player)
                {
                    using (TextReader reader = new StreamReader(folder + StringTable.Get(25229)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<ItemPosition>));
                        this.playerPositions = (List<ItemPosition>)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    this.BuildGrid(type);
                }
                else if (type == AttributeObjectType.Club)
                {
                    using (TextReader reader = new StreamReader(folder + StringTable.Get(25141)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<ItemPosition>));
                        this.clubPositions = (List<ItemPosition>)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    this.BuildGrid(type);
                }
                else if (type == AttributeObjectType.Coach)
                {
                    using (TextReader reader = new StreamReader(folder + StringTable.Get(25592)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<ItemPosition>));
                        this.staffPositions = (List<ItemPosition>)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    this.BuildGrid(type);
                }
            }
            catch (Exception)
            {
            }
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            this.saveChanges(this.objectType);
        }

        /// <summary>
        /// Each start gets a new token source. The token is passed as the work item's state, and
        /// ProcessWork casts it back.
        /// </summary>
        private void StartBackgroundWork()
        {
            this.cancellation = new CancellationTokenSource();
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.ProcessWork), this.cancellation.Token);
        }

        /// <summary>
        /// Follows the object the game shows, once a second until cancelled, and shows the grid of
        /// its kind. Edit mode pauses it, so the layout being edited stays in view.
        /// </summary>
        private void ProcessWork(object state)
        {
            CancellationToken token = (CancellationToken)state;
            // Clears the loading label that LoadSession showed before creating the session.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(this.HideLoading), null);
            while (!token.IsCancellationRequested)
            {
                if (!this.isEditMode)
                {
                    // Reads from the builder set up in LoadSession; this method must not start
                    // before objectBuilder is assigned.
                    BaseObject active = this.objectBuilder.GetActiveObject();
                    if (active == null)
                    {
                        currentObject = null;
                        this.Dispatcher.Invoke(new VoidAction(this.HideAllGrids));
                    }
                    else if (currentObject == null || currentObject.MemoryAddress != active.MemoryAddress)
                    {
                        currentObject = active;
                        // Players get the player grid and staff the staff grid; any other kind of
                        // object hides all grids. Invoke is synchronous, so the poller waits until
                        // the UI has updated.
                        this.Dispatcher.Invoke(active is Player ? new VoidAction(this.showPlayer) : active is Staff ? new VoidAction(this.showStaff) : new VoidAction(this.HideAllGrids));
                    }
                }
                // Cancellation is checked only once per tick, so the loop can run up to about a
                // second after Cancel.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// The null-conditional calls make this a no-op before the first start. Setting the field
        /// to null lets the next StartBackgroundWork create a fresh source.
        /// </summary>
        private void CancelBackgroundWork()
        {
            try
            {
                this.cancellation?.Cancel();
                this.cancellation?.Dispose();
                this.cancellation = null;
            }
            catch (Exception ex)
            {
                ErrorRouter.Report(SelfHolder093.Logger, ex);
            }
        }

        /// <summary>
        /// Shows only the player grid and asks each of its editors to refresh. The foreach cast
        /// expects every child of the grid to be an AttributeEditor.
        /// </summary>
        private void showPlayer()
        {
            this.HideAllGrids();
            this.PlayersGrid.Visibility = Visibility.Visible;
            foreach (AttributeEditor editor in this.PlayersGrid.Children)
            {
                editor.Refresh();
            }
        }

        private void showStaff()
        {
            this.HideAllGrids();
            this.StaffGrid.Visibility = Visibility.Visible;
            foreach (AttributeEditor editor in this.StaffGrid.Children)
            {
                editor.Refresh();
            }
        }

        private void HideAllGrids()
        {
            this.StaffGrid.Visibility = Visibility.Collapsed;
            this.PlayersGrid.Visibility = Visibility.Collapsed;
            this.ClubsGrid.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The provider is made synchronous so its Document is available as soon as Refresh
        /// returns. The source URI is a string-table prefix plus the current language. If any step
        /// fails, the default settings document is loaded instead, and the button texts are applied
        /// in both cases.
        /// </summary>
        private void LoadLanguageSettings()
        {
            try
            {
                settingsProvider = new XmlDataProvider();
                settingsProvider.IsAsynchronous = false;
                settingsProvider.Source = new Uri(StringTable.Get(32321) + Act.Instance.Language, UriKind.Absolute);
                settingsProvider.Refresh();
                SharedSettings.Document = settingsProvider.Document;
                this.ApplyButtonTexts();
            }
            catch (Exception)
            {
                this.LoadDefaultSettings();
                this.ApplyButtonTexts();
            }
        }

        /// <summary>
        /// Each label comes from LocalizeName, which returns an empty string when the node is
        /// missing, so a button can end up with no text.
        /// </summary>
        private void ApplyButtonTexts()
        {
            this.BtnAddColumn.Content = LocalizeName(StringTable.Get(30774));
            this.BtnRemoveRow.Content = LocalizeName(StringTable.Get(31095));
            this.btnSave.Content = LocalizeName(StringTable.Get(20965));
            this.BtnAddRow.Content = LocalizeName(StringTable.Get(20916));
            this.BtnRemoveColumn.Content = LocalizeName(StringTable.Get(21238));
        }

        private void LoadDefaultSettings()
        {
            settingsProvider = new XmlDataProvider();
            settingsProvider.IsAsynchronous = false;
            settingsProvider.Source = new Uri(StringTable.Get(21161), UriKind.Absolute);
            SharedSettings.Document = settingsProvider.Document;
        }

        /// <summary>
        /// Wraps the name between a string-table prefix and suffix to form the XPath. A missing
        /// node yields an empty string rather than the fallback text.
        /// </summary>
        public static string LocalizeName(string name)
        {
            return SelectNodeValue(StringTable.Get(45055) + name + StringTable.Get(45022), true);
        }

        public static string FormatName(string xpath)
        {
            return SelectNodeValue(xpath, false);
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath. When the provider or its
        /// document is null, no node matches, or the query throws (for example on a malformed
        /// expression), it returns either an empty string or a fallback text from the string table,
        /// depending on emptyIfMissing.
        /// </summary>
        public static string SelectNodeValue(string xpath, bool emptyIfMissing)
        {
            try
            {
                if (settingsProvider != null && settingsProvider.Document != null)
                {
                    XmlNode node = settingsProvider.Document.SelectSingleNode(xpath);
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                return emptyIfMissing ? "" : StringTable.Get(44929);
            }
            catch (Exception)
            {
                return emptyIfMissing ? "" : StringTable.Get(44929);
            }
        }

        /// <summary>
        /// Same lookup as SelectNodeValue with a different fallback text. It also writes a log
        /// line, but only when the query throws, not when the node is simply missing.
        /// </summary>
        public static string SelectNodeValueOrLog(string xpath, bool emptyIfMissing)
        {
            try
            {
                if (settingsProvider != null && settingsProvider.Document != null)
                {
                    XmlNode node = settingsProvider.Document.SelectSingleNode(xpath);
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                return emptyIfMissing ? "" : StringTable.Get(44900);
            }
            catch (Exception)
            {
                ErrorLogger2.Write(StringTable.Get(44887));
                return emptyIfMissing ? "" : StringTable.Get(44900);
            }
        }

        /// <summary>
        /// Stops the poller before shutting down, so it doesn't dispatch to a closing window. The
        /// process exit code is 1.
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.CancelBackgroundWork();
            Application.Current.Shutdown(1);
        }

        private void BtnMinimize_Click(object sender, RoutedEventArgs e)
        {
            base.WindowState = WindowState.Minimized;
        }

        public DoWorkEventHandler DoWorkHandler
        {
            get => doWorkHandler;
            set => doWorkHandler = value;
        }

        /// <summary>
        /// Signature matches DispatcherOperationCallback so it can be passed to Dispatcher.Invoke;
        /// the argument is ignored and null is returned.
        /// </summary>
        private object ShowLoading(object arg)
        {
            this.lblLoading.Visibility = Visibility.Visible;
            return null;
        }

        private object HideLoading(object arg)
        {
            this.lblLoading.Visibility = Visibility.Collapsed;
            return null;
        }

        /// <summary>
        /// Parameterless delegate used to marshal the poller's grid switches onto the dispatcher.
        /// </summary>
        public delegate void VoidAction();
    }
}
