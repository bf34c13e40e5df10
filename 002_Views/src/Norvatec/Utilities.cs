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
            // Omitting args gives an empty array, not null, so the else branch runs only when null
            // is passed explicitly, and then hands the callback one null argument.
            if (args != null)
                Application.Current.Dispatcher.BeginInvoke(invokeCall, dispatcherPriority, args);
            else
                Application.Current.Dispatcher.BeginInvoke(invokeCall, dispatcherPriority, new object[] { null });
        }
    }
}
