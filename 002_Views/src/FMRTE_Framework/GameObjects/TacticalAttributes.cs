/*
 * Reads and writes one tactical record as byte properties. Each property adds a field position to
 * the record's Offset, passes the sum to Bits.GetBit, and hands the result to Bit.GetByte to read
 * or Bit.SetBits to write. Most positions are fetched from Constants.GetValue by a numeric key.
 * Pressing and UseOfSubstitutions take theirs from the nested Fields class instead, and OffSide is
 * a second name for Offside. The only state the class holds is the Offset given to its
 * constructor.
 */
namespace FMRTE_Framework.GameObjects {
    using System;
    using log4net;
    internal sealed class TacticalAttributes : BaseObject {

        /// <summary>
        /// The offset is passed unchanged to BaseObject, and every property computes its position
        /// relative to it, so each instance stands for one record at one place.
        /// </summary>
        public TacticalAttributes(uint offset) : base(offset) { }

        public byte Attacking {
            // The cast makes the sum uint arithmetic: an Offset of 0x1000 plus a position of 0x20
            // gives 0x1020. In the default unchecked context, a sum past uint.MaxValue wraps
            // instead of throwing.
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40756))); }
            // Writing fetches its position with its own key rather than reusing the getter's key,
            // so each accessor keeps its own lookup.
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40760))); }
        }

        public byte Depth {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40764))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40768))); }
        }

        public byte Directness {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40772))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40776))); }
        }

        public byte Flamboyancy {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40780))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40784))); }
        }

        public byte Flexibility {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40788))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40792))); }
        }

        public byte FreeRoles {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40796))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40800))); }
        }

        public byte Marking {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40804))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40808))); }
        }

        public byte Offside {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40812))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40816))); }
        }

        public byte Passing {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40820))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40824))); }
        }

        public byte SittingBack {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40828))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40832))); }
        }

        public byte Tempo {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40836))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40840))); }
        }

        public byte UseOfPlaymaker {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40844))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40848))); }
        }

        public byte Width {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40852))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40856))); }
        }

        /// <summary>
        /// The formation properties follow the same pattern, and each stores its value in a single
        /// byte.
        /// </summary>
        public byte PreferredFormation {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40860))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40864))); }
        }

        public byte SecondPreferredFormation {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40868))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40872))); }
        }

        public byte DefensiveFormation {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40876))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40880))); }
        }

        public byte AttackingFormation {
            get { return Bit.GetByte(Bits.GetBit(Offset + (UInt32)Constants.GetValue(40884))); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + (UInt32)Constants.GetValue(40888))); }
        }

    
        /// <summary>
        /// Offside, under the name the mini editor shows.
        /// </summary>
        public byte OffSide {
            // Both the getter and the setter go through Offside, so the two names always read and
            // write the same place.
            get { return Offside; }
            set { Offside = value; }
        }

        public byte Pressing {
            // Unlike the properties above, this position is added to Offset as stored in Fields,
            // with no Constants lookup or cast. The getter and setter share the same field, so
            // they always address the same place.
            get { return Bit.GetByte(Bits.GetBit(Offset + Fields.Pressing)); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + Fields.Pressing)); }
        }

        public byte UseOfSubstitutions {
            get { return Bit.GetByte(Bits.GetBit(Offset + Fields.UseOfSubstitutions)); }
            set { Bit.SetBits(value, Bits.GetBit(Offset + Fields.UseOfSubstitutions)); }
        }

        /// <summary>
        /// Where the two tactics the hidden table gives no place for lie (README, "Tables without
        /// values").
        /// </summary>
        private static class Fields {
            /// <summary>
            /// These are static, so every TacticalAttributes instance adds the same relative
            /// positions to its own Offset.
            /// </summary>
            public static uint Pressing, UseOfSubstitutions;
        }
    }
}
