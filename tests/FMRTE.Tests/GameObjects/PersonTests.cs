using System;
using System.Runtime.InteropServices;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class PersonTests
    {
        [Fact]
        public void APlayerIsReadAndWrittenAtThePlayerTableOffsets()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            game.Int(record + PlayerOffsets.FirstName, game.Name("Ann"));
            game.Int(record + PlayerOffsets.LastName, game.Name("Lee"));
            game.Int(record + PlayerOffsets.Id, 4242);
            game.Date(record + PlayerOffsets.DateOfBirth, new DateTime(1990, 5, 10));
            game.Short(record + PlayerOffsets.Ca, 140);
            game.GameDate(new DateTime(2011, 5, 9));

            var player = new Player((uint)record);

            Assert.Equal(4242, player.ID);
            Assert.Equal("Ann Lee", player.DisplayedName);
            Assert.Equal(record + PlayerOffsets.AddressUsedInGame, player.PersonMemoryAddress);
            Assert.Equal(new DateTime(1990, 5, 10), player.Born);
            Assert.Equal(140, player.CA);
            player.CA = 155;
            Assert.Equal(155, Marshal.ReadInt16((IntPtr)(record + PlayerOffsets.Ca)));
        }

        [Fact]
        public void AStaffMemberIsReadAndWrittenAtTheStaffTableOffsets()
        {
            var game = new GameLayout();
            int record = game.Block(StaffOffsets.StaffLength);
            int team = game.Block(16);
            game.Int(record + StaffOffsets.FirstName, game.Name("Alan"));
            game.Int(record + StaffOffsets.Nickname, game.Name("Al"));
            game.Short(record + StaffOffsets.CurrentCoachingAbility, 120);
            game.Int(record + StaffOffsets.Team, team);

            var staff = new Staff((uint)record);

            Assert.Equal("Al", staff.DisplayedName);
            Assert.Equal(120, staff.CA);
            Assert.Equal(team, staff.Team.MemoryAddress);
            staff.WorldReputation = 9000;
            Assert.Equal(9000, Marshal.ReadInt16((IntPtr)(record + StaffOffsets.WorldReputation)));
        }

        [Fact]
        public void AgeCountsWholeYearsUpToTheGameDate()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            game.Date(record + PlayerOffsets.DateOfBirth, new DateTime(1990, 5, 10));
            var player = new Player((uint)record);

            game.GameDate(new DateTime(2011, 5, 9));
            Assert.Equal(20, player.Age);
            game.GameDate(new DateTime(2011, 5, 10));
            Assert.Equal(21, player.Age);
        }

        [Fact]
        public void AContractHasRunOutAfterItsExpiryDate()
        {
            var game = new GameLayout();
            int record = game.Block(64);
            game.Date(record + ContractOffsets.ContractExpiryDate, new DateTime(2011, 6, 30));
            var contract = new Contract((uint)record);

            game.GameDate(new DateTime(2011, 6, 30));
            Assert.False(contract.IsExpired);
            game.GameDate(new DateTime(2011, 7, 1));
            Assert.True(contract.IsExpired);
        }
    }
}
