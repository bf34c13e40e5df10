using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages.Libraries;

/// <inheritdoc cref="IToolPage" />
public partial class LibraryTabsView : UserControl, IToolPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LibraryTabsView"/> class.
    /// </summary>
    public LibraryTabsView()
    {
        InitializeComponent();

        return;
    }


    /// <summary>
    /// Accessors keep no handlers, so this page never raises the event.
    /// </summary>
    event EventHandler IToolPage.FrmCh
    {
        add { }
        remove { }
    }

    /// <summary>
    /// Stored as DataContext; the tab strip inherits it.
    /// </summary>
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
