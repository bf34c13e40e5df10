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

namespace FMRTE.Tests.Memory
{
    public class SupportedVersionTests
    {
        // CurrentDateTime in the tables of SupportedVersions/DVD_11_1 and STEAM_11_1, whose builds
        // share the version text 11.1.0f157094.
        internal const int DvdDate = 39249272, SteamDate = 39245136;

        internal static void LayOut(int address, short year)
        {
            TestMemory.Map(address, 4);
            Marshal.WriteInt16((IntPtr)address, 100);
            Marshal.WriteInt16((IntPtr)address, 2, year);
        }

        [Fact]
        public void PicksTheBuildWhoseDateIsPlausible()
        {
            LayOut(DvdDate, 2011);
            LayOut(SteamDate, 0);
            TestMemory.AttachToSelf("11.1.0f157094");

            ProcessManager.LoadProcess(FMRTE_Framework.Offsets.FullGameVersions.NONE);

            Assert.Equal(FMRTE_Framework.Offsets.GameLoadedStatus.Loaded, ProcessManager.isLoaded);
            Assert.Equal("11.1.0.157094 DVD", ProcessManager.Version.Description);
        }

        [Fact]
        public void AGameWithNoSaveGameIsDetectedAndItsSaveGameRefused()
        {
            LayOut(DvdDate, 2008);
            LayOut(SteamDate, 0);
            TestMemory.AttachToSelf("11.1.0f157094");
            ProcessManager.LoadProcess(FMRTE_Framework.Offsets.FullGameVersions.NONE);
            Assert.Equal(FMRTE_Framework.Offsets.GameLoadedStatus.NotLoaded, ProcessManager.isLoaded);
            Assert.True(ProcessManager.gameDetected);
            Assert.False(new FMGameData().validSaveGame);

            LayOut(DvdDate, 2011);
            TestMemory.AttachToSelf("11.1.0f157095");
            ProcessManager.LoadProcess(FMRTE_Framework.Offsets.FullGameVersions.NONE);
            Assert.Equal(FMRTE_Framework.Offsets.GameLoadedStatus.WrongGameVersion, ProcessManager.isLoaded);
            Assert.Null(ProcessManager.Version);
        }

        [Fact]
        public void AmongAcceptingBuildsTheChosenOneWins()
        {
            LayOut(DvdDate, 2011);
            LayOut(SteamDate, 2011);
            TestMemory.AttachToSelf("11.1.0f157094");

            ProcessManager.LoadProcess(FMRTE_Framework.Offsets.FullGameVersions.FM_11_1_0_157094_STEAM);
            Assert.Equal("11.1.0.157094 STEAM", ProcessManager.Version.Description);
            ProcessManager.LoadProcess(FMRTE_Framework.Offsets.FullGameVersions.FM_11_1_0_157094_DVD);
            Assert.Equal("11.1.0.157094 DVD", ProcessManager.Version.Description);
        }
    }
}
