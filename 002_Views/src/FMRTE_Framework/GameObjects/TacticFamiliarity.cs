/*
 * Gives read and write access to one tactic familiarity record in game memory, one byte per tactic
 * area. ReadFamiliarity turns a record index into a byte shift of index times RecordSize and
 * passes it, with the team tactics address, to the constructor. The address goes to the base
 * object and the shift is kept in _arraySize. Each property adds the base object's wMemberOffset,
 * the area's offset from TacticFamiliarityOffsets (reached through ControlId) and that shift, then
 * reads or writes the byte there through MemoryStream. RecordSize is shared static state and must
 * be set before ReadFamiliarity is called.
 */
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class TacticFamiliarity : BaseObject
    {
        #region Fields

        /// <summary>
        /// The field initializer runs before the constructor body, so on every construction
        /// sizeOfArray replaces the value from Config.OffsetGet.
        /// </summary>
        private int _arraySize = Config.OffsetGet(0xba2c);

        #endregion

        /// <summary>
        /// sizeOfArray is a byte shift added to every area offset, not an element count; ptr is
        /// handed to BaseObject unchanged.
        /// </summary>
        public TacticFamiliarity(uint ptr, int sizeOfArray) : base(ptr)
        {
            _arraySize = sizeOfArray;
        }


        /// <summary>
        /// How many familiarity records a team's tactics hold, and how far apart they lie (README,
        /// "Tables without values").
        /// </summary>
        public static int RecordsCount;
        /// <summary>
        /// Static, so one value is shared by every caller; nothing here sets it, and at its default
        /// of zero every index maps onto the same record as index 0.
        /// </summary>
        public static int RecordSize;

        /// <summary>
        /// The index-th familiarity record of the team tactics at teamTacticsAddress.
        /// </summary>
        public static TacticFamiliarity ReadFamiliarity(uint teamTacticsAddress, int index)
        {
            // Example: with RecordSize 12, index 3 gives a shift of 36, so each area is read 36
            // bytes past its place in record 0. Each call builds a new object and nothing is
            // cached.
            return new TacticFamiliarity(teamTacticsAddress, index * RecordSize);
        }

        #region Properties

        public byte Formation
        {
            // Adding the int offsets widens the uint sum to long, and the cast truncates it back
            // to uint, so in the default unchecked context the address wraps modulo 2^32.
            get => MemoryStream.ReadByte((uint)(UnitBasePointer + ControlId.TacticFamiliarity.Formation + _arraySize));
            // The setter writes at exactly the address the getter reads; the other seven areas
            // repeat this pattern and differ only in their ControlId offset.
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.Formation + _arraySize));
        }

        public byte Mentality
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.Mentality + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.Mentality + _arraySize));
        }

        public byte PassingStyle
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.PassingStyle + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.PassingStyle + _arraySize));
        }

        public byte CreativeFreedom
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.CreativeFreedom + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.CreativeFreedom + _arraySize));
        }

        public byte ClosingDown
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.ClosingDown + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.ClosingDown + _arraySize));
        }

        public byte Marking
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.Marking + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.Marking + _arraySize));
        }

        public byte Tempo
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.Tempo + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.Tempo + _arraySize));
        }

        public byte Width
        {
            get => MemoryStream.ReadByte((uint)(UnitBasePointer +
                                    ControlId.TacticFamiliarity.Width + _arraySize));
            set => MemoryStream.WriteByte(value, (uint)(UnitBasePointer +
                                                   ControlId.TacticFamiliarity.Width + _arraySize));
        }

        #endregion
    
        private uint UnitBasePointer
        {
            // Every property address starts here and is read from wMemberOffset anew on each
            // access.
            get { return wMemberOffset; }
        }

        /// <summary>
        /// The project configures no array shift, so the constructor's one is always used.
        /// </summary>
        private static class Config
        {
            public static int OffsetGet(int key)
            {
                return 0;
            }
        }

        /// <summary>
        /// The tactic areas, as TacticFamiliarityOffsets places them.
        /// </summary>
        private static class ControlId
        {
            /// <summary>
            /// These are getters rather than copied constants, so each access reads the current
            /// value in TacticFamiliarityOffsets.
            /// </summary>
            internal static class TacticFamiliarity
            {
                public static int Formation { get { return TacticFamiliarityOffsets.Formation; } }
                public static int Mentality { get { return TacticFamiliarityOffsets.Mentality; } }
                public static int PassingStyle { get { return TacticFamiliarityOffsets.PassingStyle; } }
                public static int CreativeFreedom { get { return TacticFamiliarityOffsets.CreativeFreedom; } }
                public static int ClosingDown { get { return TacticFamiliarityOffsets.ClosingDown; } }
                public static int Marking { get { return TacticFamiliarityOffsets.Marking; } }
                public static int Tempo { get { return TacticFamiliarityOffsets.Tempo; } }
                public static int Width { get { return TacticFamiliarityOffsets.Width; } }
            }
        }
    }
}
