/*
 * Presents a XAML-built frame to hosts through IDisplayFrameControl; the view model a host assigns
 * becomes the DataContext that the markup binds to.
 */
using System;
using System.Windows.Controls;
using Norvatec.Windows.Wpf.Pages;


namespace FMRTE.Ui.Pages.FrameControls
{
    /// <summary>
    /// Lógica de interacción para FrameOneControl.xaml
    /// </summary>
    public partial class FrameOneControl : UserControl, IDisplayFrameControl
    {
        public FrameOneControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reading returns whatever DataContext holds, including a value inherited from a parent
        /// element when none was set here.
        /// </summary>
        object IDisplayFrameControl.ViewModel
        {
            get { return this.DataContext; }
            set { this.DataContext= value; }
        }

        event EventHandler? IDisplayFrameControl.DinputSerived
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
