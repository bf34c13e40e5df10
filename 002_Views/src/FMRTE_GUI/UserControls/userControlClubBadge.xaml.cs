using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Media;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userControlClubBadge.xaml
    /// </summary>
    internal partial class userControlClubBadge : UserControl
    {
        public userControlClubBadge()
        {
            InitializeComponent();
        }

        private byte[] pixels = null;
        private byte[] original = null;
        private BitmapSource newBms = null;

        //Load Club Badge From Theme With Primary Kit Colours
        public void loadBadge(string theme, FMRTE_Framework.GameObjects.KitAndColours current_Kit)
        {
            try
            {
                // Every exception is swallowed. Clearing first means a failure before the new
                // image is assigned leaves the badge blank, not the previous one. A failure inside
                // replaceColor leaves the uncoloured image shown.
                clubBadge.Source = null;
                BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CB/" + current_Kit.KitStyle + ".png"), System.UriKind.Absolute));
                // replaceColor reads clubBadge.Source, so the loaded image must be assigned before
                // that call.
                clubBadge.Source = src;

                List<Color> oldColors = new List<Color>();
                List<Color> newColors = new List<Color>();

                // Theme badges are drawn in these three marker colours; each is swapped for the
                // kit colour at the same position in newColors.
                oldColors.Add(Color.FromRgb(0, 85, 255)); //Outline Replacement
                oldColors.Add(Color.FromRgb(0, 255, 0)); //Foreground Replacement
                oldColors.Add(Color.FromRgb(255, 0, 0)); //Background Replacement

                newColors.Add(current_Kit.Outline); //Replace With Primary Outline
                newColors.Add(current_Kit.Foreground); //Replace With Primary Foreground
                newColors.Add(current_Kit.Background); //Replace With Primary Background

                clubBadge.Source = replaceColor(clubBadge.Source, oldColors, newColors, 130);
                src = null;
            }
            catch (System.Exception) { } //Null Exception...
        }

        //Load Nation Badge From Theme
        public void loadNationBadge(string theme, int nationID, FMRTE_Framework.GameObjects.KitAndColours current_Kit)
        {
            try
            {
                // If anything here throws, such as a missing nation image, the catch falls back to
                // the club badge for current_Kit's style.
                clubBadge.Source = null;
                BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CB/" + nationID + ".png"), System.UriKind.Absolute));
                clubBadge.Source = src;

                List<Color> oldColors = new List<Color>();
                List<Color> newColors = new List<Color>();

                oldColors.Add(Color.FromRgb(0, 85, 255)); //Outline Replacement
                oldColors.Add(Color.FromRgb(0, 255, 0)); //Foreground Replacement
                oldColors.Add(Color.FromRgb(255, 0, 0)); //Background Replacement

                newColors.Add(current_Kit.Outline); //Replace With Outline
                newColors.Add(current_Kit.Foreground); //Replace With Foreground
                newColors.Add(current_Kit.Background); //Replace With Background

                clubBadge.Source = replaceColor(clubBadge.Source, oldColors, newColors, 130);                
                src = null;
            }
            catch (System.Exception) { loadBadge(theme, current_Kit); } //Null Exception...
        }

        /// <summary>
        /// Each pixel near oldColors[j] takes newColors[j]. newColors needs at least as many
        /// entries as oldColors, or indexing it throws. The result is a new frozen Bgra32 bitmap.
        /// </summary>
        public ImageSource replaceColor(ImageSource src, List<Color> oldColors, List<Color> newColors, int tol) //Replace Colour(s)
        {
            BitmapSource bms = (BitmapSource)src;
            bms.Freeze();

            //The number of bytes per pixels depends on the pixel format of the source
            int pixelsDataSize = (bms.PixelWidth * bms.PixelHeight) * bms.Format.BitsPerPixel;
            //Creates a byte array to store all the pixel data
            pixels = new byte[pixelsDataSize];

            try
            {
                bms.CopyPixels(pixels, (bms.PixelWidth * bms.Format.BitsPerPixel), 0);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

            // Steps 4 bytes per pixel and reads blue, green, red at offsets 0, 1, 2. The byte at
            // offset 3 is never written, so transparency is kept.
            for (int i = 0; i < pixelsDataSize; i += 4) //Byte Array pixels Contains Colours For Each Pixel
            {
                byte blue = pixels[i];
                byte green = pixels[i + 1];
                byte red = pixels[i + 2];

                // A channel matches when it lies strictly within tol of the old value, bounded by
                // the byte range. With tol 130, old 255 matches 126 to 255, old 0 matches 0 to
                // 129, and old 85 matches 0 to 214. The break makes the first matching colour win,
                // and the ranges overlap: blue 126 to 129, green 126 to 214 and red under 130 fits
                // both outline and foreground. So list order decides the result.
                for (int j = 0; j < oldColors.Count; j++)
                {
                    if (blue > oldColors[j].B - tol && blue < oldColors[j].B + tol)
                        if (green > oldColors[j].G - tol && green < oldColors[j].G + tol)
                            if (red > oldColors[j].R - tol && red < oldColors[j].R + tol)
                            {
                                pixels[i] = newColors[j].B; //Blue
                                pixels[i + 1] = newColors[j].G; //Green
                                pixels[i + 2] = newColors[j].R; //Red
                                break;
                            }
                }
            }
             
            original = new byte[pixelsDataSize];
            pixels.CopyTo(original, 0);
            newBms = BitmapSource.Create(bms.PixelWidth, bms.PixelHeight, bms.DpiX, bms.DpiY, PixelFormats.Bgra32, null, pixels, bms.PixelWidth * bms.Format.BitsPerPixel);
            src = newBms;
            newBms.Freeze();
            bms = null;
            newBms = null;
            pixels = null;
            original = null;
            src.Freeze();
            return src;
        }

        //Load Club Badge From Theme With Primary Kit Colours
        public void loadBadgeByShirt(string theme, FMRTE_Framework.GameObjects.KitAndColours firstShirt)
        {
            try
            {
                // A null shirt leaves whatever badge is already shown, where loadBadge clears it
                // first.
                if (firstShirt != null)
                {
                    clubBadge.Source = null;
                    BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CB/" + firstShirt.KitStyle + ".png"), System.UriKind.Absolute));
                    clubBadge.Source = src;

                    List<Color> oldColors = new List<Color>();
                    List<Color> newColors = new List<Color>();

                    oldColors.Add(Color.FromRgb(0, 85, 255)); //Outline Replacement
                    oldColors.Add(Color.FromRgb(0, 255, 0)); //Foreground Replacement
                    oldColors.Add(Color.FromRgb(255, 0, 0)); //Background Replacement

                    newColors.Add(firstShirt.Outline); //Replace With Primary Outline
                    newColors.Add(firstShirt.Foreground); //Replace With Primary Foreground
                    newColors.Add(firstShirt.Background); //Replace With Primary Background

                    clubBadge.Source = replaceColor(clubBadge.Source, oldColors, newColors, 130);
                    src = null;
                }
            }
            catch (System.Exception) { } //Null Exception...
        }
    }
}
