using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Media Source
    /// Defines an outlet which can refer to the player's (manager) actions, or the state of the game (depending on the period set)
    /// </summary>
    internal sealed class MediaSource : BaseObject
    {
        public MediaSource(int address) : this((uint)address) { }

        /// <summary>
        /// Properties read the game's live memory at offsets from BasePointer on every access. Only
        /// SearchableNames keeps a value.
        /// </summary>
        public MediaSource(uint ptrOffset) : base(ptrOffset) { }

        private uint BasePointer { get { return wMemberOffset; } }

        /// <summary>
        /// Opens the scope and style after the name in ToString, which closes it.
        /// </summary>
        internal const string Delimiter = " (";

        /// <summary>
        /// Validate that this object is set and valid
        /// </summary>
        /// <returns>true/false. true - valid object, false - invalid object</returns>
        internal override bool IsValid()
        {
            // All four values are read before any check runs, so Types is walked even when the ID
            // tests fail.
            int actualID1 = ID;
            int actualID2 = ID2;
            int actualRowID = RowID;
            List<MediaType> mediaTypes = Types;

            // ID1 and ID2 have to match and be above 40112
            // RowID must be > 40116
            // Name must be set and be no longer than 500 characters
            // MediaType collection has to be more than 40136 and less than 40140 
            if (((actualID1 > 40112) && (actualID2 == actualID1) && (actualRowID > 40116)))
            {
                // Make sure that the ptrName is at least reasonable.
                string actualName = Name;
                // An empty name or one longer than 500 characters rejects the object before the
                // type count is looked at.
                if (String.IsNullOrEmpty(actualName) || (actualName.Length > 500)) return false;
                else if ((mediaTypes != null) && (mediaTypes.Count > 40136) && (mediaTypes.Count < 40140)) return true; ;
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Memory ID
        /// </summary>
        public int ID
		{
			get
			{
				int tmpOut = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.ID);
				return tmpOut;
			}
		}

        /// <summary>
        /// Aux Memory ID
        /// </summary>
        public int ID2
		{
			get
			{
				int tmpOut = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.ID2);
				return tmpOut;
			}
		}

        /// <summary>
        /// Table RowID (1 to ...)
        /// </summary>
        public int RowID
		{
			get
			{
				int tmpOut = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.RowID);
				return tmpOut;
			}
		}
		
        /// <summary>
        /// Name of the MediaSource entity
        /// </summary>
        public string Name
        {
            get
            {
                string tmpOut = Memory.MemoryManager.ReadString(BasePointer + Props.MediaSource.Name);
                return tmpOut;
            }
        }

        private string _searchableNames;
        public string SearchableNames
        {
            get
            {
                // The value is cached after the first non-empty result. A later rename in the game
                // is not picked up, and an empty name is re-read on each access.
                if (String.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.Name;
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }

        /// <summary>
        /// URL of the media source
        /// </summary>
        public string URL
        {
            get
            {
                string tmpOut = Memory.MemoryManager.ReadString(BasePointer + Props.MediaSource.URL);
                return tmpOut;
            }
        }

        /// <summary>
        /// Period that this MediaOutlet is active  for
        /// FullSeason
        /// PreSeason
        /// Season
        /// PostSeason
        /// </summary>
        public MediaPeriod Period
        {
            get
            {
                // The raw byte is cast without a range check, so a byte with no matching member
                // gives an unnamed MediaPeriod value instead of an error.
                MediaPeriod tmpOut = (MediaPeriod)Memory.MemoryManager.ReadByte(BasePointer + Props.MediaSource.Period);
                return tmpOut;
            }
            set
            {
                // Only one byte is written. The cast keeps the low eight bits of the enum value.
                Memory.MemoryManager.WriteByte((byte)value, BasePointer + Props.MediaSource.Period);
            }
        }

        /// <summary>
        /// Scope of the media source
        /// Local
        /// National
        /// International
        /// </summary>
        public MediaScope Scope
        {
            get
            {
                MediaScope tmpOut = (MediaScope)Memory.MemoryManager.ReadByte(BasePointer + Props.MediaSource.Scope);
                return tmpOut;
            }
            set
            {
                Memory.MemoryManager.WriteByte((byte)value, BasePointer + Props.MediaSource.Scope);
            }
        }

        /// <summary>
        /// Read the writing style of the news source
        /// Gossip
        /// Sensational
        /// Serious
        /// Conservative
        /// </summary>
        public MediaStyle Style
        {
            get
            {
                MediaStyle tmpOut = (MediaStyle)Memory.MemoryManager.ReadByte(BasePointer + Props.MediaSource.Style);
                return tmpOut;
            }
            set
            {
                Memory.MemoryManager.WriteByte((byte)value, BasePointer + Props.MediaSource.Style);
            }
        }

        /// <summary>
        /// Locals Region
        /// </summary>
        public LocalRegion LocalRegion
        {
            // This always returns LocalRegion.Default, and the setter discards what it is given.
            get { return LocalRegion.Default; }
            set { }
        }

        /// <summary>
        /// City that this outlet is from
        /// </summary>
        public City City
        {
            get
            {
                uint cityPtr = Memory.MemoryManager.ReadUInt(BasePointer + Props.MediaSource.City);
                // A zero pointer means no city is set and maps to City.Default.
                if (cityPtr == 0) return City.Default;
                else return Memory.GameProcess.GameDate.Cities.Get(cityPtr);
            }
            set
            {
                // Default or zero-pointer values are ignored, so this setter can never clear the
                // stored city back to zero.
                if ((value == City.Default) || (value.BasePointer == 0)) return;
                Memory.MemoryManager.WriteUInt(value.BasePointer, BasePointer + Props.MediaSource.City);
            }
        }

        /// <summary>
        /// Continents that this outlet is from
        /// </summary>
        public Continent Continent
        {
            get
            {
                uint continentPtr = Memory.MemoryManager.ReadUInt(BasePointer + Props.MediaSource.Continent);
                if (continentPtr == 0) return Continent.Default;
                else return Memory.GameProcess.GameDate.Continents.Get(continentPtr);
            }
            set
            {
                // As with City, the continent pointer can be replaced but never cleared through
                // this setter.
                if ((value == Continent.Default) || (value.BasePointer == 0)) return;
                Memory.MemoryManager.WriteUInt(value.BasePointer, BasePointer + Props.MediaSource.Continent);
            }

        }

		/// <summary>
		/// Collection of Types allowed on this outlet
		/// </summary>
		public List<MediaType> Types
		{
			get 
			{
                // Get the Ptr to the Types List
                int count = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.Types);
                uint startingPtr = Memory.MemoryManager.ReadUInt(BasePointer + Props.MediaSource.Types);
                
                // Make sure that the list is somewhat valid
                if (count < 40196)
				{
					// Out List
					List<MediaType> tmpOut = new List<MediaType>();
					
                    // Load an object for each one and add it to the list
					for (int i = 0; i < count; i++)
					{
                        uint itemPtr = (uint)((long)startingPtr + i);
						MediaType tmpObj = Memory.GameProcess.GameDate.MediaTypes.Get(itemPtr);
						tmpOut.Add(tmpObj);
					}
					return tmpOut;
				}
                else return null;
			}
		}

        /// <summary>
		/// Secondary media sources this media row is associated with
		/// </summary>
		public List<MediaSource> LinkedMedia
		{
			get 
			{
                // Get the Linked List
                int count = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.LinkedMedia);
                int startingPtr = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.LinkedMedia);
				
                // Make sure that the list is somewhat valid
                if (count < 40212)
				{
					// Out List
					List<MediaSource> tmpOut = new List<MediaSource>();
					
                    // Load an object for each one and add it to the list
                    for (int i = 0; i < count; i++)
					{
						// Entries are 4-byte pointers laid out one after another, so entry i sits
						// at startingPtr + i * 4. For example, entry 3 is read from startingPtr +
						// 12.
						uint itemPtr = Memory.MemoryManager.ReadUInt(startingPtr + (i * Constants.GeneralValues.POINTER_SIZE));
						MediaSource tmpObj = Memory.GameProcess.GameDate.MediaSources.Get(itemPtr);
						tmpOut.Add(tmpObj);
					}
					return tmpOut;
				}
                else return null;
			}
		}

        /// <summary>
		/// Get trigger nations used in the Arbitrary DocType generation
		/// </summary>
        public List<Nation> Nations
		{
			get 
			{
                // Get the Linked List
                int count = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.Nations);
                int startingPtr = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.Nations);
				
                // Make sure that the list is somewhat valid
                if (count < 40232)
				{
					// Out List
					List<Nation> tmpOut = new List<Nation>();
					
                    // Load an object for each one and add it to the list
                    for (int i = 0; i < count; i++)
					{
						// Each entry is a 4-byte pointer resolved through the game's nation table.
						uint itemPtr = Memory.MemoryManager.ReadUInt(startingPtr + (i * Constants.GeneralValues.POINTER_SIZE));
						Nation tmpObj = Memory.GameProcess.GameDate.Nations.Get(itemPtr);
						tmpOut.Add(tmpObj);
					}
					return tmpOut;
				}
                else return null;
			}
		}

        /// <summary>
		/// Get trigger clubs used in the Arbitrary DocType generation
		/// </summary>
        public List<MediaClub> Clubs
		{
			get 
			{
                // Get the Linked List
                int count = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.Clubs);
                int startingPtr = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaSource.Clubs);
				
                // Make sure that the list is somewhat valid
                if (count < 40252)
				{
					// Out List
					List<MediaClub> tmpOut = new List<MediaClub>();
					
                    // Load an object for each one and add it to the list
                    for (int i = 0; i < count; i++)
					{
						uint itemPtr = Memory.MemoryManager.ReadUInt(startingPtr + (i * Constants.GeneralValues.POINTER_SIZE));
						MediaClub tmpObj = Memory.GameProcess.GameDate.MediaClubs.Get(itemPtr);
                        // forces load of the Club object - used for searching the SearchStrings indexed Search
                        Club forceLoad = tmpObj.Club;

						tmpOut.Add(tmpObj);
					}
					return tmpOut;
				}
                else return null;
			}
		}
		
		/// <summary>
		/// String Representation
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			// This produces the name, the delimiter, the scope and style member names separated by
			// a space, and then a closing ")".
			return string.Concat(this.Name, MediaSource.Delimiter, this.Scope, " ", this.Style, ")"); 
		}
	}

    /// <summary>
    /// Defines a media type of this media source - video, print, audio
    /// </summary>
    internal sealed class MediaType : BaseObject
    {
        public MediaType(uint ptrOffset) : base(ptrOffset) { }

        private uint BasePointer { get { return wMemberOffset; } }

        public MediaTypes Type
        {
            get
            {
                // The type byte sits at BasePointer itself, with no offset.
                MediaTypes tmpOut = (MediaTypes)Memory.MemoryManager.ReadByte(BasePointer);
                return tmpOut;
            }
            set
            {
                Memory.MemoryManager.WriteByte((byte)value, BasePointer);
            }
        }

        /// <summary>
        /// String Representation
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            return (this.Type).ToString();
        }
    }

    /// <summary>
    /// Links a media source to a club
    /// </summary>
    internal sealed class MediaClub : BaseObject
    {
        public MediaClub(uint ptrOffset) : base(ptrOffset) { }

        private uint BasePointer { get { return wMemberOffset; } }

        /// <summary>
        /// Club referred to by this entry (stored by the club's ID2)
        /// </summary>
        public Club Club
        {
            get
            {
                int ResultID = Memory.MemoryManager.ReadInt(BasePointer + Props.MediaClub.ClubNameLinks);
                // This is a linear search over every loaded club, matched on ID2, so the cost
                // grows with the size of the club table.
                return Memory.GameProcess.GameDate.Clubs.Find(delegate(Club obj) { return obj.ID2 == ResultID; });
            }
            set
            {
                // Club.Default is ignored, so an entry cannot be cleared through this setter.
                if (value != Club.Default)
                {
                    // Write the CLUB ID2 not the ID1
                    Memory.MemoryManager.WriteInt(value.ID2, BasePointer + Props.MediaClub.ClubNameLinks);
                    // The same club ID2 is stored a second time in the following position
                    Memory.MemoryManager.WriteInt(value.ID2, BasePointer + Props.MediaClub.ClubNameLinks + (1 * 0x4));
                }
            }
        }

        public string URL
        {
            get
            {
                string tmpOut = Memory.MemoryManager.ReadString(BasePointer + Props.MediaSource.UnknownClubNameRef);
                return tmpOut;
            }
        }

        /// <summary>
        /// String Representation
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            string URL = this.URL;
            // When the string at this offset is empty, only the club's own text is returned,
            // without a delimiter.
            if (String.IsNullOrEmpty(URL)) return this.Club.ToString();
            else return String.Concat(this.Club.ToString(), MediaSource.Delimiter, this.URL);
        }
    }
}
