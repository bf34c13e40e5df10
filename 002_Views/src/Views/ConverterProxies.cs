using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Norvatec.Properties;

namespace Views;

// The short helper names the converters and the generated pages of Views call: each does the one thing its
// callers and their comments say.

internal static class ActFlags { internal static bool IsActive(Act act) => act.IsDebugMode; }
internal static class VisibleValue { internal static object Get() => Visibility.Visible; }
internal static class NotVisibleValue { internal static object Get() => Visibility.Collapsed; }
internal static class RoutedUICommandFactory { internal static RoutedUICommand p(string text, string name, Type owner) => new RoutedUICommand(text, name, owner); }
internal static class ValueUnwrapper { internal static decimal p(object value) => System.Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
internal static class ValueWrapper { internal static object p(decimal value) => value; }
internal static class StaffTarget { internal const int Default = 0; }
internal static class DateHelper { internal static string p(ref DateTime date) => date.ToShortDateString(); }
internal static class TextChecks { internal static bool IsBlank(string text) => string.IsNullOrWhiteSpace(text); }
internal static class InterpolationAppender { internal static void p(ref DefaultInterpolatedStringHandler handler, string text) => handler.AppendLiteral(text); }
internal static class InterpolationBuilder { internal static string p(ref DefaultInterpolatedStringHandler handler) => handler.ToStringAndClear(); }
internal static class ConverterResults { internal static object From(string text) => text; }

/// <summary>
/// The UI text under the key in the culture, or null where the resources lack it.
/// </summary>
internal static class ResourceLookup { internal static string p(CultureInfo culture, string key) => Resources.ResourceManager.GetString(key, culture); }

internal static class ModelConverterMethods
{
    /// <summary>
    /// The UI text of a value under its key (the key's prefix and the value), or the fallback.
    /// </summary>
    internal static string ToLocalizedString(string value, string prefix, string fallback) => TextLocalizationManager.GetValue(prefix + value, fallback, true).ToString();
}

internal static class Helpers
{
    internal static ImageSource imageUriToBitmapImage(Uri uri, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
    {
        BitmapImage image = new BitmapImage();
        image.BeginInit();
        image.CreateOptions = createOptions;
        image.CacheOption = cacheOption;
        image.UriSource = uri;
        image.EndInit();
        return image;
    }
}

// The generated pages' markup is loaded through these.
internal static class HomeHandlers { internal static void p(HomePage10 view) => view.InitializeComponent(); }
internal static class LoginHandlers { internal static void p(LoginPage9 view) => view.InitializeComponent(); }
internal static class MessageHandlers { internal static void p(MessagePage view) => view.InitializeComponent(); }
internal static class ScanHandlers { internal static void p(ScanPage view) => view.InitializeComponent(); }

// The range control's own values, set for each new control.
internal static class FlagSetter { internal static void p(RangeControl2 control, bool focusable) => control.Focusable = focusable; }
internal static class EnumSetter { internal static void p(RangeControl2 control, double maximum) => control.Maximum = maximum; }
internal static class ByteSetter { internal static void p(RangeControl2 control, double value) => control.Value = value; }
internal static class CountSetter { internal static void p(RangeControl2 control, double minimum) => control.Minimum = minimum; }
