using System;

// The view interfaces the newer editor's view shells implement: each shell hands its view model on to
// its DataContext and offers one event. Each interface is declared once, with the member names most of
// its implementers use.

internal interface Abd
{
    event EventHandler Loaded;

    object ViewModel2 { get; set; }
}

internal interface IView
{
    event EventHandler Closed;

    object ViewModel { get; set; }
}

internal interface IPage
{
    event EventHandler ContextChanged;

    object Context { get; set; }
}

internal interface IPageView
{
    event EventHandler Changed;

    object DataContext { get; set; }
}

internal interface IPageControl
{
    event EventHandler ContentChanged;

    object ViewModel2 { get; set; }
}

internal interface IHostedView
{
    event EventHandler Loaded;

    object HostData { get; set; }
}

internal interface IViewFor
{
    event EventHandler PageActivated;

    object HostData { get; set; }
}

internal interface INavigablePage
{
    event EventHandler Navigated;

    object PageState { get; set; }
}

internal interface INavigation
{
    event EventHandler Navigated;

    object Context { get; set; }
}

internal interface INavigationView
{
    event EventHandler Navigated;

    object DataContext { get; set; }
}

internal interface GenericPage
{
    event EventHandler Changed;

    object Context { get; set; }
}

internal interface FMRTE_Page
{
    event EventHandler RepChanged;

    object ViewModel { get; set; }
}

internal interface ICefObj
{
    event EventHandler Minimize;

    object Value { get; set; }
}

internal interface IClearable
{
    event EventHandler StateChanged;

    object ViewModel2 { get; set; }
}

internal interface IViewModelHost
{
    event EventHandler StateChanged;

    object ViewModel2 { get; set; }
}

internal interface IViewControl
{
    event EventHandler DataChanged;

    object ViewModel2 { get; set; }
}

internal interface IConnectFontFormatter
{
    event EventHandler OkBtnClicked;

    object ViewModel { get; set; }
}

internal interface IDisplayFrameControl
{
    event EventHandler DinputSerived;

    object ViewModel { get; set; }
}

internal interface IHaveDataContext
{
    object DataContext { get; set; }
}

internal interface IInteractor
{
    event EventHandler RequestClose;

    object DataContext { get; set; }
}

internal interface IRibbonMenuButtonContainer
{
    event EventHandler TabMenuChanged;

    object TabMenu { get; set; }
}

internal interface ISectionView
{
    event EventHandler Apply;

    object ViewModel { get; set; }
}

internal interface IToolPage
{
    event EventHandler FrmCh;

    object InnerVm { get; set; }
}

internal interface IWpfPage
{
    event EventHandler PageReadyEvent;

    object DataContext { get; set; }
}

internal interface IDialogContent
{
}

internal interface ITaskSettingControl
{
    event EventHandler TaskSettingChanged;

    object TaskSetting { get; set; }
}

/// <summary>
/// The results tab: search results by record type, and the rows the user opens.
/// </summary>
internal interface IResultsHost
{
    event EventHandler<Norvatec.Windows.Wpf.Pages.Events.ItemsClickedEventArgs> ItemsClicked;

    void AddResults(Type type, object data);

    void ClearEntries();
}

internal interface IBackupSubPage
{
    event EventHandler BackupDone;
}

namespace Fmrte.Mvvm
{
    internal interface IViewFor
    {
        event EventHandler ViewModelChanged;

        object ViewModel { get; set; }
    }
}

namespace Norvatec.Windows.GUI.Models
{
    internal interface IEditableControl
    {
        event EventHandler StopEditing;

        object Parent { get; set; }
    }
}
