/*
 * Wraps a training record in game memory and follows pointers at fixed offsets to its gamer, club,
 * coach assignments and schedules. Every property reads memory again on each access, so results
 * reflect the current memory state. The list properties return null when their count byte is out
 * of range.
 */
using System;
using System.Collections.Generic;

namespace FMRTE_Framework.GameObjects
{
	internal sealed class Training : BaseObject
	{
		public Training(uint address) : base(address)
		{
		}

		public Gamer Gamer
		{
			get { return new Gamer((uint)GetAddress(MemOffset + 0xD0)); }
		}

		public Club Club
		{
			get
			{
                var addy = GetAddress(MemOffset + 0xF0);
                // Addresses at or below 0xbb7c yield null rather than a Club, so callers must
                // check for null.
                return addy > 0xbb7c ? new Club(addy) : null;
			}
		}

        public Byte NumberOfCoachesAssignments
        {
            get { return Memory.ReadByte(GetAddress(MemOffset + 0xD5)); }
        }

	    public List<CoachesAssignment> CoachesAssignments
	    {
            get
            {
                var numberOfCoachesAssignments = NumberOfCoachesAssignments;
                // A count of 10 or more returns null instead of an empty list, which bounds how
                // many pointers the loop follows.
                if (!(numberOfCoachesAssignments < 10))
                    return null;

                var coachesAssignmentBase = GetAddress(MemOffset + 0xD5);
                List<CoachesAssignment> assignments = new List<CoachesAssignment>();
                for (var i = 0; i < numberOfCoachesAssignments; i++)
                {
                    // Each entry's address is read from a slot 0x60 bytes apart, so for i = 2 the
                    // pointer sits at base + 0xC0.
                    var coachesAssignmentOffset = GetAddress(coachesAssignmentBase + 0x60*i);
                    assignments.Add(new CoachesAssignment(coachesAssignmentOffset));
                }
                return assignments;
            }
	    }

        public Byte NumberOfSchedules
        {
            get { return Memory.ReadByte(GetAddress(MemOffset + 0xDD)); }
        }

	    public Int32 SchedulesAddress
	    {
            get { return (int) GetAddress(MemOffset + 0xDD); }
        }

        public List<Schedule> Schedules
        {
            get
            {
                var numberOfSchedules = NumberOfSchedules;
                // A count of 80 or more returns null, and a count of zero gives an empty list.
                if (!(numberOfSchedules < 80))
                    return null;

                var schedulesBasePointer = SchedulesAddress;
                List<Schedule> schedules = new List<Schedule>();
                for (var i = 0; i < numberOfSchedules; i++)
                {
                    // Schedule pointers are 8 bytes apart, so entry 3 is read from base + 0x18.
                    var schedulesOffset = GetAddress(schedulesBasePointer + 0x8* i);
                    schedules.Add(new Schedule(schedulesOffset));
                }
                return schedules;
            }
	    }
    }

    internal sealed class Schedule : BaseObject
    {
        public Schedule(uint address)
            : base(address)
        {
        }
    }

    internal sealed class CoachesAssignment : BaseObject
    {
        public CoachesAssignment(uint address)
            : base(address)
        {
        }

        public Staff Coach
        {
            get
            {
                var pointer = GetAddress(MemOffset);
                // The stored pointer is 18653 bytes past the Staff address, so the getter
                // subtracts that amount and the setter adds it back. A pointer at or below 0xa565
                // gives null.
                return pointer > 0xa565 ? new Staff(pointer - 18653) : null;
            }

            set { Memory.Write(value.MemOffset + 18653, MemOffset); }
        }
    }

}
