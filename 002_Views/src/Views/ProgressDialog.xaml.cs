/*
 * Shows a ProgressOperation inside a MaterialDesign DialogHost and exposes its text and counts for
 * binding. The constructor subscribes to the operation's message, progress, state and completion
 * events, and LoadAsync makes the control its own DataContext, starts the operation and awaits the
 * dialog. Change events turn into PropertyChanged so bindings refresh. On completion the handlers
 * are detached under syncRoot, operation is cleared and the session is closed on the application
 * dispatcher. The cancel button cancels the operation and closes the dialog the same way.
 */
using MaterialDesignThemes.Wpf;
using Serilog;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

#nullable enable

namespace Views;

internal partial class ProgressDialog : UserControl, INotifyPropertyChanged
{
    /// <summary>
    /// Set by the constructor and cleared to null once Completed fires; the getters and handlers
    /// read null as finished.
    /// </summary>
    private ProgressOperation? operation;
    /// <summary>
    /// Only set when DialogHost raises the opened event; until then CloseDialog logs and closes
    /// nothing.
    /// </summary>
    private DialogSession? dialogSession;
    private string? dialogIdentifier;
    /// <summary>
    /// Guards the hand-off between OnOperationCompleted clearing operation and OnDialogOpened
    /// checking it.
    /// </summary>
    private object syncRoot;

    public event PropertyChangedEventHandler? PropertyChanged;

    public ProgressDialog()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Handlers are attached here, before LoadAsync calls Start, so no early event is missed;
    /// canCancel false hides the cancel button.
    /// </summary>
    public ProgressDialog(ProgressOperation operation, bool canCancel = true)
    {
        this.syncRoot = new object();
        this.InitializeComponent();
        this.operation = operation;
        this.lblTitle.Text = this.operation.Title;
        this.operation.MessageChanged += this.OnMessageChanged;
        this.operation.ProgressChanged += this.OnProgressChanged;
        this.operation.StateChanged += this.OnStateChanged;
        this.operation.Completed += this.OnOperationCompleted;
        if (!canCancel)
            this.btnCancel.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Null once operation is cleared on completion, so bindings show nothing after the operation
    /// is detached.
    /// </summary>
    public string? CurrentText
    {
        get
        {
            if (this != null)
            {
                if (this.operation != null)
                    return this.operation.CurrentText;
            }
            return null;
        }
    }

    /// <summary>
    /// Falls back to 0 after completion, as Total does.
    /// </summary>
    public int Current
    {
        get
        {
            if (this != null)
            {
                if (this.operation != null)
                    return this.operation.Current;
            }
            return 0;
        }
    }

    public int Total
    {
        get
        {
            if (this != null && this.operation != null)
                return this.operation.Total;
            return 0;
        }
    }

    public void SetTitle(string title)
    {
        // Writes directly on the label's own thread; otherwise it marshals synchronously, so a
        // worker-thread caller blocks until the title is set.
        if (this.lblTitle.Dispatcher.CheckAccess())
        {
            this.lblTitle.Text = title;
            return;
        }
        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(_ =>
        {
            this.lblTitle.Text = title;
            return null;
        }), null);
    }

    public async Task<object?> LoadAsync(string identifier)
    {
        this.dialogIdentifier = identifier;
        this.DataContext = this;
        // Start runs before the dialog is shown, so the operation may complete before
        // OnDialogOpened runs.
        this.operation.Start();
        // Completes when the session closes; CloseSession closes it without a result argument.
        return await DialogHost.Show(this, this.dialogIdentifier, new DialogOpenedEventHandler(this.OnDialogOpened));
    }

    public void OnDialogOpened(object sender, DialogOpenedEventArgs eventArgs)
    {
        this.dialogSession = eventArgs.Session;
        // If completion already cleared operation, its CloseDialog may have found no session yet,
        // so the dialog is closed here instead.
        lock (this.syncRoot)
        {
            if (this.operation == null)
            {
                Log.Logger.Information(StringTable.Get(12224));
                this.dialogSession.Close();
            }
        }
    }

    protected void OnPropertyChanged(string propertyName)
    {
        // Copying to a local keeps the null check and the call on the same delegate.
        PropertyChangedEventHandler? propertyChangedEventHandler = this.PropertyChanged;
        if (propertyChangedEventHandler == null)
            return;
        propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnStateChanged(object? sender, EventArgs e)
    {
        this.OnPropertyChanged(StringTable.Get(10641));
        Log.Logger.Information(StringTable.Get(10610));
    }

    private void OnOperationCompleted(object? sender, EventArgs e)
    {
        try
        {
            try
            {
                Log.Logger.Information(StringTable.Get(10760));
                lock (this.syncRoot)
                {
                    if (this != null && this.operation != null)
                    {
                        // Detaching all four handlers stops further updates and lets the getters
                        // fall back to null and 0.
                        this.operation.MessageChanged -= this.OnMessageChanged;
                        this.operation.Completed -= this.OnOperationCompleted;
                        this.operation.ProgressChanged -= this.OnProgressChanged;
                        this.operation.StateChanged -= this.OnStateChanged;
                        this.operation = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, StringTable.Get(11161));
            }
        }
        finally
        {
            // The dialog is closed even when detaching throws.
            this.CloseDialog();
        }
    }

    private void CloseDialog()
    {
        try
        {
            Log.Logger.Information(StringTable.Get(11080));
            if (this.dialogSession != null)
            {
                // The IsEnded check skips sessions already ended, e.g. by the cancel button before
                // Completed fires.
                if (!this.dialogSession.IsEnded)
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(this.CloseSession), null);
                else
                    Log.Logger.Information(StringTable.Get(7268));
            }
            else
                Log.Logger.Information(StringTable.Get(20462));
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex, StringTable.Get(20412));
        }
    }

    private void OnProgressChanged(object? sender, EventArgs e)
    {
        this.OnPropertyChanged(StringTable.Get(20244));
        this.OnPropertyChanged(StringTable.Get(44258));
    }

    private void OnMessageChanged(object? sender, EventArgs e)
    {
        this.OnPropertyChanged(StringTable.Get(44270));
    }

    /// <summary>
    /// Handlers stay attached after Cancel until the operation raises Completed.
    /// </summary>
    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (this != null && this.operation != null)
                this.operation.Cancel();
        }
        finally
        {
            this.CloseDialog();
        }
    }

    private bool IsCancelable
    {
        get => (this != null ? this.operation : null) != null && this.operation.IsCancelable;
    }

    /// <summary>
    /// Runs on the dispatcher thread and checks IsEnded again, since the session may end between
    /// CloseDialog's check and this call.
    /// </summary>
    private object? CloseSession(object? argument)
    {
        if (!this.dialogSession.IsEnded)
            this.dialogSession.Close();
        return null;
    }
}
