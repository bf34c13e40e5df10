/*
 * Wraps a record whose first pointer slot, at Address itself, refers to a nation, with further
 * slots for a nation ID, an agreement and a flag. The Nation and Agreement setters both write
 * through that first slot.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class TreatedAsUEInfo : BaseObject
    {
        public TreatedAsUEInfo(uint addr) : base(addr)
        {
        }

        /// <summary>
        /// The int is cast to uint, so a negative address wraps to a large unsigned value in the
        /// default unchecked context.
        /// </summary>
        public TreatedAsUEInfo(int addr) : this((uint)addr)
        {
        }

        public Nation Nation
        {
            get { return NationsCache.GetNationFromOffset(Memory.ReadUInt32(Memory.ReadUInt32(this.Address))); }
            set
            {
                Memory.WriteUInt32(value.Address, Memory.ReadUInt32(this.Address));
                Memory.WriteInt32(value.ID, Memory.ReadUInt32(this.Address + UIOffsets.TreatedAsUENationID));
            }
        }

        public Agreement Agreement
        {
            get
            {
                var val = Memory.ReadUInt32(Memory.ReadUInt32(this.Address + UIOffsets.TreatedAsUEAgreement));
                // Addresses that AgreementsCache does not contain return NullAgreement, so
                // GetAgreementFromOffset is never called with an unknown address.
                if (AgreementsCache.Contains(val))
                    return AgreementsCache.GetAgreementFromOffset(val);
                else
                    return AgreementsCache.NullAgreement;
            }
            set
            {
                // The nation pointer is cleared first, so setting an agreement leaves Nation
                // referring to address 0.
                Memory.WriteUInt32(0u, Memory.ReadUInt32(this.Address));
                Memory.WriteUInt32(value.Address, Memory.ReadUInt32(this.Address + UIOffsets.TreatedAsUEAgreement));
            }
        }

        public bool IsNation
        {
            get
            {
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TreatedAsUEIsNation));
                // Only values above 1 count as true, so 0, 1 and negatives all read as false.
                if (val>1)
                    return true;
                else
                    return false;
            }
        }
    }
}
