/*
 * Draws a kit image recoloured with a Kit's trim, foreground and background colours, and lets the
 * user edit the kit. The constructor or loadKit stores the kit and calls load. load picks a
 * template PNG from the theme folder by kit type and passes it to replaceColor. replaceColor swaps
 * three marker colours for the kit's colours pixel by pixel and returns a new frozen bitmap. The
 * edit button shows on hover only while it is enabled, and the dialog it opens feeds its result
 * back through loadKit.
 */
using FMRTE_Framework.Converters;
using FMRTE_GUI.windows;
using FMRTE_Framework.GameObjects;

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userControlKitItem.xaml
    /// </summary>
    internal partial class userControlKitItem : UserControl
    {

        /// <summary>
        /// Must be set before load runs, because load reads its Type and colours; the edit dialog
        /// also starts from it.
        /// </summary>
        Kit current_Kit = null;


        /// <summary>
        /// Working buffers for replaceColor, allocated on each call and set back to null before it
        /// returns.
        /// </summary>
        byte[] pixels = null;
        byte[] original = null;
        BitmapSource newBms = null;

        public userControlKitItem()
        {
            InitializeComponent();
        }
        public userControlKitItem(Kit kit)
        {
            InitializeComponent();
            current_Kit = kit;
            load();
        }

        private void load()
        {
            try
            {
                string fullPath = mainFrm.getFullThemePath;
                BitmapImage bmi = default;
                // E.g. Type 3 loads fullPath + "/Kit_3.png"; a Type of zero or below falls back to
                // Kit.png.
                if (current_Kit.Type > 0)
                    bmi = new BitmapImage(new Uri(fullPath + @"/Kit_" + current_Kit.Type + @".png", UriKind.Absolute));
                else
                    bmi = new BitmapImage(new Uri(fullPath + @"/Kit.png", UriKind.Absolute));
                imgKit.Source = null;
                imgKit.Source = bmi;
                // make image transparent again
                List<System.Windows.Media.Color> oldColors = new List<System.Windows.Media.Color>();
                List<System.Windows.Media.Color> newColors = new List<System.Windows.Media.Color>();
                // Paired by index with newColors: the blue marker becomes Trim, green becomes
                // Foreground and red becomes Background.
                oldColors.Add(System.Windows.Media.Color.FromRgb(0, 85, 255));
                oldColors.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
                oldColors.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));
                newColors.Add(current_Kit.Trim);
                newColors.Add(current_Kit.Foreground);
                newColors.Add(current_Kit.Background);
                imgKit.Source = replaceColor(imgKit.Source, oldColors, newColors, 130);

                bmi = null;
            }
            catch (Exception ex)
            {
                // The box is queued on the UI dispatcher, so the error is logged without waiting
                // for the box to close.
                Application.Current.Dispatcher.BeginInvoke(
                   System.Windows.Threading.DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                   {
                       MessageBox.Show(@"imagem não encontrada", @"Erro!", MessageBoxButton.OK, MessageBoxImage.Error);
                       return null;
                   }), null);

                mainFrm.createErrorLog(ex);

            }
        }

        public void loadKit(Kit kit)
        {
            current_Kit = kit;
            load();
        }

        public System.Windows.Media.ImageSource replaceColor(System.Windows.Media.ImageSource src,
                                              List<System.Windows.Media.Color> oldColors,
                                              List<System.Windows.Media.Color> newColors,
                                              int tol)
        {
            BitmapSource bitmap = (BitmapSource)src;
            bitmap.Freeze();
            int mPixels = bitmap.PixelWidth * bitmap.PixelHeight;
            int length = mPixels * bitmap.Format.BitsPerPixel;

            pixels = new byte[length];
            try
            {
                bitmap.CopyPixels(pixels, bitmap.PixelWidth * bitmap.Format.BitsPerPixel, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Steps four bytes per pixel, reading them in B, G, R order and leaving the alpha byte
            // at i+3 as it is.
            for (int i = 0; i < length; i += 4)
            {
                System.Windows.Media.Color actual = new System.Windows.Media.Color() {
                    R = pixels[i + 2],
                    G = pixels[i + 1],
                    B = pixels[i]
                };

                // Markers are tried in list order, and the break makes the first match win.
                for (int j = 0; j < oldColors.Count; j++)
                {
                    System.Windows.Media.Color old = oldColors[j];
                    System.Windows.Media.Color new_c = newColors[j];


                    // Each channel must lie strictly inside old ± tol: with tol 130 and marker
                    // (0,85,255), a pixel matches when R is 0-129, G is 0-214 and B is 126-255.
                    if ((actual.B > old.B - tol && actual.B < old.B + tol) &&
                        (actual.G > old.G - tol && actual.G < old.G + tol) &&
                        (actual.R > old.R - tol && actual.R < old.R + tol))
                    {
                        pixels[i + 2] = new_c.R;
                        pixels[i + 1] = new_c.G;
                        pixels[i] = new_c.B;
                        break;

                    }
                }

            }
            original = new byte[length];
            pixels.CopyTo(original, 0);
            newBms = BitmapSource.Create(bitmap.PixelWidth, bitmap.PixelHeight, bitmap.DpiX, bitmap.DpiY, System.Windows.Media.PixelFormats.Bgra32,
                                    null, pixels, bitmap.PixelWidth * bitmap.Format.BitsPerPixel);
            src = newBms;
            newBms.Freeze();

            bitmap = null;
            newBms = null;
            pixels = null;
            original = null;
            // The bitmap is returned frozen, so it is read-only.
            src.Freeze();
            return src;
        }

        private void btn_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hidden rather than Collapsed keeps the button's space, so the layout does not shift
            // on hover.
            if (btnEditKit.IsEnabled)
                btnEditKit.Visibility = Visibility.Visible;
        }

        private void btn_MouseLeave(object sender, MouseEventArgs e)
        {
            if (btnEditKit.IsEnabled)
                btnEditKit.Visibility = Visibility.Hidden;
        }

        private void btnEditKit_Click(object sender, RoutedEventArgs e)
        {
            windows.wnd_editKit edit = new windows.wnd_editKit();
            edit.setKit(this.current_Kit);
            // Only an accepted dialog reloads, using the dialog's kit; cancelling keeps the
            // current image.
            if (edit.ShowDialog() == true)
            {
                this.loadKit(edit.kit);
            }

        }
    }
}
