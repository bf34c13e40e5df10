using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Extensions.Logging;

namespace Views;

// The short helper names the editor pages call: each does the one thing its callers and their
// comments say.

internal static class SelfHolder108 { internal static object p(ContentControl page) => page.Content; }
internal static class SelfHolder109 { internal static void p(ContentControl page, object content) => page.Content = content; }
internal static class SelfHolder110 { internal static void p(FrameworkElement page, object dataContext) => page.DataContext = dataContext; }

internal static class ErrorRouter { internal static void p(ILogger logger, Exception exception) => logger.LogError(exception, exception.Message); }
internal static class ErrorLogger { internal static void p(Exception exception) => Trace.WriteLine(exception); }

internal static class Converter { internal static bool p(string text, ref int value) => int.TryParse(text, out value); }
internal static class TextBoxHelper { internal static void p(TextBox box, string text) => box.Text = text; }
internal static class SelfHolder081 { internal static string p(ref int value) => value.ToString(); }
internal static class SelfHolder128 { internal static int p(RangeTextBox box) => box.MaximumValue; }
internal static class SelfHolder129 { internal static int p(RangeTextBox box) => box.MinimumValue; }

/// <summary>
/// Runs the action on every element under the page whose name is one of the keys, or on every
/// element when no keys are given.
/// </summary>
internal static class SelfHolder119
{
    internal static void p(DependencyObject parent, Action<DependencyObject, int> action, int argument, IEnumerable<string> keys)
    {
        var names = keys == null ? null : new HashSet<string>(keys);
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(parent, i);
            if (names == null || (child is FrameworkElement element && names.Contains(element.Name)))
            {
                action(child, argument);
            }
            p(child, action, argument, keys);
        }
    }
}
