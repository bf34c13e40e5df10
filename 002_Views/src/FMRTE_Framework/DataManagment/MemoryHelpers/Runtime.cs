using System;
using System.Text;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// Memory helper of Global: forwards to ProcessManager. Game text is UTF-16 unless an encoding
    /// is given.
    /// </summary>
    public static class Runtime
    {
        public static int ReadUInt32(long address) { return ProcessManager.ReadInt32((int)address); }
        public static DateTime ReadDateTime(long address) { return ProcessManager.ReadDateTime((int)address); }
        public static string ReadString(long address, Encoding encoding, int maxBytes) { return ProcessManager.ReadString((int)address, maxBytes, encoding ?? Encoding.Unicode); }
    }
}
