using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Fmrte.Licensing;

namespace Views;

// The short helper names the editor's views call: each does the one thing its callers and their
// comments say.

internal static class HeaderSetter
{
    internal static void p(HeaderedContentControl tab, object header) => tab.Header = header;
}

internal static class ContentSetter
{
    internal static void p(ContentControl tab, object content) => tab.Content = content;
}

internal static class CompetitionLabelUpdater
{
    internal static void p(FrameworkElement tab, object dataContext) => tab.DataContext = dataContext;
}

internal static class TabPageInitializer
{
    internal static void p(FrameworkElement tab, object tag) => tab.Tag = tag;
}

internal static class TabItemModelFactory
{
    internal static ClosableTabItem p() => new ClosableTabItem();
}

internal static class TextBoxBinder
{
    internal static void p(FrameworkElement element, object dataContext) => element.DataContext = dataContext;
}

internal static class Accessor
{
    internal static string p(TextBox textBox) => textBox.Text;
}

/// <summary>
/// The UI text under a key, from the editor's resources.
/// </summary>
internal static class CategoryNameResolver
{
    internal static string p(string key) => TextLocalizationManager.GetValue(key).ToString();

    internal static string Resolve(string key) => p(key);
}

/// <summary>
/// The UI text under a key, or the fallback when the resources do not hold the key.
/// </summary>
internal static class PromptService
{
    internal static string p(string key, string fallback, bool useFallback) => TextLocalizationManager.GetValue(key, fallback, useFallback).ToString();
}

/// <summary>
/// The licence the user holds.
/// </summary>
internal static class UserContext
{
    internal static LicenseManager p() => LicenseManager.Current;
}

internal static class CurrentUser
{
    internal static bool p(LicenseManager licence, LicenseFeature feature) => licence.IsLicensed(feature);
}

internal static class AppResources
{
    internal static Application Current => Application.Current;

    internal static Application p() => Application.Current;
}

/// <summary>
/// The editor's dialogs, as the host hands them out.
/// </summary>
internal static class DispatcherAccessor
{
    internal static MainView3 Current => (MainView3)MassEditSettings.Current;

    internal static MainView3 p() => Current;
}

internal static class ExceptionFactory2
{
    internal static Exception p() => new NotSupportedException();
}

internal static class CultureSource
{
    internal static CultureInfo p() => CultureInfo.CurrentUICulture;
}
