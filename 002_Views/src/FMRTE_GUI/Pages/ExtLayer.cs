using System.Linq;
using FMRTE_Framework.CheckForUpdates;
using FMRTE_Framework.Settings;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// The settings page's way to the update check: the framework's CheckUpdates, whose answer is
    /// kept in the settings the page then shows.
    /// </summary>
    internal static class ExtLayer
    {
        public static void checkForInternetUpdates(bool autoCheck, wndSettings page)
        {
            CheckUpdates.GetInstance();
            page.UpdateCheckerResponse(FMRTESettings.Config.NewVersionAvailable, false);
        }

        internal static class XMLInterface
        {
            /// <summary>
            /// The update server the check asks.
            /// </summary>
            public static string downloadURL
            {
                get { return "https://" + CheckUpdates.ServerCredentials.First().Site + "/"; }
            }
        }
    }
}
