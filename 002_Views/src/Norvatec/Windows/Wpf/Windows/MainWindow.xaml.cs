/*
 * Builds and runs the application's main window. The constructor wires up services, tab and page
 * infrastructure, settings events and process-wide exception handlers; if any of it throws, it
 * shows an error box and shuts the application down. A routed command moves the selected tab's
 * content into its own window. Each such window is tracked in openWindows until it closes, so zoom
 * changes reach it. Every zoom slider change is saved to settings, and the saved window placement
 * is restored once the native window handle exists.
 */
using System;
using Fmrte.Mvvm;
using Fmrte.Mvvm.ViewModels;
using Fmrte.Mvvm.ViewModels.AdvancedSearch;
using Fmrte.Mvvm.ViewModels.Facepack;
using Fmrte.Mvvm.ViewModels.Favorites;
using Fmrte.Mvvm.ViewModels.MassEdit;
using Fmrte.Mvvm.ViewModels.Shortlists;
using Fmrte.Mvvm.ViewModels.User;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Shell;
using System.Windows.Threading;
using Norvatec.Framework.IO;
using MaterialDesignThemes.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

internal partial class MainWindow : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Holds the most recently constructed instance; the constructor assigns it first, so it refers
    /// to this window even if a later step throws.
    /// </summary>
    private static MainWindow current = null!;
    private readonly AppServiceHost Services;
    private readonly PageFactory Factory;
    private readonly ITabBuilder tabBuilder;
    private readonly List<object> OpenTabs;
    private FavoritesMenuViewModel favoritesMenu = null!;
    protected ShortlistsMenuViewModel shortlistsMenu = null!;
    private NorvatecHeaderViewModel headerViewModel = null!;
    private ResultsView resultsView = null!;
    private ClosableTabItem CurrentTab = null!;
    private EditorDocument? CurrentDocument;
    private BackgroundWorker loadWorker = null!;
    private BackgroundWorker checkWorker = null!;
    private CancellationTokenSource cancellationSource = null!;
    private MainToolbar Toolbar = null!;
    private bool isUpdating;
    private int retryCount;
    private DialogSession dialogSession = null!;
    private string fileVersionPath = null!;
    private string searchText = null!;
    private string caption = null!;
    private bool isLoadingGameData;
    private AdvancedSearchViewModel advancedSearchViewModel = null!;
    private MassEditViewModel MassEdit = null!;
    /// <summary>
    /// Windows detached from tabs: OnCommandExecuted adds to it, OnDialogClosed removes from it,
    /// and OnZoomChanged walks it to push the zoom level.
    /// </summary>
    private List<Window> openWindows = new();
    private UserAccountViewModel? UserAccount;
    private ICommand command = null!;
    private bool isClosing;
    private FacepackInstallerViewModel facepackInstallerViewModel = null!;

    internal MainWindow Window = null!;
    internal WindowChrome windowChrome = null!;
    internal TextBlock lblTitle = null!;
    internal ProgressBar progressBar = null!;
    internal DialogHost dialogHost = null!;
    internal Grid LayoutRoot = null!;
    internal StackPanel buttonPanel = null!;
    internal Button RestoreButton = null!;
    internal Button MaximizeButton = null!;
    internal DetailHost searchHost = null!;
    internal MainMenuView contentView = null!;
    internal StatusPanel norvatecHeaderView = null!;
    internal TabControl mainTabs = null!;
    internal Grid groupBottom = null!;
    internal Slider zoomSlider = null!;

    public event PropertyChangedEventHandler? PropertyChanged;

    public MainWindow(UserAccountViewModel? user, MassEditSettings massEditSettings)
    {
        try
        {
            Logger.Default.LogInformation(L.MainWindowInitializingComponent);
            current = this;

            // The window is its own binding source, so XAML bindings resolve against its members
            // and its PropertyChanged notifications.
            DataContext = this;

            CurrentDocument = null;
            UserAccount = user;

            tabBuilder = TabBuilderFactory.Create();
            pageHistory = PageHistory.Create();

            OpenTabs = new();

            Services = new AppServiceHost(AppHost.Current);
            Factory = new PageFactory { IsEnabled = true, IsCached = true };

            favoritesMenu = new();
            shortlistsMenu = new();

            Closing += MainWindow_Closing;
            Loaded += MainWindow_Loaded;
            StateChanged += OnStateChanged;

            // Creates the named elements such as zoomSlider, so every access to them must come
            // after this call.
            InitializeComponent();

            Dispatcher.CurrentDispatcher.UnhandledException += OnDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnDomainUnhandledException;

            Toolbar = new MainToolbar();
            AppTheme.Apply();
            massEditSettings.Load();
            PageRegistry.Register(PageRegistry.Default);
            HotKeyRegistry.Register(HotKeyRegistry.Default);
            Title = AppInfo.Current.Product.Version.ToString();

            // The saved zoom is applied before ValueChanged is subscribed, so setting the initial
            // value does not trigger OnZoomChanged and an extra save.
            zoomSlider.Value = AppSettings.Instance.Zoom;
            zoomSlider.ValueChanged += OnZoomChanged;

            // A class binding on typeof(Window) applies to every Window in the process, so this
            // command invoked from any window runs OnCommandExecuted on this instance.
            CommandManager.RegisterClassCommandBinding(
                typeof(Window),
                new CommandBinding(PageController.OpenExternalWindowCommand, OnCommandExecuted));

            AppSettings.Instance.AboutRequested += OnAboutRequested;
            AppSettings.Instance.SettingsLoaded += OnSettingsLoaded;
            AppSettings.Instance.LogoutRequested += OnLogoutRequested;

            Logger.Default.LogInformation(L.MainWindowInitialized);
        }
        catch (Exception exception)
        {
            // A nonzero exit code marks the failed startup; MessageBox.Show blocks until the user
            // dismisses it, and only then does Shutdown run.
            Environment.ExitCode = -1;
            ExceptionHandler.HandleError(Logger.Default, exception);
            MessageBox.Show(
                Translator.T.YouMayContactUsAt
                + Environment.NewLine
                + Environment.NewLine
                + Translator.T.ExceptionsDetails
                + exception
                + Environment.NewLine
                + Environment.NewLine
                + Translator.T.OurInformationWillBePostedThere,
                Translator.T.ExceptionOccurredHeader,
                MessageBoxButton.OK,
                MessageBoxImage.Error);
            Application.Current.Shutdown();
        }
    }

    private void OnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        // Both locals refer to the same selected item: the typed one supplies Header and Content,
        // and the untyped one is what Items.Remove receives.
        ClosableTabItem? tab = mainTabs.SelectedItem as ClosableTabItem;
        object? selectedItem = mainTabs.SelectedItem;

        ExternalWindowViewModel viewModel = MainApplication2.Host.Services.GetRequiredService<ExternalWindowViewModel>();
        viewModel.MainWindowTab = tab!.Header;
        viewModel.Zoom = AppSettings.Instance.Zoom;

        NavigationView navigationView = new();
        // The content is detached from the tab before it is reassigned because a WPF element can
        // have only one logical parent; assigning it while the tab still holds it would throw.
        object content = tab.Content;
        tab.Content = null;
        navigationView.ContentHost.Content = content;

        Window window = MainView3.CreateWindow<Window>(
            navigationView,
            SizeToContent.Manual,
            WindowStyle.SingleBorderWindow,
            ResizeMode.CanResize,
            true,
            false,
            string.Format("{0}", viewModel.Page.Title));

        window.DataContext = viewModel;
        // The detached window starts at the main window's current rendered size, not at its
        // content's size.
        window.Width = ActualWidth;
        window.Height = ActualHeight;

        openWindows.Add(window);
        // Removing the window from openWindows on close stops later zoom updates from reaching a
        // closed window and drops the reference to it.
        window.Closed += OnDialogClosed;
        window.Show();

        // The tab is removed only after its content has moved and the new window is shown, so the
        // page is never left without a host.
        mainTabs.Items.Remove(selectedItem);
        viewModel.Page.Navigation = viewModel.Navigation;
    }

    private void OnDialogClosed(object? sender, EventArgs args)
    {
        Window? window = sender as Window;

        if (window == null)
        {
            return;
        }

        // Unsubscribing releases this window's hold on the handler, since each window is only
        // closed once.
        window.Closed -= OnDialogClosed;
        openWindows.Remove(window);
    }

    private void OnZoomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
        // Each slider change writes settings, so dragging through intermediate values saves once
        // per value change.
        AppSettings.Instance.Zoom = zoomSlider.Value;
        AppSettings.Instance.Save();

        foreach (Window window in openWindows)
        {
            // Windows whose DataContext is not an ExternalWindowViewModel are skipped and do not
            // get the zoom level.
            ExternalWindowViewModel? viewModel = window.DataContext as ExternalWindowViewModel;

            if (viewModel != null)
            {
                viewModel.Zoom = AppSettings.Instance.Zoom;
            }
        }
    }

    private void OnAboutRequested(object? sender, EventArgs e) => AboutWindow.ShowFor(this);

    private void OnLogoutRequested(object? sender, EventArgs e)
    {
        UserSession.Current.Logout(AppSettings.Instance.Credentials);
        // The header is reloaded after logout so that it reflects the session change.
        headerViewModel.Reload(MainApplication2.Host.Services);
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
        // The native handle exists at this point, which WindowInteropHelper.Handle needs. The
        // saved placement is passed together with the window's current Width and Height.
        base.OnSourceInitialized(e);

        WindowPlacement.Restore(
            new WindowInteropHelper(this).Handle,
            AppSettings.Instance.MainWindow,
            Width,
            Height);
    }
}
