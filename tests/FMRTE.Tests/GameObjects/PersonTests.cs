using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FMRTE.Tests.Memory;
using FMRTE_Framework.DataManagment;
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
            game.Short(record + PlayerOffsets.HomeReputation, 5000);
            player.DeclaredForNation = true;
            Assert.True(player.DeclaredForNation);
            Assert.Equal(5000, player.HomeReputation);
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
            // The editor opens a staff member again by the address it shows.
            Assert.Equal("Al", new Staff(staff.MemoryAddress).DisplayedName);
        }

        [Fact]
        public void RelationsAreAddedInTheListsRoomAndARemovedOneMakesWayForTheLast()
        {
            var game = new GameLayout();
            int record = game.Block(StaffOffsets.StaffLength);
            int size = RelationOffsets.RelationSize;
            int relations = game.Block(3 * size);
            int list = game.Block(12);
            game.Int(record + StaffOffsets.RelationsAddress, list);
            game.Int(list, relations);
            game.Int(list + 4, relations + 2 * size);
            game.Int(list + 8, relations + 3 * size);
            Marshal.WriteByte((IntPtr)(relations + RelationOffsets.Type), (byte)RelationType.InternationalWithdrawal);
            Marshal.WriteByte((IntPtr)(relations + size + RelationOffsets.Type), (byte)RelationType.LikesClub);
            var staff = new Staff((uint)record);

            staff.RemoveRelation(staff.Relations[0]);
            Assert.Equal(RelationType.LikesClub, Assert.Single(staff.Relations).Type);
            Assert.NotNull(staff.AddNewRelation());
            Assert.NotNull(staff.AddNewRelation());
            Assert.Null(staff.AddNewRelation());
            Assert.Equal(3, staff.RelationsTotal);
        }

        [Fact]
        public void AStarRatingSetOnTheShownStaffMemberReadsBackAsSet()
        {
            var game = new GameLayout();
            var staff = new Staff((uint)game.Block(StaffOffsets.StaffLength));
            var shown = game.Version.MemoryAddresses.ActiveObject;
            int holder = game.Block(shown.PointerOffset + 4);
            game.Int(holder + shown.PointerOffset, staff.PersonMemoryAddress);
            TestMemory.Map(shown.Address, 4);
            game.Int(shown.Address, holder);
            ObjectManager.NonPlayingStaff = new List<Staff> { staff };

            for (byte stars = 1; stars <= 7; stars++)
            {
                staff.Stars_Goalkeeper = stars;
                Assert.Equal(stars, staff.Stars_Goalkeeper);
            }
        }

        [Fact]
        public void SwappedPlayersHoldEachOthersContractAndEachContractNamesItsNewHolder()
        {
            var game = new GameLayout();
            int first = game.Block(PlayerOffsets.PlayerLength), second = game.Block(PlayerOffsets.PlayerLength);
            int firstContract = game.Block(64), secondContract = game.Block(64);
            game.Int(first + PlayerOffsets.ContractAddress, firstContract);
            game.Int(second + PlayerOffsets.ContractAddress, secondContract);
            var player = new Player((uint)first);
            var other = new Player((uint)second);

            player.SwapContracts(other);

            Assert.Equal(secondContract, (int)player.FIRST_CONTRACT_ADDRESS);
            Assert.Equal(firstContract, (int)other.FIRST_CONTRACT_ADDRESS);
            Assert.Equal(player.PersonMemoryAddress, player.Contract.PersonPointer);
            Assert.Equal(other.PersonMemoryAddress, other.Contract.PersonPointer);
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
        public void AYoungPlayerWithAHighPotentialIsAWonderkid()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            game.Date(record + PlayerOffsets.DateOfBirth, new DateTime(1996, 1, 1));
            game.GameDate(new DateTime(2011, 6, 1));
            game.Short(record + PlayerOffsets.Ca, 120);
            game.Short(record + PlayerOffsets.Pa, 190);

            Assert.True(new Player((uint)record).IsWonderKid);
        }

        [Fact]
        public void ACountryLivedInReadsAsItsTeamAndDays()
        {
            var game = new GameLayout();
            int club = game.Block(64), team = game.Block(16), entry = game.Block(4);
            game.Int(club + ClubOffsets.Name, game.Text("Ajax"));
            game.Int(team, club);
            game.Int(entry, team);

            // The entry's days sit where its team word starts.
            Assert.Equal("Ajax, " + (short)team + " days at " + team.ToString("X8"), new LivedInCountry((uint)entry).ToString());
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

        [Fact]
        public void TransferAndLoanStatusEachKeepTheirOwnBitsOfTheStatusByte()
        {
            var game = new GameLayout();
            int record = game.Block(64);
            IntPtr status = (IntPtr)(record + ContractOffsets.TransferStatus);
            Marshal.WriteByte(status, 0x80 | (int)TransfStatus.TransByRequ | (int)TransfStatus.LoanNotFor);
            var contract = new Contract((uint)record);

            Assert.Equal(TransfStatus.TransByRequ, contract.TransferStatus.Transfer);
            Assert.Equal(TransfStatus.LoanNotFor, contract.TransferStatus.Loan);
            contract.TransferStatus = new TransferStatus { Transfer = TransfStatus.TransListed, Loan = TransfStatus.Loan };
            Assert.Equal(0x80 | (int)TransfStatus.TransListed | (int)TransfStatus.Loan, Marshal.ReadByte(status));
        }
    }
}
