/*
 * Wires the custom window chrome of the main window and a few menu and license handlers. The
 * state-changed event goes to ButtonsUpdater; UpdateButtons then runs WindowStateApplier and shows
 * either the Restore or the Maximize button, while ApplyWindowState moves a default thickness
 * between the layout margin and the chrome's resize border. The four caption commands are always
 * executable and each hands the window to its own executor. ShutdownApplication runs a consistency
 * check over three types and, if it fails, reports a message, copies it to the clipboard and
 * queues a callback on the application dispatcher.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Norvatec.Framework;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing.Models;
using Norvatec.Windows.Wpf.Pages;
using Views;

namespace Norvatec.Windows.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    internal partial class MainWindow
        :
        Window,
        INotifyPropertyChanged
    {
        private void OnSettingsLoaded(object sender, EventArgs e)
        {
            // The dictionary from ThemeDictionaryFactory goes through the control, highlight and
            // border brush setters in that order, each result feeding the next, and the final
            // result is applied to this window.
            ThemeApplier.p(this, BorderBrushSetter.p(HighlightBrushSetter.p(ControlBrushSetter.p(ThemeDictionaryFactory.p()))));
        }

        /// <summary>
        /// Called when the WindowState of the window changes.
        /// </summary>
        private void OnStateChanged(object sender, EventArgs e)
        {
            // Forwards every state change so the caption buttons keep up with maximize and
            // restore.
            ButtonsUpdater.p(this);
        }

        /// <summary>
        /// Allows the window commands to execute.
        /// </summary>
        private void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // No condition is checked, so close, minimize, maximize and restore stay enabled in
            // every window state.
            e.CanExecute = true;
        }

        /// <summary>
        /// Handles the close command of the window.
        /// </summary>
        private void ExecuteClose(object sender, ExecutedRoutedEventArgs e)
        {
            CloseCommandExecutor.p(this);
        }

        /// <summary>
        /// Handles the minimize command of the window.
        /// </summary>
        private void ExecuteMinimize(object sender, ExecutedRoutedEventArgs e)
        {
            MinimizeCommandExecutor.p(this);
        }

        /// <summary>
        /// Handles the maximize command of the window.
        /// </summary>
        private void ExecuteMaximize(object sender, ExecutedRoutedEventArgs e)
        {
            MaximizeCommandExecutor.p(this);
        }

        /// <summary>
        /// Handles the restore command of the window.
        /// </summary>
        private void ExecuteRestore(object sender, ExecutedRoutedEventArgs e)
        {
            RestoreCommandExecutor.p(this);
        }

        /// <summary>
        /// Updates the buttons.
        /// </summary>
        private void UpdateButtons()
        {
            // WindowStateApplier runs before the visibility switch, and exactly one of the Restore
            // and Maximize buttons ends up visible.
            WindowStateApplier.p(this);
            if (WindowState == WindowState.Maximized)
            {
                RestoreButton.Visibility = Visibility.Visible;
                MaximizeButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                RestoreButton.Visibility = Visibility.Collapsed;
                MaximizeButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Adjusts the layout margin and the resize border to the window state.
        /// </summary>
        private void ApplyWindowState()
        {
            var isMaximized = WindowState == WindowState.Maximized;
            // The default thickness swaps places: when maximized it becomes the LayoutRoot margin
            // and the resize border is zero; otherwise the resize border gets it and the margin is
            // zero.
            if (isMaximized == true)
            {
                LayoutRoot.Margin = DefaultThicknessFactory.p();
                windowChrome.ResizeBorderThickness = new Thickness(0);
            }
            else
            {
                windowChrome.ResizeBorderThickness = DefaultThicknessFactory.p();
                LayoutRoot.Margin = new Thickness(0);
            }
        }

        private static void ShutdownApplication()
        {
            // Starts true and is cleared only by the validator result or by an exception.
            bool isConsistent = true;
            try
            {
                var names = SetFactory.p();
                SetAdder.p(names, StringSelector.p(TypeRegistrar.p(TypeMapper.p(TypeResolver.p(TypeHandleResolver2.p(typeof(Player)))))));
                SetAdder.p(names, StringSelector.p(TypeRegistrar.p(TypeMapper.p(TypeResolver.p(TypeHandleResolver2.p(typeof(Runtime)))))));
                SetAdder.p(names, StringSelector.p(TypeRegistrar.p(TypeMapper.p(TypeResolver.p(TypeHandleResolver2.p(typeof(global::Views.GameHost)))))));
                // The check passes only when the validator returns exactly 1; any other value,
                // including 0, counts as a failure.
                isConsistent = SelectionValidator.p(names) == 1;
            }
            catch (Exception ex)
            {
                // An exception is reported and treated as a failed check instead of being
                // rethrown.
                ErrorReporter.p(SelfHolder093.p(), ExceptionWrapper.p(ex));
                isConsistent = false;
            }

            Func<bool> check = DelegateCache.Instance.Evaluate;
            // Because of short-circuiting, the delegate check runs only when the type check has
            // passed.
            if (!isConsistent || !PredicateRunner.p(check))
            {
                string message = global::Views.StringTable.Get(46925);
                ErrorReporter.p(SelfHolder093.p(), message);
                // The message is reported and copied to the clipboard, and then the callback is
                // queued with a null argument on the application's dispatcher at a priority read
                // from the table.
                ClipboardWriter.p(message);
                UiDispatcher.p(
                    DispatcherProvider.p(AppResources.p()),
                    (DispatcherPriority)global::Views.ArrayTable.GetInt(6),
                    new DispatcherOperationCallback(DelegateCache.Instance.ResolveItem),
                    null);
            }
        }

        private void OnLicenseStatusChanged(object sender, LicenseStatusEnum status)
        {
            // Raises a property change for a name read from the string table, whatever status
            // arrives.
            PropertyChangedNotifier.p(this, global::Views.StringTable.Get(45528));
        }

        /// <summary>
        /// Shares StartTabCreator with MenuAbout_Click, which passes the two flags the other way
        /// round: true and false.
        /// </summary>
        private void RefreshLayout() => StartTabCreator.p(this, false, true);

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            StartTabCreator.p(this, true, false);
        }

        private void ClearSearch(object sender, RoutedEventArgs e)
        {
            // Clears the search box of the content view.
            contentView.txtSearch.Text = string.Empty;
        }
    }
}
