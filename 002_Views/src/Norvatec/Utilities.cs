/*
 * Queues a one-argument callback onto the current WPF application's dispatcher at a chosen
 * priority and returns without waiting for it to run.
 */
using System.Windows;
using System.Windows.Threading;

namespace NORVATEC
{
    internal static class Utilities
    {
        public delegate object InvokeCall(object arg);

        public static void BeginInvoke(DispatcherPriority dispatcherPriority, InvokeCall invokeCall, params object[] args)
        {
            // Omitting args gives an empty array, not null; in that case, as when null is passed
            // explicitly, the else branch hands the callback one null argument.
            if (args != null && args.Length > 0)
                Application.Current.Dispatcher.BeginInvoke(invokeCall, dispatcherPriority, args);
            else
                Application.Current.Dispatcher.BeginInvoke(invokeCall, dispatcherPriority, new object[] { null });
        }
    }
}
