/*
 * Reports whether a horizontal scroll offset exceeds twice the system vertical scrollbar width,
 * for one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norvatec.Windows.Wpf.CustomControls.TabControlStyle;

/// <summary>
/// Determines if the scrollbar is on the far left.
/// </summary>
public class ScrollbarOnFarLeftConverter : IValueConverter
{
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null yields false; a 17-pixel width sets the threshold at 34, so an offset of 40 gives
        // true and exactly 34 gives false.
        return value == null ? false : (double)value > SystemParameters.VerticalScrollBarWidth * 2;
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
