using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace Norvatec.Windows.Wpf.Pages
{
    /// <summary>
    /// The modifier keys a hot key is pressed with.
    /// </summary>
    [Flags]
    public enum KeyModifier
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }

    /// <summary>
    /// A key and its modifiers that run one of the user's presets.
    /// </summary>
    public class HotKey
    {
        public HotKey()
        {
        }

        public HotKey(Key key, KeyModifier modifier)
        {
            Key = key;
            Modifier = modifier;
        }

        public Key Key { get; set; }

        public KeyModifier Modifier { get; set; }

        public string Preset { get; set; }
    }

    /// <summary>
    /// The user's hot keys, kept as an XML file in the editor's folder of the application data.
    /// </summary>
    internal static class HotKeyManager
    {
        private static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Norvatec", "hotkeys.xml");

        public static List<HotKey> LoadHotKeys()
        {
            var hotKeys = new List<HotKey>();
            hotKeys.Deserialize(FilePath);
            return hotKeys;
        }

        public static void SaveHotKeys(List<HotKey> hotKeys)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            hotKeys.SerializeObject(FilePath);
        }

        /// <summary>
        /// Drops the saved hot key with the same key and modifiers.
        /// </summary>
        public static void UnregisterHotKey(HotKey hotKey)
        {
            if (hotKey == null)
            {
                return;
            }
            List<HotKey> saved = LoadHotKeys();
            if (saved.RemoveAll(h => h.Key == hotKey.Key && h.Modifier == hotKey.Modifier) > 0)
            {
                SaveHotKeys(saved);
            }
        }
    }
}
