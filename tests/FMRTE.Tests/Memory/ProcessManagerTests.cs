using System;
using System.Runtime.InteropServices;
using FMRTE_Framework.DataManagment;
using Xunit;

namespace FMRTE.Tests.Memory
{
    public class ProcessManagerTests
    {
        [Fact]
        public void ReadsAndWritesTheAttachedProcess()
        {
            int address = TestMemory.Map(0, 16);
            Marshal.WriteInt32((IntPtr)address, 0x12345678);
            TestMemory.AttachToSelf();

            Assert.Equal(0x12345678, ProcessManager.ReadInt32(address));
            ProcessManager.WriteByte(0x42, address + 5);
            Assert.Equal(0x42, Marshal.ReadByte((IntPtr)address, 5));
        }

        [Fact]
        public void GameDatesAreDayOfYearThenYear()
        {
            int address = TestMemory.Map(0, 8);
            TestMemory.AttachToSelf();
            Marshal.WriteInt16((IntPtr)address, 59);
            Marshal.WriteInt16((IntPtr)address, 2, 2012);

            Assert.Equal(new DateTime(2012, 2, 29), ProcessManager.ReadDateTime(address));
            ProcessManager.WriteDateTime(new DateTime(2011, 12, 31), address);
            Assert.Equal(364, Marshal.ReadInt16((IntPtr)address));
            Assert.Equal(default(DateTime), ProcessManager.ReadDateTime(address + 4));
        }
    }
}
