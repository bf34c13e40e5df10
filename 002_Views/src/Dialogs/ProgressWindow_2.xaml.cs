/*
 * Smaller tool-window variant: it subscribes to an IProgressOperation's progress, total and
 * completion events, starts the operation from Loaded, and re-raises PropertyChanged so the bar's
 * Value and Maximum bindings re-read Current and Total. Completion closes the window and Cancel
 * requests asynchronous cancellation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using FMRTE_GUI.Core.Exporters;

namespace Dialogs;

internal sealed partial class SimpleProgressWindow : Window, INotifyPropertyChanged
{
    private IProgressOperation _operation;

    public event PropertyChangedEventHandler PropertyChanged;

    public SimpleProgressWindow(IProgressOperation operation)
    {
        _operation = operation;
        _operation.ProgressChanged += OnProgressChanged;
        _operation.ProgressTotalChanged += OnTotalChanged;
        _operation.Complete += OnComplete;
        InitializeComponent();
        // Starting from Loaded means the operation only runs once the window is shown, so its
        // first events find the bindings in place.
        Loaded += (sender, e) => _operation.Start();
    }

    private void OnComplete(object sender, EventArgs e)
    {
        Close();
    }

    private void OnProgressChanged(object sender, EventArgs e)
    {
        RaisePropertyChanged(StringTable.Get(-2054505388));
    }

    private void OnTotalChanged(object sender, EventArgs e)
    {
        RaisePropertyChanged(StringTable.Get(-2054505382));
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        _operation.CancelAsync();
    }

    public int Current
    {
        get { return _operation.Current; }
    }

    public int Total
    {
        get { return _operation.Total; }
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
