/*
 * Runs the window's background work against CurrentDocument and reports its state in status, title
 * and notification text. StartBackgroundWork creates one CancellationTokenSource and queues three
 * thread-pool items, passing each the token as its boxed state. One attaches and synchronizes the
 * toolbar, one refreshes the services every second while isUpdating holds, and one walks clubs,
 * staff and players in parallel. ReleaseResources cancels and disposes that shared source, which
 * ends the loop and the parallel pass. Both the refresh loop and the parallel pass return at once
 * when the document's refresh mode is Manual.
 */
using Norvatec.Framework;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.Logging;
using Norvatec.Properties;
using Norvatec.Windows.Wpf.Pages;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;
using Views;

namespace Norvatec.Windows.Wpf.Windows;

/// <summary>
/// Interaction logic for MainWindow.xaml.
/// </summary>
internal partial class MainWindow : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Fills StatusText, TitleText and, if notify is set, NotificationContent from CurrentDocument.
    /// When isUpdating is false it clears all three and stops there. The refresh loop calls it with
    /// notify false, so the notification is not set again every second.
    /// </summary>
    private void ReportUpdateResult(bool notify = true)
    {
        try
        {
            if (!isUpdating)
            {
                StatusText = string.Empty;
                TitleText = string.Empty;
                NotificationContent = string.Empty;

                return;
            }

            if (Services.IsLoading)
            {
                // While the services are loading, one fixed string takes the place of the counts.
                StatusText = StringTable.Get(47846);
            }
            else
            {
                var separator = StringTable.Get(47822);

                var clubsLabel = TextLocalizationManager.GetValue(StringTable.Get(47792)).ToString();
                var playersLabel = TextLocalizationManager.GetValue(StringTable.Get(47767)).ToString();
                var staffLabel = TextLocalizationManager.GetValue(StringTable.Get(47710)).ToString();
                var competitionsLabel = TextLocalizationManager.GetValue(StringTable.Get(47648)).ToString();
                var nationsLabel = TextLocalizationManager.GetValue(StringTable.Get(47739)).ToString();

                var clubs = $"{clubsLabel}{separator}{CurrentDocument.ClubCount}";
                var players = $"{playersLabel}{separator}{CurrentDocument.Players.Count}";
                var staff = $"{staffLabel}{separator}{CurrentDocument.Staff.Count}";
                var competitions = $"{competitionsLabel}{separator}{CurrentDocument.Competitions.Count}";
                var nations = $"{nationsLabel}{separator}{CurrentDocument.Nations.Count}";

                // The five pairs are joined with the same separator that sits inside each pair,
                // e.g. clubs label, separator, club count, separator, players label, and so on.
                StatusText = $"{clubs}{separator}{players}{separator}{staff}{separator}{competitions}{separator}{nations}";
            }

            var header = TextLocalizationManager.GetValue(StringTable.Get(47620), StringTable.Get(48114), true).ToString();

            var text = header + StringTable.Get(47822) + CurrentDocument.CurrentDate.ToShortDateString();

            // The title is the save game's name, another fixed string, the header, the separator
            // and the document date in the current culture's short date format.
            TitleText = CurrentDocument.SaveGame.Name + StringTable.Get(48126) + text;

            if (notify)
            {
                NotificationContent = TextLocalizationManager.GetValue(StringTable.Get(48081));
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and kept from reaching the refresh loop that calls this
            // method.
            _logger.LogError(ex);
        }
    }

    private void RunSynchronization(object? state)
    {
        try
        {
            // The state must be a boxed CancellationToken, as StartBackgroundWork passes. A wrong
            // or null state throws here, and the catch below logs it.
            var cancellationToken = (CancellationToken)state!;

            // The toolbar is attached to the document before Synchronize uses it.
            Toolbar.Attach(CurrentDocument);
            Toolbar.Synchronize(cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);

            Log.Error(ex);
        }
    }

    private void CheckForUpdatesWorker_DoWork(object? sender, DoWorkEventArgs e)
    {
        // Starts SaveAsync on the thread pool and discards the task, so DoWork returns without
        // waiting for the save.
        _ = Task.Run(SaveAsync);
    }

    private void RefreshDataAsync(object? state)
    {
        var token = default(CancellationToken);

        try
        {
            var manual = CurrentDocument.Settings.Refresh.Mode == RefreshMode.Manual;

            if (manual)
            {
                return;
            }

            token = (CancellationToken)state!;

            // The condition is checked once per pass. Cancellation or isUpdating turning false
            // therefore takes effect only after the current refresh and the one-second sleep.
            while (isUpdating && !token.IsCancellationRequested)
            {
                try
                {
                    // Failures inside one pass are swallowed so that the loop goes on with the
                    // next pass.
                    Services.Refresh(false);

                    ReportUpdateResult(false);
                }
                catch
                {
                    // ignored
                }

                Thread.Sleep(1000);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, global::Norvatec.Properties.Resources.Game_Error_Update);

            Log.Error(ex);
        }
    }

    private void ProcessEntitiesInParallel(object? state)
    {
        var cancellationToken = (CancellationToken)state!;

        try
        {
            var manual = CurrentDocument.Settings.Refresh.Mode == RefreshMode.Manual;

            if (manual)
            {
                return;
            }

            var watch = Stopwatch.StartNew();

            // The three passes run only when there is at least one player. Each ForEach blocks
            // until it is done, so clubs finish before staff and staff before players. Each pass
            // uses at most as many threads as there are processors.
            if (CurrentDocument.Players.Any())
            {
                ParallelOptions options = new () { CancellationToken = cancellationToken, MaxDegreeOfParallelism = Environment.ProcessorCount };

                Parallel.ForEach(CurrentDocument.Clubs, options, ShowClub);
                Parallel.ForEach(CurrentDocument.Staff, options, ShowStaff);
                Parallel.ForEach(CurrentDocument.Players, options, ShowPlayer);
            }

            _logger.LogDebug($"Finished 'CheckForUpdatesWorkerLoop' ({watch.Elapsed})");
        }
        catch (OperationCanceledException)
        {
            // ignored
        }
        catch (Exception ex)
        {
            // An exception that arrives after cancellation is dropped without logging.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _logger.LogError(ex);

            Log.Error(ex);
        }
    }

    /// <summary>
    /// A league is valid only if it is non-null, has status Loaded and is not locked. A debug
    /// message for a locked league is written only in debug mode.
    /// </summary>
    internal static bool IsValidLeague(Ajz? league)
    {
        if (league is null || league.Status != DocumentStatus.Loaded)
        {
            return false;
        }

        if (league.IsLocked)
        {
            if (Act.Instance.IsDebugMode)
            {
                Log.Logger.LogDebug(StringTable.Get(46454));
            }

            return false;
        }

        return true;
    }

    private void StartBackgroundWork()
    {
        // The three work items share this source's token, so a single Cancel in ReleaseResources
        // reaches all of them.
        cancellationSource = new CancellationTokenSource();

        ThreadPool.QueueUserWorkItem(ProcessEntitiesInParallel,
            cancellationSource.Token);
        ThreadPool.QueueUserWorkItem(RunSynchronization,
            cancellationSource.Token);
        ThreadPool.QueueUserWorkItem(RefreshDataAsync,
            cancellationSource.Token);
    }

    private void ReleaseResources()
    {
        try
        {
            _hotKeyMessageSink?.Dispose();

            // Cancel comes before Dispose so the workers see the request. Setting the field to
            // null afterwards makes a repeat call skip both steps.
            cancellationSource?.Cancel();

            cancellationSource?.Dispose();

            cancellationSource = null;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex);
        }
    }
}
