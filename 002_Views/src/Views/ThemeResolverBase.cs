/*
 * Builds a WPF BitmapImage from a recoloured template plus an optional overlay, with subclasses
 * supplying the recolouring through ResolveImage. BuildImage calls ResolveImage and overlays the
 * image loaded from the second path when that loads. It then encodes the result into a memory
 * stream and decodes it back as a BitmapImage. The colour getters give subclasses positional
 * access to the bound values.
 */
namespace Views;

using Norvatec.Framework.Media.Imaging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

internal abstract class ThemeResolverBase
{
    protected abstract NorvatecBitmapImage? ResolveImage(string frameworkElementName, IList<object?> values);

    protected const int BaseLimit = 130;

    /// <summary>
    /// Returns null when ResolveImage does. A missing or unreadable overlay is not an error, and
    /// the recoloured image is then used alone.
    /// </summary>
    public object? BuildImage(IList<object?> values, string key, string kitKey)
    {
        BitmapImage? ikm = null;

        using (NorvatecBitmapImage? norvatecBitmapImage1 = ResolveImage(key, values))
        {
            NorvatecBitmapImage? norvatecBitmapImage = norvatecBitmapImage1;

            if (norvatecBitmapImage1 is null)
            {
                return null;
            }

            NorvatecBitmapImage? norvatecBitmapImage2 = LoadImage(kitKey);

            bool notNull = norvatecBitmapImage2 is not null;

            if (notNull)
            {
                using (norvatecBitmapImage2)
                {
                    // The overlay is drawn at offset 0,0, and the combined image replaces the
                    // recoloured one as the image to encode.
                    norvatecBitmapImage = NorvatecBitmapImage.Overlay(norvatecBitmapImage1!, norvatecBitmapImage2!, 0, 0, 0f);
                }
            }

            using NorvatecBitmapImage? useBitmapImage = norvatecBitmapImage;

            using MemoryStream ms = new MemoryStream();

            useBitmapImage!.Save(ms);

            // Rewinds the stream so the decoder reads the saved image from its start.
            ms.Seek(0, SeekOrigin.Begin);

            ikm = new BitmapImage();

            ikm.BeginInit();

            // OnLoad makes EndInit read the whole stream, so disposing ms when the using block
            // ends does not break the returned image.
            ikm.CacheOption = BitmapCacheOption.OnLoad;

            ikm.StreamSource = ms;

            ikm.EndInit();
        }

        return ikm;
    }

    /// <summary>
    /// The colour getters read fixed positions and return null when the entry is not a string.
    /// Indexes 2 to 5 are literal, while the number-outline index comes from ArrayTable.
    /// </summary>
    protected string? GetForegroundColor(IList<object?> values)
    {
        return values[2] as string;
    }

    protected string? GetBackgroundColor(IList<object?> values)
    {
        return values[3] as string;
    }

    protected string? GetOutlineColor(IList<object?> values)
    {
        return values[4] as string;
    }

    protected string? GetNumberColor(IList<object?> values)
    {
        return values[5] as string;
    }

    protected string? GetNumberOutlineColor(IList<object?> values)
    {
        return values[ArrayTable.GetInt(8)] as string;
    }

    /// <summary>
    /// An empty name gives null without touching the disk. A load exception is passed to
    /// ErrorRouter.p and also gives null.
    /// </summary>
    private NorvatecBitmapImage? LoadImage(string resourceName)
    {
        try
        {
            if (!string.IsNullOrEmpty(resourceName))
            {
                return NorvatecBitmapImage.FromFile(resourceName);
            }
        }
        catch (Exception e)
        {
            ErrorRouter.p(SelfHolder093.p(), e);
        }

        return null;
    }
}
