namespace FMRTE_Framework.Scouting
{
    /// <summary>
    /// Names and texts Scout uses: the folder and file of the scouting profiles, and the message for
    /// a profile that lacks an attribute.
    /// </summary>
    internal static class Strings
    {
        public const string Config = "Config";
        public const string FreePlay = "GeneralPositions.xml";
        public const string ScoutAttributeMissing = "The scouting profile lacks an attribute.";
    }
}
