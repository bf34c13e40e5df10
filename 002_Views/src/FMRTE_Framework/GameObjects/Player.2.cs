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
