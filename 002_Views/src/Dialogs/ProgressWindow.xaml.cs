/*
 * Modal progress dialog bound to an IProgressOperation. The constructor subscribes to the
 * operation's events and Loaded starts it. Each progress or total event raises PropertyChanged, so
 * the XAML bindings re-read CurrentText, Current and Total from the operation. Completion closes
 * the window and Cancel asks the operation to stop asynchronously. UI writes check the dispatcher,
 * so events raised on another thread are run on the window's thread.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FMRTE_GUI.Core.Exporters;

namespace Dialogs;

internal sealed partial class ProgressWindow : Window, IProgressHost, INotifyPropertyChanged
{
    private IProgressOperation _operation;

    public event PropertyChangedEventHandler PropertyChanged;

    public ProgressWindow(IProgressOperation operation)
    {
        _operation = operation;
        _operation.ProgressIndeterminateChanged += OnIndeterminateChanged;
        _operation.ProgressChanged += OnProgressChanged;
        _operation.ProgressTotalChanged += OnTotalChanged;
        _operation.Complete += OnComplete;
        InitializeComponent();
        Loaded += OnLoaded;
        // Set after InitializeComponent, because TitleLabel is only assigned there.
        TitleLabel.Content = _operation.Title;
    }

    public ProgressWindow(IProgressOperation operation, bool showCancel)
    {
        _operation = operation;
        _operation.ProgressIndeterminateChanged += OnIndeterminateChanged;
        _operation.ProgressChanged += OnProgressChanged;
        _operation.ProgressTotalChanged += OnTotalChanged;
        _operation.Complete += OnComplete;
        InitializeComponent();
        Loaded += OnLoaded;
        TitleLabel.Content = _operation.Title;
        if (!showCancel)
        {
            // Collapsed rather than Hidden, so the button's row takes no space.
            CancelButton.Visibility = Visibility.Collapsed;
        }
    }

    public void AttachOperation(IProgressOperation operation)
    {
        _operation = operation;
        _operation.ProgressIndeterminateChanged += OnIndeterminateChanged;
        _operation.ProgressChanged += OnProgressChanged;
        _operation.ProgressTotalChanged += OnTotalChanged;
        _operation.Complete += OnComplete;
    }

    public void ShowOnUiThread()
    {
        if (Dispatcher.CheckAccess())
        {
            ShowDialog();
        }
        else
        {
            // Invoke is synchronous, so a caller on another thread also waits here until the
            // dialog closes.
            Dispatcher.Invoke(new Action(ShowDialogCore), new object[0]);
        }
    }

    private void ShowDialogCore()
    {
        ShowDialog();
    }

    private void OnIndeterminateChanged(object sender, EventArgs e)
    {
        RaisePropertyChanged(StringTable.Get(-2054508942));
        Action update = () =>
        {
            // While the bar is indeterminate, the "current / total" counter is hidden; Hidden
            // keeps its space so the window does not resize.
            ProgressPanel.Visibility = ProgressIndicator.IsIndeterminate ? Visibility.Hidden : Visibility.Visible;
        };
        if (ProgressPanel.Dispatcher.CheckAccess())
        {
            update();
        }
        else
        {
            ProgressPanel.Dispatcher.Invoke(update, new object[0]);
        }
    }

    public void SetTitle(string title)
    {
        if (TitleLabel.Dispatcher.CheckAccess())
        {
            TitleLabel.Content = title;
        }
        else
        {
            TitleLabel.Dispatcher.Invoke(new Action(() => TitleLabel.Content = title), new object[0]);
        }
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _operation.Start();
    }

    private void OnComplete(object sender, EventArgs e)
    {
        // Closing ends the ShowDialog call, so control returns to whoever showed the window.
        Close();
    }

    private void OnProgressChanged(object sender, EventArgs e)
    {
        // Both bound properties are refreshed; the names must match the bound property names for
        // WPF to update them.
        RaisePropertyChanged(StringTable.Get(-2054505388));
        RaisePropertyChanged(StringTable.Get(-2054508946));
    }

    private void OnTotalChanged(object sender, EventArgs e)
    {
        RaisePropertyChanged(StringTable.Get(-2054505382));
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        _operation.CancelAsync();
    }

    public string CurrentText
    {
        get { return _operation.CurrentText; }
    }

    public int Current
    {
        get { return _operation.Current; }
    }

    public int Total
    {
        get
        {
            // Before InitializeComponent assigns ProgressPanel, only the value is returned.
            if (ProgressPanel == null)
            {
                return _operation.Total;
            }
            Action update = () =>
            {
                // A total of 0, for example before the item count is known, hides the counter
                // instead of showing "0 / 0". This runs each time a binding re-reads Total after a
                // total-changed notification.
                ProgressPanel.Visibility = _operation.Total == 0 ? Visibility.Hidden : Visibility.Visible;
            };
            if (ProgressPanel.Dispatcher.CheckAccess())
            {
                update();
            }
            else
            {
                ProgressPanel.Dispatcher.Invoke(update, new object[0]);
            }
            return _operation.Total;
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
