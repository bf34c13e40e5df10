using System.Collections.Generic;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The objects of one array in the game's memory, with the address the array starts at: entry i sits in
    /// the i-th 4-byte slot from Address.
    /// </summary>
    internal sealed class FMArray<T> : List<T>
    {
        public FMArray(int capacity) : base(capacity) { }

        public uint Address { get; set; }

        public uint GetBaseAddress(int index)
        {
            return (uint)(Address + index * Constants.GeneralValues.POINTER_SIZE);
        }
    }
}
