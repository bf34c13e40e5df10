/*
 * Leaves values unchanged toward the view. On the way back, it turns a non-generic IList into a
 * deferred IEnumerable<T> so the source receives typed items.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Data;

namespace Views;

internal class TypedListConverter<T> : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        IList list = value as IList;
        if (list != null)
        {
            // Enumerable.Cast is deferred, so an item that is not a T throws only when the result
            // is enumerated, not here.
            return Enumerable.Cast<T>(list);
        }
        return value;
    }
}
