/*
 * Backs a XAML frame that hosts drive only through IDisplayFrameControl, passing data in by
 * setting its view model, which is stored as DataContext.
 */
using System;
using System.Windows.Controls;
using Norvatec.Windows.Wpf.Pages;


namespace FMRTE.Ui.Pages.FrameControls
{
    /// <summary>
    /// Lógica de interacción para FrameThreeControl.xaml
    /// </summary>
    public partial class FrameThreeControl : UserControl, IDisplayFrameControl
    {
        public FrameThreeControl()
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
            // Event subscription is not offered: both accessors throw NotSupportedException, so
            // attaching a handler fails at the call.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
