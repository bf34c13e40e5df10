/*
 * Reads and writes the five wind shares of one season, each a single byte at its own offset from
 * the season's address, and checks whether they total exactly 100.
 */
using FMRTE_Framework.Services;
using GameAddresses = FMRTE_Framework.Offsets.WeatherOffsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Wind : BaseObject
    {
        public Wind(uint offset)
            : base(offset)
        {

        }

        /// <summary>
        /// Each share is one unsigned byte, so it holds 0 to 255; only the total of all five is
        /// checked.
        /// </summary>
        public byte Calm
        {
            get { return MemoryService.ReadByte(_offset + GameAddresses.Wind_Calm_Offset); }
            set { MemoryService.WriteByte(value, _offset + GameAddresses.Wind_Calm_Offset); }
        }

        public byte Breezy
        {
            get { return MemoryService.ReadByte(_offset + GameAddresses.Wind_Breez_Offset); }
            set { MemoryService.WriteByte(value, _offset + GameAddresses.Wind_Breez_Offset); }
        }

        public byte Gusty
        {
            get { return MemoryService.ReadByte(_offset + GameAddresses.Wind_Gusty_Offset); }
            set { MemoryService.WriteByte(value, _offset + GameAddresses.Wind_Gusty_Offset); }
        }

        public byte Strong
        {
            get { return MemoryService.ReadByte(_offset + GameAddresses.Wind_Strong_Offset); }
            set { MemoryService.WriteByte(value, _offset + GameAddresses.Wind_Strong_Offset); }
        }

        public byte Gale
        {
            get { return MemoryService.ReadByte(_offset + GameAddresses.Wind_Gale_Offset); }
            set { MemoryService.WriteByte(value, _offset + GameAddresses.Wind_Gale_Offset); }
        }

        public bool Valid
        {
            get
            {
                // The bytes add as int, so the sum cannot wrap. For example, 20+30+25+15+10 = 100
                // is valid, while 20+30+25+15+11 = 101 is not, and neither is any total below 100.
                var count = Calm + Breezy + Gusty + Strong + Gale;
                if (count == 100) return true;
                return false;
            }
        }
    }
}
