namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Words of the club's clause health report.
    /// </summary>
    internal static class ImportantStrings
    {
        public const string Chairman = "Chairman";
        public const string None = "None";
        public const string Player = "Player";
        public const string Clauses = "Clauses";
    }
}
