using System.Diagnostics;
using System.Linq;

namespace Views;

/// <summary>
/// Knows whether another copy of the editor holds the session, so that a restarted copy can hand
/// over to it instead of opening a second window.
/// </summary>
internal sealed class SessionManager
{
    /// <summary>
    /// True when another process of this program runs and so keeps the session.
    /// </summary>
    public bool TryRestoreSession()
    {
        Process current = Process.GetCurrentProcess();
        return Process.GetProcessesByName(current.ProcessName).Any(process => process.Id != current.Id);
    }
}
