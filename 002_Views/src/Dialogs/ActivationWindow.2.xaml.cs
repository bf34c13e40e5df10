/*
 * Borderless licence dialog: the constructor hides the secondary input box and clears the busy
 * flag, closing sets that flag, and the confirm button ends the modal loop with a true result.
 * Callers run it through IDialogHost2.ShowModal. Pressing anywhere drags the window, and the help
 * button hands a string-table value to the shell.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_GUI;

namespace Dialogs;

internal sealed partial class ActivationWindow : Window, IActivationWindow, IDialogHost2
{
    private bool _busy;
    private ActivationStatus _status = ActivationStatus.None;
    private LicenseManager _licenseManager = LicenseManager.GetInstance();

    public ActivationWindow()
    {
        InitializeComponent();
        Closing += OnClosing;
        ShowInputBox(false);
        SetBusy(false);
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
        SetBusy(true);
    }

    public bool GetBusy()
    {
        return _busy;
    }

    public void SetBusy(bool value)
    {
        _busy = value;
    }

    public void ShowInputBox(bool show = true)
    {
        InputBox.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
    }

    public void OpenNewActivation()
    {
        // A fresh window is passed to the shared manager rather than this instance.
        _licenseManager.ShowActivation(new ActivationWindow());
    }

    public void LicenseActivated()
    {
    }

    public void LicenseNotActivated(string message)
    {
    }

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        base.OnMouseLeftButtonDown(e);
        // WindowStyle is None, so there is no title bar; DragMove lets a press anywhere move the
        // window and must run while the left button is down.
        DragMove();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void OnConfirmClick(object sender, RoutedEventArgs e)
    {
        // On a window opened with ShowDialog, setting DialogResult closes it and makes ShowDialog
        // return true.
        DialogResult = true;
    }

    private void OnHelpClick(object sender, RoutedEventArgs e)
    {
        Process.Start(StringTable.Get(-2054454530));
    }

    bool? IDialogHost2.ShowModal()
    {
        return ShowDialog();
    }
}
