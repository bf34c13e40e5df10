/*
 * Converts colors between System.Drawing and WPF by copying only red, green and blue, so both
 * directions give fully opaque colors.
 */
using System.Windows.Media;
using FuzzyColor = System.Drawing.Color;

namespace Views;

internal static class ColorExtensions
{
    public static Color ToColor(this FuzzyColor a) => Color.FromRgb(a.R, a.G, a.B);

    public static FuzzyColor FromColor(this Color a) => FuzzyColor.FromArgb(a.R, a.G, a.B);
}
