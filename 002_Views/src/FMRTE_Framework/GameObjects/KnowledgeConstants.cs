using FMRTE_Framework.Offsets;

namespace KnowledgeConstants
{
    /// <summary>
    /// Field names the language classes use, pointing at the project's language tables.
    /// </summary>
    internal static class C
    {
        public static uint LAS_U32_PLANGUAGE { get { return LanguageSpokenOffsets.Language; } }
        public static uint LAS_U8_BVALUE { get { return LanguageSpokenOffsets.Value; } }
        public static uint LAS_U8_BPERCENTAGE { get { return LanguageKnowledgeOffsets.Percentage; } }
    }

    internal static class CommonConstants
    {
        /// <summary>
        /// Stands between a language's name and its level in their text.
        /// </summary>
        public const string SEPARATOR = ": ";
    }
}
