/*
 * Attribute that holds the numbers for finding a value in memory: an address, a count length,
 * bytes to skip and a base object offset. Offset and PointerOffset read and write the same backing
 * fields as Address and BytesToSkip.
 */
using System;

namespace FMRTE_Framework.Attributes
{
    public class MemoryAddressAttribute : System.Attribute
    {
        private int baseAttribute;
        private int count;
        private int bytes;
        private int add;
        public bool LenghtAtSecondStep;
        public int BaseObjectOffset { get { return baseAttribute; } set { baseAttribute = value; } }
        public int CountLength { get { return count; } set { count = value; } }
        public int BytesToSkip { get { return bytes; } set { bytes = value; } }
        public int Address { get { return add; } set { add = value; } }
        /// <summary>
        /// Offset is the Address; PointerOffset is how far into the object the pointer lies (the
        /// versions set it as ActiveObject's BytesToSkip).
        /// </summary>
        public int Offset { get { return Address; } set { Address = value; } }
        public int PointerOffset { get { return BytesToSkip; } set { BytesToSkip = value; } }
        /// <summary>
        /// Sets every stored value, including LenghtAtSecondStep, which the other constructors
        /// leave at its default of false.
        /// </summary>
        public MemoryAddressAttribute(int CountLength, int BytesToSkip, int Addr, int baseOffset)
        {
            this.CountLength = CountLength;
            this.BytesToSkip = BytesToSkip;
            this.Address = Addr;
            this.BaseObjectOffset = baseOffset;
            this.LenghtAtSecondStep = false;
        }
        /// <summary>
        /// Only this constructor sets BaseObjectOffset to 0x04; the single-address constructor
        /// leaves it at 0.
        /// </summary>
        public MemoryAddressAttribute()
        {
            BaseObjectOffset = 0x04;
        }
        public MemoryAddressAttribute(int add)
        {
            this.Address = add;
        }
    }
}
