using System.Globalization;
using System.Resources;

namespace Norvatec.Properties;

/// <summary>
/// The editor's resources (Resources.resx beside this file).
/// </summary>
internal static class Resources
{
    public static ResourceManager ResourceManager { get; } = new ResourceManager("Norvatec.Properties.Resources", typeof(Resources).Assembly);

    public static CultureInfo Culture { get; set; }

    public static string Game_Error_Update => ResourceManager.GetString(nameof(Game_Error_Update), Culture);
}
