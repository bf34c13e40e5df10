/*
 * Code-behind for an image button with a text label that swaps its picture on mouse events. The
 * hover and pressed images are optional: when one is null, its event leaves the current picture as
 * it is, and MouseLeave always restores the normal picture.
 */
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace FMRTE_GUI.CustomControls
{
    /// <summary>
    /// Interaction logic for customButton.xaml
    /// </summary>
    partial class customButton : UserControl
    {

        private ImageSource mouseHover;
        private ImageSource mouseDown;
        private ImageSource normal;

        /// <summary>
        /// normal holds the source as of construction, or the last value set through ImgSource.
        /// MouseLeave restores this.
        /// </summary>
        public customButton()
        {
            InitializeComponent();
            normal = img.Source;
        }

        public string BtnText
        {
            get { return (string)lblText.Content; }
            set { lblText.Content = value; }
        }

        public ImageSource ImgSource
        {
            get { return img.Source; }
            // Updating normal as well keeps the new picture after the next MouseLeave, and it
            // appears at once even while the pointer is over the control.
            set { img.Source = value; normal = value; }
        }

        public ImageSource MouseDownImgSource
        {
            get { return mouseDown; }
            set { mouseDown = value; }
        }

        public ImageSource MouseHoverImgSource
        {
            get { return mouseHover; }
            set { mouseHover = value; }
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (mouseHover != null)
            {
                img.Source = mouseHover;
            }
        }

        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            img.Source = normal;
        }

        /// <summary>
        /// No handler restores the picture when the button is released, so the pressed picture
        /// stays until the pointer leaves.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (mouseDown != null)
            {
                img.Source = mouseDown;
            }
        }
    }
}
