/*
 * Picks a theme brush for an integer held in a string, testing tiers from highest to lowest so the
 * first exceeded tier with a non-null brush wins. Non-integer text, values of 50 or less, or null
 * brushes yield Binding.DoNothing; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Views;

namespace Norvatec.Windows.Converters
{
    public class AttributeValueToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string string_value
                && int.TryParse(string_value, out var int_value)
            )
            {
                bool dark = true;

                // With dark fixed at true the tiers are 200, 150, 90 and 50, and the second value
                // of each pair is never chosen.
                int ranked = (dark ? 200 : 50);
                int good = (dark ? 150 : 220);
                int fair = (dark ? 90 : 230);
                int poor = (dark ? 50 : 235);

                // A null brush lets the value fall to the next tier: "120" fails 200 and 150, then
                // passes 90, giving BorderBrush.
                if (int_value > ranked && ThemeResources.DefaultBrush != null)
                {
                    return ThemeResources.DefaultBrush;
                }
                else if (int_value > good && ThemeResources.GoodBrush != null)
                {
                    return ThemeResources.GoodBrush;
                }
                else if (int_value > fair && ThemeResources.BorderBrush != null)
                {
                    return ThemeResources.BorderBrush;
                }
                else if (int_value > poor && ThemeResources.ForegroundBrush != null)
                {
                    return ThemeResources.ForegroundBrush;
                }
            }

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
