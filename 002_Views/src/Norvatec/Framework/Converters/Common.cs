/*
 * Provides static helpers that format WPF elements, color a TextBox by its numeric value, and
 * check text one character at a time. ApplyBoxFormatting walks an element's GroupBox content and
 * indexed children, passing each one an incremented depth, and hands TextBoxes to a separate
 * formatter. The standardScale flag is carried through every call unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Views;

namespace Norvatec.Framework.Converters
{
    internal class Common
    {
        internal static void ApplyBoxFormatting(int depth, DependencyObject element, bool standardScale = true)
        {
            if (element is GroupBox)
            {
                // For a GroupBox, its content is passed on at depth + 1 before the indexed
                // children are visited.
                bg.p(depth + 1, (DependencyObject)bf.p((GroupBox)element), standardScale);
            }

            for (var i = 0; i < bi.p(element); ++i)
            {
                bg.p(depth + 1, bh.p(element, i), standardScale);
            }

            if (element is TextBox)
            {
                bj.p((TextBox)element, standardScale);
            }
        }

        /// <summary>
        /// Update the color property of the TextBox.
        /// </summary>
        internal static void updateColor(TextBox textBox, bool standardScale = true)
        {
            var value = 0;
            // Nothing changes when Converter.p reports failure, so text that cannot be read as a
            // number keeps its current color.
            if (Converter.p(Accessor.p(textBox), ref value))
            {
                if (!standardScale)
                {
                    // The value is rescaled before the comparisons so that the same thresholds
                    // serve both scales.
                    value *= ArrayTable.GetInt(12);
                }

                var limit = ArrayTable.GetInt(8);
                var lower = ArrayTable.GetInt(7);
                var upper = ArrayTable.GetInt(13);
                var brush = null as SolidColorBrush;

                // The first threshold the value reaches picks the brush, so the order of these
                // checks decides the result when several thresholds are reached.
                if (value >= lower)
                {
                    brush = ThemeResources.ForegroundBrush;
                }
                else if (value >= upper)
                {
                    brush = ThemeResources.BorderBrush;
                }
                else if (value >= limit)
                {
                    brush = ThemeResources.HighlightBrush;
                }

                // When no threshold is reached, the brush falls back to whatever bm.p returns for
                // this TextBox.
                CheckBoxStateSetter.p(textBox, brush != null ? brush : bm.p(textBox));
            }
        }

        internal static bool ValidateInput(string text, int position)
        {
            var valid = true;
            // Either of the two conditions accepts the text at once, but only at position 0; in
            // any other position the text is checked character by character.
            if ((bq.p(text, bp.p(bo.p())) | bq.p(text, br.p(bo.p()))) && position == 0)
            {
                return valid;
            }

            var length = bs.p(text);

            for (var index = 0; index < length; ++index)
            {
                var character = bt.p(text, index);
                // The &= keeps the loop going after a failure, and empty text stays valid.
                valid &= bu.p(character);
            }

            return valid;
        }

        internal static bool ScanForMarkers(string text)
        {
            var valid = true;
            var length = bs.p(text);
            var index = 0;

            // This is the same character loop as ValidateInput without the position-0 shortcut, so
            // empty text returns true.
            for (; !(index >= length);)
            {
                var character = bt.p(text, index);
                valid &= bu.p(character);
                ++index;
            }

            return valid;
        }
    }
}
