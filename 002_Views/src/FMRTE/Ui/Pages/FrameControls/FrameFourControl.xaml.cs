/*
 * Hosts a XAML-defined frame behind the IDisplayFrameControl interface, storing the view model in
 * DataContext so the markup's bindings resolve against it.
 */
using System;
using System.Windows.Controls;
using Norvatec.Windows.Wpf.Pages;


namespace FMRTE.Ui.Pages.FrameControls
{
    /// <summary>
    /// Interaction logic for FrameFourControl.xaml
    /// </summary>
    public partial class FrameFourControl : UserControl, IDisplayFrameControl
    {
        public FrameFourControl()
        {
            InitializeComponent();
        }

        object IDisplayFrameControl.ViewModel
        {
            get { return this.DataContext; }
            set { this.DataContext= value; }
        }

        event EventHandler? IDisplayFrameControl.DinputSerived
        {
            // Both add and remove throw through the interface, so a host must not subscribe to
            // this event.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
