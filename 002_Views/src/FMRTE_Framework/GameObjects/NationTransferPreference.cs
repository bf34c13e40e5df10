/*
 * Wraps one nation transfer preference record at a fixed address. It has the same read-through and
 * write-through layout as the continent and region preferences, plus a scouting knowledge byte.
 * Every property goes to Pool at Address plus an Ntp offset from CountryOffsets, so values are
 * never held in this object.
 */
using FMRTE_Framework.Helpers;
using FMRTE_Framework.GameObjects.GameConstants;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
namespace FMRTE_Framework.GameObjects
{
    internal sealed class NationTransferPreference : BaseObject
    {
        public NationTransferPreference(uint address)
            : base(address)
        {
        }

        public Nation Nation
        {
            get
            {
                // Matches against ObjectManager.Countries even though the property type is Nation.
                // If no entry has the stored id, the result is the default value, null for a
                // class.
                return ObjectManager.Countries.FirstOrDefault(p => p.ID == Pool.ReadUShort(Address + (uint)CountryOffsets.NtpNationId
));
            }
            set
            {
                // A null value throws a NullReferenceException. An ID above 65535 is truncated to
                // its low 16 bits by the unchecked cast.
                Pool.WriteUShort((ushort)value.ID, Address + (uint)CountryOffsets.NtpNationId
);
            }
        }

        public sbyte Rating
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.NtpRating
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.NtpRating
);
            }
        }

        public sbyte ScoutingKnowledge
        {
            get
            {
                // Returned as a raw signed byte with no scaling, so the range is -128 to 127.
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.NtpScoutingKnowledge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.NtpScoutingKnowledge
);
            }
        }

        public sbyte MinimumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.NtpMinimumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.NtpMinimumAge
);
            }
        }

        public sbyte MaximumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.NtpMaximumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.NtpMaximumAge
);
            }
        }
    }
}
