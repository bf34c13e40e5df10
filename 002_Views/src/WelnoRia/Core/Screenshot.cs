/*
 * Renders a WPF element into a JPEG byte array at a given scale. For example, a 400×300 element
 * with scale 0.5 yields a 200×150 image.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace WelnoRia.Core
{
    public static class Screenshot
    {
        public static byte[] GetJpgImage(this UIElement source, double scale, int quality)
        {
            double actualHeight = source.RenderSize.Height;
            double actualWidth = source.RenderSize.Width;

            double renderHeight = actualHeight * scale;
            double renderWidth = actualWidth * scale;

            // Sizes are truncated to whole pixels, so 301 × 0.5 = 150.5 becomes 150. At 96 DPI,
            // one pixel equals one device-independent unit.
            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)renderWidth, (int)renderHeight, 96, 96, PixelFormats.Pbgra32);
            VisualBrush sourceBrush = new VisualBrush(source);

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            using (drawingContext)
            {
                // The element is painted through a VisualBrush at its actual size, and the
                // transform scales that drawing to fit the bitmap.
                drawingContext.PushTransform(new ScaleTransform(scale, scale));
                drawingContext.DrawRectangle(sourceBrush, null, new Rect(new Point(0, 0), new Point(actualWidth, actualHeight)));
            }
                renderTarget.Render(drawingVisual);

            var jpgEncoder = new JpegBitmapEncoder();
            // JpegBitmapEncoder accepts quality values from 1 to 100 and throws for anything
            // outside that range.
            jpgEncoder.QualityLevel = quality;
            jpgEncoder.Frames.Add(BitmapFrame.Create(renderTarget));

            byte[] jpgBitmap;
            using (MemoryStream stream = new MemoryStream())
            {
                jpgEncoder.Save(stream);
                jpgBitmap = stream.ToArray();
            }
            return jpgBitmap;
        }
    }
}
