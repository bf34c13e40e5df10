using System;
using System.Linq;
using System.Runtime.InteropServices;
using FMRTE.Tests.Memory;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Fmrte.Mvvm.ViewModels.Teams;
using Xunit;

namespace FMRTE.Tests.NewerScreens
{
    public class StaffMembersViewTests
    {
        /// <summary>
        /// The team staff view lists its club's directors, coaches and physiotherapists, in that
        /// order, while a view shows it, and none once the view lets it go.
        /// </summary>
        [Fact]
        public void TheStaffViewListsTheClubsDirectorsCoachesAndPhysiosWhileShown()
        {
            int record = TestMemory.Map(0, 0x1000);
            TestMemory.AttachToSelf();
            ClubOffsets.setFM_11_0_0();
            try
            {
                StaffList(record, ClubOffsets.DirectorNumber, ClubOffsets.DirectorAddress, 0x800, 0x1100);
                StaffList(record, ClubOffsets.NumberOfStaff, ClubOffsets.CoachesAddress, 0x810, 0x2200, 0x3300);
                StaffList(record, ClubOffsets.NumberOfPhysio, ClubOffsets.PhysioAddress, 0x820, 0x4400);
                var viewModel = new StaffMembersViewModel(new Club((uint)record));

                viewModel.AttachEvents();
                Assert.Equal(new[] { 0x1100, 0x2200, 0x3300, 0x4400 }, viewModel.Members.Select(member => member.MemoryAddress));
                viewModel.DetachEvents();
                Assert.Empty(viewModel.Members);
            }
            finally
            {
                ClubOffsets.setDefaultValues();
            }
        }

        private static void StaffList(int record, int countOffset, int listOffset, int list, params int[] staff)
        {
            Marshal.WriteByte((IntPtr)(record + countOffset), (byte)staff.Length);
            Marshal.WriteInt32((IntPtr)(record + listOffset), record + list);
            for (int i = 0; i < staff.Length; i++)
            {
                Marshal.WriteInt32((IntPtr)(record + list + i * 4), staff[i]);
            }
        }
    }
}
