using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace FMRTE_Framework.Settings
{
    /// <summary>
    /// The framework's log. Debug mode lowers the root level so debug messages are written too.
    /// </summary>
    public static class LogHelper
    {
        public static readonly ILog Logger = LogManager.GetLogger(typeof(LogHelper));

        public static bool DebugMode
        {
            set
            {
                ((Hierarchy)LogManager.GetRepository()).Root.Level = value ? Level.Debug : Level.Info;
            }
        }
    }
}
