using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    partial class Player
    {
        /// <summary>
        /// Address of the player's club contract; 0 without one.
        /// </summary>
        public uint FIRST_CONTRACT_ADDRESS
        {
            get { return (uint)ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.ContractAddress); }
        }

        /// <summary>
        /// Address of the player's loan contract; 0 without one.
        /// </summary>
        public uint SECOND_CONTRACT_ADDRESS
        {
            get { return LoanContractAddress; }
        }

        /// <summary>
        /// Address of the player's personality block.
        /// </summary>
        internal uint PersonalityAddress
        {
            get { return (uint)ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.PersonalityAddress); }
        }

        /// <summary>
        /// How far into a player's record lies the address the game knows the player by, where
        /// the active object points.
        /// </summary>
        internal static int playerValueOffsetOld
        {
            get { return PlayerOffsets.AddressUsedInGame; }
        }

        /// <summary>
        /// The club the player's contract is with; null without one.
        /// </summary>
        public Club Club
        {
            get { return HasContract ? Contract.Club : null; }
        }

        #region Names the editors use

        public int Id
        {
            get { return ID; }
        }

        public string Name
        {
            get { return DisplayedName; }
        }

        public short Fitness
        {
            get { return MatchSharpness; }
            set { MatchSharpness = value; }
        }

        public short Jadeness
        {
            get { return Jadedness; }
            set { Jadedness = value; }
        }

        public bool InternationalRetirement
        {
            get { return HasInternationalRetirement; }
            set { HasInternationalRetirement = value; }
        }

        public List<Nation> NationalitiesList
        {
            get { return Nations; }
        }

        public Team Team
        {
            get
            {
                uint address = TeamAddress;
                return address > 0x1F ? new Team(address) : null;
            }
        }

        /// <summary>
        /// The player's average grades, overall and at the current ability.
        /// </summary>
        public short AveGrades
        {
            get { return ProcessManager.ReadInt16(MemoryAddress + Constants.PlayerOffsets.AVERAGE_GRADES); }
        }

        public short CAAveGrades
        {
            get { return ProcessManager.ReadInt16(MemoryAddress + Constants.PlayerOffsets.CA_AVERAGE_GRADES); }
        }

        public int FutureContractAddress
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.FutureContractAddress); }
            set { ProcessManager.WriteInt32(value, MemoryAddress + PlayerOffsets.FutureContractAddress); }
        }

        public byte Ethnicity
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.Ethnicity); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.Ethnicity); }
        }

        public byte HairColour
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.HairColour); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.HairColour); }
        }

        public byte SkinColour
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.SkinColour); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.SkinColour); }
        }

        #endregion

        public List<Relation> PersonalityArchive
        {
            get { return Relations; }
        }

        public int NumberOfRelations
        {
            get { return RelationsTotal; }
        }

        /// <summary>
        /// True while the player is away on an unexpired loan contract.
        /// </summary>
        public virtual bool IsOutOnLoan(int onLoanCheckSwitch)
        {
            return HasLoanContract;
        }
    }
}
