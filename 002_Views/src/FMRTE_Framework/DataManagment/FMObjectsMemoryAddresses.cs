/*
 * Abstract base holding per-version layout data: MemoryAddress entries for game object kinds and
 * other locations, integer marker values, a save-game offset and a queue of loading methods.
 * Entries built with -1 start with that value; the others start as null or 0, since this class
 * assigns nothing more. GetNextLoadingMethod consumes LoadingMethods from the front.
 * ReloadLoadingMethods, LoadsFromScan, FixOffsets and RequiresFixOffsets are virtual hooks whose
 * defaults do nothing, return false, return true and return false.
 */
namespace FMRTE_Framework.DataManagment
{
	using System.Collections.Generic;
	using MemoryAddress = FMRTE_Framework.Attributes.MemoryAddressAttribute;
	
	/// <summary>
	/// This class contains the memory addresses for all the objects.
	/// </summary>
    abstract public class FMObjectsMemoryAddresses
    {
        #region Public Fields

        // StaticMemoryAddresses fields
		public MemoryAddress Competitions;
		public MemoryAddress Weather = new MemoryAddress(-1);
		public MemoryAddress City;
		public MemoryAddress Club;
		public MemoryAddress Continent;
		public MemoryAddress Country;
		public MemoryAddress Stadium;
		public MemoryAddress Team;
		public MemoryAddress Coach;
		public MemoryAddress Player;
		public MemoryAddress Staff;
		public MemoryAddress Persons; 
		public MemoryAddress CurrentDateTime;
		public MemoryAddress ActiveObject;
		public MemoryAddress ClubsDebt;
		public MemoryAddress TransfersInfo;
		public MemoryAddress TransfersDate;
		public MemoryAddress RetireDates;
		public MemoryAddress WageContributions;
        public MemoryAddress MediaSource = new MemoryAddress(-1);
		public MemoryAddress Injury = new MemoryAddress(-1);
		public MemoryAddress Language;
		public MemoryAddress LanguagesSpoken;
		public MemoryAddress LocalRegion = new MemoryAddress(-1);
        public MemoryAddress Training = new MemoryAddress(-1);
		public MemoryAddress Agreement = new MemoryAddress(-1);
		public MemoryAddress Awards = new MemoryAddress(-1);
		public MemoryAddress MainStaticPointer = new MemoryAddress(-1);

		/// <summary>
		/// Global compares the value read at the active object with PlayerValue, PlayerStaffValue
		/// and AgentValue to pick its kind. All of these default to 0 except OfficialValue, which
		/// starts at -1.
		/// </summary>
		public int AgentValue;
		public int PlayerValue;
		public int StaffValue;
		public int PlayerStaffValue;
		public int RightFinancesValue;
		public int GamerValue;
		public int OfficialValue = -1;
		
		// SaveGame fields
		public int SaveGameOffset;
		/// <summary>
		/// Global reads the save name only when this Offset is above 0, so the default of -1 means
		/// no name is read.
		/// </summary>
		public MemoryAddress SaveGameName = new MemoryAddress(-1);

		#endregion // Public Fields

        #region Protected Fields

		/// <summary>
		/// Protected, so only subclasses can create instances.
		/// </summary>
		protected FMObjectsMemoryAddresses() { }

		/// <summary>
		/// Takes entries from the front: with [A, B], the first call returns A and leaves [B]. Once
		/// the list is null or empty, every call returns LoadingMethod.Null.
		/// </summary>
		public LoadingMethod GetNextLoadingMethod()
		{
			LoadingMethod _method;
			if (LoadingMethods == null || LoadingMethods.Count == 0)
			{
				_method = LoadingMethod.Null;
			}
			else
			{
				_method = LoadingMethods[0];
				LoadingMethods.RemoveAt(0);

			}
			return _method;
		}

        /// <summary>
        /// Public and mutable. GetNextLoadingMethod removes what it returns, so the list must be
        /// filled again before the methods can be walked a second time.
        /// </summary>
        public List<LoadingMethod> LoadingMethods = new List<LoadingMethod>();

        private byte flagByte;

        #endregion // Protected Fields

        #region Public Methods

		public virtual void ReloadLoadingMethods()
		{
		}

		public virtual bool LoadsFromScan()
		{
			return false;
		}

		/// <summary>
		/// The default reports success for any method argument without changing anything.
		/// </summary>
		public virtual bool FixOffsets(LoadingMethod method = LoadingMethod.Any)
		{
			return true;
		}

		public virtual bool RequiresFixOffsets()
		{
			return false;
		}

        #endregion // Public Methodss

        #region Public Properties

		/// <summary>
		/// The base getter and setter only store and return flagByte; overrides may change this.
		/// </summary>
		public virtual byte FlagByte
		{
			get
			{
				return flagByte;
			}

			set
			{
				flagByte = value;
			}
		}

        #endregion // Public Properties
    }
}
