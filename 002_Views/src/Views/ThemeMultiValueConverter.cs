/*
 * Turns a multi-binding's kit type, shirt number and colour strings into a WPF image of that
 * number. Convert picks a numeral file and an overlay file for the kit type. It then hands them to
 * the inherited BuildImage, which calls back into ResolveImage to recolour the numeral before
 * laying the overlay on top. Values are read by position, so the binding must put the kit type at
 * index 0, the number at index 1 and the colour strings at the later indexes the base getters
 * read. Conversion is one-way, and invalid input, unmatched kit types and caught exceptions all
 * yield null.
 */
namespace Views;

using FMRTE_Framework.GameObjects;
using Microsoft.Extensions.Logging;
using Norvatec.Framework.Media.Imaging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;

internal class ThemeMultiValueConverter: ThemeResolverBase, IMultiValueConverter
{
    public object? Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            // A missing or wrongly typed first value gives null without logging anything.
            bool invalid = values.Length < 1 || values[0] is not KitTypes;
            if (invalid)
            {
                return null;
            }

            KitTypes kitType = (KitTypes)values[0];
            // The unboxing cast throws if the second value is absent or not an int, and the catch
            // below turns that into a null result.
            int number = (int)values[1];

            // Kit type 3 gets no numeral image, and unlike unmatched types it is not logged.
            if ((int)kitType == 3)
            {
                return null;
            }

            (string? numberPath, string? overlayPath) = GetNumberImagePaths(kitType, number);

            // Only the numeral path is checked. Kit type 2 returns an empty overlay path, which
            // LoadImage in the base treats as no overlay.
            if (!string.IsNullOrEmpty(numberPath))
            {
                return BuildImage(values, numberPath, overlayPath!);
            }

            // This is reached only when GetNumberImagePaths falls through to its empty-path
            // default.
            SelfHolder093.p().LogWarning(StringTable.Get(43135), kitType);
        }
        catch (Exception e)
        {
            ErrorRouter.p(SelfHolder093.p(), e);
        }

        return null;
    }

    public object?[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// BuildImage calls this with the numeral path as frameworkElementName. It loads that file and
    /// swaps the template's primary, secondary and tertiary kit colours for the number,
    /// number-outline and outline colours from the bound values.
    /// </summary>
    protected override NorvatecBitmapImage? ResolveImage(string frameworkElementName, IList<object?> values)
    {
        string? numberOutlineColor = GetNumberOutlineColor(values);

        string? numberColor = GetNumberColor(values);

        string? outlineColor = GetOutlineColor(values);

        NorvatecBitmapImage template = NorvatecBitmapImage.FromFile(frameworkElementName);

        (KitColor, KitColor)[] replacements = new (KitColor, KitColor)[]
        {
            (KitColor.Primary, KitColor.FromString(numberColor)),
            (KitColor.Secondary, KitColor.FromString(numberOutlineColor)),
            (KitColor.Tertiary, KitColor.FromString(outlineColor)),
        };

        return KitColor.Replace(template, ArrayTable.GetInt(60), true, replacements);
    }

    /// <summary>
    /// Maps a kit type to a numeral file named from the number plus a shared suffix, and to an
    /// overlay file in the same folder. For example, number 7 gives a numeral file name that begins
    /// with 7.
    /// </summary>
    private static (string? sageNumberFore, string? sageNumberBack) GetNumberImagePaths(KitTypes kitType, int sageNumberInt)
    {
        // Three kit types share one folder, but two of them come from ArrayTable, so which values
        // match depends on that table.
        bool flag = (int)kitType == 1 || (int)kitType == ArrayTable.GetInt(84) || (int)kitType == ArrayTable.GetInt(19);
        if (flag)
        {
            return (sageNumberFore: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43034), StringTable.Get(43013), $"{sageNumberInt}{StringTable.Get(43979)}"),
                    sageNumberBack: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43034), StringTable.Get(43013), StringTable.Get(43952)));
        }

        if ((int)kitType == 4)
        {
            return (sageNumberFore: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43963), $"{sageNumberInt}{StringTable.Get(43979)}"),
                    sageNumberBack: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43963), StringTable.Get(43952)));
        }

        if ((int)kitType == 5)
        {
            return (sageNumberFore: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43913), $"{sageNumberInt}{StringTable.Get(43979)}"),
                    sageNumberBack: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43913), StringTable.Get(43952)));
        }

        if ((int)kitType == 2)
        {
            // Kit type 2 uses one fixed file whatever the number, and it has no overlay.
            return (sageNumberFore: Path.Combine(AppContext.BaseDirectory, StringTable.Get(43044), StringTable.Get(43919), StringTable.Get(43890)), sageNumberBack: string.Empty);
        }

        // Any other type gives empty paths, which Convert logs as a warning.
        return (sageNumberFore: string.Empty, sageNumberBack: string.Empty);
    }
}
