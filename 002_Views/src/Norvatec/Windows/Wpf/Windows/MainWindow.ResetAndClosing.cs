/*
 * Resets the main window to a single start tab and saves its placement when it closes. It also
 * loads the locale XML, runs actions only under a valid or newly activated license, and builds
 * tabs for game objects. ResetUi must run on the UI thread, so when called from elsewhere it posts
 * ResetUiCallback to the application dispatcher. A reset closes child windows before removing
 * tabs, then refreshes the view and clears the selection.
 */
using Norvatec.Framework;
using Norvatec.Framework.Settings;
using Fmrte.Mvvm;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing.Models;
using LicenseManager = Fmrte.Licensing.LicenseManager;
using Norvatec.Windows.Wpf.Pages;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

/// <summary>
///     Interaction logic for MainWindow.xaml
/// </summary>
internal partial class MainWindow : INotifyPropertyChanged
{
    private void LoadXmlData()
    {
        try
        {
            var dataProvider = Application.Current.FindResource("Locale") as XmlDataProvider;
            if (dataProvider is null) return;
            dataProvider.Source = LocaleResources.Source;
            dataProvider.IsAsynchronous = false;
        }
        catch (Exception exception)
        {
            Logger.For(this).Error(exception, exception.Message);
        }
    }

    private void FocusSaveButton()
    {
        try
        {
            // Focus moves briefly to the save button and then back to the element that had it, so
            // that element loses and regains focus; any failure is ignored.
            var focusedElement = FocusManager.GetFocusedElement(this);
            contentView.btnSave.Focus();
            Keyboard.Focus(focusedElement);
        }
        catch
        {
        }
    }

    private void ResetUi()
    {
        // When called from another thread, the reset steps below are skipped here and
        // ResetUiCallback is queued at Normal priority instead.
        if (!Dispatcher.CheckAccess())
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new DispatcherOperationCallback(ResetUiCallback), null);
        }
        else
        {
            CloseOpenWindows();
            RemoveAllTabs();
            CreateTab(false, false);
            ViewSource.Refresh();
            SelectionSource.Clear();
        }
    }

    private void CloseOpenWindows()
    {
        try
        {
            foreach (var window in openWindows)
            {
                // Detaching OnDialogClosed before Close keeps that handler from running during
                // this loop; the list is emptied in one step afterwards.
                window.Closed -= OnDialogClosed;
                window.Close();
            }

            openWindows.Clear();
        }
        catch (Exception exception)
        {
            Logger.For(this).Error(exception);
        }
    }

    private void CreateTab(bool isInitial, bool isRestore)
    {
        var tab = new ClosableTabItem();
        tab.Header = LocalizedText.Get("TabHeaderKey", "TabHeaderDefault", true);
        tab.Content = new StartPage();
        tab.Tag = "TabName";
        tab.IsSelected = true;
        ShowTab(tab, true);
    }

    private void RemoveAllTabs()
    {
        var items = mainTabs.Items;
        // Walking from the last index down keeps the remaining indices valid if CloseTab removes
        // items; Clear then drops anything left over.
        for (var index = items.Count - 1; index >= 0; index--)
            CloseTab(items[index], false);

        mainTabs.Items.Clear();
    }

    private static void RunLicensed(Action? action)
    {
        // A Valid status runs the action at once; otherwise it runs only if activation reports the
        // product unlocked. A null action does nothing either way.
        var status = LicenseManager.Current.Status;
        if (status == LicenseStatusEnum.Valid)
        {
            action?.Invoke();
            return;
        }

        DispatcherAccessor.Current.BeginActivation(false, unlocked =>
        {
            if (unlocked) action?.Invoke();
        });
    }

    private void BindObjectToTab(BaseObject o)
    {
        var tab = tabBuilder.CreateTabs(o);
        // If the builder returns no tab, nothing is shown.
        if (tab == null) return;

        tab.DataContext = null;
        // The header is the object's runtime type name, so a Player object gets a "Player" tab.
        tab.Header = o.GetType().Name;
        ProcessTabSelection(tab.Content);
        tab.IsSelected = true;
        ShowTab(tab, true);
    }

    private void ProcessTabSelection(object? sender)
    {
        // Recurses through nested tab controls and tab items, clearing each DataContext; content
        // of any other type ends the walk.
        if (sender is null) return;

        if (sender is TabControl tabControl)
        {
            tabControl.DataContext = null;
            foreach (var item in tabControl.Items) ProcessTabSelection(item);
            return;
        }

        if (sender is not TabItem tabItem)
            return;

        tabItem.DataContext = null;

        ProcessTabSelection(tabItem.Content);
    }

    private void MainWindow_Closing(object? sender, CancelEventArgs e)
    {
        // The placement is saved to settings before child windows are closed.
        WindowPosition loWindow = WindowHelper.Convert(this);

        AppSettings.Instance.MainWindow = loWindow;

        AppSettings.Instance.Save();

        CloseOpenWindows();
    }
}
