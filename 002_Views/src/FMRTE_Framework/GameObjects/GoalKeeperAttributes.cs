/*
 * Exposes goalkeeper attribute values as signed-byte properties that hold no fields and instead
 * read and write single bytes through MemoryAccess. Each property adds its own offset from
 * BitMatrixLocations.Attributes to a base taken from the inherited wMemberOffset. It passes the
 * sum to Helpers.Basic.GetAddress and reads or writes one byte at the returned address. Nothing is
 * cached, so every get reflects the byte at the moment of the call and every set takes effect at
 * once.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Every property repeats one pattern, so adding an attribute means adding an offset constant
    /// and a get/set pair that uses it.
    /// </summary>
    internal sealed class GoalKeeperAttributes : BaseObject
    {
        /// <summary>
        /// The memory location goes to BaseObject unchanged; this class keeps no state of its own.
        /// </summary>
        public GoalKeeperAttributes(UInt32 memoryLocation) : base(memoryLocation)
        {
        }

        /// <summary>
        /// Base that every attribute offset is added to; it returns the inherited wMemberOffset
        /// rather than the constructor argument directly, and is re-read on every access.
        /// </summary>
        private uint m_MemoryLocation
        {
            get { return wMemberOffset; }
        }

        public SByte AerialAbility
        {
            set
            {
                // Convert.ToByte throws OverflowException for a negative value, so only 0 to 127
                // can be written; for example, setting -1 fails before MemoryAccess is reached and
                // memory is left unchanged.
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.aeria));
            }
            get
            {
                // Convert.ToSByte throws OverflowException when the stored byte is above 127, so a
                // byte of 200 makes this getter throw rather than return -56; reads, like writes,
                // handle only 0 to 127.
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.aeria)));
            }
        }

        public SByte CommandOfArea
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.comar));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.comar)));
            }
        }

        public SByte Communication
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.commu));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.commu)));
            }
        }

        public SByte Eccentricity
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.eccen));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.eccen)));
            }
        }

        /// <summary>
        /// Same read/write path and 0 to 127 range as AerialAbility; only the offset constant
        /// differs.
        /// </summary>
        public SByte Handling
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.handl));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.handl)));
            }
        }

        public SByte Kicking
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.kicks));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.kicks)));
            }
        }

        public SByte OneOnOnes
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.oneoo));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.oneoo)));
            }
        }

        public SByte Reflexes
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.refle));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.refle)));
            }
        }

        public SByte RushingOut
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.rusht));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.rusht)));
            }
        }

        public SByte TendencyToPunch
        {
            set
            {
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.tenpu));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.tenpu)));
            }
        }

        public SByte Throwing
        {
            set
            {
                // The offset constant carries a trailing underscore because throw is a C# keyword
                // and cannot be used bare as a member name.
                MemoryAccess.WriteByte(Convert.ToByte(value), Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.throw_));
            }
            get
            {
                return Convert.ToSByte(MemoryAccess.ReadByte(Helpers.Basic.GetAddress(m_MemoryLocation + BitMatrixLocations.Attributes.throw_)));
            }
        }
    }
}
