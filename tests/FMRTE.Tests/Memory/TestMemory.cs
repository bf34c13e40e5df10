using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.ProcessFunctions;
using Xunit;

// ProcessManager and the offset tables are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FMRTE.Tests.Memory
{
    /// <summary>
    /// Lays game memory out in the test's own process, below 2 GB as the game's 32-bit addresses
    /// are, and attaches ProcessManager to the test's own process.
    /// </summary>
    public static class TestMemory
    {
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

        private const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x22, MAP_32BIT = 0x40, MAP_FIXED_NOREPLACE = 0x100000;

        private static readonly HashSet<long> mappedPages = new HashSet<long>();

        /// <summary>
        /// Memory of size bytes (within one page when an address is given) at a low address; at the
        /// given address when it is not 0.
        /// </summary>
        public static int Map(int address, int size)
        {
            long page = address & ~0xFFF;
            if (address != 0 && !mappedPages.Add(page))
                return address;
            int flags = MAP_PRIVATE_ANONYMOUS | (address == 0 ? MAP_32BIT : MAP_FIXED_NOREPLACE);
            long mapped = (long)mmap((IntPtr)page, (UIntPtr)(uint)(size + address - page), PROT_READ_WRITE, flags, -1, IntPtr.Zero);
            if (mapped == -1 || (address != 0 && mapped != page))
                throw new InvalidOperationException("no memory at " + address);
            return address == 0 ? (int)mapped : address;
        }

        public static GameProcess AttachToSelf(string versionDescription = null)
        {
            ProcessManager.FMProcess = new GameProcess { Process = Process.GetCurrentProcess(), VersionDescription = versionDescription };
            return ProcessManager.FMProcess;
        }
    }
}
