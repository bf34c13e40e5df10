/*
 * Code-behind for a WPF UserControl that implements IView; it only loads the layout defined in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Jumping_Ball.Custom_Controls.Custom_Slider_Lock.Control.Slider_Style
{
    /// <summary>
    /// SliderControl003.xaml 的交互逻辑
    /// </summary>
    internal partial class SliderControl003 : UserControl, IView
    {
        #region 初始化组件
        public SliderControl003()
        {
            // Without this call, the control renders with no content.
            InitializeComponent();
        }
        #endregion
    }
}
