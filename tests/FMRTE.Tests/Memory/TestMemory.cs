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

        private const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x22, MAP_FIXED_NOREPLACE = 0x100000;

        // Steps of 64 KB, a whole number of pages on x86-64 and on Arm64 alike.
        private const long Step = 0x10000;

        private static readonly HashSet<long> mappedPages = new HashSet<long>();

        // Where memory with no given address is tried next: from 1 GB up to 2 GB, clear of the game's
        // fixed addresses. x86-64 and Arm64 Linux both map at an asked address that is free.
        private static long nextLow = 0x40000000;

        /// <summary>
        /// Memory of size bytes (within one page when an address is given) at a low address; at the
        /// given address when it is not 0.
        /// </summary>
        public static int Map(int address, int size)
        {
            if (address == 0)
            {
                for (; nextLow + size < 0x80000000L; nextLow += Step)
                    if (MapAt(nextLow, size))
                    {
                        int mapped = (int)nextLow;
                        nextLow += (size + Step - 1) & ~(Step - 1);
                        return mapped;
                    }
                throw new InvalidOperationException("no memory below 2 GB");
            }
            long page = address & ~((long)Environment.SystemPageSize - 1);
            if (mappedPages.Add(page) && !MapAt(page, size + address - page))
                throw new InvalidOperationException("no memory at " + address);
            return address;
        }

        private static bool MapAt(long page, long length)
        {
            return (long)mmap((IntPtr)page, (UIntPtr)(ulong)length, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, IntPtr.Zero) == page;
        }

        public static GameProcess AttachToSelf(string versionDescription = null)
        {
            ProcessManager.FMProcess = new GameProcess { Process = Process.GetCurrentProcess(), VersionDescription = versionDescription };
            return ProcessManager.FMProcess;
        }
    }
}
