using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Media;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userControlClubBadgeBackground.xaml
    /// </summary>
    internal partial class userControlClubBadgeBackground : UserControl
    {
        private byte[] pixels = null;
        private byte[] original = null;
        private BitmapSource newBms = null;

        public userControlClubBadgeBackground()
        {
            InitializeComponent();
        }

        //Load Club Badge From Theme With Primary Kit Colours
        public void loadBadge(string theme, FMRTE_Framework.GameObjects.KitAndColours current_Kit)
        {
            try
            {
                // All exceptions are swallowed. Clearing first means a failure before assignment
                // leaves the background blank rather than showing the previous club. A failure
                // during recolouring leaves the uncoloured image.
                clubBadge.Source = null;
                BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CBB/" + current_Kit.KitStyle + ".png"), System.UriKind.Absolute));
                // replaceColor takes its input from clubBadge.Source, so this assignment must come
                // before that call.
                clubBadge.Source = src;

                List<Color> oldColors = new List<Color>();
                List<Color> newColors = new List<Color>();

                // The background images use these three marker colours, each replaced by the kit
                // colour at the same index in newColors.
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
                // Any exception here, such as a missing nation image, falls back to loadBadge
                // using current_Kit's style.
                clubBadge.Source = null;
                BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CBB/" + nationID + ".png"), System.UriKind.Absolute));
                clubBadge.Source = src;

                List<Color> oldColors = new List<Color>();
                List<Color> newColors = new List<Color>();

                oldColors.Add(Color.FromRgb(0, 85, 255)); //Outline Replacement
                oldColors.Add(Color.FromRgb(0, 255, 0)); //Foreground Replacement
                oldColors.Add(Color.FromRgb(255, 0, 0)); //Background Replacement

                newColors.Add(current_Kit.Outline); //Replace With Primary Outline
                newColors.Add(current_Kit.Foreground); //Replace With Primary Foreground
                newColors.Add(current_Kit.Background); //Replace With Primary Background

                clubBadge.Source = replaceColor(clubBadge.Source, oldColors, newColors, 130);
                src = null;
            }
            catch (System.Exception) { loadBadge(theme, current_Kit); } //Null Exception...
        }

        /// <summary>
        /// Pixels close to oldColors[j] take newColors[j]. newColors must hold at least as many
        /// entries as oldColors, or indexing it throws. The input bitmap is only read; a new frozen
        /// Bgra32 bitmap is returned.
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

            // Treats each pixel as 4 bytes ordered blue, green, red, alpha; only the first three
            // are rewritten, so alpha and transparency survive.
            for (int i = 0; i < pixelsDataSize; i += 4) //Byte Array pixels Contains Colours For Each Pixel
            {
                byte blue = pixels[i];
                byte green = pixels[i + 1];
                byte red = pixels[i + 2];

                // Each channel must lie strictly within tol of the old value, bounded by 0 to 255.
                // With tol 130, old 255 accepts 126 to 255, old 0 accepts 0 to 129, and old 85
                // accepts 0 to 214. The first matching colour wins because of the break. The
                // outline and foreground ranges overlap, for example blue 127, green 200, red 50,
                // so the order of the lists decides which replacement applies.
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
        internal void loadBadgeByShirt(string theme, FMRTE_Framework.GameObjects.KitAndColours firstShirt)
        {
            try
            {
                // A null shirt keeps the current background unchanged, whereas loadBadge clears it
                // before loading.
                if (firstShirt != null)
                {
                    clubBadge.Source = null;
                    BitmapImage src = new BitmapImage(new System.Uri(System.IO.Path.GetFullPath("Themes/" + theme + "/CBB/" + firstShirt.KitStyle + ".png"), System.UriKind.Absolute));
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
