/*
 * Exposes the main window's bindable state and the entry points other code uses to show game
 * objects, results and pages. Each property setter stores its value and then raises
 * PropertyChanged through RaisePropertyChanged, which takes the property name from the calling
 * member. The public methods pass work to the tab builder, the results view or navigation, then
 * select or show the matching tab.
 */
using System;
using Fmrte.Mvvm;
using Fmrte.Mvvm.ViewModels;
using Fmrte.Mvvm.ViewModels.Favorites;
using Fmrte.Mvvm.ViewModels.Shortlists;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using MaterialDesignThemes.Wpf;

using Microsoft.Extensions.Logging;


using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Fmrte.Licensing;
using Norvatec.Windows.Wpf.Pages;
using MessageBox = System.Windows.MessageBox;

using Binding = System.Windows.Data.Binding;
using MenuItem = System.Windows.Controls.MenuItem;
using Style = System.Windows.Style;
using ToolTip = System.Windows.Controls.ToolTip;
using Application = System.Windows.Application;

namespace Norvatec.Windows.Wpf.Windows;

internal partial class MainWindow
  : Window, INotifyPropertyChanged
{

  #region Bindings definitions _______________

  public bool IsLoadingGameData
  {
    get => isLoadingGameData;
    // The event fires on every assignment, even when the value is unchanged, so bound views
    // refresh each time.
    set
    {
      this.isLoadingGameData = value;
      this.RaisePropertyChanged();
    }
  }

  public string StatusMessage
  {
    get => statusMessage;
    set
    {
      statusMessage = value;

      RaisePropertyChanged();
    }
  }

  public FavoritesMenuViewModel Favorites
  {
    get => favoritesMenu;
    set
    {
      favoritesMenu = value;

      RaisePropertyChanged();
    }
  }

  public ShortlistsMenuViewModel Shortlists
  {
    get => shortlistsMenu;
    set
    {
      shortlistsMenu = value;

      RaisePropertyChanged();
    }
  }

  public string SearchText
  {
    get => searchText;
    set
    {
      searchText = value;
      RaisePropertyChanged();
    }
  }

  public string Caption
  {
    get => caption;
    set
    {
      caption = value;
      RaisePropertyChanged();
    }
  }

  #endregion

  /// <summary>
  /// With no subscribers the event is null and nothing is raised; the name defaults to the caller,
  /// e.g. "Caption" when called from the Caption setter.
  /// </summary>
  private void RaisePropertyChanged([CallerMemberName] string name = null)
  {
    if (PropertyChanged == null)
    {
      return;
    }

    PropertyChanged(this, new PropertyChangedEventArgs(name));
  }

  #region Use-case public methods ____________
  /// <summary>
  /// Returns the shared static field; this method does not create a window.
  /// </summary>
  public static MainWindow GetInstance()
  {
    return current;
  }

  public void ShowObjectDetails(
    BaseObject gameDataObject,
    bool refreshFilters = true
  )
  {
    // A null object is ignored, so callers need no check of their own.
    if (gameDataObject == null)
    {
      return;
    }

    // The object's open tab, else a new one from the tab builder that takes this kind of object;
    // with none, the call just returns.
    var tabItem = tabBuilder.CreateTabs(gameDataObject);

    if (tabItem is null)
    {
      return;
    }

    // The tab is marked selected before ActivateTab runs, and refreshFilters is passed through as
    // given.
    tabItem.IsSelected = true;

    ActivateTab(tabItem, refreshFilters);
  }

  public void DispatchMessage(Type pageType, object parameters)
  {
    // The parameters are registered under the page type before ShowResultsTab runs.
    resultsView.AddResults(pageType, parameters);

    ShowResultsTab();
  }

  public void NavigateToPage(string pageName)
  {
    NavigateTo(pageName);
  }

  /// <summary>
  /// Each read of this property builds a new RelayCommand that calls RefreshLayout.
  /// </summary>
  public ICommand ExecuteCommand =>
    new RelayCommand(RefreshLayout, true);

  #endregion
}
