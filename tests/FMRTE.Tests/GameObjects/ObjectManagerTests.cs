using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class ObjectManagerTests
    {
        [Fact]
        public void PersonsAreLoadedByTheKindTheirFirstWordNamesAndAwardsFromTheirList()
        {
            var game = new GameLayout();
            var addresses = game.Version.MemoryAddresses;
            int player = game.Block(PlayerOffsets.PlayerLength);
            int staff = game.Block(StaffOffsets.StaffLength);
            int gamer = game.Block(StaffOffsets.StaffLength);
            game.Int(player + PlayerOffsets.AddressUsedInGame, addresses.PlayerValue);
            game.Int(staff + StaffOffsets.AddressUsedInGame, addresses.StaffValue);
            game.Int(gamer + StaffOffsets.AddressUsedInGame, addresses.GamerValue);

            game.List(addresses.Persons, player + PlayerOffsets.AddressUsedInGame, staff + StaffOffsets.AddressUsedInGame,
                gamer + StaffOffsets.AddressUsedInGame);
            // No club list: another test may have left one at the build's fixed address.
            game.Int(addresses.Club.Address, 0);
            int award = game.Block(64);
            game.List(addresses.Awards, award);

            ObjectManager.dataUpdate();

            Assert.Equal(GameLoadedStatus.Loaded, ObjectManager.DataLoaded);
            Assert.Equal(player, Assert.Single(ObjectManager.Players).MemoryAddress);
            Assert.Equal(gamer + StaffOffsets.AddressUsedInGame, Assert.Single(ObjectManager.Gamers).PersonMemoryAddress);
            Assert.Equal(2, ObjectManager.NonPlayingStaff.Count);
            Assert.Empty(ObjectManager.Clubs);
            Assert.Equal(award, Assert.Single(ObjectManager.Awards).MemoryAddress);
        }
    }
}
