/*
 * Minimal WPF UserControl implementing IView, whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monitor.Custom_Controls.Custom_Slider_Lock.Control.Slider_Style
{
    internal partial class SliderControl001 : UserControl, IView
    {
        public SliderControl001()
        {
            InitializeComponent();
        }
    }
}
