/*
 * Wraps one continent transfer preference record that sits at a fixed address. Each getter reads
 * straight from Pool at Address plus a CountryOffsets entry, and each setter writes back to the
 * same spot. Nothing is cached, so every access reflects what memory holds at that moment.
 */
using FMRTE_Framework.Helpers;
using FMRTE_Framework.GameObjects.GameConstants;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
namespace FMRTE_Framework.GameObjects
{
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
                // Compares the stored ushort id with each entry in ObjectManager.Continents. If
                // nothing matches, FirstOrDefault returns the type's default, which is null for a
                // class.
                return ObjectManager.Continents.FirstOrDefault(p => p.ID == Pool.ReadUShort(Address + (uint)CountryOffsets.CtpContinentId
));
            }
            set
            {
                // A null value throws before anything is written. Under the default unchecked
                // cast, an ID above 65535 keeps only its low 16 bits, so 65537 is stored as 1.
                Pool.WriteUShort((ushort)value.ID, Address + (uint)CountryOffsets.CtpContinentId
);
            }
        }

        public sbyte Rating
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.CtpRating
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.CtpRating
);
            }
        }

        /// <summary>
        /// Minimum and maximum ages are stored separately as signed bytes (-128 to 127), and
        /// setting one is not checked against the other.
        /// </summary>
        public sbyte MinimumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.CtpMinimumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.CtpMinimumAge);
            }
        }

        public sbyte MaximumAge
        {
            get
            {
                return Pool.ReadSbyte(Address + (uint)CountryOffsets.CtpMaximumAge
);
            }
            set
            {
                Pool.WriteSbyte(value, Address + (uint)CountryOffsets.CtpMaximumAge
);
            }
        }
    }
}
