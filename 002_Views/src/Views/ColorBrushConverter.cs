/*
 * Maps integer ids to fixed solid color brushes for data binding. The static constructor fills one
 * shared dictionary, parsing each hex string through a lazily created BrushConverter. Convert only
 * reads that dictionary and ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;

namespace Views
{
    internal partial class ColorBrushConverter : IValueConverter
    {
        static ColorBrushConverter()
        {
            // Keys must stay distinct, since a repeated Add throws and an exception here makes the
            // type fail to initialize.
            Dictionary<int, SolidColorBrush> dictionary = new Dictionary<int, SolidColorBrush>();
            dictionary.Add(0, CreateBrush("#A02638"));
            dictionary.Add(1, CreateBrush("#DE4E2C"));
            dictionary.Add(5, CreateBrush("#FFB400"));
            dictionary.Add(4, CreateBrush("#50C040"));
            dictionary.Add(9, CreateBrush("#B2B2B9"));
            dictionary.Add(12, CreateBrush("#9A9D9D"));
            dictionary.Add(8, CreateBrush("#7B5E9B"));
            dictionary.Add(16, CreateBrush("#D0569B"));
            dictionary.Add(15, CreateBrush("#3D97B0"));
            dictionary.Add(6, CreateBrush("#8B4C1B"));
            dictionary.Add(38, CreateBrush("#A0DCF2"));
            dictionary.Add(13, CreateBrush("#594C86"));
            dictionary.Add(37, CreateBrush("#232023"));
            dictionary.Add(45, CreateBrush("#EE9AD5"));
            dictionary.Add(41, CreateBrush("#513CB0"));
            dictionary.Add(43, CreateBrush("#BE7E8C"));
            dictionary.Add(7, CreateBrush("#A090E0"));
            dictionary.Add(19, CreateBrush("#988B2D"));
            dictionary.Add(17, CreateBrush("#A5B137"));
            dictionary.Add(77, CreateBrush("#6F6F6F"));
            brushes = dictionary;
        }

        /// <summary>
        /// The brush of a listed id; any other value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => value is int id && brushes.TryGetValue(id, out SolidColorBrush brush) ? brush : null;

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static SolidColorBrush CreateBrush(string color)
        {
            // Created on first use, then reused for every later color string.
            if (brushConverter == null)
            {
                brushConverter = new BrushConverter();
            }
            // A "#RRGGBB" string yields a SolidColorBrush, and this cast depends on that.
            return (SolidColorBrush)brushConverter.ConvertFromString(color);
        }

        private static global::System.Windows.Media.BrushConverter brushConverter;

        /// <summary>
        /// Field initializers run before the static constructor body, so this null is set first and
        /// then replaced by the filled dictionary. Convert on a boxed int 5 then returns the
        /// "#FFB400" brush, while 2 or a long 5 gives null.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> brushes = null;
    }
}
