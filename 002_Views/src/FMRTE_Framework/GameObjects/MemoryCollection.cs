using System.Collections.Generic;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Objects read from one list in the game's memory, with the address of that list.
    /// </summary>
    internal class MemoryCollection<T> : List<T>
    {
        public MemoryCollection(int capacity)
            : base(capacity)
        {
        }

        public uint ParentAddress { get; private set; }

        public void SetParentAddress(uint address)
        {
            ParentAddress = address;
        }
    }
}
