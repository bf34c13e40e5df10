using System.Windows.Input;

namespace Fmrte.Mvvm.ViewModels;

/// <summary>
/// The loading dialog: its message, whether the bar runs without a known end, and whether the work
/// still runs.
/// </summary>
internal sealed class LoadingViewModel : ViewModel
{
    private string message;
    private bool isIndeterminate;
    private bool isRunning;
    private double progress;

    public string Message
    {
        get => message;
        set => RaiseAndSetIfChanged(ref message, value);
    }

    public bool IsIndeterminate
    {
        get => isIndeterminate;
        set => RaiseAndSetIfChanged(ref isIndeterminate, value);
    }

    public bool UseSleepStatus { get; set; }

    public bool IsRunning
    {
        get => isRunning;
        set => RaiseAndSetIfChanged(ref isRunning, value);
    }

    public double Progress
    {
        get => progress;
        set => RaiseAndSetIfChanged(ref progress, value);
    }

    public ICommand CancelCommand { get; set; }
}
