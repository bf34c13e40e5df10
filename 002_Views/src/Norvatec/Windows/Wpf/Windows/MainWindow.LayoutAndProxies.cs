using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shell;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels;
using Fmrte.Mvvm.ViewModels.AdvancedSearch;
using Fmrte.Mvvm.ViewModels.Facepack;
using Fmrte.Mvvm.ViewModels.FutureTransfers;
using Fmrte.Mvvm.ViewModels.MassEdit;
using Fmrte.Mvvm.ViewModels.Persons;
using Fmrte.Mvvm.ViewModels.Shortlists;
using Fmrte.Licensing;
using MaterialDesignThemes.Wpf;
using Microsoft.Extensions.Logging;
using Norvatec.Windows.Wpf.Pages.Events;
using Views;
using LicenseManager = Fmrte.Licensing.LicenseManager;

namespace Norvatec.Windows.Wpf.Windows;

/// <summary>
/// The main window's layout, which has no markup, its bound state, the handlers its menu buttons
/// are wired to, and the calls its other pieces make through short helper names.
/// </summary>
internal partial class MainWindow
{
    private readonly ILogger _logger = Logger.Default;
    private readonly PageHistory pageHistory;
    private readonly ItemsChangedNotifier itemsChangedNotifier = ItemsChangedNotifier.Current;
    private IDisposable _hotKeyMessageSink;
    private string statusMessage;
    private string statusText;
    private string titleText;
    private object notificationContent;
    private string filterText;
    private bool isMenuEnabled = true;

    public string StatusText
    {
        get => statusText;
        set { statusText = value; RaisePropertyChanged(); }
    }

    public string TitleText
    {
        get => titleText;
        set { titleText = value; RaisePropertyChanged(); }
    }

    public object NotificationContent
    {
        get => notificationContent;
        set { notificationContent = value; RaisePropertyChanged(); }
    }

    public string FilterText
    {
        get => filterText;
        set { filterText = value; RaisePropertyChanged(); }
    }

    public bool IsMenuEnabled
    {
        get => isMenuEnabled;
        set { isMenuEnabled = value; RaisePropertyChanged(); }
    }

    /// <summary>
    /// Set while a game is open or opening, so a second load is refused.
    /// </summary>
    private bool IsGameLoaded { get; set; }

    /// <summary>
    /// The view model of the add-to dialog, bound to the open document like the search and mass
    /// edit ones; none is created until that dialog is.
    /// </summary>
    private AdvancedSearchViewModel Add { get; set; }

