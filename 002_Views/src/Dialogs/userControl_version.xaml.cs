/*
 * Displays an image with a label and swaps the image on mouse events. The image set in XAML at
 * construction is kept as the resting image. Entering shows the hover image and pressing shows the
 * pressed image, each only if it has been set. Leaving always restores the resting image, so an
 * image set through SetImageSource lasts only until the next mouse leave.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for userControl_version.xaml
    /// </summary>
    internal sealed partial class ImageButton : UserControl
    {

        /// <summary>
        /// Image shown on mouse enter; read and written by GetHoverImage and SetHoverImage.
        /// </summary>
        ImageSource mImageToSet;
        /// <summary>
        /// Image shown on left press; read and written by GetPressedImage and SetPressedImage.
        /// </summary>
        ImageSource mImageOff;
        /// <summary>
        /// Captured once in the constructor and restored on every mouse leave.
        /// </summary>
        ImageSource mImageOn;
        
        public ImageButton()
        {
            InitializeComponent();
            this.mImageOn = this.image.Source;
        }

        public string GetLabelText()
        {
            string text = (string)this.label.Content;
            return text;
        }

        public void SetLabelText(string text)
        {
            this.label.Content = text;
        }

        public ImageSource GetImageSource()
        {
            ImageSource source = this.image.Source;
            return source;
        }

        public void SetImageSource(ImageSource source)
        {
            this.image.Source = source;
        }

        public ImageSource GetPressedImage()
        {
            ImageSource imageOn = this.mImageOff;
            return imageOn;
        }

        public void SetPressedImage(ImageSource value)
        {
            this.mImageOff = value;
        }

        public ImageSource GetHoverImage()
        {
            ImageSource imageToSet = this.mImageToSet;
            return imageToSet;
        }

        public void SetHoverImage(ImageSource value)
        {
            this.mImageToSet = value;
        }

        void this_OnIn(object sender, MouseEventArgs e)
        {
            bool flag = this.mImageToSet != null;
            if (flag)
            {
                this.image.Source = this.mImageToSet;
            }
        }

        void this_OnOut(object sender, MouseEventArgs e)
        {
            ImageButton userControlVersion = this;
            // Resets to the resting image even when no hover or pressed image was set.
            userControlVersion.image.Source = userControlVersion.mImageOn;
        }

        void this_clicked(object sender, MouseButtonEventArgs e)
        {
            bool flag = this.mImageOff != null;
            if (flag)
            {
                this.image.Source = this.mImageOff;
            }
        }
    }
}
