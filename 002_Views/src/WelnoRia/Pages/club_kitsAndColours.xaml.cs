/*
 * Backs a WPF page that lists a club's kit items and lets the user recolour and restyle one item
 * at a time, with a live preview. load builds the Club from a pointer, sorts its kits by KitNumber
 * into the list box, and selecting an entry runs showKitItem, which copies that kit's type, style
 * and five colours into page fields. The colour buttons, style arrows and type combo change only
 * those fields, and each change calls refreshExamples, which loads theme PNGs and replaces fixed
 * marker colours with the chosen ones through replaceColorV2. save copies the fields back onto the
 * selected kit, picking the properties by type, and returns a string looked up by key from
 * mainFrm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using FMRTE_Framework;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace  WelnoRia.Pages
{
    public partial class club_kitsAndColours : basePage
    {
        /// <summary>
        /// Club built in load from the pointer passed in; its KitsAndColours collection is what the
        /// page lists and edits.
        /// </summary>
        Club currentC;
        /// <summary>
        /// Kit currently shown and the one save writes to; it stays null until the first selection,
        /// and the button and combo handlers do nothing while it is null.
        /// </summary>
        KitAndColours currentKit = null;
        /// <summary>
        /// Working type and style for currentKit, changed by the combo and the style arrows, read
        /// by refreshExamples and written back only in save.
        /// </summary>
        KitTypes currentKitType;
        byte currentKitStyle;
        /// <summary>
        /// Working colours copied from the kit in showKitItem and changed by the colour dialogs.
        /// Selecting another kit reloads them, so changes not saved before switching are replaced
        /// by the new kit's values.
        /// </summary>
        Color backgroundColor;
        Color foregroundColor;
        Color outlineColor;
        Color numberColor;
        Color numberOutlineColor;
        /// <summary>
        /// Kits sorted by KitNumber; it is the list box's ItemsSource, so a SelectedIndex from the
        /// list box indexes straight into this list.
        /// </summary>
        List<KitAndColours> list;

        /// <summary>
        /// Scratch buffers shared by both recolour methods, which allocate them per call and set
        /// them back to null before returning.
        /// </summary>
        byte[] pixels = null;
        byte[] original = null;
        BitmapSource newBms = null;

        public club_kitsAndColours()
        {
            InitializeComponent();
        }

        public override void load(int ptr)
        {
            try
            {
                // Any failure from here on, including building the Club, is caught below and shown
                // in a message box together with the stack trace.
                currentC = new Club(ptr);

                initList();
                fillCombos();
                // With no kits, list stays null and nothing is selected, so save skips writing and
                // the handlers keep finding currentKit null.
                if(currentC.KitsAndColours.Count >0)
                {
                    list = currentC.KitsAndColours.OrderBy(p => p.KitNumber).ToList();

                    foreach (KitAndColours kit in list)
                    {
                        this.addItem(kit);
                    }

                    list_Kits.ItemsSource = list;
                    // Setting the index raises SelectionChanged, which runs showKitItem for the
                    // first kit and fills the working fields.
                    list_Kits.SelectedIndex = 0;
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " STrace " + ex.StackTrace);
            }
        }

        public override string save()
        {
            

            // Writes only when the page has a list and the list box has a selection; otherwise it
            // just returns the message string.
            if (currentC.KitsAndColours != null && list != null)
            {
                int selIndex = list_Kits.SelectedIndex;
                if(selIndex>-1)
                {
                    // Type is written first, and the switch then follows the working type, so a
                    // kit switched to a new type receives that type's set of properties.
                    currentKit.KitType = currentKitType;

                    switch (currentKit.KitType)
                    {
                        // Shirt is the only case that writes all five colours plus the style;
                        // Shorts and Socks omit the number colours, Icon omits the number outline
                        // and the style, Text writes only foreground and background.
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
                

                
            }
            return mainFrm.getString("/MainWindow/Affiliations/SaveMessage");
        }

        #region methods

        void initList()
        {
        }

        /// <summary>
        /// Adds the five item types in a fixed order; showKitItem and the type handler select by
        /// value, so this order only sets what the user sees.
        /// </summary>
        void fillCombos()
        {
            cmbItemType.Items.Clear();
            cmbItemType.Items.Add(KitTypes.Shirt);
            cmbItemType.Items.Add(KitTypes.Icon);
            cmbItemType.Items.Add(KitTypes.Text);
            cmbItemType.Items.Add(KitTypes.Shorts);
            cmbItemType.Items.Add(KitTypes.Socks);
        }

        public void addItem(KitAndColours kit)
        {
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Ignores deselection (index -1) so showKitItem is never called with an invalid index.
        /// </summary>
        private void listAffClubs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (list_Kits.SelectedIndex != -1)
            {
                showKitItem(list_Kits.SelectedIndex);
            }
        }

        void showKitItem(int index)
        {
            // Reads list[index] directly, so index must be within list; the list box supplies
            // indexes from that same list.
            if (currentC.KitsAndColours.Count > 0 && list[index] != null)
            {

                // Changing the combo selection can raise cmbItemType_SelectionChanged while
                // currentKit still holds the previous kit, which resets the type and style and
                // redraws. The assignments below run afterwards and overwrite those fields, so the
                // new kit's values are the ones that remain. When the type is unchanged, the event
                // does not fire.
                cmbItemType.SelectedItem = list[index].KitType;

                lblCurrentStyle.Content = list[index].KitStyle + "";
                currentKit = list[index];

                backgroundColor = currentKit.Background;
                foregroundColor = currentKit.Foreground;
                outlineColor = currentKit.Outline;
                numberColor = currentKit.NumberColor;
                numberOutlineColor = currentKit.NumberOutlineColor;

                btnBackground.Background = new SolidColorBrush(backgroundColor);
                btnForeground.Background = new SolidColorBrush(foregroundColor);
                btnOutline.Background = new SolidColorBrush(outlineColor);
                btnNumber.Background = new SolidColorBrush(numberColor);
                btnNumberOutlineColour.Background = new SolidColorBrush(numberOutlineColor);

                // Shirts, shorts and socks show the style arrows and keep the stored style; Icon,
                // Text and any other type hide them and force style 1.
                switch (currentKit.KitType)
                {
                    case KitTypes.Shirt:
                        gridStyles.Visibility = Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Shorts:
                        gridStyles.Visibility = Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Socks:
                        gridStyles.Visibility = Visibility.Visible;
                        currentKitStyle = currentKit.KitStyle;
                        break;
                    case KitTypes.Icon:
                    case KitTypes.Text:
                    default:
                        gridStyles.Visibility = Visibility.Collapsed;
                        currentKitStyle = 1;
                        break;
                }

                currentKitType = currentKit.KitType;

                // The redraw runs after every field is set, since refreshExamples reads only the
                // page fields and not currentKit's properties.
                refreshExamples();
                refresthStylesButtons();
            }
        }


        /// <summary>
        /// Rebuilds the preview from the working fields: everything is hidden first and each type
        /// case then shows only the images and colour buttons that apply to it. Theme images come
        /// from mainFrm.getFullThemePath, and any failure is reported through
        /// mainFrm.displayErrorMessage with the type name.
        /// </summary>
        void refreshExamples()
        {
            try
            {
                if (currentKit !=null)
                {
                    byte style = currentKitStyle;
                    gridBack.Visibility = Visibility.Hidden;
                    imgEffect.Visibility = Visibility.Hidden;
                    lblExampleText.Visibility = Visibility.Hidden;
                    btnBackground.Visibility = Visibility.Collapsed;
                    btnForeground.Visibility = Visibility.Collapsed;
                    btnOutline.Visibility = Visibility.Collapsed;
                    btnNumber.Visibility = Visibility.Collapsed;
                    btnNumberOutlineColour.Visibility = Visibility.Collapsed;

                    string path = mainFrm.getFullThemePath;
                    List<Color> oldColors = new List<Color>();
                    List<Color> newColors = new List<Color>();

                    switch (currentKitType)
                    {
                        
                        case KitTypes.Shirt:
                            BitmapImage imgFront;
                            // A style of 0 falls back to image 1; any other value is used as the
                            // file name, so style 12 loads front\12.png.
                            if (style > 0)
                            {
                                imgFront = new BitmapImage(new Uri($"{path}\\logos\\kits\\outfield\\front\\{style}.png", UriKind.Absolute));

                            }
                            else
                            {
                                imgFront = new BitmapImage(new Uri(path + "\\logos\\kits\\outfield\\front\\1.png", UriKind.Absolute));

                            }
                            BitmapImage imgBack;
                            if (style > 0)
                            {
                                imgBack = new BitmapImage(new Uri($"{path}\\logos\\kits\\outfield\\back\\{style}.png", UriKind.Absolute));

                            }
                            else
                            {
                                imgBack = new BitmapImage(new Uri($"{path}\\logos\\kits\\outfield\\back\\1.png", UriKind.Absolute));

                            }
                            BitmapImage imgNumberBitMap;
                            // The number preview always uses the same image, numbers\10.png,
                            // whatever the kit number is.
                            imgNumberBitMap = new BitmapImage(new Uri($"{path}\\logos\\kits\\numbers\\10.png", UriKind.Absolute));
                            imgItem.Source = null;
                            imgKitBack.Source = null;
                            imgNumber.Source = null;

                            //load img front
                            imgItem.Source = imgFront;
                            imgKitBack.Source = imgBack;
                            imgNumber.Source = imgNumberBitMap;

                            // Markers are paired by position with the kit colours below: pixels
                            // near (0,85,255) become outlineColor, near (0,255,0) foregroundColor,
                            // and near (255,0,0) backgroundColor.
                            newColors.Add(Color.FromRgb(0, 85, 255));
                            newColors.Add(Color.FromRgb(0, 255, 0));
                            newColors.Add(Color.FromRgb(255, 0, 0));

                            oldColors.Add(outlineColor);
                            oldColors.Add(foregroundColor);
                            oldColors.Add(backgroundColor);

                            //change img front colours
                            imgItem.Source = replaceColorV2(imgItem.Source, newColors, oldColors, 130);


                            //change img back colours

                            imgKitBack.Source = replaceColorV2(imgKitBack.Source, newColors, oldColors, 130);

                            // The lists are reused for the number image, whose own markers map red
                            // to numberColor and green to numberOutlineColor.
                            oldColors.Clear();
                            newColors.Clear();

                            newColors.Add(Color.FromRgb(255, 0, 0));
                            newColors.Add(Color.FromRgb(0, 255, 0));

                            oldColors.Add(numberColor);
                            oldColors.Add(numberOutlineColor);


                            //change number colour front and back
                            imgNumber.Source = replaceColorV2(imgNumber.Source, newColors, oldColors, 130);

                            imgFront = null;
                            imgBack = null;


                            gridFront.Visibility = Visibility.Visible;
                            gridBack.Visibility = Visibility.Visible;
                            imgEffect.Visibility = Visibility.Visible;
                            btnBackground.Visibility = Visibility.Visible;
                            btnForeground.Visibility = Visibility.Visible;
                            btnOutline.Visibility = Visibility.Visible;
                            btnNumber.Visibility = Visibility.Visible;
                            btnNumberOutlineColour.Visibility = Visibility.Visible;
                            break;
                        // Shorts and socks follow the shirt path with a single image, the same
                        // three markers and no number image; only the three colour buttons come
                        // back.
                        case KitTypes.Shorts:
                            BitmapImage imgShorts;
                            if (style > 0)
                            {
                                imgShorts = new BitmapImage(new Uri($"{path}\\logos\\kits\\shorts\\{style}.png", UriKind.Absolute));

                            }
                            else
                            {
                                imgShorts = new BitmapImage(new Uri($"{path}\\logos\\kits\\shorts\\1.png", UriKind.Absolute));

                            }

                            imgItem.Source = null;
                            imgKitBack.Source = null;


                            //load img shorts
                            imgItem.Source = imgShorts;

                            newColors.Add(Color.FromRgb(0, 85, 255));
                            newColors.Add(Color.FromRgb(0, 255, 0));
                            newColors.Add(Color.FromRgb(255, 0, 0));

                            oldColors.Add(outlineColor);
                            oldColors.Add(foregroundColor);
                            oldColors.Add(backgroundColor);

                            //change img shorts colours
                            imgItem.Source = replaceColorV2(imgItem.Source, newColors, oldColors, 130);

                            imgShorts = null;
                            btnBackground.Visibility = Visibility.Visible;
                            btnForeground.Visibility = Visibility.Visible;
                            btnOutline.Visibility = Visibility.Visible;
                            gridFront.Visibility = Visibility.Visible;
                            break;
                        case KitTypes.Socks:
                            BitmapImage imgSocks;
                            if (style > 0)
                            {
                                imgSocks = new BitmapImage(new Uri($"{path}\\logos\\kits\\socks\\{style}.png", UriKind.Absolute));

                            }
                            else
                            {
                                imgSocks = new BitmapImage(new Uri($"{path}\\logos\\kits\\socks\\1.png", UriKind.Absolute));
                            }

                            imgItem.Source = null;
                            imgKitBack.Source = null;


                            //load img socks
                            imgItem.Source = imgSocks;

                            newColors.Add(Color.FromRgb(0, 85, 255));
                            newColors.Add(Color.FromRgb(0, 255, 0));
                            newColors.Add(Color.FromRgb(255, 0, 0));

                            oldColors.Add(outlineColor);
                            oldColors.Add(foregroundColor);
                            oldColors.Add(backgroundColor);

                            //change img socks colours
                            imgItem.Source = replaceColorV2(imgItem.Source, newColors, oldColors, 130);

                            imgSocks = null;
                            btnBackground.Visibility = Visibility.Visible;
                            btnForeground.Visibility = Visibility.Visible;
                            btnOutline.Visibility = Visibility.Visible;
                            gridFront.Visibility = Visibility.Visible;

                            break;
                        case KitTypes.Icon:
                            // The icon always uses a single fixed image and ignores the style; its
                            // colour buttons include Number even though the preview does not use
                            // numberColor.
                            BitmapImage imgIcon = new BitmapImage(new Uri($"{path}\\logos\\kits\\2D\\kit 0.png", UriKind.Absolute));

                            imgItem.Source = null;
                            imgKitBack.Source = null;

                            //load img icon
                            imgItem.Source = imgIcon;

                            newColors.Add(Color.FromRgb(0, 85, 255));
                            newColors.Add(Color.FromRgb(0, 255, 0));
                            newColors.Add(Color.FromRgb(255, 0, 0));

                            oldColors.Add(outlineColor);
                            oldColors.Add(foregroundColor);
                            oldColors.Add(backgroundColor);

                            //change img kit icon
                            imgItem.Source = replaceColorV2(imgItem.Source, newColors, oldColors, 130);

                            imgIcon = null;
                            btnBackground.Visibility = Visibility.Visible;
                            btnForeground.Visibility = Visibility.Visible;
                            btnOutline.Visibility = Visibility.Visible;
                            btnNumber.Visibility = Visibility.Visible;
                            gridFront.Visibility = Visibility.Visible;
                            break;
                        // Text has no image; the preview is a label drawn in the foreground and
                        // background colours, and only those two buttons are shown.
                        case KitTypes.Text:
                            gridBack.Visibility = Visibility.Hidden;
                            gridFront.Visibility = Visibility.Hidden;

                            lblExampleText.Visibility = Visibility.Visible;
                            imgItem.Source = null;
                            imgKitBack.Source = null;

                            //load text colours
                            lblExampleText.Foreground = new SolidColorBrush(foregroundColor);
                            lblExampleText.Background = new SolidColorBrush(backgroundColor);

                            btnBackground.Visibility = Visibility.Visible;
                            btnForeground.Visibility = Visibility.Visible;
                            break;

                    }
                    oldColors.Clear();
                    newColors.Clear();
                    oldColors = null;
                    newColors = null;

                }
            }
            catch(Exception ex)
            {
                mainFrm.displayErrorMessage(ex, "", "ERROR - Loading " + currentKitType.ToString());
            }
        }

        /// <summary>
        /// Recolours one colour using a fixed buffer size and a fixed row stride of 2000 bytes,
        /// whatever the image's dimensions are. Bytes are read in groups of four as blue, green,
        /// red and alpha, and a pixel whose three channels all fall within tol of oldColor takes
        /// newColor; alpha is left as it was.
        /// </summary>
        public ImageSource replaceColor(ImageSource src, Color oldColor, Color newColor, int tol)
        {

            BitmapSource bms = (BitmapSource)src;
            bms.Freeze();

            pixels = new byte[540800];
            try
            {
                bms.CopyPixels(pixels, 2000, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            for (int i = 0; i < (540800); i += 4)
            {

                byte red = pixels[i + 2];
                byte green = pixels[i + 1];
                byte blue = pixels[i];

                if (blue > oldColor.B - tol && blue < oldColor.B + tol)
                {
                    if (green > oldColor.G - tol && green < oldColor.G + tol)
                    {
                        if (red > oldColor.R - tol && red < oldColor.R + tol)
                        {
                            //replace colour
                            pixels[i + 2] = newColor.R;
                            pixels[i + 1] = newColor.G;
                            pixels[i] = newColor.B;
                        }
                    }
                }
            }
            original = new byte[540800];
            pixels.CopyTo(original, 0);

            //write new image
            newBms = BitmapSource.Create(bms.PixelWidth, bms.PixelHeight, bms.DpiX, bms.DpiY, PixelFormats.Bgra32, null, pixels, 2000);

            src = (BitmapSource)newBms;
            newBms.Freeze();
            bms = null;
            newBms = null;
            pixels = null;
            original = null;
            src.Freeze();

            return src;
        }

        /// <summary>
        /// Recolours several colours in one pass over the pixels. Each pixel is tested against the
        /// first list in order, and the first entry that matches replaces it with the entry at the
        /// same index in the second list; the second list must therefore hold at least as many
        /// entries as the first. The result is a new frozen Bgra32 bitmap.
        /// </summary>
        public ImageSource replaceColorV2(ImageSource src, List<Color> oldColors, List<Color> newColors, int tol)
        {
            BitmapSource bms = (BitmapSource)src;
            bms.Freeze();

            // The buffer size and the CopyPixels stride below are both derived from PixelWidth and
            // BitsPerPixel, and the loop reads the buffer four bytes at a time as blue, green,
            // red, alpha.
            int cnt = (bms.PixelHeight * bms.PixelWidth) * (bms.Format.BitsPerPixel);
            

            pixels = new byte[cnt];
            try
            {
                bms.CopyPixels(pixels, bms.PixelWidth * bms.Format.BitsPerPixel, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            for (int i = 0; i < cnt; i += 4)
            {

                byte red = pixels[i + 2];
                byte green = pixels[i + 1];
                byte blue = pixels[i];

                for(int j =0; j < oldColors.Count; j++)
                {
                    Color oldColor = oldColors[j];
                    Color newColor = newColors[j];
                    // Each channel must lie strictly inside (target - tol, target + tol). With tol
                    // 130 and target (255,0,0), the pixel R200 G60 B40 matches because 200 > 125,
                    // 60 < 130 and 40 < 130, while R120 does not.
                    if (blue > oldColor.B - tol && blue < oldColor.B + tol)
                    {
                        if (green > oldColor.G - tol && green < oldColor.G + tol)
                        {
                            if (red > oldColor.R - tol && red < oldColor.R + tol)
                            {
                                //replace colour
                                pixels[i + 2] = newColor.R;
                                pixels[i + 1] = newColor.G;
                                pixels[i] = newColor.B;
                                // The channel values were read before this loop, so without the
                                // break a later matching entry would overwrite the pixel; the
                                // break makes the earliest matching entry win.
                                break;
                            }
                        }
                    }
                }
                
            }
            original = new byte[cnt];
            pixels.CopyTo(original, 0);

            //write new image
            newBms = BitmapSource.Create(bms.PixelWidth, bms.PixelHeight, bms.DpiX, bms.DpiY, PixelFormats.Bgra32, null, pixels, bms.PixelWidth * bms.Format.BitsPerPixel);

            src = (BitmapSource)newBms;
            newBms.Freeze();
            bms = null;
            newBms = null;
            pixels = null;
            original = null;
            src.Freeze();

            return src;
        }


        #endregion

        #region Event Handlers Buttongs


        /// <summary>
        /// Colour pickers use the WinForms dialog and do not check its result. The dialog starts at
        /// the current colour, so closing it without picking writes the same RGB back; the new
        /// value is opaque because FromRgb sets alpha to 255. The new colour updates the button
        /// swatch and the preview but reaches the kit only through save.
        /// </summary>
        private void btnBackground_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
                dialog.Color = System.Drawing.Color.FromArgb(backgroundColor.R, backgroundColor.G, backgroundColor.B);
                dialog.FullOpen = true;
                dialog.ShowDialog();

                backgroundColor = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                btnBackground.Background = new SolidColorBrush(backgroundColor);

                refreshExamples();
            }

        }

        private void btnForeground_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
                dialog.Color = System.Drawing.Color.FromArgb(foregroundColor.R, foregroundColor.G, foregroundColor.B);
                dialog.ShowDialog();

                foregroundColor = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                btnForeground.Background = new SolidColorBrush(foregroundColor);
                refreshExamples();
            }
        }

        private void btnOutline_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
                dialog.Color = System.Drawing.Color.FromArgb(outlineColor.R, outlineColor.G, outlineColor.B);
                dialog.ShowDialog();

                outlineColor = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                btnOutline.Background = new SolidColorBrush(outlineColor);
                refreshExamples();
            }
        }

        private void btnNumber_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
                dialog.Color = System.Drawing.Color.FromArgb(numberColor.R, numberColor.G, numberColor.B);
                dialog.ShowDialog();

                numberColor = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                btnNumber.Background = new SolidColorBrush(numberColor);
                refreshExamples();
            }
        }

        private void btnNumberOutlineColour_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
                dialog.Color = System.Drawing.Color.FromArgb(numberOutlineColor.R, numberOutlineColor.G, numberOutlineColor.B);
                dialog.ShowDialog();

                numberOutlineColor = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                btnNumberOutlineColour.Background = new SolidColorBrush(numberOutlineColor);
                refreshExamples();
            }
        }

        /// <summary>
        /// Upper bounds are 53 for shirts, 9 for shorts and 15 for socks; other types keep 0, so
        /// nothing changes for them, and their style grid is hidden anyway.
        /// </summary>
        private void btnNextStyle_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                byte max = 0;
                switch (currentKitType)
                {
                    case KitTypes.Shirt:
                        max = 53;
                        break;
                    case KitTypes.Shorts:
                        max = 9;
                        break;
                    case KitTypes.Socks:
                        max = 15;
                        break;
                }


                if (currentKitStyle < max)
                {
                    currentKitStyle = (byte)(currentKitStyle + 1);
                    btnPrevStyle.IsEnabled = true;
                    lblCurrentStyle.Content = currentKitStyle;

                    refreshExamples();
                }
                // Checked after the step so that reaching the bound (for example 8 to 9 on shorts)
                // disables Next straight away.
                if (currentKitStyle == (max))
                {
                    btnNextStyle.IsEnabled = false;
                }
            }
        }

        private void btnPrevStyle_Click(object sender, RoutedEventArgs e)
        {
            if (currentKit != null)
            {
                // Style never goes below 1, and Prev is disabled once it reaches 1.
                if (currentKitStyle > 1)
                {
                    currentKitStyle = (byte)(currentKitStyle - 1);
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
        /// Sets the arrow buttons from currentKitStyle and the type's bound: Next is enabled below
        /// the bound and disabled at it, Prev is disabled at 1 and enabled above it. For a value
        /// outside these cases, such as style 0, an arrow keeps its previous state.
        /// </summary>
        void refresthStylesButtons()
        {
            byte max = 0;
            switch (currentKitType)
            {
                case KitTypes.Shirt:
                    max = 53;
                    break;
                case KitTypes.Shorts:
                    max = 9;
                    break;
                case KitTypes.Socks:
                    max = 15;
                    break;
            }

            if (currentKitStyle < (max))
            {
                btnNextStyle.IsEnabled = true;
            }
            if (currentKitStyle == (max))
            {
                btnNextStyle.IsEnabled = false;
            }

            if (currentKitStyle == 1) btnPrevStyle.IsEnabled = false;
            if (currentKitStyle > 1) btnPrevStyle.IsEnabled = true;
        }

        #endregion

        /// <summary>
        /// Choosing a type in the combo resets the style to 1 and redraws with the current colours;
        /// the new type reaches the kit only when save runs.
        /// </summary>
        private void cmbItemType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (currentKit != null & cmbItemType.SelectedItem != null)
            {
                currentKitType = (KitTypes)cmbItemType.SelectedItem;
                currentKitStyle = 1;
                switch (currentKitType)
                {
                    case KitTypes.Shirt:
                        gridStyles.Visibility = Visibility.Visible;
                        break;
                    case KitTypes.Shorts:
                        gridStyles.Visibility = Visibility.Visible;
                        break;
                    case KitTypes.Socks:
                        gridStyles.Visibility = Visibility.Visible;
                        break;
                    case KitTypes.Icon:
                    case KitTypes.Text:
                    default:
                        gridStyles.Visibility = Visibility.Collapsed;
                        break;
                }

                refreshExamples();
                refresthStylesButtons();
            }
        }
    }
    }
