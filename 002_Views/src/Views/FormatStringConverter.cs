/*
 * Builds a display string for any bound value. It appends a table string, then a localized
 * resource text, then the value itself, using a DefaultInterpolatedStringHandler. The parameter
 * and culture arguments are ignored, and ConvertBack throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Views;

internal class FormatStringConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // The handler's two constructor arguments are the literal-length and formatted-hole-count
        // hints, here taken from table entries 1 and 5.
        DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new DefaultInterpolatedStringHandler(ArrayTable.GetInt(1), ArrayTable.GetInt(5));
        InterpolationAppender.p(ref defaultInterpolatedStringHandler, StringTable.Get(44274));
        // The resource text is looked up again on every conversion, so each result reflects what
        // LocalizedText returns at that moment.
        string resourceText = LocalizedText.Get(StringTable.Get(21338), StringTable.Get(21311), ArrayTable.GetInt(1) != 0);
        InterpolationAppender.p(ref defaultInterpolatedStringHandler, resourceText);
        // AppendFormatted adds the value's formatted text after the two fixed parts, and a null
        // value adds nothing.
        defaultInterpolatedStringHandler.AppendFormatted<object>(value);
        return InterpolationBuilder.p(ref defaultInterpolatedStringHandler);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw ExceptionFactory.Create();
    }
}
