namespace FMRTE_GUI
{
    /// <summary>
    /// Paths of texts in the language file (Data/Language), read with mainFrm.getString.
    /// </summary>
    internal static class Dictionaries
    {
        internal static class Language
        {
            public const string ID = "/MainWindow/Language/ID/@Value";
        }

        internal static class MiscDictionary
        {
            public const string lblClubnovoText = "/MainWindow/MiscDictionary/lblClubnovoText/@Value";
            public const string lblClubsemclub = "/MainWindow/MiscDictionary/lblClubsemclub/@Value";
            public const string lblClubagente = "/MainWindow/MiscDictionary/lblClubagente/@Value";
        }
    }
}
