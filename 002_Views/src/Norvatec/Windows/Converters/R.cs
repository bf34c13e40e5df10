using System.Windows;

namespace Norvatec.Windows.Converters
{
    /// <summary>
    /// The application's text resources, by key.
    /// </summary>
    internal static class R
    {
        /// <summary>
        /// The text resource under the key, or the fallback where there is none.
        /// </summary>
        internal static string FindResource(string key, string fallback) => Application.Current?.TryFindResource(key) as string ?? fallback;
    }
}
