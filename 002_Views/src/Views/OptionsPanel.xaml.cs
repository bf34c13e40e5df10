/*
 * Backs a WPF user control as an IWpfPage. Reads and writes of the interface's DataContext go
 * directly to the control's inherited DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for OptionsPanel.xaml
    /// </summary>
    internal partial class OptionsPanel : UserControl, IWpfPage
    {
        public OptionsPanel()
        {
            InitializeComponent();
        }
        event EventHandler? IWpfPage.PageReadyEvent
        {
            // These accessors keep no handlers, so subscribing or unsubscribing has no effect.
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
