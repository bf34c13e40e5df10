/*
 * Reads and writes five byte flags of a weather record in process memory, starting from the
 * address given to the constructor. Each flag sits behind a pointer: the 32-bit value at ptr plus
 * the flag's offset is read first, and the byte at that address is then read or written. Valid
 * reports whether exactly one flag is set.
 */
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Precipitation : BaseObject
    {
        public Precipitation(uint addr)
            : 
                base(addr)
        {
        }
        
        /// <summary>
        /// Setting one flag does not touch the other four, so switching a different flag to 1
        /// without clearing the old one makes Valid false.
        /// </summary>
        public byte Dry
        {
            get
            {
                // The pointer is read again on every access, so nothing here is cached between
                // calls.
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Dry)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Dry)));
            }
        }
        
        public byte Wet
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Wet)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Wet)));
            }
        }
        
        public byte Drizzle
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Drizzle)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Drizzle)));
            }
        }
        
        public byte Shower
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.Shower)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.Shower)));
            }
        }
        
        public byte DownPour
        {
            get
            {
                return ((byte)(this.ToByte(this.ToUInt32((this.ptr + WeatherOffsets.DownPour)))));
            }
            set
            {
                ProcessMemory.Write(value, this.ToUInt32((this.ptr + WeatherOffsets.DownPour)));
            }
        }
        
        public bool Valid
        {
            get
            {
                // Bytes are never negative, so a sum of 1 means exactly one flag is 1 and the rest
                // are 0. For example, Shower=1 with the others 0 gives 1, which is valid. Dry=1
                // with Wet=1 gives 2, and all zero gives 0; both are invalid.
                int num = (this.Dry + this.Wet + this.Drizzle + this.Shower + this.DownPour);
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
