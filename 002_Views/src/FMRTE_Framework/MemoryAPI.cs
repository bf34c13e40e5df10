/*
 * Declares the Win32 functions needed to find a window by class or title, get the id of the
 * process that owns it, open a handle to that process, copy bytes to and from its address space,
 * and close the handle. A handle from OpenProcess is needed before any read or write and should be
 * closed afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace FMRTE_Framework
{
    /// <summary>
    /// - native declarations for locating a window's process
    /// - used for reading and writing the memory of that process
    /// </summary>
    public sealed class MemoryAPI
    {
    #region DLLImports
        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenProcess(uint dwDesiredAccess,
          int bInheritHandle,
          uint dwProcessId
          );
        [DllImport("kernel32.dll")]
        public static extern int CloseHandle(IntPtr hObject
          );
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName,
          string lpWindowName
          );
        /// <summary>
        /// The return value is the thread id; the process id comes back through the out parameter.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd,
          out IntPtr lpdwProcessId
          );
        [DllImport("kernel32.dll")]
        public static extern int ReadProcessMemory(IntPtr hProcess,
          IntPtr lpBaseAddress,
          [In, Out] byte[] buffer,
          uint size,
          out IntPtr lpNumberOfBytesRead);
        [DllImport("kernel32.dll")]
        public static extern int WriteProcessMemory(IntPtr hProcess,
          IntPtr lpBaseAddress,
          [In, Out] byte[] buffer,
          uint size,
          out IntPtr lpNumberOfBytesWritten
          );
        #endregion
    }
}
