using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A stadium's planned upgrade: when its works start. The date is read from and written to
    /// live memory.
    /// </summary>
    internal sealed class StadiumUpgradeSchedule : BaseObject
    {
        public StadiumUpgradeSchedule(uint address)
            : base(address)
        {
        }

        public DateTime StartDate
        {
            get { return Memory.ReadDateTime(Address + StadiumOffsets.UpgradeScheduleStartDate, true); }
            set { Memory.WriteDateTime(value, Address + StadiumOffsets.UpgradeScheduleStartDate); }
        }
    }
}
