/*
 * Helpers for the main window: they load a folder behind a loading dialog, run the startup
 * sequence, show errors, restart the application and rebuild the favorites and shortlists menus.
 * InitializeAsync awaits each startup stage in turn, so no stage starts until the one before it
 * has finished.
 */
#pragma warning disable CS0109

using System;
using Fmrte.Mvvm.ViewModels;
using Fmrte.Mvvm.ViewModels.Favorites;
using Fmrte.Mvvm.ViewModels.Shortlists;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Views;

namespace Norvatec.Windows.Wpf.Windows
{
    internal partial class MainWindow
    {
        #region Constructor

        /// <summary>
        /// The owner and folder are set on the loader before its LoadFolderAsync is passed to
        /// ShowLoading, which supplies the LoadingViewModel and cancellation token when it runs it.
        /// </summary>
        private void LoadFolder(string folder)
        {
            var loader = new FolderLoader();
            loader.Owner = this;
            loader.folder = folder;

            DispatcherAccessor.Current.ShowLoading(
                new Action<LoadingViewModel, CancellationToken>(loader.LoadFolderAsync),
                null);
        }

        #endregion

        #region Navigate to

        private async Task InitializeAsync()
        {
            await this.UserAccount.WaitForIndexingAsync().ConfigureAwait(false);

            // The cache timeout is a table value read as a number of seconds.
            await this.UserAccount.EnsureCacheIsPopulated(false, TimeSpan.FromSeconds(ArrayTable.GetDouble(3)));

            await this.LoadStartupDataAsync().ConfigureAwait(false);

            await StartupTasks.Current.RunAsync(true).ConfigureAwait(false);
        }

        #endregion

        #region Window helpers

        private void ShowError()
        {
            // The report dialog is used only when the services are in the None state and a
            // document is open; every other case gets the generic error dialog.
            if (this.Services.State == ServiceState.None && this.CurrentDocument != null)
            {
                DispatcherAccessor.Current.ShowReportDialog();
                return;
            }

            ErrorDialog.Show(CategoryNameResolver.Resolve(StringTable.Get(45453)));
        }

        private void Refresh() => HeaderSelector.Refresh(this);

        /// <summary>
        /// Returns null and ignores its argument so it fits an object-in, object-out callback
        /// shape.
        /// </summary>
        private object CloseDialogSession(object argument)
        {
            this.dialogSession.Close();
            return null;
        }

        private void OpenLink(LinkItem item)
        {
            if (item.IsConfirmed)
            {
                // Nothing happens unless the link is confirmed; the window is hidden before the
                // new process starts.
                this.Hide();

                // The executable path is taken from the command line by skipping its first
                // character and reading up to the next occurrence of the looked-up character when
                // the line is wrapped in that character; otherwise the first argument is used.
                char mark = (char)ArrayTable.GetInt(36);
                int end = Environment.CommandLine.IndexOf(mark, 1);
                // end > 0 rejects the -1 that IndexOf returns when no closing mark exists, so an
                // unclosed line falls back to the first argument.
                string path = Environment.CommandLine.StartsWith(mark.ToString()) && end > 0
                    ? Environment.CommandLine.Substring(1, end - 1)
                    : Environment.GetCommandLineArgs()[0];

                var startInfo = new ProcessStartInfo();
                startInfo.Arguments = StringTable.Get(45320);
                startInfo.FileName = path;
                // A new instance is started before this window closes and the application shuts
                // down.
                Process.Start(startInfo);

                this.Close();
                AppResources.Current.Shutdown();
            }
        }

        private object ResetUiCallback(object argument)
        {
            this.ResetUi();
            return null;
        }

        #endregion

        #region Header Selector

        private void RefreshMenus()
        {
            // Both menus are rebuilt from the current document.
            FavoritesHeaderHelpers.CreateSummaryAndDisplayModelTuple(this.favoritesMenu, this.CurrentDocument);

            ShortlistsHeaderHelpers.CreateSummaryAndDisplayModelTuple(this.shortlistsMenu, this.CurrentDocument);
        }

        private void ApplyResult((object TargetObject, Type TargetType) result)
        {
            // A result with no target object is ignored, so no switch happens.
            if (result.TargetObject == null)
            {
                return;
            }

            this.SwitchToFavoritesOrShortlists(result.TargetType, result.TargetObject);
        }

        #endregion Header Selector
    }
}
