/*
 * Wraps one regional transfer preference record at a fixed address. The region id, rating and age
 * bounds each live at an Rtp offset from CountryOffsets. Reads and writes go straight through
 * Pool, so two wrappers built on the same address see the same data.
 */
using FMRTE_Framework.Helpers;
using FMRTE_Framework.GameObjects.GameConstants;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;


namespace FMRTE_Framework.GameObjects
{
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
                // Looks up ObjectManager.LocalRegions by the stored ushort id and returns the
                // default (null for a class) when no region has that id.
                return ObjectManager.LocalRegions.FirstOrDefault(p => p.ID == Pool.ReadUShort(Address + (uint)CountryOffsets.RtpRegionId));
            }
            set
            {
                // A null value throws before the write, and IDs above 65535 lose their high bits
                // in the ushort cast.
                Pool.WriteUShort((ushort)value.ID, Address + (uint)CountryOffsets.RtpRegionId);
            }
        }

        public sbyte Rating
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.RtpRating
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.RtpRating
);
            }
        }

        public sbyte MinimumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.RtpMinimumAge
);
            }
            set
            {
                // Nothing checks that this stays at or below MaximumAge; each age byte is written
                // on its own.
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.RtpMinimumAge);
            }
        }

        public sbyte MaximumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.RtpMaximumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.RtpMaximumAge
);
            }
        }
    }
}
