/*
 * Turns a kit type and kit number from a multi-binding into a recoloured kit image. Convert
 * accepts only some kit types, builds a numbered path and a default path from shared segments, and
 * passes both, with the bound values, to csr.p. ResolveImage, the ThemeResolverBase override,
 * loads a base image and an overlay, tints each with colours read from the same values, and blends
 * them. Any exception in Convert is sent to ErrorRouter and the result is null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.Media.Imaging;

namespace Views
{
    internal class KitImageConverter : ThemeResolverBase, System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The first value must be a KitTypes and the second is unboxed straight to int, so
                // a null or non-int second value throws, and the catch below turns that into a
                // null result.
                if (values.Length >= ArrayTable.GetInt(1) && values[ArrayTable.GetInt(0)] is KitTypes kitType)
                {
                    int number = (int)values[ArrayTable.GetInt(1)];
                    // Only the kit types matched here get an image; every other kit type falls
                    // through to the null return.
                    if ((int)kitType == ArrayTable.GetInt(19) || (int)kitType == ArrayTable.GetInt(1) || (int)kitType == ArrayTable.GetInt(84))
                    {
                        // Both paths share the same leading segments and differ only in the last
                        // one: the kit number followed by a fixed suffix, or a fixed default name
                        // from the string table.
                        string[] numberParts = new string[ArrayTable.GetInt(12)];
                        numberParts[ArrayTable.GetInt(0)] = csd.p();
                        numberParts[ArrayTable.GetInt(1)] = StringTable.Get(44882);
                        numberParts[ArrayTable.GetInt(5)] = StringTable.Get(44851);
                        numberParts[ArrayTable.GetInt(4)] = StringTable.Get(44860);
                        // Builds the final segment as the kit number with the suffix string
                        // appended.
                        DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(ArrayTable.GetInt(9), ArrayTable.GetInt(1));
                        handler.AppendFormatted<int>(number);
                        InterpolationAppender.p(ref handler, StringTable.Get(44844));
                        numberParts[ArrayTable.GetInt(9)] = InterpolationBuilder.p(ref handler);
                        string numberPath = csq.p(numberParts);

                        string[] defaultParts = new string[ArrayTable.GetInt(12)];
                        defaultParts[ArrayTable.GetInt(0)] = csd.p();
                        defaultParts[ArrayTable.GetInt(1)] = StringTable.Get(44882);
                        defaultParts[ArrayTable.GetInt(5)] = StringTable.Get(44851);
                        defaultParts[ArrayTable.GetInt(4)] = StringTable.Get(44860);
                        defaultParts[ArrayTable.GetInt(9)] = StringTable.Get(44833);
                        string defaultPath = csq.p(defaultParts);

                        // The result of csr.p, given this converter, the bound values and both
                        // candidate paths, is the converter's output.
                        return csr.p(this, values, numberPath, defaultPath);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are reported rather than rethrown, so a bad binding produces a null
                // result instead of an exception in the view.
                ErrorRouter.p(SelfHolder093.p(), exception);
            }
            return null;
        }

        public object[] ConvertBack(
          object value,
          Type[] targetTypes,
          object parameter,
          CultureInfo culture)
        {
            throw ExceptionFactory.p();
        }

        /// <summary>
        /// All five colour strings are read from the bound values before any image is loaded, so a
        /// failure here leaves nothing loaded that would need handing to mo.p.
        /// </summary>
        protected override FmrteBitmapImage ResolveImage(string imagePath, IList<object> values)
        {
            string overlayPath = css.p(csd.p(), StringTable.Get(43147), StringTable.Get(43120), StringTable.Get(43128));
            string primaryColor = csu.p(this, values);
            string secondaryColor = cst.p(this, values);
            string tertiaryColor = csv.p(this, values);
            string overlayPrimaryColor = csw.p(this, values);
            string overlaySecondaryColor = csx.p(this, values);
            FmrteBitmapImage result = null;

            // Each loaded image sits in its own try/finally, so it is passed to mo.p even when
            // tinting, loading the overlay or blending throws.
            FmrteBitmapImage baseImage = csy.p(imagePath);
            try
            {
                (SearchPage5, SearchPage5)[] baseColors = new (SearchPage5, SearchPage5)[ArrayTable.GetInt(4)];
                // Each tuple pairs a SearchPage5 member with the value cku.p returns for one
                // colour string; the base image takes the primary, secondary and tertiary colours.
                baseColors[ArrayTable.GetInt(0)] = (SearchPage5.Aa, cku.p(primaryColor));
                baseColors[ArrayTable.GetInt(1)] = (SearchPage5.Ab, cku.p(secondaryColor));
                baseColors[ArrayTable.GetInt(5)] = (SearchPage5.Ac, cku.p(tertiaryColor));
                csz.p(baseImage, ArrayTable.GetInt(60), ArrayTable.GetInt(1) != 0, baseColors);

                // The overlay comes from a fixed path, not from the bound values, and is loaded
                // only after the base has been tinted; if this load throws, only the base image
                // goes to mo.p.
                FmrteBitmapImage overlayImage = csy.p(overlayPath);
                try
                {
                    (SearchPage5, SearchPage5)[] overlayColors = new (SearchPage5, SearchPage5)[ArrayTable.GetInt(5)];
                    overlayColors[ArrayTable.GetInt(0)] = (SearchPage5.Aa, cku.p(overlayPrimaryColor));
                    overlayColors[ArrayTable.GetInt(1)] = (SearchPage5.Ab, cku.p(overlaySecondaryColor));
                    csz.p(overlayImage, ArrayTable.GetInt(60), ArrayTable.GetInt(1) != 0, overlayColors);

                    // The tinted base and overlay are blended with a fixed weight from the table,
                    // and that blend is the only value returned.
                    result = cta.p(baseImage, overlayImage, ArrayTable.GetFloat(0));
                }
                finally
                {
                    // The null check means a load that returned null skips the mo.p call.
                    if (overlayImage != null)
                    {
                        global::mo.p(overlayImage);
                    }
                }
            }
            finally
            {
                if (baseImage != null)
                {
                    global::mo.p(baseImage);
                }
            }
            return result;
        }
    }
}
