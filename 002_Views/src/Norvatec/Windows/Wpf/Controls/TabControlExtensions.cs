/*
 * Declares two attached properties that can be set on any UIElement for a tab control's style or
 * template to read: a glow flag that defaults to true and a tab panel brush that defaults to
 * transparent. The static Get and Set pairs let XAML use attribute syntax for them.
 */
using System.Windows;
using System.Windows.Media;

namespace Norvatec.Windows.Wpf.Controls
{
    public class TabControlExtensions
    {
        public static readonly DependencyProperty ShowGlowEffectProperty = DependencyProperty.RegisterAttached("ShowGlowEffect", typeof(bool), typeof(TabControlExtensions), new PropertyMetadata(true));
        /// <summary>
        /// Brushes.Transparent is a frozen shared brush, so every element without its own value
        /// shares that one instance.
        /// </summary>
        public static readonly DependencyProperty TabPanelBackgroundProperty = DependencyProperty.RegisterAttached("TabPanelBackground", typeof(Brush), typeof(TabControlExtensions), new PropertyMetadata(Brushes.Transparent));

        public static void SetShowGlowEffect(UIElement element, bool value)
        {
            element.SetValue(ShowGlowEffectProperty, value);
        }

        public static bool GetShowGlowEffect(UIElement element)
        {
            return (bool)element.GetValue(ShowGlowEffectProperty);
        }

        public static void SetTabPanelBackground(UIElement element, Brush value)
        {
            element.SetValue(TabPanelBackgroundProperty, value);
        }

        public static Brush GetTabPanelBackground(UIElement element)
        {
            return (Brush)element.GetValue(TabPanelBackgroundProperty);
        }
    }
}
