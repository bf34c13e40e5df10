/*
 * Loads a kit image, shows it in PreviewImage, then repaints three marker colours with a kit's
 * foreground, background and outline colours. Both load methods build a path from table strings
 * and the team name, then pass the loaded bitmap to ReplaceColours. The path ends with a kit
 * number in LoadKitImage and a season in LoadKitImageIndexed. LoadKitImageIndexed falls back to
 * LoadKitImage on any exception, and LoadKitImage discards its own exceptions. ReplaceColours
 * copies the pixels into a byte buffer, recolours matching pixels in place and returns a new
 * frozen bitmap. The three fields are set and cleared within each ReplaceColours call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;

namespace Views
{
    /// <summary>
    /// Shows a kit image recoloured with a team's colours.
    /// </summary>
    internal partial class KitPreview : UserControl
    {
        /// <summary>
        /// Pixel buffer filled from the source bitmap and recoloured in place by ReplaceColours.
        /// </summary>
        private byte[] sourcePixels = null;
        /// <summary>
        /// Receives a copy of the recoloured buffer in ReplaceColours and is set back to null
        /// before that method returns.
        /// </summary>
        private byte[] pixelCopy = null;
        private BitmapSource recolouredImage = null;

        public KitPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The empty catch means a failed load leaves the previous image in place. A failed
        /// recolour leaves the unrecoloured image showing.
        /// </summary>
        public void LoadKitImage(string a, KitAndColours b)
        {
            List<Color> d = null;
            List<Color> e = null;
            try
            {
                BitmapImage c = new BitmapImage();
                // UriSource must be set between BeginInit and EndInit, and EndInit starts the
                // load.
                c.BeginInit();
                BitmapImage f = c;
                // The pieces are placed at positions given by the table, then concatenated in
                // array order, so the positions fix the order of the path.
                string[] dir = new string[ArrayTable.GetInt(12)];
                dir[ArrayTable.GetInt(0)] = StringTable.Get(3508);
                dir[ArrayTable.GetInt(1)] = a;
                dir[ArrayTable.GetInt(5)] = StringTable.Get(3462);
                dir[ArrayTable.GetInt(4)] = b.KitNumber.ToString();
                dir[ArrayTable.GetInt(9)] = StringTable.Get(3425);
                f.UriSource = new Uri(string.Concat(dir), (UriKind)ArrayTable.GetInt(1));
                c.EndInit();
                PreviewImage.Source = null;
                PreviewImage.Source = c;
                d = new List<Color>();
                e = new List<Color>();
                // Marker colours and kit colours are paired by index: the first marker becomes the
                // foreground, and so on.
                d.Add(Color.FromRgb((byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(58), (byte)ArrayTable.GetInt(59)));
                d.Add(Color.FromRgb((byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(59), (byte)ArrayTable.GetInt(0)));
                d.Add(Color.FromRgb((byte)ArrayTable.GetInt(59), (byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(0)));
                e.Add(b.Foreground);
                e.Add(b.Background);
                e.Add(b.Outline);
                // Reads back the bitmap just assigned, so the recolour always works on the newly
                // loaded kit.
                PreviewImage.Source = ReplaceColours(PreviewImage.Source, d, e, ArrayTable.GetInt(60));
                c = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same steps as LoadKitImage with a season in the path.
        /// </summary>
        public void LoadKitImageIndexed(string team, int season, KitAndColours kanc)
        {
            List<Color> list = null;
            List<Color> list2 = null;
            try
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                BitmapImage bitmapImage2 = bitmapImage;
                string[] dir = new string[ArrayTable.GetInt(12)];
                dir[ArrayTable.GetInt(0)] = StringTable.Get(4085);
                dir[ArrayTable.GetInt(1)] = team;
                dir[ArrayTable.GetInt(5)] = StringTable.Get(4035);
                dir[ArrayTable.GetInt(4)] = season.ToString();
                dir[ArrayTable.GetInt(9)] = StringTable.Get(4030);
                bitmapImage2.UriSource = new Uri(string.Concat(dir), (UriKind)ArrayTable.GetInt(1));
                bitmapImage.EndInit();
                PreviewImage.Source = null;
                PreviewImage.Source = bitmapImage;
                list = new List<Color>();
                list2 = new List<Color>();
                list.Add(Color.FromRgb((byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(58), (byte)ArrayTable.GetInt(59)));
                list.Add(Color.FromRgb((byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(59), (byte)ArrayTable.GetInt(0)));
                list.Add(Color.FromRgb((byte)ArrayTable.GetInt(59), (byte)ArrayTable.GetInt(0), (byte)ArrayTable.GetInt(0)));
                list2.Add(kanc.Foreground);
                list2.Add(kanc.Background);
                list2.Add(kanc.Outline);
                PreviewImage.Source = ReplaceColours(PreviewImage.Source, list, list2, ArrayTable.GetInt(60));
                bitmapImage = null;
            }
            catch (Exception)
            {
                // The fallback drops the season and loads by kit number instead.
                LoadKitImage(team, kanc);
            }
        }

        /// <summary>
        /// The image must be a BitmapSource, or the cast throws. Colours are paired by index, so
        /// toColours needs at least as many entries as fromColours. Only the three colour bytes of
        /// a pixel are rewritten, and alpha is kept.
        /// </summary>
        public ImageSource ReplaceColours(ImageSource image, List<Color> fromColours, List<Color> toColours, int off)
        {
            BitmapSource bitmapSource = (BitmapSource)image;
            bitmapSource.Freeze();

            PixelFormat format = bitmapSource.Format;
            int size = bitmapSource.PixelWidth * bitmapSource.PixelHeight * format.BitsPerPixel;
            sourcePixels = new byte[size];
            try
            {
                // If the copy throws, only the message is printed, and the loop runs over a buffer
                // still holding zeros.
                bitmapSource.CopyPixels(sourcePixels, bitmapSource.PixelWidth * bitmapSource.Format.BitsPerPixel, ArrayTable.GetInt(0));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // The bytes at i, i+GetInt(1) and i+GetInt(5) are read as blue, green and red.
            for (int i = ArrayTable.GetInt(0); i < size; i += ArrayTable.GetInt(9))
            {
                byte blue = sourcePixels[i];
                byte green = sourcePixels[i + ArrayTable.GetInt(1)];
                byte red = sourcePixels[i + ArrayTable.GetInt(5)];

                for (int j = ArrayTable.GetInt(0); j < fromColours.Count; j += ArrayTable.GetInt(1))
                {
                    Color color = fromColours[j];
                    Color color2 = toColours[j];
                    // The bounds are computed as int, so they can fall below 0 or rise above 255.
                    // As a worked case, with G=200 and off=10, green must lie strictly between 190
                    // and 210: 191 matches, while 190 and 210 do not.
                    if (blue > color.B - off && blue < color.B + off
                        && green > color.G - off && green < color.G + off
                        && red > color.R - off && red < color.R + off)
                    {
                        sourcePixels[i] = color2.B;
                        sourcePixels[i + ArrayTable.GetInt(5)] = color2.R;
                        sourcePixels[i + ArrayTable.GetInt(1)] = color2.G;
                        // The first matching marker wins, and a pixel that has just been rewritten
                        // is not tested again against the later markers.
                        break;
                    }
                }
            }

            pixelCopy = new byte[size];
            sourcePixels.CopyTo(pixelCopy, ArrayTable.GetInt(0));
            // The result is always declared Bgra32, whatever format the source had.
            recolouredImage = BitmapSource.Create(
                bitmapSource.PixelWidth,
                bitmapSource.PixelHeight,
                bitmapSource.DpiX,
                bitmapSource.DpiY,
                PixelFormats.Bgra32,
                null,
                sourcePixels,
                bitmapSource.PixelWidth * bitmapSource.Format.BitsPerPixel);
            image = recolouredImage;
            recolouredImage.Freeze();

            // Clearing the fields stops the control from holding the buffers between calls.
            bitmapSource = null;
            recolouredImage = null;
            sourcePixels = null;
            pixelCopy = null;
            image.Freeze();
            return image;
        }
    }
}
