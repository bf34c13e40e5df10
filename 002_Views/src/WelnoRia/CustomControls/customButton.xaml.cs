/*
 * A button control with a text label and an image that swaps the image in img on mouse events,
 * showing the hover and pressed images when they are set and putting the normal image back when
 * the pointer leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WelnoRia.CustomControls
{
    /// <summary>
    /// Interaction logic for customButton.xaml
    /// </summary>
    public partial class customButton : UserControl
    {
        private ImageSource mouseHover;
        private ImageSource mouseDown;
        private ImageSource normal;

        public customButton()
        {
            InitializeComponent();
            // Takes the image set in markup as the restore image, so MouseLeave works even if
            // ImgSource is never assigned.
            normal = img.Source;
        }

        public string BtnText
        {
            get { return (string) lblText.Content; }
            set { lblText.Content = value; }
        }

        public ImageSource ImgSource
        {
            get { return img.Source; }
            set
            {
                img.Source = value;
                // Updating normal as well makes a later MouseLeave return to this image rather
                // than the earlier one.
                normal = value;
            }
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
            if (mouseHover != null) img.Source = mouseHover;
        }

        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            img.Source = normal;
        }

        private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Nothing resets the image on button release, so the pressed image stays until the
            // pointer leaves.
            if (mouseDown != null) img.Source = mouseDown;
        }
    }
}
