/*
 * Wraps one training new-position record that sits in the game's memory at the pointer p held by
 * BaseObject. Each property get or set goes straight to MemoryManager at a fixed offset from p, so
 * values are never cached and always reflect the live bytes. IsValid accepts the record only when
 * the role read from memory is a defined PositionRole. The static GetLinkedPosition builds a
 * lookup table that maps each listed NewPosition to the PositionRole values grouped under it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Implementa a matriz de afinidade para novas posicoes de jogadores em cada posicao do time titular.
    /// </summary>
    internal sealed class TrainingNewPosition : BaseObject
    {
        #region Constructor

        /// <summary>
        /// Class Constructor, called only when the object is created for the first time.
        /// </summary>
        /// <param name="pointer">Pointer for the <see cref="BaseObject"/> object.</param>
        /// <remarks>The <see cref="P:InternalObjectPointer"/> property is updated every time the <see cref="T:SOFObject"/> is visited.</remarks>
        public TrainingNewPosition(uint pointer) : base(pointer) { }

        #endregion

        #region Methods

        /// <summary>
        /// Method to validate this object.
        /// </summary>
        /// <returns>True, if the role read from memory is a defined <see cref="PositionRole"/>.</returns>
        internal override bool IsValid() { return Enum.IsDefined(typeof(PositionRole), this.Role); }

        #endregion


        #region Properties

        /// <summary>
        /// Cargo do jogador para alteração de posição na qual ele está adaptado.
        /// </summary>
        public PositionRole Role
        {
            get
            {
                // The role is read as a full pointer-sized value, not just the 16 bits the setter
                // writes, so any nonzero byte past the role ends up in this number.
                long value = MemoryManager.ReadIntPtr(this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION);

                // The cast does no range check, so a stray high byte gives an undefined
                // PositionRole; IsValid depends on exactly that to reject the record.
                return (PositionRole)value;
            }
            set
            {
                // The enum is narrowed to Int16 and then widened to int, so only its low 16 bits
                // are written, sign-extended; in the default unchecked context 70000 would be
                // stored as 4464.
                MemoryManager.WriteIntPtr((int)(Int16)value, this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION);
            }
        }

        /// <summary>
        /// Afinidade na posição que o jogador se adaptou.
        /// </summary>
        public NewPosition Position
        {
            get
            {
                // Only one byte at REL_POSITION_VALUE holds the affinity, so the value always lies
                // between 0 and 255.
                byte value = MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION_VALUE);

                // Any byte converts to NewPosition even if no member has that value, and IsValid
                // does not check this field.
                return (NewPosition)value;
            }
            set
            {
                // Casting to byte keeps only the low 8 bits of the enum value.
                MemoryManager.WriteByte((byte)value, this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION_VALUE);
            }
        }
        public byte Value
        {
            // This is a raw byte at its own offset, REL_POSITION_REAL_VALUE, separate from the
            // byte behind Position, so setting one leaves the other unchanged.
            get { return MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION_REAL_VALUE); }
            set { MemoryManager.WriteByte(value, this.p + (int)GameConstants.Player.TrainingNewPosition.REL_POSITION_REAL_VALUE); }
        }

        public byte UnkByte1
        {
            // These unk bytes are passed through unchanged with no meaning applied; each reads or
            // writes one byte at its own constant offset.
            get { return MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_1); }
            set { MemoryManager.WriteByte(value, this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_1); }
        }

        public byte UnkByte2
        {
            get { return MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_2); }
            set { MemoryManager.WriteByte(value, this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_2); }
        }

        public byte UnkByte3
        {
            get { return MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_3); }
            set { MemoryManager.WriteByte(value, this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_3); }
        }
        /// <summary>
        /// The name ends differently, but the member still reads and writes the UNK_BYTE_4 offset
        /// like the other raw bytes.
        /// </summary>
        public byte UnkByte4_Acabado
        {
            get { return MemoryManager.ReadByte(this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_4); }
            set { MemoryManager.WriteByte(value, this.p + (int)GameConstants.Player.TrainingNewPosition.UNK_BYTE_4); }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Returns a System.String that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Both properties are read from memory again here, and an enum value with no defined
            // name is printed as its number.
            return string.Format("{0} {1}", this.Role, this.Position);
        }

        #endregion


        #region More Methods

        /// <summary>
        /// Returns a new dictionary on each call, so a caller may change its copy without affecting
        /// later calls; look up with TryGetValue, since the indexer throws KeyNotFoundException for
        /// a NewPosition that has no entry here.
        /// </summary>
        internal static Dictionary<NewPosition, IList<PositionRole>> GetLinkedPosition()
        {
            // Each key is added with Add, which throws ArgumentException on a duplicate, so every
            // NewPosition may appear only once in this method; the fifteen keys below are all
            // distinct.
            Dictionary<NewPosition, IList<PositionRole>> linkedPositions = new Dictionary<NewPosition, IList<PositionRole>>();
            // The lists are independent List instances, so changing one group never changes
            // another, even where their contents match.
            linkedPositions.Add(NewPosition.NewPosition_RPR,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_RP,
                    PositionRole.PositionRole_RPF
                });

            linkedPositions.Add(NewPosition.NewPosition_DM,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_RPs,
                    PositionRole.PositionRole_RPSF
                });

            linkedPositions.Add(NewPosition.NewPosition_RPD,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_RPD,
                    PositionRole.PositionRole_RLD,
                    PositionRole.PositionRole_RPDS,
                    PositionRole.PositionRole_RC,
                    PositionRole.PositionRole_RDS
                });

            linkedPositions.Add(NewPosition.NewPosition_LE,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE,
                    PositionRole.PositionRole_ELD,
                    PositionRole.PositionRole_EPDS
                });

            // A role may sit under several keys: PositionRole_D appears in eleven of the fifteen
            // lists, so a reverse lookup from role to key can give many results.
            linkedPositions.Add(NewPosition.NewPosition_D,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_M,
                    PositionRole.PositionRole_C
                });

            linkedPositions.Add(NewPosition.NewPosition_LD,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_ME,
                    PositionRole.PositionRole_LD
                });

            linkedPositions.Add(NewPosition.NewPosition_RD,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_MD,
                    PositionRole.PositionRole_RLD,
                });

            // This seven-role list starts with the same four roles that make up the whole
            // NewPosition_WBL list below.
            linkedPositions.Add(NewPosition.NewPosition_WBR,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE,
                    PositionRole.PositionRole_ME,
                    PositionRole.PositionRole_LD,
                    PositionRole.PositionRole_MD
                });

            // PositionRole_RC and PositionRole_RDS also appear in the NewPosition_RPD list above,
            // so this group partly overlaps that one.
            linkedPositions.Add(NewPosition.NewPosition_DMC,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_RC,
                    PositionRole.PositionRole_C,
                    PositionRole.PositionRole_RDS
                });

            linkedPositions.Add(NewPosition.NewPosition_WBL,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE
                });

            // PositionRole_RLD is not in this key's own list, but it is in the NewPosition_RPD,
            // NewPosition_RD and NewPosition_RM lists.
            linkedPositions.Add(NewPosition.NewPosition_RLD,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE,
                    PositionRole.PositionRole_ME,
                    PositionRole.PositionRole_RPD
                });

            // NewPosition_DMR and NewPosition_DML have identical lists in the same order; a change
            // meant for both must be made in both places.
            linkedPositions.Add(NewPosition.NewPosition_DMR,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_MD,
                    PositionRole.PositionRole_RD,
                    PositionRole.PositionRole_MDs,
                    PositionRole.PositionRole_RDS
                });

            linkedPositions.Add(NewPosition.NewPosition_DML,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_MD,
                    PositionRole.PositionRole_RD,
                    PositionRole.PositionRole_MDs,
                    PositionRole.PositionRole_RDS
                });

            // PositionRole_E, PositionRole_EPD and PositionRole_LE here match three of the roles
            // in the NewPosition_LE list above.
            linkedPositions.Add(NewPosition.NewPosition_MR,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE,
                    PositionRole.PositionRole_ME,
                    PositionRole.PositionRole_D
                });

            // At eight roles this is the longest group, with PositionRole_DM as its only role not
            // listed under any other key.
            linkedPositions.Add(NewPosition.NewPosition_RM,
                new List<PositionRole>()
                {
                    PositionRole.PositionRole_E,
                    PositionRole.PositionRole_RPD,
                    PositionRole.PositionRole_RD,
                    PositionRole.PositionRole_D,
                    PositionRole.PositionRole_RLD,
                    PositionRole.PositionRole_DM,
                    PositionRole.PositionRole_EPD,
                    PositionRole.PositionRole_LE
                });

            // Only the fifteen keys added above are present, and none of their lists is empty.
            return linkedPositions;
        }

        #endregion
    }


}
