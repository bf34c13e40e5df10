using System;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using GarsaNia.Managers;
using Xunit;

namespace FMRTE.Tests.Pages
{
    /// <summary>
    /// The staff swap page's rules (StaffRules) moving the club and national-team contract
    /// pointers of two staff members laid out in memory.
    /// </summary>
    public class StaffSwapTests
    {
        private readonly GameLayout game = new GameLayout();

        /// <summary>
        /// A staff record whose club slot and national-team slot (first word of its contract data)
        /// point to the given contracts.
        /// </summary>
        private Staff StaffWith(int clubContract, int nationContract)
        {
            int record = game.Block(0x200);
            int data = game.Block(16);
            game.Int(record, data);
            game.Int(data, nationContract);
            game.Int(record + StaffOffsets.ContractPointer, clubContract);
            return new Staff((uint)record);
        }

        private static int Club(Staff s) { return Marshal.ReadInt32((IntPtr)(s.MemoryAddress + StaffOffsets.ContractPointer)); }

        [Fact]
        public void ClubForClubExchangesTheClubContractsAndKeepsTheNationalPosts()
        {
            Staff a = StaffWith(0x1100, 0x2100), b = StaffWith(0x1200, 0x2200);

            Assert.True(new StaffRules().Swap(a, b, SwapMode.Club, SwapMode.Club));

            Assert.Equal(0x1200, Club(a));
            Assert.Equal(0x1100, Club(b));
            Assert.Equal(0x2100u, a.NationalTeamContractAddress);
            Assert.Equal(0x2200u, b.NationalTeamContractAddress);
        }

        [Fact]
        public void APersonWithoutPostsTakesOverAllThePostsOfTheOther()
        {
            Staff a = StaffWith(0, 0), b = StaffWith(0x1200, 0x2200);

            Assert.True(new StaffRules().Swap(a, b, SwapMode.None, SwapMode.Both));

            Assert.Equal(0x1200, Club(a));
            Assert.Equal(0x2200u, a.NationalTeamContractAddress);
            Assert.Equal(0, Club(b));
            Assert.Equal(0u, b.NationalTeamContractAddress);
        }

        [Fact]
        public void AClubPostAgainstNoPostIsRefused()
        {
            Staff a = StaffWith(0x1100, 0), b = StaffWith(0, 0);

            var refused = Assert.Throws<SwapException>(() => new StaffRules().Swap(a, b, SwapMode.Club, SwapMode.None));

            Assert.Equal(ExceptionKind.STATE, refused.ExceptionType);
            Assert.Equal(0x1100, Club(a));
        }
    }
}
