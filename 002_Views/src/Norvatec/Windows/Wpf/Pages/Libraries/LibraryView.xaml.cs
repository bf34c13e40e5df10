/*
 * A WPF user control that acts as an IToolPage; setting InnerVm replaces its DataContext, so the
 * control's bindings resolve against the assigned object.
 */
using System;

namespace Norvatec.Windows.Wpf.Pages.Libraries;

/// <inheritdoc cref="IToolPage" />
public partial class LibraryView : System.Windows.Controls.UserControl, IToolPage
{
    /// <inheritdoc cref="LibraryView" />
    public LibraryView()
    {
        InitializeComponent();
        return;
    }
    event EventHandler IToolPage.FrmCh
    {
        // Empty accessors drop every subscriber.
        add { }
        remove { }
    }
    object IToolPage.InnerVm
    {
        get
        {
            return DataContext;
        }
        set
        {
            DataContext = value;
        }
    }
}
