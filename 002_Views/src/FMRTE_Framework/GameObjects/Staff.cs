/*
 * Binds a staff record in game memory and moves contract references between two staff records by
 * reading and writing pointer fields at offsets from each record's address. EliminateMovingStaff
 * picks one of three private exchange routines from the two elimination types. Each routine is
 * guarded by its own instance flag, so it acts at most once per object. Contract,
 * NationalTeamContract and Contracts are all derived from OtherContractsAddress and
 * NationalTeamContractAddress. The national pointer is located relative to ContractDataAddress, so
 * swapping data addresses also moves where that pointer is read and written, and
 * Settings.ForceLegibility switches both that offset and which fields the routines exchange.
 */
using System;
using System.Collections.Generic;
using System.Linq;




namespace FMRTE_Framework.GameObjects
{
	/// <summary>
	/// Object that stores the .Player array within memory
	/// </summary>
	internal partial class Staff : Person
	{
		/// <summary>
		/// Each flag is set before its routine writes anything, and nothing here clears it, so a
		/// later call on the same instance skips the exchange even if the first attempt failed
		/// partway.
		/// </summary>
		internal bool _contractDeactivated;
		internal bool _playerIdExchanged;
		internal bool _secondPlayerKept;

		/// <summary>
		/// Creates a playerview object that is bound to a FM databse reference
		/// </summary>
		/// <param name="id">Staff ID - not actual staff_id but 'id' in the Staff DB</param>
		public Staff(uint id)
			: base(id + PLAYER_SIZE)
		{
			// The base is built from id shifted by PLAYER_SIZE, while _id and MemoryAddress keep
			// the unshifted id that ManagerAddress returns.
			_id = id;
			MemoryAddress = (int)id;
		}

		/// <summary>
		/// The cast does not check the sign, so a negative id wraps to a large unsigned value.
		/// </summary>
		public Staff(int id)
			: this((uint)id)
		{
		}


		public virtual uint ManagerAddress
		{
			get
			{
				return this._id;
			}
		}




		/// <summary>
		/// Eliminate on either side takes precedence over Keep and Swap, and Keep on the first side
		/// is tested before Swap. For example, (Keep, Swap) runs ExchangePlayerIdForSecondPlayer
		/// with Swap, and (Swap, Keep) runs KeepSecondPlayer with Keep.
		/// </summary>
		public bool EliminateMovingStaff(Staff staffToLose, ContractEliminationType firstPlayer, ContractEliminationType secondPlayer)
		{
			#region Instantiation

			bool wereContractsChanged = false;

			#endregion // Instantiation

			try
			{
				if (firstPlayer == ContractEliminationType.Eliminate || secondPlayer == ContractEliminationType.Eliminate)
					this.DeactivateContract(staffToLose);
				else if (firstPlayer == ContractEliminationType.Keep)
				{
					bool wereIdsChanged = ExchangePlayerIdForSecondPlayer(staffToLose, secondPlayer);
				}
				else if (firstPlayer == ContractEliminationType.Swap)
				{
					bool wereIdsChanged = KeepSecondPlayer(staffToLose, secondPlayer);
				}

				// This is reached whenever no exception escapes, including when no branch ran or a
				// routine returned false, so true does not mean memory changed.
				wereContractsChanged = true;
			}
			catch (Exception) { }
			return wereContractsChanged;

		}


		/// <summary>
		/// Exchanges the other-contracts pointers of both staff, then exchanges either the national
		/// contract pointers or the contract data addresses, never both. Returns false when already
		/// run on this instance, or when an exception is logged.
		/// </summary>
		private bool DeactivateContract(Staff staffToLose)
		{
			try
			{
				#region Instantiation
				if (this._contractDeactivated)
					return false;
				this._contractDeactivated = true;

				// All six values are captured before any write, so each assignment below uses both
				// sides' original values.
				uint firstContractsAddress							= this.OtherContractsAddress;
				uint firstNationalContractAddress					= this.NationalTeamContractAddress;
				uint firstDataAddress								= this.ContractDataAddress;

				uint secondContractsAddress							= staffToLose.OtherContractsAddress;
				uint secondNationalContractAddress					= staffToLose.NationalTeamContractAddress;
				uint secondDataAddress								= staffToLose.ContractDataAddress;

				#endregion // Instantiation

				this.OtherContractsAddress			= secondContractsAddress;
				staffToLose.OtherContractsAddress	= firstContractsAddress;

				if (Settings.ForceLegibility)
				{
					this.NationalTeamContractAddress		= secondNationalContractAddress;
					staffToLose.NationalTeamContractAddress	= firstNationalContractAddress;
				}
				else
				{
					// Swapping data addresses also swaps where each NationalTeamContractAddress is
					// found, because that pointer is read relative to ContractDataAddress.
					this.ContractDataAddress			= secondDataAddress;
					staffToLose.ContractDataAddress		= firstDataAddress;
				}

				return true;
			}
			catch (Exception e)
			{
				logger.Error(e);
				return false;
			}
		}



