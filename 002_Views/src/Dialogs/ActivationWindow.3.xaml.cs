/*
 * Runs the licence activation dialog as a small state machine driven by the status field.
 * ActionButton_Click and BackButton_Click only change status and then call SetActivationWindow,
 * which hides every panel, shows the one for the new state and, for the "activating" states,
 * starts the work. Online activation hands the key and this window to the licence manager, which
 * reports back through LicenseActivated or LicenseNotActivated. Installing a licence file runs
 * synchronously inside SetActivationWindow. Success ends the modal dialog with DialogResult true,
 * and Cancel ends it with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FMRTE_GUI;

namespace Dialogs
{
    internal sealed partial class ActivationWindow : Window, IActivationWindow, IDialogHost2
    {
        /// <summary>
        /// Current wizard step. Handlers must update it before calling SetActivationWindow, because
        /// that method renders purely from this value.
        /// </summary>
        ActivationStatus status = ActivationStatus.None;
        /// <summary>
        /// Shared licence manager, fetched once per window. It checks keys, activates, builds the
        /// offline request string and installs licence files.
        /// </summary>
        LicenseManager licKeyMng = LicenseManager.Get();
        private bool m_bClosed;

        // ActivationWindow methods -----------------------------------
        public ActivationWindow()
        {
            InitializeComponent();
            // Sets IsClosed when the window starts closing by any path, whether Cancel, a
            // DialogResult assignment or the system close.
            Closing += ActivationWindow_Closing;
            ShowProgressHint(false);
            // With IsCancel set, pressing Esc runs CancelButton_Click, which closes the dialog
            // with false.
            CancelButton.IsCancel = true;
            // At this point status is still None, so this shows the option choice grid with Back
            // disabled.
            SetActivationWindow();
            IsClosed = false;
        }

        void ActivationWindow_Closing(object sender, CancelEventArgs e)
        {
            IsClosed = true;
        }

        /// <summary>
        /// Becomes true only through the Closing handler or an outside caller of the setter.
        /// </summary>
        public bool IsClosed
        {
            get { return m_bClosed; }
            set { m_bClosed = value; }
        }

        public void ShowProgressHint(bool visible = true)
        {
            if (visible)
                ProgressHintBox.Visibility = Visibility.Visible;
            else
                ProgressHintBox.Visibility = Visibility.Collapsed;
        }

        public void ShowActivation()
        {
            licKeyMng.ShowActivationDialog(new ActivationWindow());
        }

        /// <summary>
        /// Returns true only when some path sets DialogResult to true. Cancel, Esc and a plain
        /// close return false.
        /// </summary>
        bool? IDialogHost2.ShowModal()
        {
            return ShowDialog();
        }

        // IActivationWindow methods -----------------------------------
        public void LicenseActivated()
        {
            // Dispatcher.Invoke runs the update synchronously on the window's UI thread, so the
            // licence manager may call back from any thread.
            Dispatcher.Invoke(new Action(delegate
            {
                OnlineMessageBox.Visibility = Visibility.Collapsed;
                OnlineResultBox.Visibility = Visibility.Visible;
                OnlineProgressBar.IsIndeterminate = false;
                OnlineProgressBar.Value = 100;

                OnlineResultBox.Text = TextResources.GetStringWithFallback(StringTable.Get(-2054509918), StringTable.Get(-2054510480));
                // With this status, the next Action click matches no branch in ActionButton_Click
                // and falls through to SetActivationWindow, which sets DialogResult true and
                // closes the dialog.
                status = ActivationStatus.Online_Activated;
                // These buttons were disabled when activation started, and only these two
                // callbacks turn them back on.
                ActionButton.IsEnabled = true;
                BackButton.IsEnabled = true;
                CancelButton.IsEnabled = true;
            }));
        }

        public void LicenseNotActivated(string message)
        {
            // Status stays Online_Activating and Action stays off, so the user can only go Back to
            // key entry or Cancel.
            Dispatcher.Invoke(new Action(delegate
            {
                OnlineMessageBox.Visibility = Visibility.Visible;
                OnlineResultBox.Visibility = Visibility.Collapsed;

                OnlineMessageBox.Text = message;
                OnlineProgressBar.IsIndeterminate = false;
                OnlineProgressBar.Value = 100;
                ActionButton.IsEnabled = false;
                BackButton.IsEnabled = true;
                CancelButton.IsEnabled = true;
            }));
        }

        // Private methods -----------------------------------
        private void SetActivationWindow()
        {
            // Default caption for the Action button; some states below replace it.
            ActionButton.Content = StringTable.Get(-2054508624);
            ActionButton.IsEnabled = true;

            // Back is disabled only on the first step, where there is nothing to return to.
            if (status == ActivationStatus.None)
                BackButton.IsEnabled = false;
            else
                BackButton.IsEnabled = true;

            CancelButton.IsEnabled = true;

            // Collapsing every panel first ensures the switch below leaves exactly one panel
            // visible.
            StatusGrid.Visibility = Visibility.Collapsed;
            OnlineProgressPanel.Visibility = Visibility.Collapsed;
            ActivationCodeGrid.Visibility = Visibility.Collapsed;
            OfflineRequestPanel.Visibility = Visibility.Collapsed;
            LicenseFilePanel.Visibility = Visibility.Collapsed;
            LicenseInstallPanel.Visibility = Visibility.Collapsed;

            switch (status)
            {
                case ActivationStatus.None:
                    StatusGrid.Visibility = Visibility.Visible;
                    break;
                // Online and Offline share the key entry grid; ActionButton_Click treats them
                // differently once the key is valid.
                case ActivationStatus.Online:
                case ActivationStatus.Offline:
                    ActivationCodeGrid.Visibility = Visibility.Visible;
                    ActivationKeyBox.Focus();
                    break;
                case ActivationStatus.Online_Activating:
                    {
                        OnlineProgressPanel.Visibility = Visibility.Visible;
                        OnlineProgressBar.IsIndeterminate = true;
                        OnlineProgressBar.Value = 0;
                        ActionButton.Content = StringTable.Get(-2054510387);
                        OnlineMessageBox.Text = String.Empty;
                        OnlineResultBox.Text = String.Empty;
                        // Disabling all buttons prevents a second activation while one is running.
                        ActionButton.IsEnabled = BackButton.IsEnabled = CancelButton.IsEnabled = false;
                        licKeyMng.ActivateByLicenseKey(ActivationKeyBox.Text, this);
                    } break;
                case ActivationStatus.Offline_Request:
                    {
                        OfflineRequestPanel.Visibility = Visibility.Visible;
                        string lreqfile = null;

                        try
                        {
                            // An exception is logged and leaves lreqfile null, so it is handled
                            // the same way as a null return.
                            lreqfile = licKeyMng.GetLicenseRequestString(ActivationKeyBox.Text);
                        }
                        catch (Exception e)
                        {
                            ErrorLogger.createErrorLog(e);
                        }

                        ActionButton.Content = StringTable.Get(-2054510387);

                        if (lreqfile == null)
                        {
                            System.Windows.MessageBox.Show(StringTable.Get(-2054510414));
                            // Falling back to Offline makes Back return to the choice grid and
                            // makes Action revalidate the key.
                            status = ActivationStatus.Offline;
                        }
                        else
                            OfflineRequestTextBox.Text = lreqfile;
                    } break;
                case ActivationStatus.Online_Activated:
                case ActivationStatus.InstallLicenseFile_Activated:
                    // Assigning DialogResult closes the modal window and makes ShowDialog return
                    // that value.
                    this.DialogResult = true;
                    break;
                case ActivationStatus.InstallLicenseFile:
                    LicenseFileErrorBox.Text = String.Empty;
                    LicenseFilePanel.Visibility = Visibility.Visible;
                    LicenseFilePathBox.Focus();
                    break;
                case ActivationStatus.InstallLicenseFile_Activating:
                    {
                        LicenseInstallPanel.Visibility = Visibility.Visible;
                        InstallMessageBox.Text = String.Empty;
                        InstallResultBox.Text = String.Empty;
                        InstallMessageBox.Visibility = Visibility.Collapsed;
                        InstallResultBox.Visibility = Visibility.Collapsed;
                        InstallProgressBar.IsIndeterminate = true;
                        InstallProgressBar.Value = 0;
                        ActionButton.Content = StringTable.Get(-2054510387);
                        OnlineMessageBox.Text = String.Empty;
                        OnlineResultBox.Text = String.Empty;
                        ActionButton.IsEnabled = BackButton.IsEnabled = CancelButton.IsEnabled = false;

                        // The install runs on the UI thread before this method returns. On
                        // success, status becomes Activated, so the next Action click closes the
                        // dialog with true. On an exception, status stays Activating with Action
                        // disabled, and Back returns to file selection.
                        try
                        {
                            licKeyMng.InstallLicenseFile(LicenseFilePathBox.Text);
                            status = ActivationStatus.InstallLicenseFile_Activated;
                            InstallResultBox.Text = "Congratulation, FME/R TE license is activated successfully!";
                            InstallResultBox.Visibility = Visibility.Visible;
                            ActionButton.IsEnabled = true;
                        }
                        catch (Exception e)
                        {
                            InstallMessageBox.Text = "License cannot be installed." + Environment.NewLine + "Error: " + e.Message;
                            InstallMessageBox.Visibility = Visibility.Visible;
                        }
                        finally
                        {
                            // Runs on both outcomes, so the progress bar always ends at 100 and
                            // Back and Cancel are always re-enabled.
                            InstallProgressBar.IsIndeterminate = false;
                            InstallProgressBar.Value = 100;
                            BackButton.IsEnabled = true;
                            CancelButton.IsEnabled = true;
                        }
                    } break;

                default:
                    StatusGrid.Visibility = Visibility.Visible;
                    break;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets the borderless area of the window be dragged. It runs only for presses
            // that no control has handled.
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ErrorTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Each click advances one step based on status. For example, with status None and Offline
        /// checked, status becomes Offline and the key entry grid is shown.
        /// </summary>
        private void ActionButton_Click(object sender, RoutedEventArgs e)
        {
            if (status == ActivationStatus.None)
            {
                // IsChecked is nullable, so a null value counts as unchecked. If no option is
                // checked, status stays None and the choice grid is shown again.
                if (OnlineOption.IsChecked.HasValue && OnlineOption.IsChecked.Value)
                    status = ActivationStatus.Online;
                else if (OfflineOption.IsChecked.HasValue && OfflineOption.IsChecked.Value)
                    status = ActivationStatus.Offline;
                else if (LicenseFileOption.IsChecked.HasValue && LicenseFileOption.IsChecked.Value)
                {
                    LicenseFileErrorBox.Text = string.Empty;
                    status = ActivationStatus.InstallLicenseFile;
                }
            }
            else if (status == ActivationStatus.Online || status == ActivationStatus.Offline)
            {
                // An invalid key leaves status unchanged, so re-rendering keeps the key grid and
                // the error text stays visible.
                if (!(licKeyMng.CheckValidAuthKey(ActivationKeyBox.Text)))
                    ErrorTextBox.Text = TextResources.GetStringWithFallback(StringTable.Get(-2054510576), StringTable.Get(-2054509601));
                else
                {
                    if (status == ActivationStatus.Offline)
                        status = ActivationStatus.Offline_Request;
                    else
                        status = ActivationStatus.Online_Activating;
                }
            }
            else if (status == ActivationStatus.Offline_Request)
            {
                // At the request step, Action closes the dialog with true.
                this.DialogResult = true;
            }
            else if (status == ActivationStatus.InstallLicenseFile)
            {
                // Only the file's existence is checked here; any other install failure appears in
                // the Activating case's catch block.
                if (System.IO.File.Exists(LicenseFilePathBox.Text))
                    status = ActivationStatus.InstallLicenseFile_Activating;
                else
                {
                    LicenseFileErrorBox.Text = TextResources.GetStringWithFallback(StringTable.Get(-2054509647), StringTable.Get(-2054509703));
                    // Returning early skips re-rendering, so the file panel and its error text
                    // stay as they are.
                    return;
                }
            }

            SetActivationWindow();
            return;
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            // Maps each state to the step before it. Both Online states go back to key entry, and
            // both install states go back to file selection. With None, status is unchanged and
            // the choice grid is redrawn.
            if (status == ActivationStatus.Offline ||
                status == ActivationStatus.Online ||
                status == ActivationStatus.InstallLicenseFile)
                status = ActivationStatus.None;
            else if (status == ActivationStatus.Offline_Request)
                status = ActivationStatus.Offline;
            else if (status == ActivationStatus.Online_Activating)
                status = ActivationStatus.Online;
            else if (status == ActivationStatus.Online_Activated)
                status = ActivationStatus.Online;
            else if (status == ActivationStatus.InstallLicenseFile_Activating ||
                status == ActivationStatus.InstallLicenseFile_Activated)
                status = ActivationStatus.InstallLicenseFile;

            SetActivationWindow();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing true keeps the text on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(OfflineRequestTextBox.Text, true);
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.FileName = string.Empty;
            dialog.DefaultExt = StringTable.Get(-2054480245);
            dialog.Filter = TextResources.GetStringWithFallback(StringTable.Get(-2054509751), StringTable.Get(-2054509822));

            bool? result = dialog.ShowDialog();
            // ShowDialog returns nullable bool. Only a confirmed choice replaces the path and
            // clears the old error; cancelling keeps the previous path.
            if (result.HasValue && result.Value)
            {
                LicenseFilePathBox.Text = dialog.FileName;
                LicenseFileErrorBox.Text = string.Empty;
            }
        }

        private void Hyperlink_RequestNavigate(object navigateUri, RequestNavigateEventArgs e)
        {
            try
            {
                // The first parameter is the event sender. Any exception from launching the link
                // is swallowed, so a failed launch leaves the dialog open.
                if (navigateUri is Hyperlink)
                    System.Diagnostics.Process.Start(((Hyperlink)navigateUri).NavigateUri.AbsoluteUri);
            }
            catch (Exception) { }
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // Launches the help target through the shell with Process.Start.
            System.Diagnostics.Process.Start(StringTable.Get(-2054454530));
        }
    }
}
