namespace Norvatec.Windows.Wpf.Controls
{
    // The redraw helpers PlayerPositions' change callback calls, one a property: each redraws the
    // pitch with the new value.
    internal static class bsw { internal static void p(PlayerPositions positions, bool value) => positions.InvalidateVisual(); }
    internal static class bsx { internal static void p(PlayerPositions positions, bool value) => positions.InvalidateVisual(); }
    internal static class bsy { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class bsz { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class bta { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btb { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btc { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btd { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class bte { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btf { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btg { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class bth { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class bti { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btj { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btk { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class btl { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
}
