/*
 * Exposes ten staff role values of one staff member as signed bytes held in memory at offsets from
 * the object's base address. Every property works the same way: it adds its own offset from
 * Q_Processor.Offsets to MemoryAddress, passes the sum through Q_Processor.Pointers.Resolve, and
 * reads or writes one byte at the result. Nothing is cached, so each get reads memory again and
 * each set writes straight through, and the properties can be used in any order.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    sealed class RolesAttributes : BaseObject
    {
        /// <summary>
        /// Only forwards Staff_ID to BaseObject; MemoryAddress, which every property below builds
        /// its address on, is supplied there.
        /// </summary>
        public RolesAttributes(uint Staff_ID) : base(Staff_ID) { }

        public sbyte AssistantManager
        {
            get
            {
                // The raw byte is reinterpreted as signed, so stored values 0 to 127 read
                // unchanged while 128 to 255 read as negative numbers, for example 0xFF becomes
                // -1.
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.AssistantManagerRoleOffset));
            }
            set
            {
                // Casting back to byte keeps the bit pattern, so -1 is written as 255 and any
                // value the getter returned writes back as the same byte; no range check is made.
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.AssistantManagerRoleOffset));
            }
        }


        /// <summary>
        /// Same read and write pattern as AssistantManager, differing only in the offset field used
        /// to locate the byte.
        /// </summary>
        public sbyte Coach
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.CoachRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.CoachRoleOffset));
            }
        }


        public sbyte FitnessCoach
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.FitCoachRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.FitCoachRoleOffset));
            }
        }


        public sbyte GoalkeepingCoach
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.GKCoachRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.GKCoachRoleOffset));
            }
        }


        /// <summary>
        /// Manager, Physio and Scout repeat the pattern; only the offset differs, so a wrong offset
        /// field here would silently read or overwrite a neighbouring role's byte.
        /// </summary>
        public sbyte Manager
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ManagerRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ManagerRoleOffset));
            }
        }


        public sbyte Physio
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.PhysioRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.PhysioRoleOffset));
            }
        }


        public sbyte Scout
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ScoutRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ScoutRoleOffset));
            }
        }

        /// <summary>
        /// Chairman, DirectorOfFootball and HeadOfYouthDevelopment follow the same shape, so
        /// supporting another role takes one more offset field and a copy of this property.
        /// </summary>
        public sbyte Chairman
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ChairmanRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.ChairmanRoleOffset));
            }
        }


        public sbyte DirectorOfFootball
        {
            get
            {
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.DirectorOfFootballRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.DirectorOfFootballRoleOffset));
            }
        }


        public sbyte HeadOfYouthDevelopment
        {
            get
            {
                // The offset field here is spelled HeadofYouthDevRoleOffset, shorter than the
                // property name, which matters when searching for it.
                return (sbyte)Q_Processor.Memory.ReadByte(Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.HeadofYouthDevRoleOffset));
            }
            set
            {
                Q_Processor.Memory.WriteByte((byte)value, Q_Processor.Pointers.Resolve(MemoryAddress + Q_Processor.Offsets.HeadofYouthDevRoleOffset));
            }
        }

    }
}
