namespace Norvatec.Windows.Wpf.Controls
{
    // The redraw helpers PlayerPositions' change callback calls, one a property: each redraws the
    // pitch with the new value.
    internal static class HighlightPositionsRedraw { internal static void p(PlayerPositions positions, bool value) => positions.InvalidateVisual(); }
    internal static class ShowGrayPositionsRedraw { internal static void p(PlayerPositions positions, bool value) => positions.InvalidateVisual(); }
    internal static class CurrentPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class BackPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class TopPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class LeftPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class CenterPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class ReservePositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class RightPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class SubPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class HoldingPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class AttackingPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class WingPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class ForwardPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class StrikerPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
    internal static class MidfieldPositionRedraw { internal static void p(PlayerPositions positions, int value) => positions.InvalidateVisual(); }
}
