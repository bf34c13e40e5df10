namespace Norvatec.Framework.Extensions;

internal static class StringExtensions
{
    /// <summary>
    /// True when the text is null or empty.
    /// </summary>
    public static bool IsDefault(this string value) => string.IsNullOrEmpty(value);
}
