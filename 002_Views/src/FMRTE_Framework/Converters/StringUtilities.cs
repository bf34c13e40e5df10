using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace FMRTE_Framework.Converters
{

    internal static class StringUtilities
    {
        /// <summary>
        /// Inserts the separator before every upper case character and in place of every underscore,
        /// except at the start of the string.
        /// e.g  "DotA" would be transformed to "Dot A"
        /// </summary>
        public static string UpperCaseSplit(this string str, string separator = " ")
        {
            StringBuilder sb = new StringBuilder();
            // The sb.Length check keeps a leading capital or underscore as it is. For example,
            // "DotA_b" gives "Dot A b", "ABC" gives "A B C", and "_x" stays "_x".
            foreach (char c in str)
            {
                // if char is upper and it isn't first element we add separator
                if (char.IsUpper(c) && sb.Length > 0)
                    sb.Append(separator + c);
                // if char is underscore we add separator
                else if (c == '_' && sb.Length > 0)
                    sb.Append(separator);
                // otherwise
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Remove accents from a string.
        /// </summary>
        /// <returns>Modified text without its accents.</returns>
        internal static string RemoveDiacritics(this string text)
        {
            string retVal = "";
            try
            {
                // FormD splits an accented letter into its base letter plus combining marks.
                // Dropping the marks and recomposing with FormC turns "é" into "e".
                retVal = new string(text.Normalize(NormalizationForm.FormD)
                                    .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) !=
                                                      UnicodeCategory.NonSpacingMark).ToArray())
                                    .Normalize(NormalizationForm.FormC);
            }
            catch
            {
                // Any exception, such as a null text, returns the input unchanged.
                retVal = text;
            }
            return retVal;
        }

        internal static bool IsBase64(this string base64String)
        {
            // Spaces are ignored in this length check, so "QU JD" passes it. A null string throws
            // here.
            if (base64String.Replace(" ", "").Length % 4 != 0)
                return false;

            try
            {
                // Only a FormatException counts as "not Base64". Any other exception reaches the
                // caller.
                Convert.FromBase64String(base64String);
                return true;
            }
            catch (FormatException exception)
            {
            }
            return false;
        }
    }
}
