using System;
using System.Runtime.InteropServices;
using FMRTE.Tests.Memory;
using FMRTE_Framework;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.SupportedVersions;
using FMRTE_GUI;
using Xunit;

namespace FMRTE.Tests.MainEditor
{
    /// <summary>
    /// A save game of the DVD 11.1 build laid out in the test's own memory: its date, and a persons
    /// list holding one player.
    /// </summary>
    public class GameLoadTests
    {
        // DVD_11_1's table: the persons list and the marker of a player record.
        private const int PersonsAddress = 39248880, PlayerValue = 32552044;

        internal static void LayOutPlayer(int id)
        {
            new DVD_11_1();
            SupportedVersionTests.LayOut(SupportedVersionTests.DvdDate, 2011);
            // No date at the Steam build's address (another test may have left one), so the DVD build is picked.
            SupportedVersionTests.LayOut(SupportedVersionTests.SteamDate, 0);

            int record = TestMemory.Map(0, 0x1000);
            int person = record + PlayerOffsets.AddressUsedInGame;
            Marshal.WriteInt32((IntPtr)person, PlayerValue);
            int personRecord = record + Constants.PlayerOffsets.PERSON_ADDRESS;
            Marshal.WriteInt32((IntPtr)(personRecord + StaffOffsets.Id - StaffOffsets.AddressUsedInGame), id);

            int list = TestMemory.Map(0, 64);
            TestMemory.Map(PersonsAddress, 4);
            Marshal.WriteInt32((IntPtr)PersonsAddress, list);
            Marshal.WriteInt32((IntPtr)(list + 40), list + 48);
            Marshal.WriteInt32((IntPtr)(list + 44), list + 52);
            Marshal.WriteInt32((IntPtr)(list + 48), person);
            TestMemory.AttachToSelf("11.1.0f157094");
        }

        [Fact]
        public void LoadingTheGameHandsOnItsPlayers()
        {
            LayOutPlayer(4711);
            var context = new FMDataContext();

            context.LoadFM_Game(FMProcessType.EXTERNAL_DLL, string.Empty, null);

            Assert.Equal(GameLoadResult.Loaded, context.GetLoadResult());
            Assert.Equal(SessionState.Open, FMDataContext.State);
            Assert.Equal(4711, Assert.Single(context.Players).ID);
        }

        [Fact]
        public void AGameWithoutASaveGameIsNotLoaded()
        {
            new DVD_11_1();
            SupportedVersionTests.LayOut(SupportedVersionTests.DvdDate, 1900);
            // The Steam build of the same version reads its date elsewhere; another test may have left one there.
            SupportedVersionTests.LayOut(SupportedVersionTests.SteamDate, 1900);
            TestMemory.AttachToSelf("11.1.0f157094");
            var context = new FMDataContext();

            context.LoadFM_Game(FMProcessType.EXTERNAL_DLL, string.Empty, null);

            Assert.Equal(GameLoadResult.NotLoaded, context.GetLoadResult());
            Assert.Equal(SessionState.Closed, FMDataContext.State);
        }
    }
}
