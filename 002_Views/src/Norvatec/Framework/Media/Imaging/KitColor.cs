using System;
using System.Globalization;

namespace Norvatec.Framework.Media.Imaging
{
    /// <summary>
    /// A colour of a kit image. The templates draw their parts in the three key colours (pure red, green and
    /// blue), which Replace swaps for the kit's own.
    /// </summary>
    public readonly struct KitColor
    {
        public KitColor(byte red, byte green, byte blue)
        {
            R = red;
            G = green;
            B = blue;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public static KitColor Primary { get; } = new KitColor(255, 0, 0);

        public static KitColor Secondary { get; } = new KitColor(0, 255, 0);

        public static KitColor Tertiary { get; } = new KitColor(0, 0, 255);

        /// <summary>
        /// Reads "#RRGGBB" (or "#AARRGGBB", whose alpha is dropped); null or empty text gives black.
        /// </summary>
        public static KitColor FromString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return default;
            }
            string hex = text.TrimStart('#');
            int value = int.Parse(hex.Substring(Math.Max(0, hex.Length - 6)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new KitColor((byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }

        /// <summary>
        /// Swaps in place every pixel within the tolerance (on each channel) of a pair's first colour for its
        /// second; with keepAlpha the pixel keeps its own alpha, else it turns opaque. Returns the image.
        /// </summary>
        public static NorvatecBitmapImage Replace(NorvatecBitmapImage image, int tolerance, bool keepAlpha, params (KitColor From, KitColor To)[] replacements)
        {
            byte[] pixels = image.Pixels;
            for (int i = 0; i < pixels.Length; i += 4)
            {
                foreach ((KitColor from, KitColor to) in replacements)
                {
                    if (Math.Abs(pixels[i + 2] - from.R) <= tolerance && Math.Abs(pixels[i + 1] - from.G) <= tolerance && Math.Abs(pixels[i] - from.B) <= tolerance)
                    {
                        pixels[i] = to.B;
                        pixels[i + 1] = to.G;
                        pixels[i + 2] = to.R;
                        if (!keepAlpha)
                        {
                            pixels[i + 3] = 255;
                        }
                        break;
                    }
                }
            }
            return image;
        }
    }
}
