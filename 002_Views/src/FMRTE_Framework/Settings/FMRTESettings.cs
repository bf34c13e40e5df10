using System;

namespace FMRTE_Framework.Settings
{
    /// <summary>
    /// The programs' one settings object. Config.Load replaces it with the file's contents and
    /// falls back to the defaults when the file can't be read.
    /// </summary>
    public static class FMRTESettings
    {
        public static Config Config = new Config();

        /// <summary>
        /// FMRTE.cfg is kept beside the program, so the editor and the mini editor, which it starts
        /// from its own folder, share it.
        /// </summary>
        public static string PreferencesFolder = AppDomain.CurrentDomain.BaseDirectory;

        public static void SetDefaultSettings(Config config)
        {
            config.Reset();
            Config = config;
        }

        /// <summary>
        /// An empty ratings path makes the scouting profiles use their default file.
        /// </summary>
        public static void SetDefaultFileLocations(Config config)
        {
            config.RatingsPath = string.Empty;
        }
    }
}
