using FMRTE_Framework.Helpers;
using FMRTE_Framework.GameObjects.GameConstants;
using System.Linq;
namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Wraps one continent transfer preference record at Address. Each property access goes
    /// straight to game memory.
    /// </summary>
    internal sealed class ContinentTransferPreference : BaseObject
    {
        public ContinentTransferPreference(uint address)
            : base(address)
        {
        }

        public Continent Continent
        {
            get
            {
                // Returns null when the stored id matches no loaded continent.
                return GameData.Continents.FirstOrDefault(p => p.Id == Pool.ReadUShort(Address + (uint)Offset.CtpContinentId
));
            }
            set
            {
                // A null value throws before anything is written.
                Pool.WriteUShort(value.Id, Address + (uint)Offset.CtpContinentId
);
            }
        }

        public sbyte Rating
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)Offset.CtpRating
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.CtpRating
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
                return Pool.ReadSbyte(Address + (uint)Offset.CtpMinimumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.CtpMinimumAge);
            }
        }

        public sbyte MaximumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)Offset.CtpMaximumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)Offset.CtpMaximumAge
);
            }
        }
    }
}
