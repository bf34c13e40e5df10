namespace FMRTE_Framework.Properties
{
    /// <summary>
    /// The framework's own texts.
    /// </summary>
    internal static class Resources
    {
        public const string No_Selection = "-";

        /// <summary>
        /// Paying club, receiving club, amount, player.
        /// </summary>
        public const string WageContribution_To_String = "{0} / {1} / {2} / {3}";
    }
}
