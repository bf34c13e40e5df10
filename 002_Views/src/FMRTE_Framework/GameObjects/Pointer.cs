namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// An address in the game's memory; 0 points nowhere.
    /// </summary>
    internal struct Pointer
    {
        private readonly uint address;

        private Pointer(uint address)
        {
            this.address = address;
        }

        public bool IsNull()
        {
            return address == 0;
        }

        public static implicit operator Pointer(uint address) { return new Pointer(address); }
        public static explicit operator Pointer(long address) { return new Pointer((uint)address); }
        public static explicit operator uint(Pointer pointer) { return pointer.address; }
        public static implicit operator long(Pointer pointer) { return pointer.address; }
    }
}
