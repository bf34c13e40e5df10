/*
 * Runs a licence activation wizard driven by a LicenseState value. ActionButton_Click and
 * BackButton_Click only change that state, and UpdateView then hides every panel, shows the one
 * for the state and starts any work it needs. Online activation is handed to the Licensing
 * singleton with this window as the callback, which reports back through LicenseActivated or
 * LicenseNotActivated. Offline mode asks the same object for an activation code, and the file
 * route imports a licence file synchronously. Once OnlineActivated or LicenseFileLoaded is
 * reached, one more Action click sets DialogResult to true and closes the dialog as a success.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Win32;

namespace Dialogs
{
	internal sealed partial class ActivationWindow : Window, ILicenseActivationCallback, IModalDialog
	{
		/// <summary>
		/// Set to true when the Closing event fires and reset to false in the constructor. It is
		/// read and written only through GetClosingFlag and SetClosingFlag.
		/// </summary>
		private bool isClosing;

		/// <summary>
		/// Current wizard step. Handlers change only this field and rely on UpdateView to make the
		/// controls match it.
		/// </summary>
		private LicenseState state = LicenseState.ChooseMethod;

		private Licensing licensing = Licensing.GetInstance();

		public ActivationWindow()
		{
			// Hides the notice and renders the ChooseMethod step before the window is shown.
			// IsCancel lets the Escape key trigger CancelButton.
			InitializeComponent();
			Closing += ActivationWindow_Closing;
			ShowStatusNotice(false);
			CancelButton.IsCancel = true;
			UpdateView();
			SetClosingFlag(false);
		}

		private void ActivationWindow_Closing(object sender, CancelEventArgs e)
		{
			SetClosingFlag(true);
		}

		public bool GetClosingFlag()
		{
			return isClosing;
		}

		public void SetClosingFlag(bool value)
		{
			isClosing = value;
		}

		public void ShowStatusNotice(bool visible = true)
		{
			if (visible)
			{
				StatusNoticeBox.Visibility = Visibility.Visible;
			}
			else
			{
				StatusNoticeBox.Visibility = Visibility.Hidden;
			}
		}

		public void CreateNewDialog()
		{
			// Registers a fresh, unshown instance of this dialog with the Licensing object and
			// leaves this instance untouched.
			licensing.SetActivationDialog(new ActivationWindow());
		}

		public void LicenseActivated()
		{
			// Runs ShowActivationSuccess synchronously on the window's dispatcher, so the controls
			// are touched only on their own thread, whichever thread makes this call.
			Dispatcher.Invoke(new Action(ShowActivationSuccess));
		}

		public void LicenseNotActivated(string message)
		{
			// The message and the owner travel in a FailureUpdater because the dispatcher is given
			// a parameterless Action.
			FailureUpdater updater = new FailureUpdater();
			updater.Owner = this;
			updater.ErrorMessage = message;
			Dispatcher.Invoke(new Action(updater.UpdateFailureStatus));
		}

		private void UpdateView()
		{
			// Every call starts from defaults: the Action caption, all buttons enabled except Back
			// on the first step, and every panel hidden. Each case below then shows its own panel
			// and overrides only what differs.
			ActionButton.Content = ResourceStrings.GetString(251792628u);
			ActionButton.IsEnabled = true;
			if (state == LicenseState.ChooseMethod)
			{
				BackButton.IsEnabled = false;
			}
			else
			{
				BackButton.IsEnabled = true;
			}
			CancelButton.IsEnabled = true;
			LicenseKeyGrid.Visibility = Visibility.Hidden;
			ActivatingPanel.Visibility = Visibility.Hidden;
			ActivationKeyGrid.Visibility = Visibility.Hidden;
			OnlineActivationPanel.Visibility = Visibility.Hidden;
			FilePanelGrid.Visibility = Visibility.Hidden;
			FileProgressPanel.Visibility = Visibility.Hidden;
			switch (state)
			{
			case LicenseState.ChooseMethod:
				LicenseKeyGrid.Visibility = Visibility.Visible;
				break;
			case LicenseState.EnterKeyOnline:
			case LicenseState.EnterKeyOffline:
				ActivationKeyGrid.Visibility = Visibility.Visible;
				LicenseKeyInput.Focus();
				break;
			case LicenseState.ActivatingOnline:
				ActivatingPanel.Visibility = Visibility.Visible;
				ActivationProgressBar.IsIndeterminate = true;
				ActivationProgressBar.Value = 0.0;
				ActionButton.Content = ResourceStrings.GetString(251789783u);
				ActivationStatusBox.Text = string.Empty;
				SuccessMessageBox.Text = string.Empty;
				ActionButton.IsEnabled = false;
				BackButton.IsEnabled = false;
				CancelButton.IsEnabled = false;
				// The buttons are disabled before this call so the user cannot leave the step
				// while activation runs. Only ShowActivationSuccess or FailureUpdater enables them
				// again.
				licensing.ActivateOnline(LicenseKeyInput.Text, this);
				break;
			case LicenseState.ShowActivationCode:
				OnlineActivationPanel.Visibility = Visibility.Visible;
				string activationCode = null;
				try
				{
					// An exception here is logged and treated the same as a null code.
					activationCode = licensing.GetActivationCode(LicenseKeyInput.Text);
				}
				catch (Exception ex)
				{
					Logger.createErrorLog(ex);
				}
				ActionButton.Content = ResourceStrings.GetString(251789783u);
				if (activationCode == null)
				{
					MessageBox.Show(ResourceStrings.GetString(251789732u));
					// With no code the state drops back to EnterKeyOffline, so the next Action
					// click validates the key again and asks for a new code.
					state = LicenseState.EnterKeyOffline;
				}
				else
				{
					ActivationCodeBox.Text = activationCode;
				}
				break;
			case LicenseState.OnlineActivated:
			case LicenseState.LicenseFileLoaded:
				// Reached when Action is clicked in either finished state. ActionButton_Click has
				// no branch for these states, so it falls through to UpdateView, which ends the
				// dialog with true.
				DialogResult = true;
				break;
			case LicenseState.SelectLicenseFile:
				FileStatusBox.Text = string.Empty;
				FilePanelGrid.Visibility = Visibility.Visible;
				LicenseFilePathBox.Focus();
				break;
			case LicenseState.LoadingLicenseFile:
				FileProgressPanel.Visibility = Visibility.Visible;
				FileErrorBox.Text = string.Empty;
				FileSuccessBox.Text = string.Empty;
				FileErrorBox.Visibility = Visibility.Hidden;
				FileSuccessBox.Visibility = Visibility.Hidden;
				FileProgressBar.IsIndeterminate = true;
				FileProgressBar.Value = 0.0;
				ActionButton.Content = ResourceStrings.GetString(251789783u);
				ActivationStatusBox.Text = string.Empty;
				SuccessMessageBox.Text = string.Empty;
				ActionButton.IsEnabled = false;
				BackButton.IsEnabled = false;
				CancelButton.IsEnabled = false;
				try
				{
					// On success the state moves to LicenseFileLoaded and Action is re-enabled, so
					// one more click closes the dialog. On failure Action stays disabled, leaving
					// only Back, which returns to SelectLicenseFile, or Cancel.
					licensing.ImportLicenseFile(LicenseFilePathBox.Text);
					state = LicenseState.LicenseFileLoaded;
					FileSuccessBox.Text = ResourceStrings.GetString(251789410u);
					FileSuccessBox.Visibility = Visibility.Visible;
					ActionButton.IsEnabled = true;
				}
				catch (Exception ex)
				{
					FileErrorBox.Text = ResourceStrings.GetString(251789392u) + Environment.NewLine + ResourceStrings.GetString(251789362u) + ex.Message;
					FileErrorBox.Visibility = Visibility.Visible;
				}
				finally
				{
					// Runs on both paths, so the bar stops and Back and Cancel become usable again
					// whatever the import did.
					FileProgressBar.IsIndeterminate = false;
					FileProgressBar.Value = 100.0;
					BackButton.IsEnabled = true;
					CancelButton.IsEnabled = true;
				}
				break;
			}
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			// Lets the user drag the window from any spot whose controls do not handle the left
			// click themselves.
			DragMove();
		}

		private void ActionButton_Click(object sender, RoutedEventArgs e)
		{
			if (state == LicenseState.ChooseMethod)
			{
				// If no radio button is checked, the state stays the same and UpdateView simply
				// redraws the choice step.
				if (ChoiceActivateRadio.IsChecked == true)
				{
					state = LicenseState.EnterKeyOnline;
				}
				else if (ChoiceOfflineRadio.IsChecked == true)
				{
					state = LicenseState.EnterKeyOffline;
				}
				else if (ChoiceFileRadio.IsChecked == true)
				{
					FileStatusBox.Text = string.Empty;
					state = LicenseState.SelectLicenseFile;
				}
			}
			else if (state == LicenseState.EnterKeyOnline || state == LicenseState.EnterKeyOffline)
			{
				if (!licensing.IsValidKey(LicenseKeyInput.Text))
				{
					// An invalid key leaves the state unchanged. The UpdateView call that follows
					// redraws the same step and keeps this message.
					ValidationMessageBox.Text = MainWindow3.GetStringOrDefault(ResourceStrings.GetString(251789314u), ResourceStrings.GetString(251789513u));
				}
				else if (state == LicenseState.EnterKeyOffline)
				{
					state = LicenseState.ShowActivationCode;
				}
				else
				{
					state = LicenseState.ActivatingOnline;
				}
			}
			else if (state == LicenseState.ShowActivationCode)
			{
				DialogResult = true;
			}
			else if (state == LicenseState.SelectLicenseFile)
			{
				if (File.Exists(LicenseFilePathBox.Text))
				{
					state = LicenseState.LoadingLicenseFile;
				}
				else
				{
					FileStatusBox.Text = MainWindow3.GetStringOrDefault(ResourceStrings.GetString(251789475u), ResourceStrings.GetString(251791211u));
					// Returns before UpdateView because the SelectLicenseFile case clears
					// FileStatusBox and would erase this message.
					return;
				}
			}
			UpdateView();
		}

		private void BackButton_Click(object sender, RoutedEventArgs e)
		{
			// Maps each step to the one before it. A finished or running online activation goes
			// back to key entry, and the file steps go back to file selection. ChooseMethod has no
			// branch, so it stays where it is.
			if (state == LicenseState.EnterKeyOffline || state == LicenseState.EnterKeyOnline || state == LicenseState.SelectLicenseFile)
			{
				state = LicenseState.ChooseMethod;
			}
			else if (state == LicenseState.ShowActivationCode)
			{
				state = LicenseState.EnterKeyOffline;
			}
			else if (state == LicenseState.ActivatingOnline)
			{
				state = LicenseState.EnterKeyOnline;
			}
			else if (state == LicenseState.OnlineActivated)
			{
				state = LicenseState.EnterKeyOnline;
			}
			else if (state == LicenseState.LoadingLicenseFile || state == LicenseState.LicenseFileLoaded)
			{
				state = LicenseState.SelectLicenseFile;
			}
			UpdateView();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			try
			{
				Hyperlink hyperlink = sender as Hyperlink;
				if (hyperlink != null)
				{
					// Opens the link's address with the shell's default handler. Any exception is
					// swallowed.
					Process.Start(hyperlink.NavigateUri.AbsoluteUri);
				}
			}
			catch (Exception)
			{
			}
		}

		private void BrowseFileButton_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.FileName = string.Empty;
			openFileDialog.DefaultExt = ResourceStrings.GetString(251887862u);
			openFileDialog.Filter = MainWindow3.GetStringOrDefault(ResourceStrings.GetString(251791195u), ResourceStrings.GetString(251791124u));
			bool? result = openFileDialog.ShowDialog();
			// GetValueOrDefault treats a null result as false, so the path box changes only when a
			// file was actually chosen.
			if (result.GetValueOrDefault())
			{
				LicenseFilePathBox.Text = openFileDialog.FileName;
				FileStatusBox.Text = string.Empty;
			}
		}

		private void RootWindow_Loaded(object sender, RoutedEventArgs e)
		{
			ValidationMessageBox.Text = string.Empty;
		}

		private void WebsiteButton_Click(object sender, RoutedEventArgs e)
		{
			Process.Start(ResourceStrings.GetString(251914821u));
		}

		private void CopyCodeButton_Click(object sender, RoutedEventArgs e)
		{
			// With copy set to true, the code stays on the clipboard after this process exits.
			System.Windows.Forms.Clipboard.SetDataObject(ActivationCodeBox.Text, copy: true);
		}

		bool? IModalDialog.ShowModal()
		{
			return ShowDialog();
		}

		private void ShowActivationSuccess()
		{
			ActivationStatusBox.Visibility = Visibility.Hidden;
			SuccessMessageBox.Visibility = Visibility.Visible;
			ActivationProgressBar.IsIndeterminate = false;
			ActivationProgressBar.Value = 100.0;
			SuccessMessageBox.Text = MainWindow3.GetStringOrDefault(ResourceStrings.GetString(251791284u), ResourceStrings.GetString(251789410u));
			// Changes the state without calling UpdateView, so the progress panel stays visible.
			// The next Action click then runs UpdateView, which closes the dialog.
			state = LicenseState.OnlineActivated;
			ActionButton.IsEnabled = true;
			BackButton.IsEnabled = true;
			CancelButton.IsEnabled = true;
		}

		/// <summary>
		/// Carries the error message and the target window into the dispatcher call made by
		/// LicenseNotActivated.
		/// </summary>
		private sealed class FailureUpdater
		{
			public ActivationWindow Owner;

			public string ErrorMessage;

			public void UpdateFailureStatus()
			{
				Owner.ActivationStatusBox.Visibility = Visibility.Visible;
				Owner.SuccessMessageBox.Visibility = Visibility.Hidden;
				Owner.ActivationStatusBox.Text = ErrorMessage;
				Owner.ActivationProgressBar.IsIndeterminate = false;
				Owner.ActivationProgressBar.Value = 100.0;
				// Action stays disabled after a failure, so the only ways out are Back, which
				// returns to EnterKeyOnline, and Cancel.
				Owner.ActionButton.IsEnabled = false;
				Owner.BackButton.IsEnabled = true;
				Owner.CancelButton.IsEnabled = true;
			}
		}
	}
}
