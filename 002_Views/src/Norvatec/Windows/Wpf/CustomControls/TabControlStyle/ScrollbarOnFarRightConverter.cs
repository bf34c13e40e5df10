using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Norvatec.Windows.Wpf.CustomControls.TabControlStyle;

public partial class ScrollbarOnFarRightConverter : IMultiValueConverter
{
    /// <summary>
    /// Takes the horizontal offset, the viewport width and the extent width; like the left one, it
    /// counts as away from the far right only past twice the system scrollbar width.
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values == null || values.Length < 3 || !(values[0] is double offset) || !(values[1] is double viewport) || !(values[2] is double extent))
        {
            return false;
        }

        return extent - (offset + viewport) > SystemParameters.VerticalScrollBarWidth * 2;
    }

    /// <summary>
    /// Only the back direction is declared in this part of the class; it always throws, so bindings
    /// must be one-way.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
