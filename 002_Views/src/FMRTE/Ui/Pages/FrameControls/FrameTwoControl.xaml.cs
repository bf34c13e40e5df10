/*
 * Wraps a XAML-defined frame for hosts using IDisplayFrameControl; setting the view model replaces
 * DataContext, so every binding in the markup re-evaluates against the new object.
 */
using System;
using System.Windows.Controls;
using Norvatec.Windows.Wpf.Pages;


namespace FMRTE.Ui.Pages.FrameControls
{
    /// <summary>
    /// Interaction logic for FrameTwoControl.xaml
    /// </summary>
    public partial class FrameTwoControl : UserControl, IDisplayFrameControl
    {
        public FrameTwoControl()
        {
            // Builds the elements declared in the XAML; without it the control would render empty.
            InitializeComponent();
        }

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
