/*
 * A WPF user control that acts as an IWpfPage, passing the interface's DataContext straight
 * through to the control's own DataContext property used by its bindings.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for MainPanel2.xaml
    /// </summary>
    internal partial class MainPanel2 : UserControl, IWpfPage
    {
        public MainPanel2()
        {
            InitializeComponent();
        }
        event EventHandler? IWpfPage.PageReadyEvent
        {
            // Handlers are thrown away rather than stored, so subscribers to PageReadyEvent are
            // never called.
            add { }
            remove { }
        }

        object IWpfPage.DataContext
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
}
