using System.Globalization;
using Norvatec.Properties;

namespace Views;

/// <summary>
/// The editor's UI text, read from its resources in the chosen culture.
/// </summary>
internal static class TextLocalizationManager
{
    public static CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

    /// <summary>
    /// Sets the culture of the resources to the one chosen.
    /// </summary>
    public static void Load() => Resources.Culture = Culture;

    /// <summary>
    /// The text under the key; when the resources lack it, the fallback where one is given and
    /// wanted, else the key itself.
    /// </summary>
    public static object GetValue(string key, string fallback = null, bool useFallback = false)
    {
        string text = Resources.ResourceManager.GetString(key, Culture);
        if (text != null)
        {
            return text;
        }
        return useFallback && fallback != null ? fallback : key;
    }
}

internal static class LocalizedText
{
    public static string Get(string key, string fallback, bool useFallback) => TextLocalizationManager.GetValue(key, fallback, useFallback).ToString();
}

internal static class Localizer
{
    public static string Get(string key) => TextLocalizationManager.GetValue(key).ToString();
}

/// <summary>
/// The texts of the error box the main window shows when it cannot start.
/// </summary>
internal sealed class Translator
{
    public static Translator T { get; } = new Translator();

    /// <summary>
    /// The UI text under the key, or the fallback when the resources lack it.
    /// </summary>
    public static string Translate(string key, string fallback = null) => TextLocalizationManager.GetValue(key, fallback, true).ToString();

    public string YouMayContactUsAt => Localizer.Get(nameof(YouMayContactUsAt));

    public string ExceptionsDetails => Localizer.Get(nameof(ExceptionsDetails));

    public string OurInformationWillBePostedThere => Localizer.Get(nameof(OurInformationWillBePostedThere));

    public string ExceptionOccurredHeader => Localizer.Get(nameof(ExceptionOccurredHeader));
}

/// <summary>
/// The log lines of the main window's start.
/// </summary>
internal static class L
{
    public static string MainWindowInitializingComponent => Localizer.Get(nameof(MainWindowInitializingComponent));

    public static string MainWindowInitialized => Localizer.Get(nameof(MainWindowInitialized));

    /// <summary>
    /// A level's text: its qualifier's text, then its level's.
    /// </summary>
    public static string R(string qualifier, string level) => Localizer.Get(qualifier) + " " + Localizer.Get(level);
}
