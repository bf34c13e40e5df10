using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Norvatec.Framework.Media.Imaging
{
    /// <summary>
    /// An image the kit converters recolour and lay over one another: its pixels in BGRA order, four bytes
    /// each, row by row.
    /// </summary>
    public sealed class NorvatecBitmapImage : IDisposable
    {
        public NorvatecBitmapImage(int width, int height, byte[] pixels)
        {
            Width = width;
            Height = height;
            Pixels = pixels;
        }

        public int Width { get; }

        public int Height { get; }

        public byte[] Pixels { get; }

        public static NorvatecBitmapImage FromFile(string path)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(Path.GetFullPath(path));
            image.EndInit();
            FormatConvertedBitmap bgra = new FormatConvertedBitmap(image, PixelFormats.Bgra32, null, 0);
            byte[] pixels = new byte[bgra.PixelWidth * bgra.PixelHeight * 4];
            bgra.CopyPixels(pixels, bgra.PixelWidth * 4, 0);
            return new NorvatecBitmapImage(bgra.PixelWidth, bgra.PixelHeight, pixels);
        }

        /// <summary>
        /// A new image of the background's size with the image laid over it at x, y; transparency 0 keeps the
        /// image opaque, 1 lets the background through.
        /// </summary>
        public static NorvatecBitmapImage Overlay(NorvatecBitmapImage image, NorvatecBitmapImage background, int x, int y, float transparency)
        {
            byte[] pixels = (byte[])background.Pixels.Clone();
            for (int row = Math.Max(0, -y); row < image.Height && row + y < background.Height; row++)
            {
                for (int column = Math.Max(0, -x); column < image.Width && column + x < background.Width; column++)
                {
                    int source = (row * image.Width + column) * 4;
                    int target = ((row + y) * background.Width + column + x) * 4;
                    float alpha = image.Pixels[source + 3] / 255f * (1f - transparency);
                    for (int channel = 0; channel < 3; channel++)
                    {
                        pixels[target + channel] = (byte)Math.Round(image.Pixels[source + channel] * alpha + pixels[target + channel] * (1f - alpha));
                    }
                    pixels[target + 3] = (byte)Math.Round(255f * alpha + pixels[target + 3] * (1f - alpha));
                }
            }
            return new NorvatecBitmapImage(background.Width, background.Height, pixels);
        }

        public void Save(Stream stream)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(BitmapSource.Create(Width, Height, 96, 96, PixelFormats.Bgra32, null, Pixels, Width * 4)));
            encoder.Save(stream);
        }

        public void Dispose()
        {
        }
    }
}
