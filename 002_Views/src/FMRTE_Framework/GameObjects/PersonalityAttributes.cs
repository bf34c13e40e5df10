/*
 * Reads and writes a person's personality values directly in another process's memory, one signed
 * byte per value. Each property adds its offset from PersonalityAttributesEnum to BaseAddress,
 * passes the sum through AddressResolver.Resolve, and then reads or writes through ProcessMemory.
 * Nothing is cached, so every get returns what memory holds at that moment and every set takes
 * effect at once. Professionalism and Professional share one byte.
 */
namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Personality attributes of a <see cref="Person"/> in FM.
    /// </summary>
    sealed class PersonalityAttributes : BaseObject
    {
        /// <summary>
        /// The id goes only to BaseObject, which decides how BaseAddress follows from it; this
        /// class adds no state of its own.
        /// </summary>
        public PersonalityAttributes(uint id)
            : base(id)
        {
        }

        /// <summary>
        /// Adaptability attribute.
        /// </summary>
        public sbyte Adaptability
        {
            // The getter and setter resolve the same sum, so a value written is read back from the
            // same place; the address is recomputed on every access rather than stored.
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Adaptability)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Adaptability)); }
        }

        /// <summary>
        /// Professionalism, under the name the staff lists use.
        /// </summary>
        public sbyte Professionalism
        {
            // Forwards to Professional, so both names read and write one memory location, and
            // changing the offset of Professional moves this alias too.
            get { return Professional; }
            set { Professional = value; }
        }

        public sbyte Determination
        {
            // As with the other attributes, the value is the raw signed byte, so the type limits
            // it to -128 through 127; no range check is made here before writing.
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Determination)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Determination)); }
        }

        /// <summary>
        /// Ambition attribute.
        /// </summary>
        public sbyte Ambition
        {
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Ambition)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Ambition)); }
        }

        /// <summary>
        /// Loyalty attribute.
        /// </summary>
        public sbyte Loyalty
        {
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Loyalty)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Loyalty)); }
        }

        /// <summary>
        /// Pressure attribute.
        /// </summary>
        public sbyte Pressure
        {
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Pressure)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Pressure)); }
        }

        /// <summary>
        /// Professional attribute.
        /// </summary>
        public sbyte Professional
        {
            // This is the storage that Professionalism forwards to.
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Professional)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Professional)); }
        }

        /// <summary>
        /// Sportsmanship attribute.
        /// </summary>
        public sbyte Sportsmanship
        {
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Sportsmanship)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Sportsmanship)); }
        }

        /// <summary>
        /// Temperament attribute.
        /// </summary>
        public sbyte Temperament
        {
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Temperament)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Temperament)); }
        }

        /// <summary>
        /// Controversy attribute.
        /// </summary>
        public sbyte Controversy
        {
            // Adding another attribute means a new offset in PersonalityAttributesEnum and a
            // property that follows the same resolve, then read or write pattern.
            get { return ProcessMemory.ReadSByte(AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Controversy)); }
            set { ProcessMemory.Write(value, AddressResolver.Resolve(BaseAddress + PersonalityAttributesEnum.Controversy)); }
        }
    }
}
