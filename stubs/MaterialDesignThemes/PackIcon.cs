// Stand-in for the MaterialDesignThemes package (not served): the icon control, its kinds and the hint
// attached property, with only the members the newer editor's views name. The icon draws its kind's
// name; the package's glyphs are not reproduced.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        None,
        AccountSearch,
        ShieldSearch
    }

    public class PackIcon : ContentControl
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(nameof(Kind), typeof(PackIconKind), typeof(PackIcon),
            new PropertyMetadata(PackIconKind.None, (d, e) => ((PackIcon)d).Content = e.NewValue.ToString()));

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }

    public static class HintAssist
    {
        public static readonly DependencyProperty HintProperty = DependencyProperty.RegisterAttached("Hint", typeof(object), typeof(HintAssist),
            new PropertyMetadata(null, (d, e) => { if (d is FrameworkElement element) element.ToolTip = e.NewValue; }));

        public static void SetHint(DependencyObject element, object value) => element.SetValue(HintProperty, value);
    }
}
