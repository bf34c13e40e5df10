using Fmrte.Mvvm.ViewModels;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

/// <summary>
/// A tab taken out of the main window into a window of its own: the page it shows, titled after
/// the tab, and the zoom it is shown at.
/// </summary>
internal sealed class ExternalWindowViewModel : ViewModel
{
    private object mainWindowTab;
    private double zoom = 1;

    public object MainWindowTab
    {
        get => mainWindowTab;
        set
        {
            RaiseAndSetIfChanged(ref mainWindowTab, value);
            Page = new PageSource { Title = value?.ToString() };
        }
    }

    public double Zoom
    {
        get => zoom;
        set => RaiseAndSetIfChanged(ref zoom, value);
    }

    public PageSource Page { get; private set; } = new PageSource();

    public object Navigation { get; set; }
}
