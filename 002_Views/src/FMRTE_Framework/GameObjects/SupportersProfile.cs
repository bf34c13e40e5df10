/*
 * Exposes five supporter profile values as unsigned bytes read from and written to memory relative
 * to the object's base address. Unlike the fixed offset fields used for roles, each accessor asks
 * Q_Processor.OffsetLookup.GetOffset for its offset by integer key at call time, casts it to uint,
 * adds it to MemoryAddress and passes the sum through Q_Processor.Pointers.Resolve before a
 * one-byte ReadU8 or WriteU8.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    sealed class SupportersProfile : BaseObject
    {
        public SupportersProfile(uint Staff_ID) : base(Staff_ID) { }

        public byte Loyalty
        {
            get
            {
                // The byte is returned as read, covering 0 to 255, with no signed reinterpretation
                // as in the role properties.
                return Q_Processor.Memory.ReadU8(Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47620)));
            }
            set
            {
                // The setter passes its own key to GetOffset rather than the getter's, so the
                // address it writes is looked up separately from the one the getter reads.
                Q_Processor.Memory.WriteU8(value, Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47624)));
            }
        }


        public byte Passion
        {
            get
            {
                // Passion, Patience, Affluence and Temperament repeat this pattern, each getter
                // using one key and its setter the next key, four higher, for example 47628 and
                // 47632 here.
                return Q_Processor.Memory.ReadU8(Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47628)));
            }
            set
            {
                Q_Processor.Memory.WriteU8(value, Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47632)));
            }
        }


        public byte Patience
        {
            get
            {
                return Q_Processor.Memory.ReadU8(Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47636)));
            }
            set
            {
                Q_Processor.Memory.WriteU8(value, Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47640)));
            }
        }


        public byte Affluence
        {
            get
            {
                return Q_Processor.Memory.ReadU8(Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47644)));
            }
            set
            {
                Q_Processor.Memory.WriteU8(value, Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47648)));
            }
        }


        public byte Temperament
        {
            get
            {
                return Q_Processor.Memory.ReadU8(Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47652)));
            }
            set
            {
                Q_Processor.Memory.WriteU8(value, Q_Processor.Pointers.Resolve(MemoryAddress + (uint)Q_Processor.OffsetLookup.GetOffset(47656)));
            }
        }

    }
}
