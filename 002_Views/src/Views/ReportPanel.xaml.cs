/*
 * A WPF user control offered through IWpfPage, whose DataContext member forwards to the control's
 * inherited DataContext for data binding.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for ReportPanel.xaml
    /// </summary>
    internal partial class ReportPanel : UserControl, IWpfPage
    {
        public ReportPanel()
        {
            // Builds the visual tree declared in the paired XAML markup.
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
            // Empty accessors drop any handler added here, so none is ever invoked.
            add { }
            remove { }
        }
    }
}
