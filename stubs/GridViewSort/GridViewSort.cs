// Stand-in, not the original helper: the league page sets the list-sorting helper's two attached
// properties on its columns (the sort property's name and whether a sort arrow shows). Only those two
// are declared here; they hold their values like any attached property.
using System.Windows;

namespace Wpf.Util
{
    public static class GridViewSort
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached("PropertyName", typeof(string), typeof(GridViewSort), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowSortGlyphProperty =
            DependencyProperty.RegisterAttached("ShowSortGlyph", typeof(bool), typeof(GridViewSort), new PropertyMetadata(true));
    }
}
