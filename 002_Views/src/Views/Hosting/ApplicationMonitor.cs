using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Views;

/// <summary>
/// Watches the running editor once the host hands it out: every exception that nothing else
/// catches is written to the log under the monitor's name.
/// </summary>
internal sealed class ApplicationMonitor
{
    private readonly ILogger logger;

    public ApplicationMonitor(ILogger logger, SessionManager sessionManager, string name)
    {
        this.logger = logger;
        Session = sessionManager;
        Name = name;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) => Report(e.ExceptionObject as Exception);
        TaskScheduler.UnobservedTaskException += (sender, e) => Report(e.Exception);
    }

    public SessionManager Session { get; }

    public string Name { get; }

    private void Report(Exception exception)
    {
        logger.LogError(exception, Name);
    }
}
