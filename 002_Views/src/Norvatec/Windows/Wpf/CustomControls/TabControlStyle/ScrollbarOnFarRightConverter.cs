using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Norvatec.Windows.Wpf.CustomControls.TabControlStyle;

public partial class ScrollbarOnFarRightConverter : IMultiValueConverter
{

    /// <summary>
    /// Only the back direction is declared in this part of the class; it always throws, so bindings
    /// must be one-way.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
