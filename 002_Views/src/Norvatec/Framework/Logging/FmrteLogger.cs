using System;
using Serilog.Events;

namespace Norvatec.Framework.Logging;

internal interface INorvatecLogger
{
    void Debug(string message);
}

/// <summary>
/// The one instance of a type the editor holds; the logger is the only one it holds.
/// </summary>
internal static class Singleton<T> where T : class
{
    public static T Instance { get; set; } = FmrteLogger.Singleton as T;
}

/// <summary>
/// The editor's log as the dialogs write to it.
/// </summary>
internal sealed class FmrteLogger : INorvatecLogger
{
    public static FmrteLogger Singleton { get; } = new FmrteLogger();

    public void Debug(string message) => Serilog.Log.Debug(message);

    /// <summary>
    /// Runs the action; an exception it throws is written to the log at the level given and goes
    /// no further.
    /// </summary>
    public void TryExecute(Action action, LogEventLevel level)
    {
        try
        {
            action();
        }
        catch (Exception exception)
        {
            Serilog.Log.Write(level, exception, exception.Message);
        }
    }
}
