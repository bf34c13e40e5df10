/*
 * Implements the licence dialog as a draggable modal window. The constructor hides the details box
 * and clears a closing flag, and the window's Closing event sets that flag so callers using
 * ILicenseView can ask whether the window is going away. The activate button ends the dialog with
 * a true result, which ShowModal passes back from ShowDialog. The link button and hyperlinks hand
 * a web address to the system's default handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

namespace Dialogs
{
    internal sealed partial class LicenseWindow : Window, ILicenseView, IModalWindow
    {
        private bool closing;
        private LicenseState state;
        private Licensing licensing = Licensing.GetInstance();

        public LicenseWindow()
        {
            InitializeComponent();
            // Closing fires on every close, including the one caused by setting DialogResult, so
            // GetClosing reports true from then on.
            Closing += new CancelEventHandler(LicenseWindow_Closing);
            ShowDetails(false);
            SetClosing(false);
        }

        private void LicenseWindow_Closing(object sender, CancelEventArgs e)
        {
            SetClosing(true);
        }

        public bool GetClosing()
        {
            return closing;
        }

        public void SetClosing(bool value)
        {
            closing = value;
        }

        /// <summary>
        /// The details box is collapsed rather than hidden, so it takes no layout space when not
        /// shown.
        /// </summary>
        public void ShowDetails(bool show = true)
        {
            if (show)
            {
                DetailsTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                DetailsTextBox.Visibility = Visibility.Collapsed;
            }
        }

        public void StartActivation()
        {
            this.licensing.Activate(new LicenseWindow());
        }

        public void LicenseActivated()
        {
        }

        public void LicenseNotActivated(string message)
        {
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove only works while the left button is held, which this override ensures, so
            // pressing anywhere on the window moves it.
            DragMove();
        }

        private void RootWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ActivateButton_Click(object sender, RoutedEventArgs e)
        {
            // On a window opened with ShowDialog, setting DialogResult closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(ResourceStrings.Get(251914821));
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Only Hyperlink senders are handled, and any exception from starting the handler
                // is caught so the dialog stays open.
                if (sender is Hyperlink)
                {
                    Process.Start(((Hyperlink)sender).NavigateUri.AbsoluteUri);
                }
            }
            catch (Exception)
            {
            }
        }

        bool? IModalWindow.ShowModal()
        {
            return ShowDialog();
        }
    }
}
