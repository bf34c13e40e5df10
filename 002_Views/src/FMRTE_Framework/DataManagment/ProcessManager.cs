using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.ProcessFunctions;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// Finds the running game, attaches to it and reads and writes its memory through MemoryAPI.
    /// Addresses are absolute addresses in the game process. A read that fails leaves its bytes at
    /// zero.
    /// </summary>
    public static class ProcessManager
    {
        #region Fields

        /// <summary>
        /// PROCESS_VM_OPERATION | PROCESS_VM_READ | PROCESS_VM_WRITE | PROCESS_QUERY_INFORMATION.
        /// </summary>
        private const uint PROCESS_ACCESS = 0x0008 | 0x0010 | 0x0020 | 0x0400;

        /// <summary>
        /// The builds the editor supports: every class of this library that implements
        /// FMSupportedVersion. Each constructor writes the static offset tables, so the build that
        /// is picked is constructed last.
        /// </summary>
        private static readonly Type[] supportedVersions = typeof(FMSupportedVersion).Assembly.GetTypes()
            .Where(t => t.IsClass && !t.IsAbstract && typeof(FMSupportedVersion).IsAssignableFrom(t)).ToArray();

        private static GameProcess fmProcess;

        private static GameLoadedStatus loadedStatus = GameLoadedStatus.UNKNOWN;

        #endregion

        #region Process

        /// <summary>
        /// The attached game. Setting it closes the handle of the process before and opens one on
        /// the new process.
        /// </summary>
        public static GameProcess FMProcess
        {
            get { return fmProcess; }
            set
            {
                if (value == fmProcess)
                    return;
                if (fmProcess != null && fmProcess.Pointer != IntPtr.Zero)
                {
                    MemoryAPI.CloseHandle(fmProcess.Pointer);
                    fmProcess.Pointer = IntPtr.Zero;
                }
                fmProcess = value;
                if (fmProcess != null)
                    fmProcess.Pointer = MemoryAPI.OpenProcess(PROCESS_ACCESS, 0, (uint)fmProcess.Process.Id);
            }
        }

        /// <summary>
        /// The supported build picked for the attached process; null when no build accepts it.
        /// </summary>
        public static FMSupportedVersion Version { get; private set; }

        /// <summary>
        /// Setting UNKNOWN makes the next read search for the game again: NOT_DETECTED when no
        /// process has the version text of a supported build, NotLoaded when one has it but no
        /// save game is loaded, Loaded when a build accepts it.
        /// </summary>
        public static GameLoadedStatus isLoaded
        {
            get
            {
                if (loadedStatus == GameLoadedStatus.UNKNOWN)
                    loadedStatus = DetectGame();
                return loadedStatus;
            }
            set { loadedStatus = value; }
        }

        public static bool gameDetected
        {
            get { return isLoaded != GameLoadedStatus.NOT_DETECTED; }
        }

        public static bool isWSM
        {
            get { return fmProcess != null && fmProcess.isWSM; }
        }

        public static string gameVersion
        {
            get { return fmProcess == null ? string.Empty : fmProcess.VersionDescription; }
        }

        /// <summary>
        /// Attaches to the game (searching for it when none is attached) and picks its build,
        /// preferring the one the user chose. With no build accepting it Version is null.
        /// </summary>
        public static GameProcess LoadProcess(FullGameVersions version)
        {
            if (FMProcess == null)
                loadedStatus = DetectGame();
            if (FMProcess != null)
                loadedStatus = PickVersion(version);
            return FMProcess;
        }

        /// <summary>
        /// Attaches to the first process whose version text is a supported build's, whether a
        /// save game is loaded or not.
        /// </summary>
        private static GameLoadedStatus DetectGame()
        {
            FMProcess = null;
            Version = null;
            foreach (Process process in Process.GetProcesses())
            {
                GameProcess candidate = new GameProcess { Process = process };
                try
                {
                    candidate.FileName = process.MainModule.FileName;
                    candidate.VersionDescription = process.MainModule.FileVersionInfo.ProductVersion;
                }
                catch (Exception)
                {
                    // Processes the editor may not inspect are not the game.
                    continue;
                }
                if (candidate.VersionDescription == null)
                    continue;
                FMProcess = candidate;
                GameLoadedStatus status = PickVersion(FullGameVersions.NONE);
                if (status != GameLoadedStatus.WrongGameVersion)
                    return status;
            }
            FMProcess = null;
            return GameLoadedStatus.NOT_DETECTED;
        }

        /// <summary>
        /// Sets Version to the supported build that accepts the attached process; among several,
        /// the one whose name (FM_ and its Description with '.' and ' ' as '_') is the wanted
        /// version. Loaded when one accepts it, NotLoaded when a build has its version text but
        /// none accepts it (no save game loaded), WrongGameVersion otherwise.
        /// </summary>
        private static GameLoadedStatus PickVersion(FullGameVersions wanted)
        {
            Type picked = null;
            bool named = false;
            foreach (Type type in supportedVersions)
            {
                FMSupportedVersion version = (FMSupportedVersion)Activator.CreateInstance(type);
                named |= version.VersionDescription == FMProcess.VersionDescription;
                if (version.SupportsProcess(FMProcess)
                    && (picked == null || "FM_" + version.Description.Replace('.', '_').Replace(' ', '_') == wanted.ToString()))
                    picked = type;
            }
            Version = picked == null ? null : (FMSupportedVersion)Activator.CreateInstance(picked);
            return Version != null ? GameLoadedStatus.Loaded : named ? GameLoadedStatus.NotLoaded : GameLoadedStatus.WrongGameVersion;
        }

        #endregion

        #region Reading

        public static byte[] ReadBytes(long address, int count)
        {
            byte[] buffer = new byte[count];
            IntPtr read;
            MemoryAPI.ReadProcessMemory(fmProcess.Pointer, (IntPtr)address, buffer, (uint)count, out read);
            return buffer;
        }

        public static byte ReadByte(long address)
        {
            return ReadBytes(address, 1)[0];
        }

        public static sbyte ReadSByte(long address)
        {
            return (sbyte)ReadByte(address);
        }

        public static short ReadInt16(long address)
        {
            return BitConverter.ToInt16(ReadBytes(address, 2), 0);
        }

        public static ushort ReadUInt16(long address)
        {
            return BitConverter.ToUInt16(ReadBytes(address, 2), 0);
        }

        public static int ReadInt32(long address)
        {
            return BitConverter.ToInt32(ReadBytes(address, 4), 0);
        }

        public static uint ReadUInt32(long address)
        {
            return BitConverter.ToUInt32(ReadBytes(address, 4), 0);
        }

        public static long ReadInt64(long address)
        {
            return BitConverter.ToInt64(ReadBytes(address, 8), 0);
        }

        public static float ReadFloat(long address)
        {
            return BitConverter.ToSingle(ReadBytes(address, 4), 0);
        }

        /// <summary>
        /// A game date is a zero-based day of the year (2 bytes) followed by the year (2 bytes).
        /// A value that is no date gives default(DateTime).
        /// </summary>
        public static DateTime ReadDateTime(long address)
        {
            int month, day;
            short year = ReadInt16(address + 2);
            DateConverter.dataCalculation(year, ReadInt16(address), out month, out day);
            return month == 0 ? new DateTime() : new DateTime(year, month, day);
        }

        /// <summary>
        /// Reads at most maxBytes bytes and ends the text at the first NUL character. Game text is
        /// UTF-16 unless an encoding is given.
        /// </summary>
        public static string ReadString(long address, int maxBytes, Encoding encoding = null)
        {
            string text = (encoding ?? Encoding.Unicode).GetString(ReadBytes(address, maxBytes));
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }

        #endregion

        #region Writing

        public static void WriteBytes(byte[] value, long address)
        {
            IntPtr written;
            MemoryAPI.WriteProcessMemory(fmProcess.Pointer, (IntPtr)address, value, (uint)value.Length, out written);
        }

        public static void WriteByte(byte value, long address)
        {
            WriteBytes(new byte[] { value }, address);
        }

        public static void WriteSByte(sbyte value, long address)
        {
            WriteByte((byte)value, address);
        }

        public static void WriteInt16(short value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteUInt16(ushort value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteInt32(int value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteUInt32(uint value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteInt64(long value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteFloat(float value, long address)
        {
            WriteBytes(BitConverter.GetBytes(value), address);
        }

        public static void WriteDateTime(DateTime value, long address)
        {
            WriteInt16((short)(value.DayOfYear - 1), address);
            WriteInt16((short)value.Year, address + 2);
        }

        /// <summary>
        /// Writes the text and one NUL character.
        /// </summary>
        public static void WriteString(string value, long address, Encoding encoding = null)
        {
            WriteBytes((encoding ?? Encoding.Unicode).GetBytes(value + '\0'), address);
        }

        #endregion
    }
}
