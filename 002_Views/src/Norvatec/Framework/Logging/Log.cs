using System;
using Microsoft.Extensions.Logging;
using Views;

namespace Norvatec.Framework.Logging;

/// <summary>
/// The default logger, for code that logs through a static name.
/// </summary>
internal static class Log
{
    public static ILogger Logger => SelfHolder093.Logger;

    public static void Error(Exception exception) => Logger.LogError(exception);
}