		/// <summary>
		/// On a second call this returns true without acting, whereas DeactivateContract returns
		/// false.
		/// </summary>
		private bool ExchangePlayerIdForSecondPlayer(Staff staffToLose, ContractEliminationType keeperType)
		{
			try
			{
				if (_playerIdExchanged)
					return true;
				_playerIdExchanged = true;
				// This captures this staff's contract before its pointer is zeroed, so its _id can
				// still be handed to staffToLose.
				Contract firstPlayerContract							= this.Contract;
				Contract secondPlayerContract						= Contract.Null;

				if (keeperType == ContractEliminationType.Keep)
				{
					if (Settings.ForceLegibility)
					{
						this.OtherContractsAddress = (uint)0;
						// This reads staffToLose's national pointer before the line below zeroes
						// it, so the order of these four writes matters.
						this.NationalTeamContractAddress = staffToLose.NationalTeamContractAddress;
						staffToLose.OtherContractsAddress = firstPlayerContract._id;
						staffToLose.NationalTeamContractAddress = (uint)0;
					}
					else
					{
						uint thisDataAddress = this.ContractDataAddress;
						uint secondDataAddress = staffToLose.ContractDataAddress;

						this.OtherContractsAddress = (uint)0;
						this.ContractDataAddress = secondDataAddress;
						staffToLose.OtherContractsAddress = firstPlayerContract._id;
						staffToLose.ContractDataAddress = thisDataAddress;
					}
				}
				else
				{
					// With any type other than Swap, secondPlayerContract stays Contract.Null, so
					// the first pointer is set to Contract.Null's _id.
					if (keeperType == ContractEliminationType.Swap)
						secondPlayerContract = staffToLose.Contract;

					// Each pointer is rewritten only while it still equals the expected contract's
					// _id, so a pointer that already changed is left alone.
					if (this.OtherContractsAddress == firstPlayerContract._id)
						this.OtherContractsAddress = secondPlayerContract._id;

					if (staffToLose.OtherContractsAddress == secondPlayerContract._id)
						staffToLose.OtherContractsAddress = firstPlayerContract._id;
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}

		}

		/// <summary>
		/// This starts from this staff's national contract rather than its main contract. Keep
		/// hands staffToLose's main contract to this staff and clears staffToLose's main pointer.
		/// Swap only exchanges national pointers or data addresses. Any other type just sets the
		/// flag and returns true.
		/// </summary>
		private bool KeepSecondPlayer(Staff staffToLose, ContractEliminationType keeperType)
		{
			try
			{
				if (_secondPlayerKept)
					return true;
				_secondPlayerKept = true;

				Contract firstPlayerContract							= this.NationalTeamContract;
				Contract secondPlayerContract						= Contract.Null;

				if (keeperType == ContractEliminationType.Keep)
				{
					secondPlayerContract = staffToLose.Contract;
					if (Settings.ForceLegibility)
					{
						this.OtherContractsAddress = secondPlayerContract._id;
						// This staff's national pointer is copied before the line below clears it.
						staffToLose.NationalTeamContractAddress = this.NationalTeamContractAddress;
						staffToLose.OtherContractsAddress = (uint)0;
						this.NationalTeamContractAddress = (uint)0;
					}
					else
					{
						uint thisDataAddress		= this.ContractDataAddress;
						uint secondDataAddress		= staffToLose.ContractDataAddress;

						this.OtherContractsAddress	= secondPlayerContract._id;
						staffToLose.ContractDataAddress	= thisDataAddress;
						this.ContractDataAddress	= secondDataAddress;
						staffToLose.OtherContractsAddress	= (uint)0;
						// The national pointer is cleared after the data swap, so the write lands
						// relative to the data address taken from staffToLose.
						this.NationalTeamContractAddress	= (uint)0;
					}
					
				}
				else if (keeperType == ContractEliminationType.Swap)
				{
					if (Settings.ForceLegibility)
					{
						secondPlayerContract = staffToLose.NationalTeamContract;
						this.NationalTeamContractAddress = secondPlayerContract._id;
						staffToLose.NationalTeamContractAddress = firstPlayerContract._id;
					}
					else
					{
                        uint thisDataAddress = this.ContractDataAddress;
                        uint secondDataAddress = staffToLose.ContractDataAddress;

                        staffToLose.ContractDataAddress = thisDataAddress;
						this.ContractDataAddress = secondDataAddress;
					}
				}
				


				return true;
			}
			catch (Exception) { return false; }

		}


		/// <summary>
		/// Gets the number of contracts this person has.
		/// </summary>
		[ShowInGUI(false)]
		public byte NumberOfContracts
		{
			get
			{
				byte numberOfContracts = 0;

				#region Player Id
                // This counts nonzero slots at two offsets, giving 0 to 2. The slots are compared
                // as signed ints, so a value with the top bit set is not counted.
                if (((long)this.Address + Settings.ContractOffset.Get(this)).ToULong().ReadAsInt() > 0)
					numberOfContracts++;
				#endregion

				#region Team Nation Id
				if (((long)this.Address + Settings.OtherContractsOffset.Get(this)).ToULong().ReadAsInt() > 0)
					numberOfContracts++;
				#endregion

				return numberOfContracts;
			}
		}

		public uint OtherContractsAddress
		{
			get
			{
				// The long sum is truncated to uint before the stored value at that location is
				// read.
				uint contractsAddress = (uint)((long)this.Address + Settings.OtherContractsOffset.Get(this));
				// The field holds the contract pointer the setter writes: follow it.
				uint address = contractsAddress.ToULong().ReadAsUint();
				contractsAddress = address;
				return contractsAddress;
			}
			set
			{
				uint newAddress = value;
				
				newAddress.WriteAs(((long)this.Address + Settings.OtherContractsOffset.Get(this)).ToULong());
			}
		}

		[ShowInGUI(false)]
		public uint NationalTeamContractAddress
		{
			get
			{
				// The national pointer sits a fixed distance past ContractDataAddress, and
				// ForceLegibility chooses which distance is used.
				int addressMovement	= (int)STAFF_NAT_MOVEMENT;

				if( Settings.ForceLegibility)
				{
					addressMovement = STAFF_NAT_HEX_MOVEMENT;
				}
				return (this.ContractDataAddress + addressMovement).ToULong().ReadAsUint();
			}
			set
			{
				int addressMovement = (int)STAFF_NAT_MOVEMENT;

				if(Settings.ForceLegibility)
				{
					addressMovement = STAFF_NAT_HEX_MOVEMENT;
				}

				value.WriteAs((this.ContractDataAddress + addressMovement).ToULong());
			}
		}

		/// <summary>
		/// The list holds at most two entries, the main contract first, and a zero pointer leaves
		/// its entry out.
		/// </summary>
		public List<Contract> Contracts
		{
			get
			{
				List<Contract> contracts = new List<Contract>();

				if ( OtherContractsAddress > (uint)0)
					contracts.Add(this.Contract);

				if ( NationalTeamContractAddress> (uint)0)
					contracts.Add(NationalTeamContract);

				return contracts;
			}
		}

		public override Contract Contract
		{
			get
			{
				uint tempS = this.OtherContractsAddress;
				// A zero pointer yields Contract.Get(0) here, whereas NationalTeamContract returns
				// Contract.Null.
				if (tempS > (uint)0)
					return Contract.Get(tempS);

				else return Contract.Get((uint)0);
			}
		}
		public Contract NationalTeamContract
		{
			get
			{
				uint tempNPC = this.NationalTeamContractAddress;
				if (tempNPC > (uint)0)
					return Contract.Get(tempNPC);
				else return Contract.Null;
			}
		}

		public Team Team
		{
			get { return TeamAt(STAFF_TEAM); }
			set
			{
			}
		}

		public Team NationalTeam
		{
			get { return TeamAt(STAFF_NATIONAL_TEAM); }
			set
			{
			}
		}


		public JobType Job
		{
			// Staff for whom CanPlayerPlayAnyCareerMove is true report their own JobId; all others
			// report the job on their main contract.
			get { return this.CanPlayerPlayAnyCareerMove ? (JobType)this.JobId : this.Contract.Job; }
			set
			{
				#region Breakdown of Variables

				// The write happens only for such staff whose contract team is a national team;
				// any other assignment is silently ignored.
				if (this.CanPlayerPlayAnyCareerMove && this.Contract.Team.IsNationalTeam())
				{
					// we need to change the Job workingdata for the NPC player
					this.Contract.Job = value;
				}
				#endregion
			}
		}

		public string TeamJob
		{
			get
			{
				string positionInEnum = ((JobType)this.JobId).ToString();
                
				int result;
				// Enum ToString yields the number's text for a value with no named member. For
				// example, if 57 is not a member, "57" parses and becomes "Unknown(57)".
				if (int.TryParse(positionInEnum, out result))
					positionInEnum = "Unknown(" + positionInEnum + ")";
				return positionInEnum;

			}
		}

		public string ContractJob
		{
			get
			{
				// This reads the same condition as Job, taking the internal job id rather than the
				// contract's job text.
				if ( this.CanPlayerPlayAnyCareerMove)
				{
					return this.InternalJobId;
				}
				else
					return this.Contract.ContractJob;
				
			}
		}

		public JobType NationJob
		{
			get
			{
				Contract contract = NationalTeamContract;
				// Without a national contract this reads as Free, and the setter does nothing.
				if (contract == Contract.Null)
					return JobType.Free;

				return contract.Job;
			}

			set
			{
				Contract contract = NationalTeamContract;
				if (contract != Contract.Null)
				{
					contract.Job = value;
				}
			}
		}
	}
}
