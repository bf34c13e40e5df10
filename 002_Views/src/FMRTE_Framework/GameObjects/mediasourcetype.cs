namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Type of Media period - Full Season, Pre-Season, etc...
    /// </summary>
    public enum MediaPeriod
    {
        /// <summary>
        /// Values are read and written as one raw byte, so member order fixes the stored number.
        /// FullSeason is stored as 0.
        /// </summary>
        FullSeason,
        PreSeason,
        Season,
        PostSeason        
    }

    /// <summary>
    /// Scope of the media outlet - Local, National, International
    /// </summary>
    public enum MediaScope
    {
        Local,
        National,
        International
    }

    /// <summary>
    /// Writing style of the outlet
    /// Serious, Sensational, Gossip, Conservative
    /// </summary>
    public enum MediaStyle
    {
        Serious,
        Sensational,
        Conservative,
        Patriotic,
        Gossip,
    }
}
