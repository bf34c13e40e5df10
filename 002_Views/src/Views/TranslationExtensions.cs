namespace Views;

/// <summary>
/// The UI text under a key the converters build from an enum member's name.
/// </summary>
internal static class TranslationExtensions
{
    public static string GetTranslation(this string key) => Localizer.Get(key);
}
