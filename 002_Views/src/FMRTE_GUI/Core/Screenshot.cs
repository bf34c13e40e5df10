/*
 * Renders a WPF element into a JPEG byte array at a chosen scale and quality, as an extension
 * method on UIElement. It paints the element through a VisualBrush onto a scaled DrawingVisual,
 * renders that into a 96 DPI bitmap and encodes it in memory.
 */
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FMRTE_GUI.Core
{
    static class Screenshot
    {
        public static byte[] GetJpgImage(this UIElement source, double scale, int quality)
        {
            double actualHeight = source.RenderSize.Height;
            double actualWidth = source.RenderSize.Width;

            // RenderSize comes from the last layout pass. A 400 by 300 element at scale 0.5 gives
            // a 200 by 150 bitmap, and the int casts truncate fractional sizes.
            double renderHeight = actualHeight * scale;
            double renderWidth = actualWidth * scale;

            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)renderWidth, (int)renderHeight, 96, 96, PixelFormats.Pbgra32);
            VisualBrush sourceBrush = new VisualBrush(source);

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            using (drawingContext)
            {
                drawingContext.PushTransform(new ScaleTransform(scale, scale));
                // The rectangle is in unscaled units, and the pushed transform maps it onto the
                // scaled bitmap from the top-left corner.
                drawingContext.DrawRectangle(sourceBrush, null, new Rect(new Point(0, 0), new Point(actualWidth, actualHeight)));
            }
            // The using block must close the context first, because DrawingVisual content is
            // committed only when its context closes.
            renderTarget.Render(drawingVisual);

            var encoder = new JpegBitmapEncoder();
            encoder.QualityLevel = quality;
            encoder.Frames.Add(BitmapFrame.Create(renderTarget));
            byte[] data;
            using (var stream = new System.IO.MemoryStream())
            {
                encoder.Save(stream);
                data = stream.ToArray();
            }

            return data;
        }
    }
}
