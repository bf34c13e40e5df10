/*
 * Opens the application's modal windows, pickers and in-window dialogs, and hands their outcomes
 * back through callbacks. Each Show method builds or receives a view model and wires its commands
 * to close the hosting window or DialogHost. It then shows the view through the application
 * dispatcher and reports the result through done, success or cancel delegates. Window-based
 * dialogs go through CreateWindow, which wraps a UserControl in a borderless, transparent,
 * content-sized window centred on screen. File and folder pickers wrap the standard Win32 and
 * WinForms dialogs and turn their result into either the success or the cancel callback.
 */
namespace Views
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Norvatec.Framework.Logging;
    using Fmrte.Licensing;
    using Fmrte.Licensing.Models;
    using Fmrte.Mvvm;
    using Fmrte.Mvvm.ViewModels;
    using Fmrte.Mvvm.ViewModels.Activation;
    using Fmrte.Mvvm.ViewModels.AdvancedSearch;
    using Fmrte.Mvvm.ViewModels.Facepack;
    using Fmrte.Mvvm.ViewModels.MassEdit;
    using Fmrte.Mvvm.ViewModels.Presets;
    using Fmrte.Mvvm.ViewModels.Search;
    using MaterialDesignThemes.Wpf;
    using Microsoft.Win32;
    using Serilog.Events;
    using Task = System.Threading.Tasks.Task;

    internal class MainView3 : MassEditSettings
    {
        private const string WebsiteUrl = "https://www.product.example/app";

        private const string MainDialogIdentifier = "MainDialog";

        public string DisplayName => StringTable.Get(20674);

        public string Tooltip => StringTable.Get(20637);

        /// <summary>
        /// Runs entirely on the dispatcher and blocks there until the activation window closes. The
        /// result given to done is not taken from the view model: it is true only if the license
        /// status is Valid once the window has closed, however it was closed.
        /// </summary>
        public void BeginActivation(bool isModal = false, Action<bool> done = null)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Declared before the commands so their lambdas can capture it; it is assigned
                // before ShowDialog, which is the earliest point a command can run.
                Window window = null;
                var viewModel = new ActivationViewModel(isModal);
                viewModel.CloseCommand = new RelayCommand(() => window.Close(), true);
                var view = new ProgressPage { DataContext = viewModel };
                window = CreateWindow(view);
                viewModel.InfoCommand = new RelayCommand(
                    () => MessageBox.Show(Application.Current.MainWindow, StringTable.Get(43592), StringTable.Get(43556)),
                    true);

                var browseCommand = new RelayCommand(() =>
                {
                    // The two string table entries form a ';'-separated extension list that
                    // ShowOpenFileDialog splits and formats into its filter.
                    var extensions = string.Concat(StringTable.Get(21110), StringTable.Get(46308));
                    ShowOpenFileDialog(string.Empty, string.Empty, extensions, files =>
                    {
                        // Only the first selected file is used. Because no cancel callback is
                        // passed, a cancelled browse leaves LicenseFile unchanged.
                        var file = files.FirstOrDefault();
                        viewModel.OfflineActivation.LicenseFile = file;
                    }, null);
                }, true);
                viewModel.OfflineActivation.BrowseCommand = browseCommand;

                window.ShowDialog();

                var isValid = LicenseManager.Current.Status == LicenseStatusEnum.Valid;
                done?.Invoke(isValid);
            });
        }

        /// <summary>
        /// Tells the user that an operation failed and where the log with its details lies.
        /// </summary>
        public void ShowReportDialog()
        {
            // Points the user at the Logs folder under the application's base directory, for
            // example C:\App\Logs when the base is C:\App\.
            Application.Current.Dispatcher.Invoke(() => ErrorDialog.Show(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs")));
        }

        /// <summary>
        /// The view model and window are created on the calling thread and only ShowDialog goes
        /// through the dispatcher. WPF objects belong to the thread that creates them, so callers
        /// need to be on the UI thread.
        /// </summary>
        public void ShowAdvancedSearch(
            AdvancedSearchViewModel viewModel,
            Action<(object item, Type type)> done,
            string data = null)
        {
            Window window = null;
            viewModel.Initialize();
            viewModel.ApplyCommand = new RelayCommand(() =>
            {
                // Only the time taken by GetResult is logged. The window closes before done runs,
                // and CancelCommand closes it without ever calling done.
                var sw = Stopwatch.StartNew();
                var result = viewModel.GetResult();
                sw.Stop();
                FmrteLogger.Singleton.Debug(string.Format(StringTable.Get(21043), sw.Elapsed.ToString()));
                window.Close();
                done(result);
            }, true);
            viewModel.CancelCommand = new RelayCommand(() => window.Close(), true);

            var view = new FilterPage { DataContext = viewModel };
            window = CreateWindow(view);

            Application.Current.Dispatcher.Invoke(() => window.ShowDialog());
        }

        public void ShowMassEdit(MassEditViewModel viewModel, Action<bool> done)
        {
            Window window = null;
            viewModel.Initialize();
            viewModel.SaveCommand = new RelayCommand(() =>
            {
                var sw = Stopwatch.StartNew();

                // If Apply fails, the handler returns with the window still open and done is not
                // called, so the user can correct the input and save again.
                var success = viewModel.Apply();
                if (!success)
                {
                    return;
                }

                sw.Stop();
                FmrteLogger.Singleton.Debug(string.Format(StringTable.Get(20521), sw.Elapsed.ToString()));
                window.Close();
                done(success);
            }, true);
            viewModel.CancelCommand = new RelayCommand(() => window.Close(), true);

            var view = new SearchPage4 { DataContext = viewModel };
            window = CreateWindow(view);

            Application.Current.Dispatcher.Invoke(() => window.ShowDialog());
        }

        public void ShowPresets()
        {
            // Declared first so the command lambdas can capture the view, which CloseDialogCommand
            // uses as the target for finding its enclosing DialogHost. Apply closes the dialog
            // with true only when Validate passes.
            Norvatec.Windows.Views.PresetsView view = null;
            var viewModel = new PresetsViewModel();
            viewModel.ApplyCommand = new RelayCommand(() =>
            {
                if (viewModel.Validate())
                {
                    DialogHost.CloseDialogCommand.Execute(true, view);
                }
            }, true);
            viewModel.CancelCommand = new RelayCommand(() =>
            {
                DialogHost.CloseDialogCommand.Execute(false, view);
            }, true);
            view = new Norvatec.Windows.Views.PresetsView { DataContext = viewModel };

            // An async void local function lets Dispatcher.Invoke take it as an Action. Invoke
            // returns at the first await, so ShowPresets does not wait for the dialog to close.
            async void ShowAsync()
            {
                await DialogHost.Show(view, StringTable.Get(20864));
            }

            Application.Current.Dispatcher.Invoke(ShowAsync);
        }

        public void ShowOpenFileDialog(
            string folder,
            string fileName,
            string extensionFilter,
            Action<string[]> success=null,
            Action cancel=null)
        {
            // Splits on ';' and drops empty parts, so "a;b;" becomes ["a", "b"]. Each part is
            // formatted with a string table pattern and the results are joined with another entry.
            var extensions = extensionFilter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var filter = string.Join(StringTable.Get(20894), extensions.Select(x => string.Format(StringTable.Get(43539), x)));

            // The filter string puts the joined list in twice, with a further string table entry
            // between the two copies.
            var ofd = new OpenFileDialog
            {
                InitialDirectory = folder,
                FileName = fileName,
                Filter = string.Concat(filter, StringTable.Get(20808), filter),
            };

            void ProcessResult()
            {
                // ShowDialog returns bool?, and only true counts as success; false and null both
                // go to cancel. FileNames holds every selected path.
                var dr = ofd.ShowDialog();
                if (dr == true)
                {
                    success?.Invoke(ofd.FileNames);
                }
                else
                {
                    cancel?.Invoke();
                }
            }

            // Dispatcher.Invoke is synchronous, so the method returns only after success or cancel
            // has run, even when called from a background thread.
            Application.Current.Dispatcher.Invoke(() => FmrteLogger.Singleton.TryExecute(ProcessResult, LogEventLevel.Debug));
        }

        public void ShowSaveFileDialog(
            string folder,
            string fileName,
            string defaultExtension,
            string extensionFilter,
            Action<string> success = null,
            Action cancel = null)
        {
            // Each extension is passed twice into the format pattern, so "png" fills two slots
            // with "png".
            var extensions = extensionFilter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => string.Format(StringTable.Get(44027), x, StringTable.Get(44031), x));

            var sfd = new SaveFileDialog
            {
                InitialDirectory = folder,
                FileName = fileName,
                DefaultExt = defaultExtension,
                Filter = string.Join(StringTable.Get(21236), extensions),
            };

            void ProcessResult()
            {
                // "is true" rules out both false and null. An accepted dialog with an empty
                // FileName is also treated as a cancel.
                if (sfd.ShowDialog() is true
                    && !string.IsNullOrEmpty(sfd.FileName))
                {
                    success?.Invoke(sfd.FileName);
                }
                else
                {
                    cancel?.Invoke();
                }
            }

            Application.Current.Dispatcher.Invoke(() => FmrteLogger.Singleton.TryExecute(ProcessResult, LogEventLevel.Debug));
        }

        public void ShowFolderBrowser(
            Action<string> success=null,
            Action cancel=null,
            string description=null)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The using declaration disposes the WinForms dialog when the lambda ends, after
                // the callbacks have run. Only DialogResult.OK counts as success.
                using var fbd = new System.Windows.Forms.FolderBrowserDialog { Description = description };
                var dr = fbd.ShowDialog();

                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    success?.Invoke(fbd.SelectedPath);
                }
                else
                {
                    cancel?.Invoke();
                }
            });
        }

        public void ShowSearchItems(
            SearchItemsViewModel viewModel,
            Action<SearchItemResultViewModel> done,
            string message=null)
        {
            // String concatenation treats null as empty, so a null message becomes ":".
            message = message + ":";
            var view = new SearchListView { DataContext = viewModel };

            viewModel.SelectCommand = new RelayCommand(() =>
            {
                // The dialog closes before done receives the selected item. Cancel closes it
                // without calling done.
                DialogHost.CloseDialogCommand.Execute(true, view);

                done(viewModel.SelectedItem);
            }, true);
            viewModel.CancelCommand = new RelayCommand(() =>
            {
                DialogHost.CloseDialogCommand.Execute(false, view);
            }, true);

            async void ShowAsync()
            {
                await DialogHost.Show(view, MainDialogIdentifier);
            }

            Application.Current.Dispatcher.Invoke(ShowAsync);
        }

        /// <summary>
        /// The work runs on the thread pool while the dispatcher shows a modal loading window. The
        /// method returns once that window has closed.
        /// </summary>
        public void ShowLoading(
            Action<LoadingViewModel, CancellationToken> run,
            Action done)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Window window = null;
                // The token is shared between the cancel command and the worker. run receives it
                // and must watch it itself, because nothing here stops run.
                var cts = new CancellationTokenSource();
                var token = cts.Token;
                var viewModel = new LoadingViewModel
                {
                    Message = "Démarrage ...",
                    IsIndeterminate = true,
                    UseSleepStatus = false,
                };
                // Cancel closes the window first, which ends ShowDialog, and then signals the
                // token. The worker keeps going until run notices the cancellation.
                viewModel.CancelCommand = new RelayCommand(() =>
                {
                    window.Close();
                    cts.Cancel();
                }, true);

                var view = new HeaderView { DataContext = viewModel };
                window = CreateWindow(view);

                async Task InternalRunAsync()
                {
                    try
                    {
                        await Task.Yield();

                        viewModel.IsRunning = true;

                        run?.Invoke(viewModel, token);

                        // done runs on the worker thread, not the dispatcher, and only when run
                        // returns without throwing.
                        done?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        FmrteLogger.Singleton.Debug(ex.ToString());
                    }
                    finally
                    {
                        // The finally block always resets IsRunning, cancels the token and closes
                        // the window. Close goes through the dispatcher because the window belongs
                        // to the UI thread.
                        viewModel.IsRunning = false;
                        cts.Cancel();

                        Application.Current.Dispatcher.Invoke(() => window.Close());
                    }
                }

                // The task starts before ShowDialog. ShowDialog pumps dispatcher messages, so the
                // worker's Dispatcher.Invoke in finally can run while the modal loop is active
                // instead of blocking.
                _ = Task.Run(InternalRunAsync, token);

                window.ShowDialog();
            });
        }

        /// <summary>
        /// The view model is disposed only on the completed path. Cancel closes the window and
        /// reports false without disposing it.
        /// </summary>
        public void ShowFacepackInstaller(FacepackInstallerViewModel viewModel, Action<bool> done)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                viewModel.Initialize();
                var view = new ClubView { DataContext = viewModel };
                var window = CreateWindow(view);

                viewModel.CompletedCommand = new RelayCommand(() =>
                {
                    window.Close();
                    viewModel.Dispose();
                    done?.Invoke(true);
                }, true);
                viewModel.CancelCommand = new RelayCommand(() =>
                {
                    window.Close();
                    done?.Invoke(false);
                }, true);

                window.ShowDialog();
            });
        }

        /// <summary>
        /// Creates the window.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="windowStyle">The window style.</param>
        /// <param name="resizeMode">The resize mode.</param>
        /// <param name="showInTaskbar">if set to <c>true</c> [show in taskbar].</param>
        /// <param name="hasOwner">if set to <c>true</c> the main window owns the window.</param>
        /// <param name="windowTitle">The window title.</param>
        /// <returns></returns>
        public static Window CreateWindow(
            UserControl content,
            WindowStyle windowStyle = WindowStyle.None,
            ResizeMode resizeMode = ResizeMode.NoResize,
            bool showInTaskbar = false,
            bool hasOwner = true,
            string windowTitle = "")
        {
            // Fixes the window type to MainWindow4 and sizing to width and height of the content,
            // and passes every other option through unchanged.
            return CreateWindow<MainWindow4>(
                content,
                SizeToContent.WidthAndHeight,
                windowStyle,
                resizeMode,
                showInTaskbar,
                hasOwner,
                windowTitle);
        }

        public static TWindow CreateWindow<TWindow>(
            UserControl content,
            SizeToContent sizeToContent = SizeToContent.WidthAndHeight,
            WindowStyle windowStyle = WindowStyle.None,
            ResizeMode resizeMode = ResizeMode.NoResize,
            bool showInTaskbar = false,
            bool hasOwner = true,
            string windowTitle = "")
              where TWindow : Window, new()
        {
            // WPF rejects AllowsTransparency unless WindowStyle is None, so transparency is
            // enabled only for borderless windows. The transparent background and zero border let
            // the content draw the visible frame, and the main window becomes the owner only when
            // hasOwner is true.
            var window = new TWindow
            {
                Content = content,
                SizeToContent = sizeToContent,
                WindowStyle = windowStyle,
                ResizeMode = resizeMode,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Owner = hasOwner ? Application.Current.MainWindow : null,
                Background = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                Title = windowTitle,
                ShowInTaskbar = showInTaskbar,
                AllowsTransparency = windowStyle is WindowStyle.None,
            };

            return window;
        }
    }
}
