/*
 * Shows a kit preview by loading a template bitmap chosen by head id and kit type, then
 * recolouring it. SetImage builds parallel lists of marker colours and the kit's foreground,
 * background and outline colours, and passes them with an allowance of 60 to ChangePalette.
 * ChangePalette copies the pixels into a buffer and replaces each pixel close to a marker with the
 * matching kit colour. It then builds a new frozen Bgra32 bitmap from that buffer.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Views;

/// <summary>
/// Interaction logic for KitPreviewControl.xaml
/// </summary>
internal partial class KitPreviewControl : UserControl
{
    /// <summary>
    /// Working pixel buffers, allocated and cleared within each ChangePalette call.
    /// </summary>
    private byte[] byteArray, byteArray1;
    private BitmapSource convertedBitmap;

    public KitPreviewControl() 
    {
        InitializeComponent();
    }

    public void SetImage(string headId, KitAndColours kit)
    {
        List<System.Windows.Media.Color> fromData = null;
        List<System.Windows.Media.Color> toData = null;

        // Read the kit template image and swap its colours
        try
        {
            BitmapImage imageSource = new();

            imageSource.BeginInit();
            // The resource name joins the head id, the letter B and the kit type, so head id 1
            // with kit type 2 reads 1B2.bmp from the application resources.
            imageSource.UriSource = new Uri($"pack://application:,,,/Norvatec;component/Resources/{headId}B{kit.KitType}.bmp", UriKind.Absolute);
            imageSource.EndInit();

            previewImage.Source = null;
            previewImage.Source = imageSource;

            fromData = new();
            toData = new();

            // Marker colours map to the kit colours by index: the first marker becomes the foreground,
            // and so on. Both lists must stay the same length and order.
            fromData.Add(System.Windows.Media.Color.FromRgb(0, 128, 255));
            fromData.Add(System.Windows.Media.Color.FromRgb(0, 255, 0));
            fromData.Add(System.Windows.Media.Color.FromRgb(255, 0, 0));

            toData.Add((System.Windows.Media.Color)kit.Foreground);
            toData.Add((System.Windows.Media.Color)kit.Background);
            toData.Add((System.Windows.Media.Color)kit.Outline);

            // Because the plain template is already assigned above, an exception caught below
            // leaves it shown without the kit colours.
            previewImage.Source = ChangePalette(previewImage.Source, fromData, toData, 60);

            imageSource = null;
        }
        catch (Exception)
        {

        }
    }

    public ImageSource ChangePalette(ImageSource imageSource, List<System.Windows.Media.Color> fromPalette, List<System.Windows.Media.Color> toPalette, int allowance)
    {
        BitmapSource inputBitmap = null;
        int inputBitMapBytes = 0;

        inputBitmap = (BitmapSource)imageSource;
        inputBitmap.Freeze();

        //Calculate stride of source
        inputBitMapBytes = inputBitmap.PixelWidth * inputBitmap.PixelHeight * inputBitmap.Format.BitsPerPixel;
        byteArray = new byte[inputBitMapBytes];

        try
        {
            //Copy image data to buffer array
            inputBitmap.CopyPixels(byteArray, inputBitmap.PixelWidth * inputBitmap.Format.BitsPerPixel, 0);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }

        //Perform the edit on your Array here
        for (int i = 0; i < inputBitMapBytes; i += 4)
        {
            byte R = 0;
            byte B = 0;
            byte G = 0;

            R = byteArray[i + 2];
            G = byteArray[i + 1];
            B = byteArray[i];

            // A channel matches when it lies strictly within the allowance of the marker value.
            // With an allowance of 60, a marker value of 255 accepts 196 to 255, and a value of 0
            // accepts 0 to 59. All three channels must match, and the first matching marker wins.
            for (int j = 0; j < fromPalette.Count; j++)
            {
                var fromColour = fromPalette[j];
                var toColour = toPalette[j];
                if (R <= fromColour.R - allowance || R >= fromColour.R + allowance) continue;
                if (G <= fromColour.G - allowance || G >= fromColour.G + allowance) continue;
                if (B <= fromColour.B - allowance || B >= fromColour.B + allowance) continue;

                byteArray[i] = toColour.B;
                byteArray[i + 1] = toColour.G;
                byteArray[i + 2] = toColour.R;
                break;
            }
        }

        byteArray1 = new byte[inputBitMapBytes];

        Array.Copy(byteArray, byteArray1, 0);

        // The new bitmap is built as Bgra32 from the edited buffer, with the source's size and
        // DPI.
        convertedBitmap = BitmapSource.Create(inputBitmap.PixelWidth, inputBitmap.PixelHeight, inputBitmap.DpiX, inputBitmap.DpiY, PixelFormats.Bgra32, null, byteArray, inputBitmap.PixelWidth * inputBitmap.Format.BitsPerPixel);
        imageSource = convertedBitmap;
        convertedBitmap.Freeze();

        inputBitmap = null;
        convertedBitmap = null;
        byteArray = null;
        byteArray1 = null;

        // Freezing makes the result read-only, so it can be shared across threads and assigned as
        // the preview source.
        imageSource.Freeze();

        return imageSource;
    }
}
