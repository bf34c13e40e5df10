using FMRTE_Framework.Helpers;
using FMRTE_Framework.GameObjects.GameConstants;
using System.Linq;


namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Wraps one local region transfer preference record at Address. Each property access goes
    /// straight to game memory.
    /// </summary>
    internal sealed class RegionTransferPreference : BaseObject
    {
        public RegionTransferPreference(uint address)
            : base(address)
        {
        }

        public LocalRegion Region
        {
            get
            {
                // Returns null when the stored id matches no loaded region.
                return GameData.LocalRegions.FirstOrDefault(p => p.Id == Pool.ReadUShort(Address + (uint)Offset.RtpRegionId));
            }
            set
            {
                // A null value throws before anything is written.
                Pool.WriteUShort(value.Id, Address + (uint)Offset.RtpRegionId);
            }
        }

        public sbyte Rating
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)Offset.RtpRating
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.RtpRating
);
            }
        }

        /// <summary>
        /// Signed byte, so the age limits are restricted to -128 to 127.
        /// </summary>
        public sbyte MinimumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)Offset.RtpMinimumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.RtpMinimumAge);
            }
        }

        public sbyte MaximumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)Offset.RtpMaximumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.RtpMaximumAge
);
            }
        }
    }
}
