/*
 * Handles the main window's facepack installer, advanced search and search-results actions. The
 * facepack, advanced search and Enter-key search handlers share one gate: the license status must
 * equal Valid and a document must be open. Otherwise they show a message or notifier instead. The
 * results view and its tab are set up once and reused afterwards. Items clicked in that view are
 * passed on one by one to be opened.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.AdvancedSearch;
using Fmrte.Mvvm.ViewModels.Facepack;

using System;
using LicenseStatus = Fmrte.Licensing.Models.LicenseStatusEnum;
using Norvatec.Windows.Wpf.Pages.Events;

using System.Collections;
using System.ComponentModel;

using System.Windows;
using System.Windows.Input;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

internal partial class MainWindow : Window, INotifyPropertyChanged
{
    private void BtnFacepackInstaller_Click(object sender, RoutedEventArgs e)
    {
        if (LicenseStatusReader.p(Services) == LicenseStatus.Valid && CurrentDocument != null)
        {
            // The field is assigned only while it is null, so later clicks reuse the same view
            // model.
            facepackInstallerViewModel ??= FacepackViewModelFactory.p(CurrentDocument, Host.p());
            DialogPresenter.p(DispatcherAccessor.p(), facepackInstallerViewModel, null);
            return;
        }

        MessagePresenter.p(CategoryNameResolver.p(global::Views.StringTable.Get(43938)));
    }

    private void OnAdvancedSearchClick(object sender, RoutedEventArgs e)
    {
        if (LicenseStatusReader.p(Services) == LicenseStatus.Valid && CurrentDocument != null)
        {
            // ApplyResult is handed over as the callback that receives an (object, Type) pair.
            AdvancedSearchPresenter.p(DispatcherAccessor.p(), advancedSearchViewModel, new Action<(object, Type)>(ApplyResult), null);
            return;
        }

        MessagePresenter.p(CategoryNameResolver.p(global::Views.StringTable.Get(43900)));
    }

    private void OnUnsupportedClick(object sender, RoutedEventArgs e)
    {
        throw ExceptionFactory2.p();
    }

    private void OnItemsChanged(Type type, object value)
    {
        // Changes that arrive before the results view exists are ignored.
        if (resultsView != null)
        {
            ResultsAdder.p(resultsView, type, value);
        }
    }

    private void OnSearchKeyDown(object sender, KeyEventArgs e)
    {
        // In WPF, Enter and Return share one enum value, so this is a single key test.
        if (e.Key == Key.Enter || e.Key == Key.Return)
        {
            if (LicenseStatusReader.p(Services) == LicenseStatus.Valid && CurrentDocument != null)
            {
                SearchRunner.p(advancedSearchViewModel, Accessor.p(contentView.txtSearch));
                ResultsTabShower.p(this);
            }
            else
            {
                UnavailableNotifier.p();
            }
        }
    }

    private void ShowResultsTab()
    {
        // On the first call, build the view and subscribe OnItemsClicked, then wrap it in a
        // closable tab that becomes CurrentTab.
        if (resultsView == null)
        {
            resultsView = ResultsViewFactory.p();
            ItemsClickedSubscriber.p(resultsView, new EventHandler<ItemsClickedEventArgs>(OnItemsClicked));

            var tab = TabItemModelFactory.p();
            CloseButtonSetter.p(tab, true);
            HeaderSetter.p(tab, CategoryNameResolver.p(global::Views.StringTable.Get(43843)));
            ContentSetter.p(tab, resultsView);
            TabPageInitializer.p(tab, global::Views.StringTable.Get(43822));
            CurrentTab = tab;

            TabShower.p(this, CurrentTab, true);
        }
        else
        {
            // On later calls, reuse the existing CurrentTab and view instead of building new ones.
            TabReinserter.p(mainTabs, CurrentTab);
            ResultsClearer.p(resultsView);
        }
    }

    private void OnItemsClicked(object sender, ItemsClickedEventArgs e)
    {
        // A null event args or a null list skips the loop.
        IList? items = e != null ? ClickedItemsReader.p(e) : null;
        if (items != null)
        {
            foreach (object item in items)
            {
                // Any item that is not a BaseObject is passed as null because of the as-cast.
                ObjectOpener.p(this, item as BaseObject, true);
            }
        }
    }

    private void RefreshMainTabs(object sender, RoutedEventArgs e)
    {
        TabsSynchronizer.p(mainTabs, true, OpenTabs);
    }
}
