/*
 * Turns a newline-separated string into one string joined with " OR ". Each piece is passed to
 * ResourceLookup.p under a key made from that piece and the piece before it; a non-empty result
 * replaces the piece, otherwise the piece is kept. Non-strings, and values sent to ConvertBack,
 * pass through unchanged.
 */
using System;
using System.Windows.Data;

namespace Views
{
    internal class StringListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string text = value as string;
            if (text != null)
            {
                string[] array = text.Split('\n', StringSplitOptions.None);
                int i = 0;
                string text2 = string.Empty;
                string text3 = string.Empty;
                string[] array2 = array;
                while (i < array2.Length)
                {
                    string text4 = array2[i];
                    // For "A\nB" the keys are "A" and then "A, B"; after an empty piece, the key
                    // is just the current piece.
                    string text5 = string.IsNullOrEmpty(text2) ? text4 : text2 + ", " + text4;
                    string text6 = ResourceLookup.p(CultureSource.p(), text5);
                    if (string.IsNullOrEmpty(text6))
                    {
                        // The fallback is the line itself; the join below adds the separator.
                        text6 = text4;
                    }
                    // Leading empty pieces leave the output empty, so the first non-empty result
                    // is added without a leading " OR ".
                    if (string.IsNullOrEmpty(text3))
                    {
                        text3 = text6;
                    }
                    else
                    {
                        text3 = text3 + " OR " + text6;
                    }
                    // The raw piece, not its lookup result, feeds the next key.
                    text2 = text4;
                    i++;
                }
                return text3;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
