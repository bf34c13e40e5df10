using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Extensions.Logging;

namespace Views;

/// <summary>
/// Holds the editor's one logger: Serilog writes a daily file in the Logs folder beside the
/// program, and the Microsoft logger the host and the windows use writes through it.
/// </summary>
internal static class SelfHolder093
{
    private static readonly SerilogLoggerFactory factory;

    static SelfHolder093()
    {
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "log-.txt"), rollingInterval: RollingInterval.Day)
            .CreateLogger();
        factory = new SerilogLoggerFactory(Log.Logger);
        Logger = factory.CreateLogger("Norvatec");
    }

    public static Microsoft.Extensions.Logging.ILogger Logger { get; }

    public static Microsoft.Extensions.Logging.ILogger p() => Logger;

    /// <summary>
    /// A logger named after the type it writes for.
    /// </summary>
    public static Microsoft.Extensions.Logging.ILogger For(Type type) => factory.CreateLogger(type.FullName);
}
