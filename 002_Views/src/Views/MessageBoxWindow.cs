/*
 * Creates a message box window owned by the main window, hooks its dialog host events and sizes
 * itself from the owner.
 */
using System;
using System.Windows;
using Norvatec.Windows.ViewModels;

namespace Views;

public partial class MessageBoxWindow : Window
{
    private readonly MessageBoxViewModel viewModel;

    public MessageBoxWindow(MessageBoxViewModel viewModell)
    {
        InitializeComponent();
        Owner = Application.Current.MainWindow;
        DialogHost.Loaded += OnDialogHostLoaded;
        DialogHost.DialogOpened += OnDialogOpened;
        DialogHost.DialogClosing += OnDialogClosing;
        this.viewModel = viewModell;
        // A fresh GUID gives each window's dialog host its own identifier.
        DialogHost.Identifier = Guid.NewGuid().ToString();
        // Owner is null when the application has no main window, so sizing is skipped.
        if (Owner != null)
        {
            Width = Owner.Width;
            Height = Owner.Height - 80;
        }
    }
}
