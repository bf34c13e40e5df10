/*
 * Exposes one bonus record in the game process's memory as two properties; each getter and setter
 * resolves the record's uid plus a fixed offset through SubAddress and reads or writes there
 * directly, with nothing kept in this object.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Bonus : BaseObject
    {
        public Bonus(uint uid) : base(uid) { }

        public BonusType Type
        {
            get
            {
                // The byte is cast to BonusType without a range check, so a byte that matches no
                // defined member still comes back as that numeric enum value.
                return (BonusType)ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + BonusOffsets.Type));
            }
            set
            {
                ProcessMemory.WriteByte((byte)value, SubAddress.Resolve(this.uid + BonusOffsets.Type));
            }
        }

        public int Value
        {
            get
            {
                // Unlike Type, Value passes through ConvertType in both directions rather than
                // being stored raw.
                return ConvertType.ToInt(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + BonusOffsets.Value)), false);
            }
            set
            {
                ProcessMemory.WriteInt(ConvertType.ToValue(value, false), SubAddress.Resolve(this.uid + BonusOffsets.Value));
            }
        }
    }
}