    /// <summary>
    /// Builds the window: title bar, the menu view with its buttons, the status line, the tab strip
    /// and the zoom slider, inside the dialog host; then wires the menu buttons.
    /// </summary>
    private void InitializeComponent()
    {
        Window = this;
        windowChrome = new WindowChrome { CaptionHeight = 32 };
        WindowChrome.SetWindowChrome(this, windowChrome);

        lblTitle = new TextBlock { Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
        lblTitle.SetBinding(TextBlock.TextProperty, nameof(TitleText));
        RestoreButton = new Button { Content = "\u2750", Command = SystemCommands.RestoreWindowCommand };
        MaximizeButton = new Button { Content = "\u25A1", Command = SystemCommands.MaximizeWindowCommand };
        buttonPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
        buttonPanel.Children.Add(new Button { Content = "_", Command = SystemCommands.MinimizeWindowCommand });
        buttonPanel.Children.Add(RestoreButton);
        buttonPanel.Children.Add(MaximizeButton);
        buttonPanel.Children.Add(new Button { Content = "\u2715", Command = SystemCommands.CloseWindowCommand });
        foreach (Button button in buttonPanel.Children)
        {
            WindowChrome.SetIsHitTestVisibleInChrome(button, true);
        }
        CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, ExecuteClose, CanExecuteCommand));
        CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, ExecuteMinimize, CanExecuteCommand));
        CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, ExecuteMaximize, CanExecuteCommand));
        CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, ExecuteRestore, CanExecuteCommand));

        Grid titleBar = new Grid();
        titleBar.Children.Add(lblTitle);
        titleBar.Children.Add(buttonPanel);

        progressBar = new ProgressBar { Height = 4, IsIndeterminate = true };
        progressBar.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(IsLoadingGameData)) { Converter = new BooleanToVisibilityConverter() });
        contentView = new MainMenuView();
        searchHost = new DetailHost();
        norvatecHeaderView = new StatusPanel();
        mainTabs = new TabControl();
        zoomSlider = new Slider { Minimum = 0.5, Maximum = 2, Width = 150, HorizontalAlignment = HorizontalAlignment.Right };
        TextBlock status = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        status.SetBinding(TextBlock.TextProperty, nameof(StatusText));
        groupBottom = new Grid();
        groupBottom.Children.Add(status);
        groupBottom.Children.Add(zoomSlider);

        // The zoom scales the menu, the header and the tabs; the title bar keeps its size.
        DockPanel body = new DockPanel();
        DockPanel.SetDock(contentView, Dock.Top);
        DockPanel.SetDock(norvatecHeaderView, Dock.Top);
        DockPanel.SetDock(searchHost, Dock.Top);
        body.Children.Add(contentView);
        body.Children.Add(norvatecHeaderView);
        body.Children.Add(searchHost);
        body.Children.Add(mainTabs);
        body.SetBinding(LayoutTransformProperty, new System.Windows.Data.Binding(nameof(zoomSlider.Value)) { Source = zoomSlider, Converter = ZoomTransform.Instance });

        LayoutRoot = new Grid();
        LayoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        LayoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        LayoutRoot.RowDefinitions.Add(new RowDefinition());
        LayoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        Grid.SetRow(progressBar, 1);
        Grid.SetRow(body, 2);
        Grid.SetRow(groupBottom, 3);
        LayoutRoot.Children.Add(titleBar);
        LayoutRoot.Children.Add(progressBar);
        LayoutRoot.Children.Add(body);
        LayoutRoot.Children.Add(groupBottom);

        dialogHost = new DialogHost { Content = LayoutRoot };
        Content = dialogHost;
        Width = 1280;
        Height = 800;

        WireUpControlEvents();
    }

    /// <summary>
    /// Load: attaches to the game and reads it, then starts the live refresh and the status counts.
    /// </summary>
    private void OpenGame()
    {
        try
        {
            IsLoadingGameData = true;
            // A game already open stays as it is; LoadGame only logs that.
            bool wasOpen = IsGameLoaded;
            LoadGame();
            if (wasOpen || CurrentDocument == null)
            {
                return;
            }
            Services.Announce();
            StartBackgroundWork();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            ShowError();
        }
        finally
        {
            IsLoadingGameData = false;
            IsGameLoaded = CurrentDocument != null;
        }
    }

    /// <summary>
    /// Close: stops the refresh and unloads the game.
    /// </summary>
    private void BtnClose_Click(object sender, RoutedEventArgs e)
    {
        ReleaseResources();
        ResetState();
        IsGameLoaded = false;
    }

    /// <summary>
    /// Save: commits the edit in the focused field, has the pages of the tab shown write their
    /// changes into the game and shows what they report, then reads the game again so the window
    /// shows what the game now holds.
    /// </summary>
    private void BtnSave_Click(object sender, RoutedEventArgs e)
    {
        FocusSaveButton();
        if (CurrentDocument != null)
        {
            StatusMessage = TabPages.Save(mainTabs.SelectedItem as TabItem);
            Services.Refresh(true);
            ReportUpdateResult();
        }
    }

    private void BtnPresetManager_Click(object sender, RoutedEventArgs e)
    {
        RunLicensed(() => DispatcherAccessor.Current.ShowPresets());
    }

    /// <summary>
    /// Freezer: the list of frozen players and staff opens over the window.
    /// </summary>
    private void BtnFreezer_Click(object sender, RoutedEventArgs e)
    {
        wndFreezer freezerView = new wndFreezer();
        freezerView.refreshData();
        dialogHost.Show(freezerView);
    }

    private void BtnMassEdit_Click(object sender, RoutedEventArgs e)
    {
        if (CurrentDocument == null)
        {
            UnavailableNotifier.p();
            return;
        }
        RunLicensed(() => DispatcherAccessor.Current.ShowMassEdit(MassEdit, success => Services.Refresh(true)));
    }

    /// <summary>
    /// Settings: opens the settings page in a tab.
    /// </summary>
    private void MenuSettings_Click(object sender, RoutedEventArgs e)
    {
        NavigateTo(PageRegistry.Settings);
    }

    private void OnTabSelectionChanged(object sender, RoutedEventArgs e)
    {
        if (e.OriginalSource == mainTabs && mainTabs.SelectedItem is ClosableTabItem tab)
        {
            pageHistory.Push(tab);
        }
    }

    /// <summary>
    /// Shows the tab, adding it to the strip when it is not there yet; with refreshFilters, its
    /// page reads its object again.
    /// </summary>
    private void ActivateTab(ClosableTabItem tab, bool refreshFilters)
    {
        if (!mainTabs.Items.Contains(tab))
        {
            ShowTab(tab, true);
        }
        if (refreshFilters && tab.Content is FrameworkElement element && element.DataContext is PageSource page)
        {
            page.Reload();
        }
        pageHistory.Push(tab);
    }

    /// <summary>
    /// Opens the named page in a new tab, or selects its tab when it is already open.
    /// </summary>
    private void NavigateTo(string pageName)
    {
        if (string.IsNullOrEmpty(pageName))
        {
            return;
        }
        ClosableTabItem open = mainTabs.Items.OfType<ClosableTabItem>().FirstOrDefault(tab => Equals(tab.Tag, pageName));
        if (open != null)
        {
            open.IsSelected = true;
            return;
        }
        Type pageType = PageRegistry.Default.Find(pageName);
        if (pageType == null)
        {
            return;
        }
        ClosableTabItem tabItem = new ClosableTabItem { Header = CategoryNameResolver.p(pageName), Tag = pageName, Content = Activator.CreateInstance(pageType), ShowCloseButton = true };
        ShowTab(tabItem, true);
    }

    private void SwitchToFavoritesOrShortlists(Type targetType, object targetObject)
    {
        if (targetObject is BaseObject gameObject)
        {
            ShowObjectDetails(gameObject, true);
        }
        else if (targetObject is Shortlist shortlist)
        {
            AddShortlistTab(shortlist);
        }
    }

    /// <summary>
    /// An error nothing else caught on the window's thread is logged and shown, and the editor goes
    /// on.
    /// </summary>
    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        _logger.LogError(e.Exception);
        e.Handled = true;
        ShowError();
    }

    private void OnDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        _logger.LogError(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
    }

    private Task SaveAsync() => Task.Run(() => AppSettings.Instance.Save());

    /// <summary>
    /// The favourites and shortlists the header menus show are read once the window is up.
    /// </summary>
    private Task LoadStartupDataAsync() => Dispatcher.InvokeAsync(RefreshMenus).Task;

    // The live refresh hands each loaded object to its open tab, if it has one: the tab's content is
    // bound again, so it reads the values the game holds now.
    private void ShowClub(Club club) => RefreshTabOf(club);

    private void ShowStaff(Staff staff) => RefreshTabOf(staff);

    private void ShowPlayer(Player player) => RefreshTabOf(player);

    private void RefreshTabOf(BaseObject gameObject)
    {
        ClosableTabItem tab = (tabBuilder as TabBuilderFactory.TabIndex)?.Find(gameObject);
        if (tab == null)
        {
            return;
        }
        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (mainTabs.Items.Contains(tab) && tab.Content is FrameworkElement element)
            {
                object context = element.DataContext;
                element.DataContext = null;
                element.DataContext = context;
            }
        }));
    }

    private void ShowLoadingWindow()
    {
        IsLoadingGameData = true;
    }

    /// <summary>
    /// The static handlers the menu buttons and workers are wired to; they act on the one main
    /// window.
    /// </summary>
    private sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();
        public static RoutedEventHandler LoadClickHandler;
        public static RoutedEventHandler OnlineHelpClickHandler;
        public static RoutedEventHandler ToolsClickHandler;
        public static DoWorkEventHandler WorkHandler;
        public static DispatcherOperationCallback DispatcherCallback;

        /// <summary>
        /// Load.
        /// </summary>
        internal void BtnLoad_Click(object sender, RoutedEventArgs e) => current.OpenGame();

        /// <summary>
        /// Online help: the help page opens in the browser.
        /// </summary>
        internal void BtnOnlineHelp_Click(object sender, RoutedEventArgs e) => Process.Start(StringTable.Get(45221));

        /// <summary>
        /// Tools: opens the tools page.
        /// </summary>
        internal void MenuTools_Click(object sender, RoutedEventArgs e) => current.NavigateTo(PageRegistry.Tools);

        /// <summary>
        /// The check worker keeps the status line up to date while a game is open.
        /// </summary>
        internal void OnDoWork(object sender, DoWorkEventArgs e) => current.Dispatcher.Invoke(() => current.ReportUpdateResult(false));

        /// <summary>
        /// Runs after the window has loaded: the tamper check.
        /// </summary>
        internal object ConvertValue(object argument)
        {
            ShutdownApplication();
            return null;
        }

        /// <summary>
        /// The tamper check failed: the editor closes.
        /// </summary>
        internal object ResolveItem(object argument)
        {
            AppResources.Current.Shutdown();
            return null;
        }

        /// <summary>
        /// The second tamper check: this program's file is the one that runs.
        /// </summary>
        internal bool Evaluate() => typeof(MainWindow).Assembly.Location == Process.GetCurrentProcess().MainModule.FileName;
    }

    private static class TabShower
    {
        internal static void p(MainWindow window, ClosableTabItem tab, bool select) => window.ShowTab(tab, select);
    }

    private static class StartTabCreator
    {
        internal static void p(MainWindow window, bool isInitial, bool isRestore) => window.CreateTab(isInitial, isRestore);
    }

    private static class WindowTitleSetter
    {
        internal static void p(MainWindow window) => window.SetWindowTitle();
    }

    private static class ButtonsUpdater
    {
        internal static void p(MainWindow window) => window.UpdateButtons();
    }

    private static class WindowStateApplier
    {
        internal static void p(MainWindow window) => window.ApplyWindowState();
    }

    private static class ObjectOpener
    {
        internal static void p(MainWindow window, BaseObject gameObject, bool refreshFilters) => window.ShowObjectDetails(gameObject, refreshFilters);
    }

    private static class UiResetter
    {
        internal static void p(MainWindow window) => window.ResetUi();
    }

    private static class MainDialogCloser
    {
        internal static void p(MainWindow window) => window.CloseMainDialog();
    }

    private static class ResultsTabShower
    {
        internal static void p(MainWindow window) => window.ShowResultsTab();
    }

    private static class ShortlistUpdater
    {
        internal static void p(MainWindow window, ShortlistEventArgs e) => window.AddShortlistTab(e.Shortlist);
    }

    private static class LoadingFlagSetter
    {
        internal static void p(MainWindow window, bool isLoading) => window.IsLoadingGameData = isLoading;
    }

    private static class SearchTextSetter
    {
        internal static void p(MainWindow window, string text) => window.SearchText = text;
    }

    private static class FilterTextSetter
    {
        internal static void p(MainWindow window, string text) => window.FilterText = text;
    }

    private static class Navigator
    {
        internal static void p(MainWindow window, string pageName) => window.NavigateTo(pageName);
    }

    private static class PropertyChangedNotifier
    {
        internal static void p(MainWindow window, string propertyName) => window.RaisePropertyChanged(propertyName);
    }

    private static class WindowShower
    {
        internal static void p(MainWindow window) => window.Show();
    }

    private static class WindowRegistrar
    {
        internal static void p(MainWindow window) => Application.Current.MainWindow = window;
    }

    private static class LocaleLoader
    {
        internal static void p(MainWindow window) => window.LoadXmlData();
    }

    private static class CloseCommandExecutor
    {
        internal static void p(Window window) => SystemCommands.CloseWindow(window);
    }

    private static class MinimizeCommandExecutor
    {
        internal static void p(Window window) => SystemCommands.MinimizeWindow(window);
    }

    private static class MaximizeCommandExecutor
    {
        internal static void p(Window window) => SystemCommands.MaximizeWindow(window);
    }

    private static class RestoreCommandExecutor
    {
        internal static void p(Window window) => SystemCommands.RestoreWindow(window);
    }

    private static class DefaultThicknessFactory
    {
        internal static Thickness p() => new Thickness(6);
    }

    private static class ClickBinder
    {
        internal static void p(ButtonBase button, RoutedEventHandler handler) => button.Click += handler;
    }

    private static class MenuBinder
    {
        internal static void p(MenuItem item, RoutedEventHandler handler) => item.Click += handler;
    }

    private static class KeyDownBinder
    {
        internal static void p(UIElement element, KeyEventHandler handler) => element.KeyDown += handler;
    }

    private static class RoutedEventBinder
    {
        internal static void p(UIElement element, RoutedEvent routedEvent, RoutedEventHandler handler) => element.AddHandler(routedEvent, handler);
    }

    private static class DialogClosingBinder
    {
        internal static void p(DialogHost host, EventHandler<DialogClosingEventArgs> handler) => host.DialogClosing += handler;
    }

    private static class DialogOpenedBinder
    {
        internal static void p(DialogHost host, EventHandler<DialogOpenedEventArgs> handler) => host.DialogOpened += handler;
    }

    private static class DialogHostContent
    {
        internal static object p(DialogHost host) => host.DialogContent;
    }

    private static class HostNameReader
    {
        internal static string p(DialogHost host) => host.Name;
    }

    private static class SessionReader
    {
        internal static object p(DialogOpenedEventArgs e) => e.Session;
    }

    private static class ServicesOpenedBinder
    {
        internal static void p(AppServiceHost services, EventHandler handler) => services.Opened += handler;
    }

    private static class ServicesLoadedBinder
    {
        internal static void p(AppServiceHost services, EventHandler handler) => services.Loaded += handler;
    }

    private static class ServicesNotFoundBinder
    {
        internal static void p(AppServiceHost services, EventHandler handler) => services.NotFound += handler;
    }

    private static class LicenseStatusReader
    {
        internal static Fmrte.Licensing.Models.LicenseStatusEnum p(AppServiceHost services) => services.LicenseStatus;
    }

    private static class ItemsChangedBinder
    {
        internal static void p(ItemsChangedNotifier notifier, ChangeHandlers.ActionHandler handler) => notifier.Changed += handler;
    }

    private static class CustomCommandSetter
    {
        internal static void p(MainWindow window, ICommand command) => window.CustomCommand = command;
    }

    private static class CallbackFactory
    {
        internal static ICommand p(Action<object> execute, bool canExecute) => new Fmrte.Mvvm.RelayCommand(execute, canExecute);
    }

    private static class LicenseHandler
    {
        internal static void p(LicenseManager manager, EventHandler<Fmrte.Licensing.Models.LicenseStatusEnum> handler) => manager.StatusChanged += handler;
    }

    private static class LicenseEventBinder
    {
        internal static void p(LicenseManager manager, EventHandler<Fmrte.Licensing.Models.LicenseStatusEnum> handler) => manager.LicenseChanged += handler;
    }

    private static class EnumProvider
    {
        internal static LicenseManager p() => LicenseManager.Current;
    }

    private static class SelectionSource
    {
        internal static ObjectSelection p(MainWindow window) => ObjectSelection.Current;

        internal static void Clear() => ObjectSelection.Current.Clear();
    }

    private static class ViewSource
    {
        internal static ShortlistSource p(MainWindow window) => ShortlistSource.Current;

        internal static void Refresh() => ShortlistSource.Current.Refresh();
    }

    private static class ObjectEventBinder
    {
        internal static void p(ObjectSelection selection, EventHandler<BaseObject> handler) => selection.Selected += handler;
    }

    private static class ShortlistOpenedBinder
    {
        internal static void p(ShortlistSource source, EventHandler<ShortlistEventArgs> handler) => source.Opened += handler;
    }

    private static class WorkerFactory
    {
        internal static BackgroundWorker p() => new BackgroundWorker();
    }

    private static class WorkerEventBinder
    {
        internal static void p(BackgroundWorker worker, DoWorkEventHandler handler) => worker.DoWork += handler;
    }

    private static class WorkerCanceller
    {
        internal static void p(BackgroundWorker worker) => worker.WorkerSupportsCancellation = true;
    }

    private static class ItemsOpenedBinder
    {
        internal static void p(EventHandler<ItemsEventArgs> handler) => PageEvents.ItemsOpened += handler;
    }

    private static class ObjectSelectedBinder
    {
        internal static void p(EventHandler<ObjectSelectedEventArgs> handler) => PageEvents.ObjectSelected += handler;
    }

    private static class RefreshRequestedBinder
    {
        internal static void p(EventHandler<RefreshEventArgs> handler) => PageEvents.RefreshRequested += handler;
    }

    private static class TabsChangedBinder
    {
        internal static void p(EventHandler<RefreshEventArgs> handler) => PageEvents.TabsChanged += handler;
    }

    private static class EventArgsConverter
    {
        internal static object p(ObjectSelectedEventArgs e) => e.Object;
    }

    private static class ItemsEventArgsSource
    {
        internal static IEnumerable p(ItemsEventArgs e) => e.Items;
    }

    private static class RefreshFiltersFlag
    {
        internal static bool p(ItemsEventArgs e) => e.RefreshFilters;
    }

    private static class EnumeratorSource
    {
        internal static IEnumerator p(IEnumerable items) => items.GetEnumerator();
    }

    private static class EnumeratorMoveNext
    {
        internal static bool p(IEnumerator enumerator) => enumerator.MoveNext();
    }

    private static class EnumeratorCurrent
    {
        internal static object p(IEnumerator enumerator) => enumerator.Current;
    }

    private static class EnumeratorDisposer
    {
        internal static void p(IDisposable disposable) => disposable.Dispose();
    }

    private static class TaskRunner
    {
        internal static void p(Func<Task> run) => Task.Run(run);
    }

    private static class LogWriter
    {
        internal static void p(ILogger logger, string template, object[] args) => logger.LogDebug(template, args);
    }

    private static class LogWriter2
    {
        internal static void p(ILogger logger, string message, object[] args) => logger.LogInformation(message, args);
    }

    private static class LogWriter3
    {
        internal static void p(ILogger logger, string message) => logger.LogDebug(message);
    }

    private static class LogSink
    {
        internal static void p(ILogger logger, string message) => logger.LogWarning(message);
    }

    private static class ErrorReporter
    {
        internal static void p(ILogger logger, string message) => logger.LogError(message);
    }

    private static class ApplicationShutdown
    {
        internal static void p() => AppResources.Current.Shutdown();
    }

    private static class UnavailableNotifier
    {
        /// <summary>
        /// Tells the user that the action needs an open game.
        /// </summary>
        internal static void p() => MessageBoxService.p(CategoryNameResolver.p(StringTable.Get(43327)), CategoryNameResolver.p(StringTable.Get(43268)), MessageBoxImage.Warning);
    }

    private static class MessagePresenter
    {
        internal static void p(string message) => MessageBox.Show(Application.Current.MainWindow, message);
    }

    private static class MessageBoxService
    {
        internal static void p(string message, string caption, MessageBoxImage icon) => MessageBox.Show(Application.Current.MainWindow, message, caption, MessageBoxButton.OK, icon);
    }

    private static class DispatcherInvoker
    {
        internal static void p(Dispatcher dispatcher, Action action) => dispatcher.BeginInvoke(action);
    }

    private static class Dispatcher2
    {
        internal static Dispatcher p() => Application.Current.Dispatcher;
    }

    private static class DispatcherProvider
    {
        internal static Dispatcher p(Application application) => application.Dispatcher;
    }

    private static class UiDispatcher
    {
        internal static void p(Dispatcher dispatcher, DispatcherPriority priority, DispatcherOperationCallback callback, object argument) => dispatcher.BeginInvoke(priority, callback, argument);
    }

    private static class ClipboardWriter
    {
        internal static void p(string text) => Clipboard.SetText(text);
    }

    private static class DialogPresenter
    {
        internal static void p(MainView3 dialogs, FacepackInstallerViewModel viewModel, Action<bool> done) => dialogs.ShowFacepackInstaller(viewModel, done);
    }

    private static class AdvancedSearchPresenter
    {
        internal static void p(MainView3 dialogs, AdvancedSearchViewModel viewModel, Action<(object, Type)> done, string data) => dialogs.ShowAdvancedSearch(viewModel, done, data);
    }

    private static class DialogRunner
    {
        internal static void p(MainView3 dialogs, Action<string> success, Action cancel, string description) => dialogs.ShowFolderBrowser(success, cancel, description);
    }

    private static class FacepackViewModelFactory
    {
        internal static FacepackInstallerViewModel p(EditorDocument document, IServiceProvider services) => new FacepackInstallerViewModel(document);
    }

    private static class AdvancedSearchFactory
    {
        internal static AdvancedSearchViewModel p() => new AdvancedSearchViewModel();
    }

    private static class MassEditFactory
    {
        internal static MassEditViewModel p() => new MassEditViewModel();
    }

    private static class HeaderViewModelFactory
    {
        internal static NorvatecHeaderViewModel p(string title, bool isSignedIn) => new NorvatecHeaderViewModel(title, isSignedIn);
    }

    private static class ResultsViewFactory
    {
        internal static ResultsView p() => new ResultsView();
    }

    /// <summary>
    /// A new search starts from an empty results tab.
    /// </summary>
    private static class ResultsClearer
    {
        internal static void p(ResultsView results) => results.ClearEntries();
    }

    private static class ResultsAdder
    {
        internal static void p(ResultsView results, Type type, object value) => results.AddResults(type, value);
    }

    private static class ItemsClickedSubscriber
    {
        internal static void p(ResultsView results, EventHandler<ItemsClickedEventArgs> handler) => results.ItemsClicked += handler;
    }

    private static class ClickedItemsReader
    {
        internal static IList p(ItemsClickedEventArgs e) => e.Items;
    }

    private static class TabReinserter
    {
        /// <summary>
        /// Puts the tab back at the end of the strip and selects it.
        /// </summary>
        internal static void p(TabControl tabs, ClosableTabItem tab)
        {
            tabs.Items.Remove(tab);
            tabs.Items.Add(tab);
            tabs.SelectedItem = tab;
        }
    }

    private static class TabSelectionSetter
    {
        /// <summary>
        /// Keeps the list of open tab contents in step with the tab strip; with select, the last
        /// tab is selected.
        /// </summary>
        internal static void p(TabControl tabs, bool select, List<object> openTabs)
        {
            openTabs.Clear();
            openTabs.AddRange(tabs.Items.OfType<TabItem>().Select(tab => tab.Content));
            if (select && tabs.Items.Count > 0)
            {
                tabs.SelectedIndex = tabs.Items.Count - 1;
            }
        }
    }

    private static class TabsSynchronizer
    {
        internal static void p(TabControl tabs, bool select, List<object> openTabs) => TabSelectionSetter.p(tabs, select, openTabs);
    }

    private static class CloseButtonSetter
    {
        internal static void p(ClosableTabItem tab, bool canClose) => tab.ShowCloseButton = canClose;
    }

    private static class SearchRunner
    {
        internal static void p(AdvancedSearchViewModel viewModel, string text) => viewModel.Search(text);
    }

    private static class ScreenSelector
    {
        internal static BaseObject p(EditorDocument document) => document?.CurrentObject;
    }

    private static class ScreenValidator
    {
        internal static bool p(BaseObject gameObject) => gameObject != null;
    }

    private static class ScreenObjectsLoader
    {
        internal static List<BaseObject> p(EditorDocument document) => document.CurrentObject == null ? null : new List<BaseObject> { document.CurrentObject };
    }

    private static class FutureTransfersLoader
    {
        internal static FutureTransfersPageViewModel p(EditorDocument document) => new FutureTransfersPageViewModel(document);
    }

    private static class RetirementsLoader
    {
        internal static RetirementsPageViewModel p() => new RetirementsPageViewModel(current.CurrentDocument);
    }

    private static class TextInitializer
    {
        internal static void p() => TextLocalizationManager.Load();
    }

    private static class StatusMessageSetter
    {
        internal static void p(string text) => current.StatusMessage = text;
    }

    private static class ArgumentBuilder
    {
        internal static string p(string format, string value) => string.Format(format, value);
    }

    private static class ReportSource
    {
        internal static string p() => StringTable.Get(22880);
    }

    private static class UserNameSource
    {
        internal static string p(AppSession session) => session.UserName;
    }

    private static class LastFolderSource
    {
        internal static string p(AppSession session) => session.LastFolder;
    }

    private static class RecentFilesSource
    {
        internal static RecentFiles p() => RecentFiles.Current;
    }

    private static class RecentFileBinder
    {
        internal static void p(RecentFiles files, string folder) => files.Add(folder);
    }

    private static class CultureSetter
    {
        internal static void p(System.Globalization.CultureInfo culture) => TextLocalizationManager.Culture = culture;
    }

    private static class FormatterSource
    {
        internal static System.Windows.Media.Color p(System.Windows.Media.Color color) => color;
    }

    private static class FormatterResolver
    {
        internal static string p(System.Windows.Media.Color color) => color.ToString();
    }

    private static class ThemeApplier
    {
        internal static void p(MainWindow window, ResourceDictionary theme) => window.Resources.MergedDictionaries.Add(theme);
    }

    private static class ThemeDictionaryFactory
    {
        internal static ResourceDictionary p() => new ResourceDictionary();
    }

    private static class ControlBrushSetter
    {
        internal static ResourceDictionary p(ResourceDictionary theme)
        {
            theme[SystemColors.ControlBrushKey] = new System.Windows.Media.SolidColorBrush(ThemeResources.BackgroundColor);
            return theme;
        }
    }

    private static class HighlightBrushSetter
    {
        internal static ResourceDictionary p(ResourceDictionary theme)
        {
            theme[SystemColors.HighlightBrushKey] = new System.Windows.Media.SolidColorBrush(ThemeResources.HighlightColor);
            return theme;
        }
    }

    private static class BorderBrushSetter
    {
        internal static ResourceDictionary p(ResourceDictionary theme)
        {
            theme[SystemColors.ActiveBorderBrushKey] = new System.Windows.Media.SolidColorBrush(ThemeResources.BorderColor);
            return theme;
        }
    }

    private static class ApplicationContext
    {
        internal static System.Reflection.Assembly p() => typeof(MainWindow).Assembly;
    }

    private static class TypeMapper
    {
        internal static System.Reflection.AssemblyName p(System.Reflection.Assembly assembly) => assembly.GetName();

        internal static System.Reflection.AssemblyName p(System.Reflection.Module module) => module.Assembly.GetName();
    }

    private static class TypeRegistrar
    {
        internal static Version p(System.Reflection.AssemblyName name) => name.Version;
    }

    private static class TypeHandleResolver2
    {
        internal static Type p(Type type) => type;
    }

    private static class TypeResolver
    {
        internal static System.Reflection.Module p(Type type) => type.Module;
    }

    private static class StringSelector
    {
        internal static string p(Version version) => version.ToString();
    }

    private static class SetFactory
    {
        internal static HashSet<string> p() => new HashSet<string>();
    }

    private static class SetAdder
    {
        internal static void p(HashSet<string> set, string value) => set.Add(value);
    }

    private static class SelectionValidator
    {
        internal static int p(HashSet<string> set) => set.Count;
    }

    private static class PredicateRunner
    {
        internal static bool p(Func<bool> check) => check();
    }

    private static class ExceptionWrapper
    {
        internal static string p(Exception exception) => exception.ToString();
    }

    /// <summary>
    /// Applies the theme the settings name.
    /// </summary>
    private static class AppTheme
    {
        internal static void Apply() => new ThemeManager().SetTheme(AppSettings.Instance.Theme);
    }

    private static class HeaderSelector
    {
        internal static void Refresh(MainWindow window) => window.RefreshMenus();
    }

    private static class UpdateResultReporter
    {
        /// <summary>
        /// After a load, the window shows the new counts in its title and status line.
        /// </summary>
        internal static void p(MainWindow window) => window.ReportUpdateResult();
    }
}
