/*
 * Event handlers for the main window: load completion, a save confirmation prompt, tracking of the
 * single open dialog session on the dialog host, the version-based title, and three buttons that
 * open screens or tabs for the current document. The three button handlers act only while
 * isUpdating is true and otherwise show a warning box. OnDialogOpened and OnDialogClosing share
 * the dialogSession field: opening stores the session, and closing compares against it and then
 * clears it.
 */
using System;
using Fmrte.Mvvm.ViewModels.FutureTransfers;
using Fmrte.Mvvm.ViewModels.Persons;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using FMRTE_Framework.GameObjects;
using MaterialDesignThemes.Wpf;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

internal partial class MainWindow : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Passes false and then this to the first two calls before anything else. RefreshMenus is not
    /// called here; it is wrapped in an Action and handed to the dispatcher call.
    /// </summary>
    private void OnLoaded(object sender, EventArgs e)
    {
        LoadingFlagSetter.p(this, false);
        UpdateResultReporter.p(this);
        DispatcherInvoker.p(Dispatcher2.p(), new Action(RefreshMenus));
    }

    /// <summary>
    /// The defaults are looked up first so each prompt call gets a key string, a default and true.
    /// The message box shows the two returned strings, and only after it returns is the window
    /// passed to WindowShower.
    /// </summary>
    private void OnConfirmAndSave(object sender, EventArgs e)
    {
        string defaultMessage = StringTable.Get(21681);
        string defaultTitle = StringTable.Get(21673);
        string message = PromptService.p(StringTable.Get(21558), defaultMessage, true);
        string title = PromptService.p(StringTable.Get(21522), defaultTitle, true);
        MessageBoxService.p(message, title, MessageBoxImage.Warning);
        WindowShower.p(this);
    }

    private void OnDialogClosing(object sender, DialogClosingEventArgs e)
    {
        // The log text is the host name framed by two table strings.
        LogWriter3.p(SelfHolder093.p(), $"{StringTable.Get(21972)}{HostNameReader.p(dialogHost)}{StringTable.Get(21910)}");
        // A close always clears the tracked session, even when it differs from the one closing. A
        // mismatch also queues a close of the main dialog first.
        if (dialogSession is not null && dialogSession != e.Session)
        {
            LogSink.p(SelfHolder093.p(), StringTable.Get(21841));
            MainDialogCloser.p(this);
        }
        else if (dialogSession is null)
        {
            LogSink.p(SelfHolder093.p(), StringTable.Get(21802));
        }
        dialogSession = null;
    }

    private void OnDialogOpened(object sender, DialogOpenedEventArgs e)
    {
        var logger = SelfHolder093.p();
        string template = $"{StringTable.Get(44402)}{HostNameReader.p(dialogHost)}{StringTable.Get(43237)}";
        object content = dialogHost is null ? null : DialogHostContent.p(dialogHost);
        // A null e is logged as null in place of its session.
        LogWriter.p(logger, template, new object[] { content?.GetType(), e is null ? null : SessionReader.p(e) });
        // Only one dialog session is tracked. If a different one is still held when another opens,
        // a close of the main dialog is queued before the new session replaces it.
        if (dialogSession is not null && dialogSession != e.Session)
        {
            LogSink.p(SelfHolder093.p(), StringTable.Get(43186));
            MainDialogCloser.p(this);
        }
        // The session is stored whether or not a close was queued, so the next OnDialogClosing
        // compares against this one.
        dialogSession = e.Session;
    }

    private void SetWindowTitle()
    {
        // The version is derived from the application context through the two calls shown.
        Version version = TypeRegistrar.p(TypeMapper.p(ApplicationContext.p()));
        Title = $"{StringTable.Get(43076)}{version.Major}{StringTable.Get(43083)}{version.Minor}{StringTable.Get(43083)}{version.Build}{StringTable.Get(43085)}{version.Revision}{StringTable.Get(43062)}";
    }

    private void BtnCurrentScreen_Click(object sender, RoutedEventArgs e)
    {
        if (isUpdating)
        {
            // The screen chosen for CurrentDocument must pass the validator, or a warning is shown
            // instead.
            if (ScreenValidator.p(ScreenSelector.p(CurrentDocument)))
            {
                List<BaseObject> objects = ScreenObjectsLoader.p(CurrentDocument);
                // A null list opens nothing and shows no message; each object is passed with true.
                if (objects != null)
                {
                    foreach (BaseObject obj in objects)
                        ObjectOpener.p(this, obj, true);
                }
            }
            else
            {
                MessageBoxService.p(StringTable.Get(43019), StringTable.Get(43505), MessageBoxImage.Warning);
            }
        }
        else
        {
            // Both strings go through CategoryNameResolver; BtnShowFutureTransfers_Click shows the
            // same two entries.
            MessageBoxService.p(CategoryNameResolver.p(StringTable.Get(43327)), CategoryNameResolver.p(StringTable.Get(43268)), MessageBoxImage.Warning);
        }
    }

    private void BtnShowFutureTransfers_Click(object sender, RoutedEventArgs e)
    {
        if (isUpdating)
        {
            // The page model is built from CurrentDocument before the tab exists, then attached to
            // it as its label source.
            FutureTransfersPageViewModel futureTransfersPage = FutureTransfersLoader.p(CurrentDocument);
            ClosableTabItem tabItem = TabItemModelFactory.p();
            HeaderSetter.p(tabItem, CategoryNameResolver.p(StringTable.Get(43360)));
            TabPageInitializer.p(tabItem, StringTable.Get(43340));
            CloseButtonSetter.p(tabItem, true);
            ContentSetter.p(tabItem, typeof(LeagueOptionsView));
            CompetitionLabelUpdater.p(tabItem, futureTransfersPage);
            // The tab is added only after its header, page, flag, content and label are set; the
            // view is made from its type then, and lists the tab's model.
            TabShower.p(this, TabPages.Attach(tabItem), true);
        }
        else
        {
            MessageBoxService.p(CategoryNameResolver.p(StringTable.Get(43327)), CategoryNameResolver.p(StringTable.Get(43268)), MessageBoxImage.Warning);
        }
    }

    private void BtnShowRetirements_Click(object sender, RoutedEventArgs e)
    {
        if (isUpdating)
        {
            // Unlike the future transfers handler, this loader takes no document argument; the tab
            // is set up in the same order.
            RetirementsPageViewModel retirementsPage = RetirementsLoader.p();
            ClosableTabItem tabItem = TabItemModelFactory.p();
            HeaderSetter.p(tabItem, CategoryNameResolver.p(StringTable.Get(43647)));
            TabPageInitializer.p(tabItem, StringTable.Get(43679));
            CloseButtonSetter.p(tabItem, true);
            ContentSetter.p(tabItem, typeof(RetirementsPageModel));
            CompetitionLabelUpdater.p(tabItem, retirementsPage);
            TabShower.p(this, TabPages.Attach(tabItem), true);
        }
        else
        {
            // The warning uses its own two table entries, not those shared by the other two
            // buttons.
            MessageBoxService.p(CategoryNameResolver.p(StringTable.Get(43542)), CategoryNameResolver.p(StringTable.Get(44004)), MessageBoxImage.Warning);
        }
    }
}
