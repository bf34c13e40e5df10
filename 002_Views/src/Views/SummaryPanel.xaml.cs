/*
 * A WPF user control presented as an IWpfPage. Its DataContext getter and setter forward to the
 * control's own DataContext, so bindings see whatever the page owner assigns.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for SummaryPanel.xaml
    /// </summary>
    internal partial class SummaryPanel : UserControl, IWpfPage
    {
        public SummaryPanel()
        {
            InitializeComponent();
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
        event EventHandler? IWpfPage.PageReadyEvent
        {
            // No handler is stored, so this page never invokes any subscriber.
            add { }
            remove { }
        }
    }
}
