/*
 * Manages the game document's lifecycle and the main window's tabs. LoadGame opens a document
 * through Services, hands it to the search, mass-edit and add models, and attaches the watcher.
 * ResetState tears all of that down and clears the text and toolbar state. Tabs are shown through
 * ShowTab and closed through CloseTab, which calls the recursive RemoveTab to unload the page
 * sources behind a tab and its nested tabs. Shortlist tabs are built here and shown through the
 * same path.
 */
using Serilog;
using Fmrte.Mvvm.ViewModels.Shortlists;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

internal partial class MainWindow : Window, INotifyPropertyChanged
{
    private void OpenGameFile(object sender, EventArgs e)
    {
        Log.Logger.Information(StringTable.Get(42957));
        // Set before the path check, so it stays true even on an early return; ResetState is what
        // sets it back to false.
        isUpdating = true;
        IsMenuEnabled = true;

        var path = CurrentDocument?.Source?.File?.Path;
        // A missing file falls back to extraction from storage; only when both fail does the
        // method return without launching.
        if (!File.Exists(path) && !CurrentDocument.Storage.Extract(path, false))
        {
            return;
        }

        FileLauncher.Open(path);
    }

    private void ShowTab(ClosableTabItem tab, bool select = true)
    {
        mainTabs.Items.Add(tab);

        if (!select)
        {
            return;
        }

        // The new tab is the last item, so with three tabs after the add, index 2 is selected.
        mainTabs.SelectedIndex = mainTabs.Items.Count - 1;
    }

    private void HandleTabCommand(object sender, RoutedEventArgs e)
    {
        // OriginalSource is passed as the sender; CloseTab ignores anything that is not a TabItem.
        CloseTab(e?.OriginalSource, true);
    }

    private void CloseTab(object sender, bool remove = true)
    {
        // Commands 'sender' is a TabItem.
        if (sender is not TabItem tab)
        {
            return;
        }

        // Reset results if we're closing a results tab.
        if (tab.Content is ResultsView)
        {
            resultsView = null;
            CurrentTab = null;
        }

        // With remove set to false, the tab stays in mainTabs but its content is still unloaded
        // and its Tag cleared.
        RemoveTab(tab);

        if (tab is ClosableTabItem closableTab)
        {
            closableTab.ClearCloseIcon();
        }

        // Cleanup.
        if (!remove)
        {
            return;
        }

        mainTabs.Items.Remove(tab);
    }

    private void RemoveTab(TabItem tab)
    {
        if (tab is null)
        {
            return;
        }

        tab.Tag = null;

        // Close each nested tab.
        if (tab.Content is TabControl tabControl)
        {
            foreach (var item in tabControl.Items)
            {
                // Items that are not TabItems become null through the cast, which RemoveTab skips.
                RemoveTab(item as TabItem);
            }

            // The nested items are cleared only after each one has been unloaded.
            tabControl.Items.Clear();
            tabControl.Tag = null;
        }

        OpenTabs.Remove(tab.Content);

        // Only one unload happens: either the content is itself a PageSource, or the content's
        // DataContext is a PageSource.
        if (tab.Content is PageSource page)
        {
            page.Unload();
        }
        else if (tab.Content is FrameworkElement element && element.DataContext is PageSource source)
        {
            source.Unload();
        }
    }

    private void LoadGame()
    {
        try
        {
            // A second load while a game is open only logs, so ResetState must run before another
            // game is loaded.
            if (IsGameLoaded)
            {
                Log.Logger.Information(StringTable.Get(42855));
                return;
            }

            Log.Logger.Information(StringTable.Get(42815));
            // The flag is set before opening, so the catch can clear it on failure before
            // rethrowing.
            IsGameLoaded = true;
            ShowLoadingWindow();

            CurrentDocument = Services.Open(Factory);
            Services.Cache.Clear();
            DocumentContext.Current.Document = CurrentDocument;

            advancedSearchViewModel.Document = CurrentDocument;
            MassEdit.Document = CurrentDocument;
            if (Add is not null)
            {
                Add.Document = CurrentDocument;
            }

            Watcher.Attach(CurrentDocument);
        }
        catch
        {
            // An error has occurred loading the game.
            IsGameLoaded = false;
            throw;
        }
    }

    private void CloseMainDialog()
    {
        try
        {
            // Ensure dialog exists and is still open.
            if (dialogSession is null || dialogSession.IsEnded)
            {
                return;
            }

            // CloseDialogSession is queued at Loaded priority and runs later, outside this try block.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new DispatcherOperationCallback(CloseDialogSession), null);
        }
        catch
        {
            // Suppress dialog errors.
        }
    }

    private void ResetState()
    {
        Log.Logger.Information(StringTable.Get(42761));
        RemoveAllTabs();
        Services.Unload();

        // Tabs and services are released before the document is disposed and its reference
        // dropped.
        CurrentDocument?.Dispose();
        isUpdating = false;
        CurrentDocument = null;

        advancedSearchViewModel.Document = null;
        MassEdit.Document = null;
        if (Add is not null)
        {
            Add.Document = null;
        }

        SearchText = string.Empty;
        FilterText = string.Empty;
        StatusText = string.Empty;
        Toolbar.Reset();
        IsMenuEnabled = true;
        SetWindowTitle();
    }

    private void AddShortlistTab(Shortlist shortlist)
    {
        // Resolve context.
        var shortlistView = new ShortlistView();
        var shortlistViewModel = new ShortlistViewModel(shortlist);
        shortlistView.DataContext = shortlistViewModel;

        var shortlistsTab = new ClosableTabItem();
        // The header joins the localized text, a second string-table entry and the shortlist's
        // name.
        shortlistsTab.Header = string.Concat(Localizer.Get(StringTable.Get(47528)), StringTable.Get(47495), shortlist.Name);
        shortlistsTab.Content = shortlistView;
        shortlistsTab.Tag = StringTable.Get(47499);
        shortlistsTab.ShowCloseButton = true;

        // Show tab.
        ShowTab(shortlistsTab, true);
    }
}
