/*
 * WPF UserControl code-behind that implements IView and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace DALREVIO.Custom_Controls.Custom_Slider_Lock.Control.Slider_Style
{
    /// <summary>
    /// SliderControl002.xaml 的交互逻辑
    /// </summary>
    internal partial class SliderControl002 : UserControl, IView
    {
        public SliderControl002()
        {
            // Builds the visual tree declared in the XAML when the control is constructed.
            InitializeComponent();
        }
    }
}
