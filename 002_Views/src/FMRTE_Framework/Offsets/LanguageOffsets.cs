namespace FMRTE_Framework.Offsets
{
    public sealed class LanguageOffsets
    {
        public static byte ID = 20, Name = 28, Influence = 40, Difficulty = 41;

        /// <summary>
        /// No version in the tree gives its value, so it stays 0.
        /// </summary>
        public static byte RowID;
    }

    public sealed class LanguageKnowledgeOffsets
    {
        public static byte Language = 0, Percentage = 4;
    }

    public sealed class LanguageSpokenOffsets
    {
        /// <summary>
        /// Three fields four bytes apart, counted from the start of each entry.
        /// </summary>
        public static byte Player = 0, Language = 4, Value = 8;
    }
}
