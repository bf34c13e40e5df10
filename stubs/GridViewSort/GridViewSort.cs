// Stand-in, not the original helper: the league page and the wonderkid notification view set the
// list-sorting helper's two attached properties on their columns (the sort property's name and
// whether a sort arrow shows). Only those two and the name's setter are declared here; they hold
// their values like any attached property.
using System.Windows;

namespace Wpf.Util
{
    public static class GridViewSort
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached("PropertyName", typeof(string), typeof(GridViewSort), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowSortGlyphProperty =
            DependencyProperty.RegisterAttached("ShowSortGlyph", typeof(bool), typeof(GridViewSort), new PropertyMetadata(true));

        public static void SetPropertyName(DependencyObject column, string value)
        {
            column.SetValue(PropertyNameProperty, value);
        }
    }
}
