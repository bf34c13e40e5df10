using System;
using System.Windows;

namespace FMRTE_GUI
{
    public class PopupWindow : Window
    {
        private bool fadeIn = true;
        private Window _parent;
        
        /// <summary>
        /// Creates the PopupWindow class
        /// </summary>
        public PopupWindow()
        {
            fadeIn = true;
            _parent = null;

            // WPF throws if the owner window has not been shown yet, so mainFrm must be on
            // screen before any popup is built. Owned windows stay above their owner.
            this.Owner = mainFrm.GetInstance();
            // Kept so that ShowWindow can restore ownership after HideOverlay clears it.
            _parent = this.Owner;
        }

        /// <summary>
        /// Raises the Activated event
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

           // The overlay is shown on each activation only while fadeIn is set.
           if(fadeIn) mainFrm.GetInstance().overlay.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Raises the OnClosed event
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnClosed(EventArgs e)
        {
            this.HideOverlay();
            base.OnClosed(e);
        }

        /// <summary>
        /// Hides the popup overlay that has been put on the main window
        /// while this popup was being shown
        /// </summary>
        protected void HideOverlay()
        {
            // Detaches the popup from mainFrm. ShowWindow sets the owner again from _parent.
            this.Owner = null;

            if (fadeIn)  mainFrm.GetInstance().overlay.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows the window and puts an overlay over the main application
        /// </summary>
        protected void ShowWindow()
        {
            this.Owner = _parent; //Make sure they know what window owns it for dependency
            this.Show();
        }

        /// <summary>
        /// Hides the window and makes it the main window again
        /// </summary>
        protected void HideWindow()
        {
            // The overlay is hidden and ownership is dropped before the window itself is hidden.
            this.HideOverlay();
            this.Hide();
        }

    }
}
