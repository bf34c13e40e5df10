/*
 * Exposes four raw byte fields of a staff member's non-tactical attributes, read from and written
 * to the game's memory at the inherited Offset plus offsets from AttributeOffsets. No scale
 * conversion is done here, unlike the 3-bit-scaled coaching attributes.
 */
#region using directives
using System;
#endregion

namespace FMRTE_Framework.GameObjects {
    /// <summary>Non-tactical attributes</summary>
    internal sealed class NonTacticalAttributes : BaseObject {
        #region constructors
        /// <summary>
        /// Passes framework_id to BaseObject, which supplies the Offset used by every property.
        /// </summary>
        public NonTacticalAttributes (UInt32 framework_id) : base (framework_id) {}
        #endregion

        #region properties
        /// <summary>
        /// The address is resolved again on each access and nothing is cached, so both get and set
        /// act on live memory. The other three properties work the same way.
        /// </summary>
        public SByte BuyingPlayers {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.BuyingPlayers)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.BuyingPlayers)); }
        }

        public SByte HardnessOfTraining {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.HardnessOfTraining)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.HardnessOfTraining)); }
        }

        public SByte MindGames {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.MindGames)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.MindGames)); }
        }

        public SByte SquadRotation {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.SquadRotation)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.SquadRotation)); }
        }
        #endregion
    }
}
