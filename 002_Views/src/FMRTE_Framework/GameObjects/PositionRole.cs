namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Backed by long because values pass 32 bits, e.g. Trequartista is 0x100000000. Each member is
    /// a single bit except SweeperKeeper, 0x3e8 = 1000, which shares bits with WingBack and several
    /// midfield roles.
    /// </summary>
    enum PositionRole : long
    {
        Goalkeeper = 1L,
        SweeperKeeper = 0x3e8L,
        CentralDefender = 2L,
        FullBack = 4L,
        WingBack = 8L,
        DefensiveMidfielder = 0x10L,
        CentralMidfielder = 0x20L,
        WideMidfielder = 0x40L,
        Winger = 0x80L,
        AttackingMidfielder = 0x200L,
        DeepLyingForward = 0x400L,
        AdvancedForward = 0x800L,
        Sweeper = 0x2000L,
        Libero = 0x4000L,
        DeepLyingPlaymaker = 0x8000L,
        BoxtoBoxMidfielder = 0x10000L,
        AdvancedPlaymaker = 0x20000L,
        TargetMan = 0x40000L,
        Poacher = 0x80000L,
        CompleteForward = 0x100000L,
        BallPlayingDefender = 0x1000000L,
        InsideForward = 0x8000000L,
        BallWinningMidfielder = 0x10000000L,
        LimitedDefender = 0x20000000L,
        DefensiveWinger = 0x40000000L,
        DefensiveForward = 0x80000000L,
        Trequartista = 0x100000000L,
        AnchorMan = 0x200000000L,
        HalfBack = 0x800000000L,
        LimitedFullBack = 0x1000000000L,
        Enganche = 0x2000000000L,
        CompleteWingBack = 0x4000000000L,
        Regista = 0x8000000000L,
        FalseNine = 0x10000000000L,
        ShadowStriker = 0x20000000000L,
        WideTargetMan = 0x40000000000L,
        WidePlaymaker = 0x80000000000L,
        InvertedWingBack = 0x100000000000L,
        Raumdeuter = 0x200000000000L,
        RoamingPlaymaker = 0x400000000000L,
    }
}
