/*
 * Gives byte-level access to seven temperature flags of a weather record in process memory,
 * relative to the address passed to the constructor. Every getter first reads a 32-bit address
 * stored at ptr plus the flag's offset, then reads the byte at that address. Every setter writes
 * to that same pointed-to byte. Valid treats the seven flags as one choice and accepts them only
 * when exactly one is set.
 */
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Temperature : BaseObject
    {
        
        public Temperature(uint addr) : 
                base(addr)
        {
        }
        
        /// <summary>
        /// Setters write only their own byte, so keeping a single flag set means clearing the
        /// previous one as a separate write.
        /// </summary>
        public byte Freezing
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Freezing)))));
            }
            set
            {
                // The target address is fetched from memory before writing, so the write goes
                // wherever the stored pointer currently points, not to ptr plus the offset itself.
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Freezing)));
            }
        }
        
        public byte Cold
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Cold)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Cold)));
            }
        }
        
        public byte Mild
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Mild)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Mild)));
            }
        }
        
        public byte Fine
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Fine)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Fine)));
            }
        }
        
        public byte Warm
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Warm)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Warm)));
            }
        }
        
        public byte Hot
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Hot)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Hot)));
            }
        }
        
        public byte VeryHot
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.VeryHot)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.VeryHot)));
            }
        }
        
        public bool Valid
        {
            get
            {
                // Each call does seven pointer reads and seven byte reads, and the game could
                // change a value between them. Because bytes are non-negative, a sum of 1 can only
                // come from one flag at 1 and six at 0. For example, Mild=1 alone gives 1, which
                // is valid. Cold=1 with Hot=1 gives 2, and a single flag at 3 gives 3; both are
                // invalid.
                int num = (this.Freezing + this.Cold + this.Mild + this.Fine + this.Warm + this.Hot + this.VeryHot);
                if ((num == 1))
                {
                    return 1 != 0;
                }
                else
                {
                    return 1 != 1;
                }
            }
        }
    }
}
