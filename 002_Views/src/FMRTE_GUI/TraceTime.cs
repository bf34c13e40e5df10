namespace FMRTE_GUI
{
    using System;
    using System.Diagnostics;

    using FMRTE_Framework.Settings;

    /// <summary>
    /// Times a stretch of work from Mark to Dispose; in debug mode the time goes to the log.
    /// </summary>
    internal sealed class TraceTime : IDisposable
    {
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public static TraceTime Mark()
        {
            return new TraceTime();
        }

        public void Dispose()
        {
            watch.Stop();
            if (FMRTESettings.Config.DebugMode)
                LogHelper.Logger.Debug("Remaining data loaded in " + watch.ElapsedMilliseconds + " ms");
        }
    }
}
