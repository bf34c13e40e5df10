/*
 * A WPF user control exposed as an IToolPage whose InnerVm reads and writes its own DataContext
 * directly.
 */
using System;
namespace Norvatec.Windows.Wpf.Pages.Libraries;

/// <inheritdoc cref="IToolPage" />
public partial class LibraryActionView : System.Windows.Controls.UserControl, IToolPage
{
    /// <inheritdoc cref="LibraryActionView" />
    public LibraryActionView()
    {
        InitializeComponent();
    }


    event EventHandler IToolPage.FrmCh
    {
        // Handlers are discarded, so FrmCh is never raised.
        add { }
        remove { }
    }
    object IToolPage.InnerVm
    {
        get => DataContext;
        set => DataContext = value;
    }
}
