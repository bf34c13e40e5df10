/*
 * Loads an ImageSource from a string path for image bindings, building the Uri with
 * UriKind.RelativeOrAbsolute. It returns null when the input is not a string or when loading
 * throws. ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Views;

// Osztály deklaráció
[ValueConversion(typeof(string), typeof(ImageSource))]
public class PathToImageSourceConverter : IValueConverter
{
    // Metódus deklaráció
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        string path = value as string;
        // Non-string inputs, not only null, end up here and leave the target image empty.
        if (path == null)
        {
            return null;
        }
        try
        {
            // The creation and cache options are table entries 15 and 1, cast to
            // BitmapCreateOptions and BitmapCacheOption.
            ImageSource result = Helpers.imageUriToBitmapImage(UriFactory.p(path, UriKind.RelativeOrAbsolute), (BitmapCreateOptions)ArrayTable.GetInt(15), (BitmapCacheOption)ArrayTable.GetInt(1));
            return result;
        }
        catch
        {
            // Any exception from building the Uri or the bitmap is caught, so a bad path shows no
            // image instead of failing the binding.
            return null;
        }
    }

    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        throw ExceptionFactory.Create();
    }
}
