/*
 * Wraps a name record in another process's memory at entityAddress, reading and writing its name
 * string and its region and nation pointers through Memory at the offsets held in Offsets.
 */
namespace FMRTE_Framework.GameObjects
{
    // Person name.
    internal sealed class PersonName : BaseObject
    {
        // Constructor.
        internal PersonName(uint entityAddress) : base(entityAddress)
        {
        }

        // Gets or sets a person name.
        internal string Name
        {
            get { return Memory.ReadString((Pointer)(entityAddress + Offsets.NAME), ConstantTable.GetInt32(41268) != 0); }
            set
            {
                // The current stored length limits the write. PadRight only lengthens, so a
                // shorter value fills the old space: stored "Smith" (5) and new "Li" writes "Li
                // ".
                string originalName = Name;
                int nameLength = originalName.Length;
                if (nameLength > ConstantTable.GetInt32(41272))
                {
                    value = value.PadRight(originalName.Length);
                    Memory.WriteString((Pointer)(entityAddress + Offsets.NAME), value, nameLength);
                }
            } 
        }

        // Gets or sets a person's region.
        internal LocalRegion Region
        {
            get
            {
                Pointer regionPointer = Memory.ReadPointer((Pointer)(entityAddress + Offsets.REGION));
                // IsNull becomes 1 or 0 and is compared with a table value; a match returns null,
                // otherwise the pointer is wrapped as a LocalRegion.
                if ((regionPointer.IsNull() ? 1 : 0) == ConstantTable.GetInt32(41276))
                    return null;
                else
                    return new LocalRegion((uint)regionPointer);
            }
            set
            {
                // A null value is ignored, so this setter cannot clear the region pointer.
                if (value != null)
                    Memory.WritePointer((Pointer)value.entityAddress, (Pointer)(entityAddress + Offsets.REGION));
            }
        }

        // Gets or sets a person's nation.
        internal Nation Nationality
        {
            get
            {
                Pointer nationPointer = Memory.ReadPointer((Pointer)(entityAddress + Offsets.NATION));
                // Same pattern as Region: a match with the table value yields null.
                if ((nationPointer.IsNull() ? 1 : 0) == ConstantTable.GetInt32(41280))
                    return null;
                else 
                    return new Nation((uint)nationPointer);
            }
            set
            {
                if (value != null)
                    Memory.WritePointer((Pointer)value.entityAddress, (Pointer)(entityAddress + Offsets.NATION));
            }
        }

        /// <summary>
        /// Offsets within a name record (README, "Tables without values").
        /// </summary>
        private static class Offsets
        {
            /// <summary>
            /// Byte offsets added to entityAddress for the name string, region pointer and nation
            /// pointer.
            /// </summary>
            public static int NAME;
            public static int REGION;
            public static int NATION;
        }
    }
}
