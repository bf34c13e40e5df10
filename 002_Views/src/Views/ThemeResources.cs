/*
 * Keeps application-wide theme brushes and colors in static fields that Reload fills by looking up
 * resource keys, taken from StringTable by number, in the current WPF application's resources. The
 * fields stay null or default until Reload runs, and all readers share the same references, so
 * code that kept a brush from before a later Reload still holds the old one.
 */
using System.Windows;
using System.Windows.Media;
using MColor = System.Windows.Media.Color;

namespace Views
{
    internal static class ThemeResources
    {
        public static SolidColorBrush DefaultBrush;
        public static SolidColorBrush BackgroundBrush;
        public static SolidColorBrush BorderBrush;
        public static SolidColorBrush ForegroundBrush;
        public static SolidColorBrush SupportBrush;
        public static SolidColorBrush DisabledBrush;
        /// <summary>
        /// RoleDutyNormalBackgroundColor and RoleDutyKeyBackgroundColor hold brushes, not colors,
        /// and Reload casts them as SolidColorBrush.
        /// </summary>
        public static SolidColorBrush RoleDutyNormalBackgroundColor;
        public static SolidColorBrush RoleDutyAlternateBrush;
        public static SolidColorBrush RoleDutyKeyBackgroundColor;
        public static SolidColorBrush PositiveBrush;

        /// <summary>
        /// These four are Color structs, so they read as default, with all channels zero
        /// (transparent black), until Reload assigns them.
        /// </summary>
        public static MColor BackgroundColor, HighlightColor, BorderColor, AccentColor;

        private static void Colors()
        {
            Reload();
        }

        /// <summary>
        /// Needs Application.Current and every key present in its resources. FindResource throws on
        /// a missing key and a cast throws on a resource of another type, which leaves the fields
        /// assigned before the failure updated and the rest unchanged.
        /// </summary>
        internal static void Reload()
        {
            RoleDutyKeyBackgroundColor = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(12882));
            BackgroundColor = (MColor)Application.Current.FindResource(StringTable.Get(12877));
            AccentColor = (MColor)Application.Current.FindResource(StringTable.Get(12816));
            PositiveBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(12800));
            RoleDutyNormalBackgroundColor = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(13095));
            BackgroundBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(13061));
            RoleDutyAlternateBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3301));
            HighlightColor = (MColor)Application.Current.FindResource(StringTable.Get(3295));
            DisabledBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3248));
            SupportBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3227));
            BorderBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3166));
            BorderColor = (MColor)Application.Current.FindResource(StringTable.Get(3089));
            DefaultBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3073));
            ForegroundBrush = (SolidColorBrush)Application.Current.FindResource(StringTable.Get(3581));
        }
    }
}
