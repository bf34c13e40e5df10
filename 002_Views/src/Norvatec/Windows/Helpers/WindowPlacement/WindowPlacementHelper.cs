/*
 * Saves and restores a window's normal-state bounds through the Win32 placement calls in
 * user32.dll. GetPlacement reads the rectangle the window occupies when it is neither minimized
 * nor maximized and copies it into a WindowPosition. SetPlacement takes such a position back and
 * checks it against a minimum width and height. Only if it passes does it write the rectangle as
 * the normal position, with the window shown normally. RectStruct carries the four edges in the
 * Left, Top, Right, Bottom order of the native rectangle.
 */
using Norvatec.Framework.Logging;
using Norvatec.Framework.Settings;
using System;
using System.Runtime.InteropServices;

namespace Norvatec.Windows.Helpers.WindowPlacement
{
    public struct PointStruct {
        public int X;
        public int Y;

        public PointStruct(int x, int y) {
            X = x;
            Y = y;
        }
    }

    public struct RectStruct
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RectStruct(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public static class WindowPlacementHelper
    {
        private const int SW_SHOWNORMAL = 1;

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        private static extern bool SetWindowPlacement(IntPtr hwnd, [In] ref WindowPlacementStruct lpWndpl);

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, out WindowPlacementStruct lpwndpl);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// A null position returns with no change. A position below the minimums is logged at debug
        /// level and ignored, so a window is never restored smaller than those limits. Any
        /// InvalidOperationException raised inside is swallowed, and callers see no error.
        /// </summary>
        public static void SetPlacement(IntPtr windowHandle, WindowPosition windowPosition, double minHeight, double minWidth)
        {
            try
            {
                if (windowPosition is null)
                {
                    return;
                }

                if (ValidateWindowPosition(windowPosition, minHeight, minWidth))
                {
                    {
                        var wp = new WindowPlacementStruct();
                        // The native call expects length to hold the structure's byte size before
                        // it reads the other fields.
                        wp.length = Marshal.SizeOf(typeof(WindowPlacementStruct));
                        wp.flags = 0;
                        // SW_SHOWNORMAL shows the window in its normal state, so a saved
                        // minimized or maximized state is not restored.
                        wp.showCmd = SW_SHOWNORMAL;

                        wp.normalPosition = new RectStruct(windowPosition.Left, windowPosition.Top, windowPosition.Right,
                            windowPosition.Bottom);
                        SetWindowPlacement(windowHandle, ref wp);
                    }
                }
                else
                {
                    Singleton<INorvatecLogger>.Instance.Debug(
                        $"The window position was invalid {nameof(windowPosition.Top)}: {windowPosition.Top}, {nameof(windowPosition.Bottom)}: {windowPosition.Bottom}, {nameof(windowPosition.Left)}: {windowPosition.Left}, {nameof(windowPosition.Right)}: {windowPosition.Right}, {nameof(minHeight)}: {minHeight}, {nameof(minWidth)}: {minWidth}");
                }
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Uses absolute differences, so swapped edges are still judged by size. Top 700 and Bottom
        /// 100 give a height of 600, which passes a minHeight of 400 but fails one of 650. Both
        /// limits must hold.
        /// </summary>
        private static bool ValidateWindowPosition(WindowPosition windowPosition, double minHeight, double minWidth)
        {
            var height = Math.Abs(windowPosition.Bottom - windowPosition.Top);
            var width = Math.Abs(windowPosition.Right - windowPosition.Left);

            return height >= minHeight && width >= minWidth;
        }

        /// <summary>
        /// Only the normal-state rectangle is returned. The show state and the other fields filled
        /// by the call are dropped.
        /// </summary>
        public static WindowPosition GetPlacement(IntPtr windowHandle)
        {
            var placement = new WindowPlacementStruct();
            GetWindowPlacement(windowHandle, out placement);
            return new WindowPosition
            {
                Top = placement.normalPosition.Top,
                Bottom = placement.normalPosition.Bottom,
                Left = placement.normalPosition.Left,
                Right = placement.normalPosition.Right
            };
        }
    }
}
