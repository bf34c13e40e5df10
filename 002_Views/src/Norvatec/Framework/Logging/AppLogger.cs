using System;
using Views;

namespace Fmrte.App.Framework
{
    /// <summary>
    /// Writes an exception to the editor's log.
    /// </summary>
    internal static class Logger
    {
        public static void LogError(Exception exception) => Views.LoggerExtensions.LogError(Views.Logger.Default, exception);
    }
}
