/*
 * Runs a WPF license activation wizard as a state machine held in activationStatus. btnNext_Click
 * and btnPrev_Click move that state, then call UpdateUI, which hides every step grid and shows the
 * one for the new state. For some states UpdateUI also starts work: it passes the key to
 * licenseManager for online activation, builds the offline request text, or installs a license
 * file on the spot. Online activation reports back through LicenseActivated or
 * LicenseNotActivated, which marshal onto the UI thread. Reaching an activated state or confirming
 * the offline request sets DialogResult to true, and Cancel sets it to false.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Windows.Threading;
using System.Configuration.Install;
using Microsoft.Win32;
using GarsaNia.LicenseManager;

namespace FMRTE_GUI
{
    /// <summary>
    /// Wizard steps. Only btnNext_Click, btnPrev_Click, UpdateUI and the activation callbacks move
    /// between them; the numeric values themselves are not used.
    /// </summary>
    enum ActivationStatus {
        None, 
        Online, //Online Activationprocess aus Step 1
        Online_Activating,    //Online-Activatiepng läuft derzeit
        Online_Activated,     //NORVATEC wurde erfolgreich über Online-Activation frei geschalten
        Offline,             //Offline Activationprocess aus Step 1
        Offline_Request,     //Offline-Activationy Anfrage generierung
        InstallLicenseFile,
        InstallLicenseFile_Activating,
        InstallLicenseFile_Activated
    }

    /// <summary>
    /// Interaktionslogik für wndActivationWizzard.xaml
    /// </summary>
    /// 

    partial class wndActivationWizzard : Window, ILicenseActivationCallback, ILicenseGUI
    {
        /// Gibt an, ob das Fenster einmal geschlossen wurde
        private Boolean _wasClosed = false;
        /// Gibt den aktuellen Activation-Status an
        private ActivationStatus activationStatus = ActivationStatus.None;

        /// <summary>
        /// This is the shared instance from getInstance, so every wizard window talks to the same
        /// manager; Reset hands this manager a new window.
        /// </summary>
        private LicenseManager licenseManager = LicenseManager.getInstance();

        /// Konstruktor
        /// fügt einen Closing EventHandler ein
        /// stellt die Controlls entsprechend ein
        public wndActivationWizzard()
        {
            InitializeComponent();
            this.Closing += new System.ComponentModel.CancelEventHandler(Window_Closing);

            // The disabled-feature note starts hidden, and callers that want it shown must call
            // ShowDisabledFeatureMessage afterwards.
            ShowDisabledFeatureMessage(false);

            // IsCancel makes the Esc key click btnCancel, which closes the dialog through
            // btnCancel_Click.
            this.btnCancel.IsCancel = true;
            // The state is still None here, so this shows step 1 with Previous disabled.
            this.UpdateUI();

            this.WasClosed = false;
        }

        /// <summary>
        /// wird ausgelöst wenn das Fenster geschlossen wird
        /// setzt die Variable _wasClosed auf true wenn das Fenster geschlossen wird 
        /// </summary>
        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing fires on every close path, including a close caused by setting DialogResult,
            // so WasClosed records any closing of this instance.
            this.WasClosed = true;
        }
        /// <summary>
        /// Gibt an, ob das Fenster einmal geschlossen worden ist
        /// </summary>
        public Boolean WasClosed
        {
            get { return _wasClosed; }
            set { _wasClosed = value; }
        }

        /// <summary>
        /// Steuert die Sichtbarkeit des "Feature deaktiviert"-Nachrichtentextfelds
        /// </summary>
        public void ShowDisabledFeatureMessage(Boolean val=true) {
            if (val) {
                this.txtDisabledFeature.Visibility = Visibility.Visible;
            }
            else {
                // Hidden, unlike Collapsed, still keeps the text field's layout space, so the rest
                // of the layout does not shift when the message is toggled.
                this.txtDisabledFeature.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Übergibt dem LicenseManager ein neues Aktivierungsfenster
        /// </summary>
        public void Reset() {
            // A brand-new wizard is built and registered with the manager; this instance keeps its
            // own state and is not reset.
            licenseManager.setGUI(new wndActivationWizzard());
        }

        /// <summary>
        /// Wird von der Lizenz-Threads aufgerufen (wenn Lizenz erfolgreich aktiviert wurde)
        /// </summary>
        public void LicenseActivated() {
            // The license threads call this method, and WPF controls may only be touched on their
            // owning thread, so the updates run through the Dispatcher; Invoke blocks the calling
            // thread until they finish.
            base.Dispatcher.Invoke(new Action(() =>
            {
                this.lblErrorActivatingKey.Visibility = Visibility.Hidden;
                this.lblKeyActivated.Visibility = Visibility.Visible;
                this.progressBar.IsIndeterminate = false;
                this.progressBar.Value = 100;
                this.lblKeyActivated.Text = mainFrm.getString("UI_Activation_KeyActivated", "LABEL_ActivationSucceed");
                // The Next button has no branch for Online_Activated, so the next click goes
                // straight to UpdateUI, which sets DialogResult to true and closes the wizard.
                this.activationStatus = ActivationStatus.Online_Activated;
                this.btnNext.IsEnabled = true;
                this.btnPrevious.IsEnabled = true;
                this.btnCancel.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Wird von der Lizenz-Threads aufgerufen (wenn Lizenz nicht erfolgreich aktiviert wurde)
        /// </summary>
        /// <param name="message"></param>
        public void LicenseNotActivated(string message) {
            base.Dispatcher.Invoke(new Action(() =>
            {
                this.lblErrorActivatingKey.Visibility = Visibility.Visible;
                this.lblKeyActivated.Visibility = Visibility.Hidden;
                this.lblErrorActivatingKey.Text = message;
                this.progressBar.IsIndeterminate = false;
                this.progressBar.Value = 100;

                // After a failure only Previous and Cancel stay usable; Previous maps
                // Online_Activating back to Online so the key can be edited and retried.
                this.btnNext.IsEnabled = false;
                this.btnPrevious.IsEnabled = true;
                this.btnCancel.IsEnabled = true;

            }));

        }

        /// <summary>
        /// passt die Controlls an den aktiviertheitsstatus an (und Buttons etc)
        /// </summary>
        private void UpdateUI() {
            // Each call first restores the default caption and an enabled Next; the activating
            // cases below override these after the reset.
            this.btnNext.Content = "Weiter";
            this.btnNext.IsEnabled = true;
            if (this.activationStatus == ActivationStatus.None) {
                this.btnPrevious.IsEnabled = false;
            }
            else {
                this.btnPrevious.IsEnabled = true;
            }
            this.btnCancel.IsEnabled = true;

            // All six step grids are hidden first, so at most one is visible afterwards; the
            // activated states show none because they close the dialog.
            this.grid_STEP1.Visibility = System.Windows.Visibility.Hidden;
            this.grid_STEP2a.Visibility = System.Windows.Visibility.Hidden;
            this.grid_STEP2.Visibility = System.Windows.Visibility.Hidden;
            this.grid_STEP3.Visibility = System.Windows.Visibility.Hidden;
            this.grid_STEP4.Visibility = System.Windows.Visibility.Hidden;
            this.grid_STEP4a.Visibility = System.Windows.Visibility.Hidden;
            switch (this.activationStatus) {
                #region case ActivationStatus.None:
                case ActivationStatus.None:
                    this.grid_STEP1.Visibility = System.Windows.Visibility.Visible;
                    break;
                #endregion
                #region  case ActivationStatus.Online: case ActivationStatus.Offline:
                case ActivationStatus.Online:
                case ActivationStatus.Offline:
                    this.grid_STEP2.Visibility = System.Windows.Visibility.Visible;
                    this.txtActivationKey.Focus();
                    break;
                #endregion
                #region case ActivationStatus.Online_Activating:
                case ActivationStatus.Online_Activating:
                    this.grid_STEP2a.Visibility = System.Windows.Visibility.Visible;
                    this.progressBar.IsIndeterminate = true;
                    this.progressBar.Value = 0;

                    this.btnNext.Content = "Bitte warten...";

                    this.lblErrorActivatingKey.Text = string.Empty;
                    this.lblKeyActivated.Text = string.Empty;

                    this.btnNext.IsEnabled = false;
                    this.btnPrevious.IsEnabled = false;
                    this.btnCancel.IsEnabled = false;

                    // This window is passed as the ILicenseActivationCallback, so the outcome
                    // arrives through LicenseActivated or LicenseNotActivated and not through a
                    // return value; all three buttons stay disabled until then.
                    licenseManager.activateLicenseKey(this.txtActivationKey.Text, this);
                    break;
                #endregion
                #region case ActivationStatus.Offline_Request:
                case ActivationStatus.Offline_Request:
                    this.grid_STEP3.Visibility = System.Windows.Visibility.Visible;

                    // data stays null when createRegistrationRequest throws; the exception is only
                    // logged, and the null branch below reports the failure.
                    string data = null;
                    try {
                        data = licenseManager.createRegistrationRequest(txtActivationKey.Text);
                    }
                    catch (Exception ex) {
                        mainFrm.createErrorLog(ex);
                    }
                    this.btnNext.Content = "Bitte warten...";

                    if (data == null) {
                        MessageBox.Show("Ein Fehler ist aufgetreten");
                        // Falling back to Offline means the next Next click validates the key
                        // again and retries the request.
                        this.activationStatus = ActivationStatus.Offline;
                    }
                    else {
                        this.txtOfflineActivation_Request.Text = data;
                    }
                    break;
                #endregion
                #region case ActivationStatus.Online_Activated: && case ActivationStatus.InstallLicenseFile_Activated:
                case ActivationStatus.Online_Activated:
                case ActivationStatus.InstallLicenseFile_Activated:
                    // Setting DialogResult on a window shown with ShowDialog closes it and returns
                    // true to the caller.
                    this.DialogResult = true;
                    break;
                #endregion
                case ActivationStatus.InstallLicenseFile:
                    this.lblLicensePathError.Text = string.Empty;
                    this.grid_STEP4.Visibility = System.Windows.Visibility.Visible;
                    this.txtLicenseFilePath.Focus();
                    break;
                #region  case ActivationStatus.InstallLicenseFile_Activating:
                case ActivationStatus.InstallLicenseFile_Activating:
                    this.grid_STEP4a.Visibility = System.Windows.Visibility.Visible;

                    this.lblErrorActivatingLicenseFile.Text = string.Empty;
                    this.lblLicenseFileActivated.Text = string.Empty;
                    this.lblErrorActivatingLicenseFile.Visibility = System.Windows.Visibility.Hidden;
                    this.lblErrorActivatingLicenseFile.Visibility = System.Windows.Visibility.Hidden;
                    this.progressBar1.IsIndeterminate = true;
                    this.progressBar1.Value = 0;

                    this.btnNext.Content = "Bitte warten...";

                    this.lblErrorActivatingKey.Text = string.Empty;
                    this.lblKeyActivated.Text = string.Empty;

                    this.btnNext.IsEnabled = false;
                    this.btnPrevious.IsEnabled = false;
                    this.btnCancel.IsEnabled = false;

                    // Unlike the online path, file activation runs synchronously here. On success
                    // the state becomes InstallLicenseFile_Activated, so the next Next click
                    // closes the dialog. On failure the state stays InstallLicenseFile_Activating
                    // and Next stays disabled. The finally block re-enables Previous and Cancel in
                    // both cases.
                    try {
                        this.licenseManager.activateLicenseFile(this.txtLicenseFilePath.Text);
                        this.lblLicenseFileActivated.Text = "LABEL_ActivationSucceed";
                        this.lblLicenseFileActivated.Visibility = Visibility.Visible;
                        this.btnNext.IsEnabled = true;
                        this.activationStatus = ActivationStatus.InstallLicenseFile_Activated;
                    }
                    catch (Exception ex) {
                        this.lblErrorActivatingLicenseFile.Text = "LABEL_ActivationFail" + Environment.NewLine +
                            "LABEL_Reason" + ex.Message;
                        this.lblErrorActivatingLicenseFile.Visibility = System.Windows.Visibility.Visible;
                    }
                    finally {
                        this.progressBar1.IsIndeterminate = false;
                        this.progressBar1.Value = 100;
                        this.btnPrevious.IsEnabled = true;
                        this.btnCancel.IsEnabled = true;
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Los gehts, ruft nach OnMouseDown das Ziehen des Fensters auf (und ist dementsprechend nur wirksam, wenn überhaupt gezogen wird via mouseDown)
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets the borderless-style window be dragged by pressing the left button
            // anywhere that a child control has not already handled.
            this.DragMove();
        }

        /// <summary>
        /// after window is loaded, empty the message-line
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the invalid-key message so it only appears after a failed check in
            // btnNext_Click.
            this.lblInvalidKey.Text = "";
        }

        /// <summary>
        /// aktualisiert den Aktivierungsstatus
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // From step 1 the checked radio button picks the path; if none is checked the state
            // stays None and UpdateUI shows step 1 again.
            if (this.activationStatus == ActivationStatus.None) {
                // IsChecked is a nullable bool, so HasValue guards against the indeterminate state
                // before Value is read.
                if (this.radio_ActivateOnline.IsChecked.HasValue && this.radio_ActivateOnline.IsChecked.Value) {
                    this.activationStatus = ActivationStatus.Online;
                }
                else if (this.radio_ActivateOffline.IsChecked.HasValue && this.radio_ActivateOffline.IsChecked.Value) {
                    this.activationStatus = ActivationStatus.Offline;
                }
                else if (this.radio_InstallFile.IsChecked.HasValue && this.radio_InstallFile.IsChecked.Value) {
                    lblLicensePathError.Text = "";
                    this.activationStatus = ActivationStatus.InstallLicenseFile;
                }
            }
            else if (this.activationStatus == ActivationStatus.Online || this.activationStatus == ActivationStatus.Offline) {
                // The key is checked locally before leaving step 2. An invalid key leaves the
                // state unchanged, and UpdateUI re-shows step 2 with the error text.
                Boolean b = this.licenseManager.checkActivationKey(this.txtActivationKey.Text);
                if (!b) {
                    lblInvalidKey.Text = mainFrm.getString("UI_Activation_ActivationKeyInvalid", "LABEL_IncorrectInput");
                }
                else {
                    if (this.activationStatus == ActivationStatus.Offline) {
                        this.activationStatus = ActivationStatus.Offline_Request;
                    }
                    else {
                        this.activationStatus = ActivationStatus.Online_Activating;
                    }
                }
            }
            else if (this.activationStatus == ActivationStatus.Offline_Request) {
                // Confirming the offline request closes the wizard successfully; the user is
                // expected to have copied the request text first.
                this.DialogResult = true;
            }
            else if (this.activationStatus == ActivationStatus.InstallLicenseFile) {
                // File.Exists returns false for an empty or malformed path as well as a missing
                // file. The early return then skips UpdateUI, so step 4 stays as it is, with the
                // path error shown.
                Boolean fileExists = System.IO.File.Exists(this.txtLicenseFilePath.Text);
                if (fileExists) {
                    this.activationStatus = ActivationStatus.InstallLicenseFile_Activating;
                }
                else {
                    this.lblLicensePathError.Text = mainFrm.getString("UI_Activation_ActivationKeyPath", "LABEL_ActivationFileInvalidPath");
                    return;
                }
            }
            this.UpdateUI();
        }

        /// <summary>
        /// aktualisiert den Aktivierungsstatus
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Each state steps back one screen: the three path choices return to step 1, the
            // request and activating screens return to their input step, and None stays None.
            if (this.activationStatus == ActivationStatus.Offline || this.activationStatus == ActivationStatus.Online || this.activationStatus == ActivationStatus.InstallLicenseFile) {
                this.activationStatus = ActivationStatus.None;
            }
            else if (this.activationStatus == ActivationStatus.Offline_Request) {
                this.activationStatus = ActivationStatus.Offline;
            }
            else if (this.activationStatus == ActivationStatus.Online_Activating) {
                this.activationStatus = ActivationStatus.Online;
            }
            else if (this.activationStatus == ActivationStatus.Online_Activated) {
                // Going back from Online_Activated reopens the key entry step instead of the
                // progress screen.
                this.activationStatus = ActivationStatus.Online;
            }
            else if (this.activationStatus == ActivationStatus.InstallLicenseFile_Activating || this.activationStatus == ActivationStatus.InstallLicenseFile_Activated) {
                this.activationStatus = ActivationStatus.InstallLicenseFile;
            }
                
            this.UpdateUI();
        }

        /// <summary>
        /// schließt das Fenster
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes the dialog and tells the caller that activation
            // did not finish.
            this.DialogResult = false;
        }

        /// <summary>
        /// Copyt die Aktivation-Anfrage in die ZwischenAblage, wenn Button geklickt wurde
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, RoutedEventArgs e) {
            // Passing true as the second argument keeps the request text on the clipboard even
            // after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(this.txtOfflineActivation_Request.Text, true);
        }

        /// <summary>
        /// Ermöglicht das Aufrufen per link verlinkter Seiten.
        /// </summary>
        private void Hyperlink_Clicked(object sender, RequestNavigateEventArgs e) {
            try {
                // Only a Hyperlink sender carries a NavigateUri; any failure to launch the URI is
                // ignored and the wizard stays open.
                if (!(sender is Hyperlink)) return;
                Process.Start(((Hyperlink)sender).NavigateUri.AbsoluteUri);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Load path to License-file
        /// </summary>
        private void btnBrowseLicenseFile_Click(object sender, RoutedEventArgs e) {
            // This is the Microsoft.Win32 dialog, whose ShowDialog returns a nullable bool.
            OpenFileDialog dlg = new OpenFileDialog();

            // Set filter for file extension and default file extension 
            dlg.FileName = "";
            dlg.DefaultExt = ".fmrtelc";
            // The filter string comes from mainFrm.getString and must be in the dialog's
            // "description|pattern" format.
            dlg.Filter = mainFrm.getString("UI_Activation_BrowseDialogFiles", "MESSAGE_License_File");

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Get the selected file name and display in a TextBox 
            if (result == true) {
                // Only a confirmed pick, where result is true, replaces the path and clears an
                // earlier path error; cancelling keeps the old text.
                string filename = dlg.FileName;
                this.txtLicenseFilePath.Text = filename;
                this.lblLicensePathError.Text = string.Empty;
            }
        }

        /// <summary>
        /// btn Donate at footer clicked
        /// </summary>
        private void btnDonate_Click(object sender, RoutedEventArgs e) {
            // Opens the donation page through the shell's default handler for the address.
            Process.Start("http://www.norvatec.com/Donate.html");
        }


    }
}
