using System;
using Microsoft.Extensions.Logging;

namespace Views;

/// <summary>
/// The editor's loggers: the default one and one per type, all writing to the editor's log.
/// </summary>
internal static class Logger
{
    public static ILogger Default => SelfHolder093.Logger;

    public static ILogger For(object owner) => SelfHolder093.For(owner.GetType());
}

/// <summary>
/// Logs an exception with its own message.
/// </summary>
internal static class LoggerExtensions
{
    public static void LogError(this ILogger logger, Exception exception) => logger.LogError(exception, exception.Message);

    public static void LogWarning(this ILogger logger, Exception exception) => logger.LogWarning(exception, exception.Message);

    public static void Error(this ILogger logger, Exception exception, string message = null) => logger.LogError(exception, message ?? exception.Message);
}
