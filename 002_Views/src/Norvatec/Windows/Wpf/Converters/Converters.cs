/*
 * WPF binding converters. CastConverter passes values through unchanged and, on the way back,
 * turns a list into a lazily cast sequence of T. GroupItemBackgroundConverter maps a
 * SwapValidationStatus to one of three shared brushes. GroupSizeConverter uses the value's text as
 * a resource key and falls back to that text when no string is found.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Data;
using System.Collections.Generic;
using System.Globalization;
using Fmrte.Mvvm.ViewModels.Players;

namespace Norvatec.Windows.Wpf.Converters;

internal class CastConverter<T> : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Cast is deferred, so an element that is not a T throws only when the result is
        // enumerated.
        if (value is IList list)
            return list.Cast<T>();
        else
            return value;
    }
}

public partial class GroupItemBackgroundConverter : IValueConverter
{
    /// <summary>
    /// Created once in the static constructor and shared by every instance and every bound item.
    /// </summary>
    static System.Windows.Media.SolidColorBrush Transparent, Blue, Green;
    static GroupItemBackgroundConverter()
    {
        Transparent = new (System.Windows.Media.Color.FromArgb(0x00, 0x00, 0x00, 0x00));
        Blue = new (System.Windows.Media.Color.FromArgb(0xFF, 0x00, 0x00, 0xFF));
        Green = new (System.Windows.Media.Color.FromArgb(0xFF, 0x00, 0xFF, 0x00));
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        => value is SwapValidationStatus status ? GetBackgroundColor(status) : Transparent;

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        => throw new NotSupportedException();


    private System.Windows.Media.SolidColorBrush GetBackgroundColor(SwapValidationStatus status)
    {
        switch (status)
        {
            case SwapValidationStatus.Swappable:
                return Green;

            case SwapValidationStatus.Conflicted:
                return Blue;

            // Any status other than Swappable or Conflicted gets no visible background.
            default:
                return Transparent;
        }
    }
}

public class GroupSizeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string key = $"{value}";
        string? text = Properties.Resources.ResourceManager.GetString(key);

        // A missing or empty resource falls back to the raw text, so a value of 4 with no "4"
        // entry shows "4".
        if (string.IsNullOrEmpty(text))
            return $"{value}";

        return text;
    }

    /// <summary>
    /// Values pass back unchanged.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => value;
}
