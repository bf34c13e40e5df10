namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Texts of the framework's own labels (tax types, tax person types, team types) by key. The
    /// framework ships no translated texts, so each key gives the fallback its caller passes.
    /// </summary>
    internal static class LanguageGuide
    {
        public static string GetTranslation(string key, string fallback)
        {
            return fallback;
        }
    }

    /// <summary>
    /// Texts of the game's database (stadium names), read where a record points.
    /// </summary>
    internal static class LanguageManager
    {
        /// <summary>
        /// The text at address. The flag tells text layouts of other game builds apart; the
        /// supported builds store every text one way.
        /// </summary>
        public static string GetDBString(uint address, bool flag = false)
        {
            return Memory.ReadString(address, false);
        }
    }
}

namespace FMRTE_Framework.GameObjects.GameConstants
{
    /// <summary>
    /// Parts of the keys LanguageGuide is asked for.
    /// </summary>
    internal static class Tr
    {
        public const string TaxRuleStrings = "TaxRule_";
        public const string TaxPersonalTypeStrings = "TaxPersonType_";
        public const string TextSuffix = "_Text";
    }
}
