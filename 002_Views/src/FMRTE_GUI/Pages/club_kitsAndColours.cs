/*
 * Edits a club's kits and colours: load builds a Club from a pointer, sorts its kits by KitNumber
 * into a list and selects the first one, and showKitItem copies that kit's type, style and five
 * colours into working fields. The colour buttons, style arrows and type combo change only those
 * working fields, and each change calls refreshExamples. refreshExamples loads template images
 * from the theme folder and recolours them through replaceColorV2 to preview the result. save
 * writes the working fields back into the selected kit, picking which fields by kit type. The
 * working fields hold one kit at a time, so showKitItem must run before any edit or save has an
 * effect.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.IO;





namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for club_kitsAndColours.xaml
    /// </summary>
    partial class club_kitsAndColours : basePage
    {
        /// <summary>
        /// Club built by load from the pointer it is given; its KitsAndColours collection is what
        /// load lists and what save and showKitItem check.
        /// </summary>
        private Club currentC;
        /// <summary>
        /// The list entry being edited, which save writes the working fields into. Every button
        /// handler does nothing while it is null, which is the case until showKitItem first runs.
        /// </summary>
        private KitAndColours currentKit = null;
        /// <summary>
        /// Working kit type, taken from the kit in showKitItem or from the type combo. save copies
        /// it into the kit, and it decides which preview refreshExamples builds.
        /// </summary>
        private KitTypes currentKitType;
        /// <summary>
        /// Working style number shown by lblCurrentStyle; the style arrows keep it between 1 and
        /// the per-type maximum, and Icon and Text use 1.
        /// </summary>
        private byte currentKitStyle;
        /// <summary>
        /// Scratch buffers for the recolouring methods; each call fills them and sets them back to
        /// null before returning, so no pixel data is held between calls.
        /// </summary>
        private byte[] pixels = null;
        private byte[] original = null;      // Create original array

        /// <summary>
        /// Working colours copied from the kit in showKitItem and changed by the colour pickers;
        /// they reach the kit only through save.
        /// </summary>
        private System.Windows.Media.Color backgroundColor;
        private System.Windows.Media.Color foregroundColor;
        private System.Windows.Media.Color outlineColor;
        private System.Windows.Media.Color numberColor;
        private System.Windows.Media.Color numberOutlineColor;

        /// <summary>
        /// Kits sorted by KitNumber and bound to list_Kits, so a selected index in the list box is
        /// an index into this list.
        /// </summary>
        private List<KitAndColours> list;
        /// <summary>
        /// Scratch for the bitmap built by the recolouring methods, set back to null before they
        /// return.
        /// </summary>
        private BitmapSource newBms = null;

        public club_kitsAndColours()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Sets the page up for the club at ptr. Any exception is shown in a message box with its
        /// stack trace instead of being passed on, leaving the page as far as it got.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                currentC = new Club(ptr);

                initList();

                fillCombos();

                // With no kits the list stays unbound and null, so save writes nothing and
                // showKitItem is never reached.
                if (currentC.KitsAndColours.Count > 0)
                {
                    list = currentC.KitsAndColours.OrderBy(p => p.KitNumber).ToList();
                    foreach (KitAndColours kit in list)
                        addItem(kit);

                    list_Kits.ItemsSource = list;
                    // Selecting the first kit raises the list's selection change;
                    // listAffClubs_SelectionChanged, when handling it, loads that kit through
                    // showKitItem.
                    list_Kits.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + "\r\n\r\n" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Copies the working fields into the selected kit and returns the localised "Ok" string,
        /// also when nothing was written because no kit is listed or selected.
        /// </summary>
        public override string save()
        {
            if (currentC.KitsAndColours != null && list != null)
                if (list_Kits.SelectedIndex > -1)
                {
                    // The type is written first so the switch below picks the fields of the type
                    // the user chose, not the type the kit had when it was loaded.
                    currentKit.KitType = currentKitType;

                    // Each type writes only the fields its preview lets the user edit: Shirt all
                    // five colours and the style, Shorts and Socks three colours and the style,
                    // Icon three colours plus the number colour, Text foreground and background.
                    // Fields a type does not write keep their earlier values in the kit.
                    switch (currentKit.KitType)
                    {
                        case KitTypes.Shirt:
                            currentKit.Foreground = foregroundColor;
                            currentKit.Background = backgroundColor;
                            currentKit.Outline = outlineColor;
                            currentKit.NumberColor = numberColor;
                            currentKit.NumberOutlineColor = numberOutlineColor;
                            currentKit.KitStyle = currentKitStyle;
                            break;

                        case KitTypes.Shorts:
                            currentKit.Foreground = foregroundColor;
                            currentKit.Background = backgroundColor;
                            currentKit.Outline = outlineColor;
                            currentKit.KitStyle = currentKitStyle;
                            break;

                        case KitTypes.Socks:
                            currentKit.Foreground = foregroundColor;
                            currentKit.Background = backgroundColor;
                            currentKit.Outline = outlineColor;
                            currentKit.KitStyle = currentKitStyle;
                            break;

                        case KitTypes.Icon:
                            currentKit.Foreground = foregroundColor;
                            currentKit.Background = backgroundColor;
                            currentKit.Outline = outlineColor;
                            currentKit.NumberColor = numberColor;
                            break;

                        case KitTypes.Text:
                            currentKit.Foreground = foregroundColor;
                            currentKit.Background = backgroundColor;
                            break;
                    }
                }

            string returnValue = mainFrm.getString("Ok");

            return returnValue;
        }


        private void initList()
        {
        }


        private void fillCombos()
        {
            // Clearing first keeps repeated load calls from adding the types twice. The five kit
            // types are added as enum values, so SelectedItem can be cast straight back to
            // KitTypes in cmbItemType_SelectionChanged.
            cmbItemType.Items.Clear();

            int id = cmbItemType.Items.Add(KitTypes.Shirt);

            id = cmbItemType.Items.Add(KitTypes.Icon);

            id = cmbItemType.Items.Add(KitTypes.Text);

            id = cmbItemType.Items.Add(KitTypes.Shorts);

            id = cmbItemType.Items.Add(KitTypes.Socks);
        }


        public void addItem(KitAndColours kit)
        {
        }

        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // -1 means nothing is selected, as when the selection is cleared, and there is no kit
            // to show then.
            if (list_Kits.SelectedIndex != -1)
                showKitItem(list_Kits.SelectedIndex);
        }


        /// <summary>
        /// Loads the kit at index in the sorted list into the working fields, sets the colour
        /// buttons to its colours, and rebuilds the preview and the style arrows.
        /// </summary>
        private void showKitItem(int index)
        {
            // The combo is set before currentKit is replaced, so a combo handler running on that
            // change still sees the previously shown kit. The assignments below and the refresh at
            // the end then replace whatever it set.
            if (currentC.KitsAndColours.Count > 0 && list[index] != null)
            {
                // Get the kit type
                cmbItemType.SelectedItem = list[index].KitType;
                lblCurrentStyle.Content = "" + list[index].KitStyle;
                // From here the working fields below belong to this kit until another one is
                // shown.
                currentKit = list[index];

                // Get the colours for the kit
                backgroundColor = currentKit.Background;
                foregroundColor = currentKit.Foreground;
                outlineColor = currentKit.Outline;
                numberColor = currentKit.NumberColor;
                numberOutlineColor = currentKit.NumberOutlineColor;

                // Each colour button shows its colour as its own background, so the buttons double
                // as swatches.
                btnBackground.Background = new SolidColorBrush(backgroundColor);
                btnForeground.Background = new SolidColorBrush(foregroundColor);
                btnOutline.Background = new SolidColorBrush(outlineColor);
                btnNumber.Background = new SolidColorBrush(numberColor);
                btnNumberOutlineColour.Background = new SolidColorBrush(numberOutlineColor);

                // Shirt, Shorts and Socks keep the stored style and show the style arrows. Icon
                // and Text have no styles, so the arrows are hidden and the style is fixed at 1.
                switch (currentKit.KitType)
                {
                    case KitTypes.Shirt:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Shorts:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Socks:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Icon:
                        gridStyles.Visibility = System.Windows.Visibility.Hidden;
                        currentKitStyle = 1;
                        break;
                    case KitTypes.Text:
                        gridStyles.Visibility = System.Windows.Visibility.Hidden;
                        currentKitStyle = 1;
                        break;
                }

                // The type is set last, just before refreshExamples and refresthStylesButtons,
                // which both read it together with currentKitStyle.
                currentKitType = currentKit.KitType;

                refreshExamples();

                refresthStylesButtons();
            }
        }


        /// <summary>
        /// Rebuilds the preview for currentKitType from the working colours and style. Everything
        /// is hidden first, then each case shows only the images and colour buttons its type uses.
        /// Errors go to mainFrm.displayErrorMessage with the kit type added.
        /// </summary>
        private void refreshExamples()
        {
            try
            {
                if (currentKit != null)
                {
                    byte kitStyle = currentKitStyle;
                    // Theme path the template file names are appended to. The URIs are built as
                    // absolute, so it must be a full path ending in a separator for the names to
                    // join correctly.
                    String path = mainFrm.getFullThemePath;

                    // gridFront is not collapsed here; each image case makes it visible, and Text
                    // collapses it itself.
                    gridBack.Visibility = System.Windows.Visibility.Collapsed;
                    imgEffect.Visibility = System.Windows.Visibility.Collapsed;
                    lblExampleText.Visibility = System.Windows.Visibility.Collapsed;

                    // All five colour buttons are hidden, and each case shows back only the ones
                    // for the colours its type uses.
                    btnBackground.Visibility = System.Windows.Visibility.Hidden;
                    btnForeground.Visibility = System.Windows.Visibility.Hidden;
                    btnOutline.Visibility = System.Windows.Visibility.Hidden;
                    btnNumber.Visibility = System.Windows.Visibility.Hidden;
                    btnNumberOutlineColour.Visibility = System.Windows.Visibility.Hidden;

                    List<System.Windows.Media.Color> oldColours = new List<System.Windows.Media.Color>();
                    List<System.Windows.Media.Color> newColours = new List<System.Windows.Media.Color>();

                    switch (currentKitType)
                    {
                        case KitTypes.Shirt:

                            BitmapImage shirtFront;
                            BitmapImage shirtBack;

                            // Style 0 has no template of its own and falls back to style 1; for
                            // example, style 12 loads kits/shirts/12f.png and kits/shirts/12b.png.
                            if (kitStyle > 0)
                            {
                                shirtFront = new BitmapImage(new Uri(path + @"kits/shirts/" + kitStyle + "f.png", UriKind.Absolute));
                                shirtBack = new BitmapImage(new Uri(path + @"kits/shirts/" + kitStyle + "b.png", UriKind.Absolute));
                            }
                            else
                            {
                                shirtFront = new BitmapImage(new Uri(path + @"kits/shirts/1f.png", UriKind.Absolute));
                                shirtBack = new BitmapImage(new Uri(path + @"kits/shirts/1b.png", UriKind.Absolute));
                            }

                            // The number preview always uses the template for number 1.
                            BitmapImage shirtNumber = new BitmapImage(new Uri(path + @"kits/numbers/1.png", UriKind.Absolute));

                            imgItem.Source = null;
                            imgKitBack.Source = null;
                            imgNumber.Source = null;

                            imgItem.Source = shirtFront;
                            imgKitBack.Source = shirtBack;
                            imgNumber.Source = shirtNumber;

                            // Front
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 85, 255));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));

                            // Template colours map by position: the blue (0,85,255) areas become
                            // the outline colour, green (0,255,0) the foreground and red (255,0,0)
                            // the background. replaceColorV2 pairs the two lists by index, so both
                            // must keep the same order.
                            newColours.Add(outlineColor);
                            newColours.Add(foregroundColor);
                            newColours.Add(backgroundColor);

                            // With tolerance 130 a channel matches when it lies strictly within
                            // 130 of the template value; for the blue template that is blue
                            // 126–255, green 0–214 and red 0–129. The first template in list order
                            // that matches wins, so a pure green pixel (0,255,0) fails the blue
                            // template on blue and becomes the foreground colour.
                            imgItem.Source = replaceColorV2(imgItem.Source, oldColours, newColours, 130);

                            // Kit back
                            imgKitBack.Source = replaceColorV2(imgKitBack.Source, oldColours, newColours, 130);

                            // The lists are reused for the number image, which has its own two
                            // template colours.
                            oldColours.Clear();
                            newColours.Clear();

                            // Number
                            oldColours.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));

                            // In the number template, red becomes the number colour and green the
                            // number outline colour.
                            newColours.Add(numberColor);
                            newColours.Add(numberOutlineColor);

                            imgNumber.Source = replaceColorV2(imgNumber.Source, oldColours, newColours, 130);

                            shirtFront = null;
                            shirtBack = null;

                            // Only Shirt shows the back image, the effect overlay and all five
                            // colour buttons.
                            gridFront.Visibility = System.Windows.Visibility.Visible;
                            gridBack.Visibility = System.Windows.Visibility.Visible;
                            imgEffect.Visibility = System.Windows.Visibility.Visible;

                            btnBackground.Visibility = System.Windows.Visibility.Visible;
                            btnForeground.Visibility = System.Windows.Visibility.Visible;
                            btnOutline.Visibility = System.Windows.Visibility.Visible;

                            btnNumber.Visibility = System.Windows.Visibility.Visible;
                            btnNumberOutlineColour.Visibility = System.Windows.Visibility.Visible;
                            break;

                        // Shorts and Socks use the same three-colour mapping as the shirt on a
                        // front image only, from their own style folders, and show three colour
                        // buttons.
                        case KitTypes.Shorts:
                            BitmapImage shortsFront;

                            if (kitStyle > 0)
                            {
                                shortsFront = new BitmapImage(new Uri(path + @"kits/shorts/" + kitStyle + "f.png", UriKind.Absolute));
                            }
                            else
                            {
                                shortsFront = new BitmapImage(new Uri(path + @"kits/shorts/1f.png", UriKind.Absolute));
                            }

                            imgItem.Source = null;
                            imgKitBack.Source = null;

                            imgItem.Source = shortsFront;

                            // Front
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 85, 255));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));

                            newColours.Add(outlineColor);
                            newColours.Add(foregroundColor);
                            newColours.Add(backgroundColor);

                            imgItem.Source = replaceColorV2(imgItem.Source, oldColours, newColours, 130);

                            shortsFront = null;

                            btnBackground.Visibility = System.Windows.Visibility.Visible;
                            btnForeground.Visibility = System.Windows.Visibility.Visible;
                            btnOutline.Visibility = System.Windows.Visibility.Visible;

                            gridFront.Visibility = System.Windows.Visibility.Visible;
                            break;

                        case KitTypes.Socks:
                            BitmapImage socksFront;

                            if (kitStyle > 0)
                            {
                                socksFront = new BitmapImage(new Uri(path + @"kits/socks/" + kitStyle + "f.png", UriKind.Absolute));
                            }
                            else
                            {
                                socksFront = new BitmapImage(new Uri(path + @"kits/socks/1f.png", UriKind.Absolute));
                            }

                            imgItem.Source = null;
                            imgKitBack.Source = null;

                            imgItem.Source = socksFront;

                            // Front
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 85, 255));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));

                            newColours.Add(outlineColor);
                            newColours.Add(foregroundColor);
                            newColours.Add(backgroundColor);

                            imgItem.Source = replaceColorV2(imgItem.Source, oldColours, newColours, 130);

                            socksFront = null;

                            btnBackground.Visibility = System.Windows.Visibility.Visible;
                            btnForeground.Visibility = System.Windows.Visibility.Visible;
                            btnOutline.Visibility = System.Windows.Visibility.Visible;

                            gridFront.Visibility = System.Windows.Visibility.Visible;
                            break;

                        case KitTypes.Icon:
                            // The icon has one template with no styles and uses the same
                            // three-colour mapping. Its number colour button is shown and save
                            // writes that colour, but this preview uses only the three colours.
                            BitmapImage icon = new BitmapImage(new Uri(path + @"kits/icon.gif", UriKind.Absolute));
                            imgItem.Source = null;
                            imgKitBack.Source = null;
                            imgItem.Source = icon;

                            // Front
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 85, 255));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
                            oldColours.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));

                            newColours.Add(outlineColor);
                            newColours.Add(foregroundColor);
                            newColours.Add(backgroundColor);

                            imgItem.Source = replaceColorV2(imgItem.Source, oldColours, newColours, 130);

                            icon = null;

                            btnBackground.Visibility = System.Windows.Visibility.Visible;
                            btnForeground.Visibility = System.Windows.Visibility.Visible;
                            btnOutline.Visibility = System.Windows.Visibility.Visible;
                            btnNumber.Visibility = System.Windows.Visibility.Visible;

                            gridFront.Visibility = System.Windows.Visibility.Visible;
                            break;

                        // Text has no image; the example label is drawn in the foreground colour
                        // on the background colour.
                        case KitTypes.Text:
                            gridBack.Visibility = System.Windows.Visibility.Collapsed;
                            gridFront.Visibility = System.Windows.Visibility.Collapsed;
                            lblExampleText.Visibility = System.Windows.Visibility.Visible;

                            imgItem.Source = null;
                            imgKitBack.Source = null;

                            lblExampleText.Foreground = new SolidColorBrush(foregroundColor);
                            lblExampleText.Background = new SolidColorBrush(backgroundColor);

                            btnBackground.Visibility = System.Windows.Visibility.Visible;
                            btnForeground.Visibility = System.Windows.Visibility.Visible;
                            break;
                    }

                    oldColours.Clear();
                    newColours.Clear();

                    oldColours = null;
                    newColours = null;
                }
            }
            catch (Exception ex)
            {
                mainFrm.displayErrorMessage(ex, String.Empty, "current kit type: " + currentKitType.ToString());
            }
        }


        /// <summary>
        /// Single-colour form of replaceColorV2. It reads into a fixed 540800-byte buffer with a
        /// 2000-byte stride rather than sizes taken from the image, and skips the conversion to
        /// Bgra32. Its B, G, R, A byte order therefore holds only for sources already in that
        /// format. Pixels within tol of oldColor on every channel get newColor's RGB, and alpha is
        /// kept.
        /// </summary>
        public System.Windows.Media.ImageSource replaceColor(System.Windows.Media.ImageSource src, System.Windows.Media.Color oldColor, System.Windows.Media.Color newColor, int tol)
        {
            BitmapSource bms = (BitmapSource)src;
            bms.Freeze();

            pixels = new byte[540800]; // 1300 * 416
            try
            {
                bms.CopyPixels(pixels, 2000, 0);
            }
            catch (Exception e)
            {
                // A failed copy is only reported; the loop then runs over the buffer as it was
                // allocated, zero-filled.
                System.Windows.MessageBox.Show(e.Message);
            }

            for (int i = 0; i < 540800; i += 4)
            {
                byte red = pixels[i + 2];
                byte green = pixels[i + 1];
                byte blue = pixels[i];


                if (blue > oldColor.B - tol && blue < (oldColor.B + tol) &&
                       green > oldColor.G - tol && green < (oldColor.G + tol) &&
                       red > oldColor.R - tol && red < (oldColor.R + tol))
                {
                    pixels[i + 2] = newColor.R;
                    pixels[i + 1] = newColor.G;
                    pixels[i] = newColor.B;
                }
            }

            original = new byte[540800];      // Set length
            pixels.CopyTo(original, 0);     // 0 is beginning index

            // The new bitmap takes the source's size and DPI and is declared Bgra32.
            newBms = BitmapSource.Create(bms.PixelWidth, bms.PixelHeight, bms.DpiX, bms.DpiY,
                        System.Windows.Media.PixelFormats.Bgra32, null, pixels,
                        2000);

            src = newBms;
            src.Freeze();
            bms = null;
            newBms = null;
            pixels = null;
            original = null;

            src.Freeze();

            return src;
        }


        /// <summary>
        /// Returns a frozen copy of src in which each pixel close to one of oldColors is replaced
        /// by the newColors entry at the same index, so newColors needs at least as many entries as
        /// oldColors. Alpha bytes are never changed, so transparent parts of a template stay
        /// transparent.
        /// </summary>
        public System.Windows.Media.ImageSource replaceColorV2(System.Windows.Media.ImageSource src, List<System.Windows.Media.Color> oldColors, List<System.Windows.Media.Color> newColors, int tol)
        {
            // Converting to Bgra32 first makes every pixel four bytes in blue, green, red, alpha
            // order whatever the file's own format, which the loop's offsets rely on.
            BitmapSource bms = new FormatConvertedBitmap((BitmapSource)src, System.Windows.Media.PixelFormats.Bgra32, null, 0);
            bms.Freeze();
            int size = bms.PixelWidth * bms.PixelHeight;
            System.Windows.Media.PixelFormat format = bms.Format;
            // Buffer size in bytes: a 100×50 image gives 5000 pixels × 32 bits / 8 = 20000 bytes,
            // copied with a stride of 100 × 4 = 400 bytes per row.
            int colorArraySize = size * format.BitsPerPixel / 8;
            pixels = new byte[colorArraySize];

            try
            {
                bms.CopyPixels(pixels, bms.PixelWidth * format.BitsPerPixel / 8, 0);
            }
            catch (Exception e)
            {
                // A failed copy is only reported; the loop then runs over the zero-filled buffer
                // as allocated.
                System.Windows.MessageBox.Show(e.Message);
            }

            for (int i = 0; i < colorArraySize; i += 4)
            {
                byte red = pixels[i + 2];
                byte green = pixels[i + 1];
                byte blue = pixels[i];

                for (int j = 0; j < oldColors.Count; j++)
                {
                    System.Windows.Media.Color curOldColor = oldColors[j];
                    System.Windows.Media.Color curNewColor = newColors[j];

                    // Bounds are computed as int, so they can go below 0 or above 255, and they
                    // are strict: a channel must lie strictly inside the old value plus or minus
                    // tol.
                    if (blue > curOldColor.B - tol && blue < (curOldColor.B + tol) &&
                           green > curOldColor.G - tol && green < (curOldColor.G + tol) &&
                           red > curOldColor.R - tol && red < (curOldColor.R + tol))
                    {
                        pixels[i + 2] = curNewColor.R;
                        pixels[i + 1] = curNewColor.G;
                        pixels[i] = curNewColor.B;
                        // Stopping at the first match means earlier list entries win when a pixel
                        // is close to more than one old colour.
                        break; // No need to check for other colours
                    }
                }
            }

            original = new byte[colorArraySize];      // Set length
            pixels.CopyTo(original, 0);     // 0 is beginning index

            // The result keeps the source's size and DPI and uses the same stride as the copy.
            newBms = BitmapSource.Create(bms.PixelWidth, bms.PixelHeight, bms.DpiX, bms.DpiY,
                        System.Windows.Media.PixelFormats.Bgra32, null, pixels,
                        bms.PixelWidth * format.BitsPerPixel / 8);

            src = newBms;
            // Frozen so the returned image cannot be changed; the scratch fields are cleared so no
            // pixel buffer outlives the call.
            src.Freeze();
            bms = null;
            newBms = null;
            pixels = null;
            original = null;

            src.Freeze();

            return src;
        }



        /// <summary>
        /// Opens a Windows Forms colour dialog seeded with the current background colour and shown
        /// fully opened, then stores its colour in backgroundColor, updates the button and redraws
        /// the preview. The colour is read whatever the dialog returns, FromRgb gives it full
        /// opacity, and the kit itself changes only in save.
        /// </summary>
        private void btnBackground_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
                colorPicker.Color = System.Drawing.Color.FromArgb(backgroundColor.R, backgroundColor.G, backgroundColor.B);
                colorPicker.FullOpen = true;

                colorPicker.ShowDialog();

                System.Drawing.Color selectedColour = colorPicker.Color;
                backgroundColor = System.Windows.Media.Color.FromRgb(selectedColour.R, selectedColour.G, selectedColour.B);
                btnBackground.Background = new SolidColorBrush(backgroundColor);

                refreshExamples();
            }
        }

        /// <summary>
        /// Same steps as btnBackground_Click for the foreground colour, with the dialog in its
        /// default layout rather than fully opened.
        /// </summary>
        private void btnForeground_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
                colorPicker.Color = System.Drawing.Color.FromArgb(foregroundColor.R, foregroundColor.G, foregroundColor.B);

                colorPicker.ShowDialog();

                System.Drawing.Color selectedColour = colorPicker.Color;
                foregroundColor = System.Windows.Media.Color.FromRgb(selectedColour.R, selectedColour.G, selectedColour.B);
                btnForeground.Background = new SolidColorBrush(foregroundColor);

                refreshExamples();
            }
        }

        /// <summary>
        /// Same steps as btnForeground_Click for the outline colour, which the templates' blue
        /// areas take.
        /// </summary>
        private void btnOutline_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
                colorPicker.Color = System.Drawing.Color.FromArgb(outlineColor.R, outlineColor.G, outlineColor.B);

                colorPicker.ShowDialog();

                System.Drawing.Color selectedColour = colorPicker.Color;
                outlineColor = System.Windows.Media.Color.FromRgb(selectedColour.R, selectedColour.G, selectedColour.B);
                btnOutline.Background = new SolidColorBrush(outlineColor);

                refreshExamples();
            }
        }

        /// <summary>
        /// Same steps for the number colour; only the shirt preview redraws with it.
        /// </summary>
        private void btnNumber_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
                colorPicker.Color = System.Drawing.Color.FromArgb(numberColor.R, numberColor.G, numberColor.B);

                colorPicker.ShowDialog();

                System.Drawing.Color selectedColour = colorPicker.Color;
                numberColor = System.Windows.Media.Color.FromRgb(selectedColour.R, selectedColour.G, selectedColour.B);
                btnNumber.Background = new SolidColorBrush(numberColor);

                refreshExamples();
            }
        }

        /// <summary>
        /// Same steps for the number outline colour, which only the shirt's number image uses.
        /// </summary>
        private void btnNumberOutlineColour_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
                colorPicker.Color = System.Drawing.Color.FromArgb(numberOutlineColor.R, numberOutlineColor.G, numberOutlineColor.B);

                colorPicker.ShowDialog();

                System.Drawing.Color selectedColour = colorPicker.Color;
                numberOutlineColor = System.Windows.Media.Color.FromRgb(selectedColour.R, selectedColour.G, selectedColour.B);
                btnNumberOutlineColour.Background = new SolidColorBrush(numberOutlineColor);

                refreshExamples();
            }
        }

        /// <summary>
        /// Steps to the next style up to the type's maximum: 53 for Shirt, 9 for Shorts, 15 for
        /// Socks. Icon and Text keep a maximum of 0, so style 1 is neither below nor equal to it
        /// and nothing changes. For a shirt on style 52, a click moves to 53 and then disables the
        /// button.
        /// </summary>
        private void btnNextStyle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                byte maxNoOfStyles = 0;
                switch (currentKitType)
                {
                    case KitTypes.Shirt:
                        maxNoOfStyles = 53;
                        break;
                    case KitTypes.Shorts:
                        maxNoOfStyles = 9;
                        break;
                    case KitTypes.Socks:
                        maxNoOfStyles = 15;
                        break;
                    case KitTypes.Icon:
                        break;
                    case KitTypes.Text:
                        break;
                }

                if (currentKitStyle < maxNoOfStyles)
                {
                    currentKitStyle++;
                    btnPrevStyle.IsEnabled = true;

                    lblCurrentStyle.Content = currentKitStyle;

                    refreshExamples();
                }

                if (currentKitStyle == maxNoOfStyles)
                {
                    btnNextStyle.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Steps back one style with 1 as the floor; the click that reaches 1 disables the button.
        /// A stored style of 0 is above neither bound, so it is left as it is.
        /// </summary>
        private void btnPrevStyle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                if (currentKitStyle > 1)
                {
                    currentKitStyle--;
                    btnNextStyle.IsEnabled = true;

                    lblCurrentStyle.Content = currentKitStyle;

                    refreshExamples();
                }

                if (currentKitStyle == 1)
                {
                    btnPrevStyle.IsEnabled = false;
                }
            }
        }


        /// <summary>
        /// Sets the arrows' enabled state from currentKitStyle and the same per-type maximums as
        /// btnNextStyle_Click, so the two tables must change together. A style outside both tests,
        /// such as 0 for the back arrow or 1 with a maximum of 0 for the forward arrow, leaves that
        /// arrow as it was.
        /// </summary>
        private void refresthStylesButtons()
        {
            byte maxNoOfStyles = 0;
            switch (currentKitType)
            {
                case KitTypes.Shirt:
                    maxNoOfStyles = 53;
                    break;
                case KitTypes.Shorts:
                    maxNoOfStyles = 9;
                    break;
                case KitTypes.Socks:
                    maxNoOfStyles = 15;
                    break;
                case KitTypes.Icon:
                    break;
                case KitTypes.Text:
                    break;
            }

            if (currentKitStyle < maxNoOfStyles)
            {
                btnNextStyle.IsEnabled = true;
            }

            if (currentKitStyle == maxNoOfStyles)
            {
                btnNextStyle.IsEnabled = false;
            }

            if (currentKitStyle == 1)
            {
                btnPrevStyle.IsEnabled = false;
            }

            if (currentKitStyle > 1)
            {
                btnPrevStyle.IsEnabled = true;
            }
        }

        /// <summary>
        /// Changing the type restarts at style 1 and shows the style arrows only for Shirt, Shorts
        /// and Socks. Nothing reaches the kit until save, which then writes the fields of the new
        /// type. The null check skips any change raised before the first kit is shown.
        /// </summary>
        private void cmbItemType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (currentKit != null && cmbItemType.SelectedItem != null)
            {
                currentKitType = (KitTypes)cmbItemType.SelectedItem;
                currentKitStyle = 1;

                switch (currentKitType)
                {
                    case KitTypes.Shirt:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case KitTypes.Shorts:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case KitTypes.Socks:
                        gridStyles.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case KitTypes.Icon:
                        gridStyles.Visibility = System.Windows.Visibility.Hidden;
                        break;
                    case KitTypes.Text:
                        gridStyles.Visibility = System.Windows.Visibility.Hidden;
                        break;
                }

                refreshExamples();

                refresthStylesButtons();
            }
        }

    }
}
