using System.Windows.Controls;
using System.Windows.Input;
using Norvatec.Properties;

namespace Norvatec.Framework.Utils
{
    /// <summary>
    /// The UI text under a key, from the editor's resources.
    /// </summary>
    internal static class Plural
    {
        /// <summary>
        /// The text, or null when the resources lack the key.
        /// </summary>
        public static string Lingo(string key) => key == null ? null : Resources.ResourceManager.GetString(key, Resources.Culture);

        /// <summary>
        /// The text; when the resources lack the key, an empty text if asked for, else the key.
        /// </summary>
        public static string Lingo(string key, bool emptyWhenMissing) => Lingo(key) ?? (emptyWhenMissing ? string.Empty : key);

        public static string Lingo(string key, string fallback) => Lingo(key) ?? fallback;
    }

    internal static class ControlsUtil
    {
        /// <summary>
        /// A grid's menu without items of its own gets the copy command for the grid.
        /// </summary>
        public static void TrySetDefaultContextMenu(ContextMenu menu, Control target)
        {
            if (menu.Items.Count == 0)
            {
                menu.Items.Add(new MenuItem { Command = ApplicationCommands.Copy, CommandTarget = target });
            }
        }
    }
}
