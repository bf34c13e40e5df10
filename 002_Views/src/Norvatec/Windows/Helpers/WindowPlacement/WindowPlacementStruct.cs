using System.Runtime.InteropServices;

namespace Norvatec.Windows.Helpers.WindowPlacement
{
    /// <summary>
    /// The Win32 WINDOWPLACEMENT layout the placement calls are marshalled with: do not reorder
    /// the fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowPlacementStruct
    {
        public int length;
        public int flags;
        public int showCmd;
        public PointStruct minPosition;
        public PointStruct maxPosition;
        public RectStruct normalPosition;
    }
}
