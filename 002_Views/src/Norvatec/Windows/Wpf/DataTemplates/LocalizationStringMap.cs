using Views;

namespace Norvatec.Windows.Wpf.DataTemplates
{
    /// <summary>
    /// The UI text of a tab header: the text under the key, or the fallback where one is given.
    /// </summary>
    internal static class LocalizationStringMap
    {
        public static string GetString(string key) => CategoryNameResolver.p(key);

        public static string GetString(string key, string fallback) => PromptService.p(key, fallback, true);

        public static string GetString(string key, string fallback, bool useFallback) => PromptService.p(key, fallback, useFallback);
    }
}
