using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
	/// <summary>
	/// Class containing the common club data
	/// </summary>
	internal class AbstractClub : BaseObject, IComparable
	{
		private string _name = string.Empty;
		private string _shortName = string.Empty;

		public AbstractClub(uint address) : base(address)
		{
		}

		public override string ToString()
		{
			if ( Name!="" ) return Name;
			else if (ShortName!="") return ShortName;
			return "";
		}

		/// <summary>
		/// Gets/Sets the Name/Long name of the club object
		/// </summary>
		public string Name
		{
			get
			{
				// An empty result is not kept as cached, so a club with no long name re-reads
				// memory on every access.
				if (string.IsNullOrEmpty(_name))
				{
					_name = theFM.FM.Memory.ReadString(_address + ClubOffsets.Name, true);
					// A null read is mapped to empty so that ToString and the setter can use the
					// value without a null check.
					if (_name == null)
						_name = string.Empty;
				}
				return _name;
			}
			set
			{
				// A null value throws at PadRight. If the stored name is empty, nothing is written
				// and only the cache is cleared.
				int oldLength = Name.Length;
				if (oldLength > 0)
				{
					// The value is padded to the old length so a shorter name covers every
					// character of the old one. For example, old "Arsenal" (7) and new "Ars"
					// become "Ars" plus four spaces.
					value = value.PadRight(Name.Length);
					theFM.FM.Memory.WriteString(_address + ClubOffsets.Name, value, oldLength);
				}
				// The cache is cleared so the next read returns what memory now holds, not the
				// assigned value.
				this._name = string.Empty;
			}
		}

		#region IComparable Members

		public override int CompareTo(object obj)
		{
			// Throws if obj is not an AbstractClub, and throws on null. When the other club has no
			// long name, its short name is used for the comparison.
			AbstractClub other = (AbstractClub)obj;
			if (!string.IsNullOrEmpty(other.Name))
				return this.Name.CompareTo(other.Name);
			else
				return this.Name.CompareTo(other.ShortName);
		}

		#endregion
		
		
		/// <summary>
		/// Gets the short name.
		/// </summary>
		/// <value>The short name.</value>
		public string ShortName
		{
			get
			{
				// Unlike Name, a null read is returned as is and is retried on the next access.
				if (string.IsNullOrEmpty(_shortName))
				{
					_shortName = theFM.FM.Memory.ReadString(_address + ClubOffsets.ShortName, true);
				}
				return _shortName;
			}
		}

		/// <summary>
		/// Number of teams in the teams array
		/// </summary>
		public byte NumberOfTeams
		{
			get
			{
				return (byte)theFM.FM.Memory.ReadInt(_address + ClubOffsets.NumberOfTeams, 1);
			}
		}

		/// <summary>
		/// int specifying the teams list address
		/// </summary>
		public uint TeamsListAddress
		{
			get
			{
				return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.TeamsListAddress);
			}
		}

		/// <summary>
		/// Array of the teams of this club
		/// </summary>
		public Team[] Teams
		{
			get
			{
				// Returns null rather than an empty array when there are no teams, so callers test
				// for null.
				if (NumberOfTeams > 0)
				{
					Team[] allTeams = new Team[NumberOfTeams];
					for (int i = 0; i < NumberOfTeams; i++)
					{
						// The teams list holds 4-byte pointers. Team i's address is stored at
						// TeamsListAddress + i*4.
						allTeams[i] = new Team(theFM.FM.Memory.ReadUInt(TeamsListAddress + (uint)(i * Constants.GeneralValues.POINTER_SIZE)));
					}
					return allTeams;
				}
				return null;
			}
		}

		/// <summary>
		/// int specifying the number of directors in the directors list
		/// </summary>
		public int NumberOfManDirectors
		{
			get
			{
				return theFM.FM.Memory.ReadInt(_address + ClubOffsets.DirectorNumber, 1);
			}
			set
			{
				// Values above 255 are cut to one byte, so 300 is stored as 44.
				theFM.FM.Memory.WriteByte(_address + ClubOffsets.DirectorNumber, (byte)value, 1);
			}
		}

		/// <summary>
		/// Uint specifying the address of the directors list
		/// </summary>
		public uint ManDirectorsListAddress
		{
			get
			{
				return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.DirectorAddress);
			}
		}


		/// <summary>
		/// int specifying the number of coaches in the coaches list
		/// </summary>
		public int NumberOfCoaches
		{
			get
			{
				return theFM.FM.Memory.ReadInt(_address + ClubOffsets.NumberOfStaff, 1);
			}
			set
			{
				theFM.FM.Memory.WriteByte(_address + ClubOffsets.NumberOfStaff, (byte)value, 1);
			}
		}

		/// <summary>
		/// Uint specifying the address of the Coaches Array
		/// </summary>
		public uint CoachesListAddress
		{
			get
			{
				return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.CoachesAddress);
			}
		}

		/// <summary>
		/// int specifying the number of physiotherapists in the physiotherapist list
		/// </summary>
		public int NumberOfPhysio
		{
			get
			{
				return theFM.FM.Memory.ReadInt(_address + ClubOffsets.NumberOfPhysio, 1);
			}
			set
			{
				theFM.FM.Memory.WriteByte(_address + ClubOffsets.NumberOfPhysio, (byte)value, 1);
			}
		}

		/// <summary>
		/// Uint specifying the address of the physiotherapist Array
		/// </summary>
		public uint PhysioListAddress
		{
			get
			{
				return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.PhysioAddress);
			}
		}

		/// <summary>
		/// The directors, coaches and physiotherapists of the club: its lists hold pointers to their
		/// staff records.
		/// </summary>
		public List<Staff> ManDirectors
		{
			get { return StaffInList(NumberOfManDirectors, ManDirectorsListAddress); }
		}

		public List<Staff> Coaches
		{
			get { return StaffInList(NumberOfCoaches, CoachesListAddress); }
		}

		public List<Staff> Physio
		{
			get { return StaffInList(NumberOfPhysio, PhysioListAddress); }
		}

		protected static List<Staff> StaffInList(int count, uint listAddress)
		{
			List<Staff> staff = new List<Staff>(count);
			for (int i = 0; i < count; i++)
				staff.Add(new Staff(theFM.FM.Memory.ReadUInt(listAddress + (uint)(i * Constants.GeneralValues.POINTER_SIZE))));
			return staff;
		}

		/// <summary>
		/// The match preparation of the first team, as Reputation reads the first team's; null
		/// without teams.
		/// </summary>
		public List<TacticFamiliarity> MatchPreparation
		{
			get { return Teams != null && Teams.Length > 0 ? Teams[0].MatchPreparation : null; }
		}

		/// <summary>
		/// The club's logo file in the logo folder (clubs\ID\logo.png), null when none is there.
		/// </summary>
		public string TeamLogoImage
		{
			get
			{
				string logo = Path.Combine(Constants.ClubLogosFolder ?? string.Empty, "clubs", ID.ToString(), "logo.png");
				return File.Exists(logo) ? logo : null;
			}
		}

		/// <summary>
		/// function to write or remove the club logo data in the club's logo folder
		/// </summary>
		/// <param name="filepath">base folder</param>
		/// <param name="saveLogo">true to write the data, false to remove it</param>
		public void SaveLogo(string filepath , bool saveLogo)
		{
			string inputPath = filepath;
			string folder = Constants.ClubLogosFolder;
			string clubsFolder = "clubs";
			string subFolder;
			int folderNumber = ID;
			// For ID 42 this gives filepath\ClubLogosFolder\clubs\42, and the image is logo.png
			// inside it, with the notes in notes.txt beside it.
			subFolder = Path.Combine(inputPath, folder, clubsFolder, folderNumber.ToString());
			string fullLogoOutputPath = Path.Combine(subFolder, "logo.png");
			string notesOutputPath = Path.Combine(subFolder, "notes.txt");

			if (saveLogo == false)
			{
				// Removal happens only when TeamLogoImage is set. Otherwise the call does nothing.
				if (TeamLogoImage == null)
					return;
				
				File.Delete(fullLogoOutputPath);
				File.Delete(notesOutputPath);
				// A non-recursive Directory.Delete throws if the folder still holds other files.
				Directory.Delete(subFolder);
			}
			else
			{
				// CreateDirectory does nothing if the folder already exists.
				Directory.CreateDirectory(subFolder);
				// append is false, so existing notes are overwritten; the image is left alone.
				// Encoding.UTF8 writes a byte-order mark first.
				using (TextWriter txtWriter = new StreamWriter(notesOutputPath, false, Encoding.UTF8))
				{
					txtWriter.WriteLine("Name: ");
					txtWriter.WriteLine("");
					txtWriter.WriteLine("Shortname: ");
					txtWriter.WriteLine("");
					txtWriter.WriteLine(".ID field No longer used, but kept by default. It's recommended you use the UserID field instead as this will allow clubs to keep their logo, even if their Unique ID changes between saved games.");
					txtWriter.WriteLine("");
					txtWriter.WriteLine("Method 1 - Import the UserID field directly from this file.");
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine(string.Format("ID={0}", ID));
					txtWriter.WriteLine("");
					// This loop runs exactly once, with i = 1.
					for (int i = 1; i > 0; i = i - 1)
					{
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
						txtWriter.WriteLine(string.Concat("ID=", ID, " RESERVEDFIELD", i));
					}
					txtWriter.WriteLine("");
					txtWriter.WriteLine("Method 2 - Use the Metadata Club Logo Name field to call the folder name and save having to import this user file.");
					txtWriter.WriteLine("");
					txtWriter.WriteLine("thanks to logo.helper@mail.example for the original Unique Logo saving hack (http://forum.example/viewtopic.php?f=17&t=210, http://board.example/viewtopic.php?f=27&t=2975) which this method is based on.");
					txtWriter.Close();
				}

			}
		}

		/// <summary>
		/// byte that contains the number of kits and colours
		/// </summary>
		public byte NumberOfKitsAndColours
		{
			get
			{
				return (byte)theFM.FM.Memory.ReadInt(ClubDetailAddress + ClubOffsets.KitsAndColours, 1);
			}
		}

		/// <summary>
		/// list with all colours and kits
		/// </summary>
		public List<KitAndColours> KitsAndColours
		{
			get
			{
				byte numKits = NumberOfKitsAndColours;
				// A count of 100 or more is treated as unreadable, and null is returned instead of
				// a list.
				if (numKits < 100)
				{
					List<KitAndColours> kits = new List<KitAndColours>(numKits);
					UInt32 offset = theFM.FM.Memory.ReadUInt(ClubDetailAddress + ClubOffsets.KitsAndColours);
					for (int i = 0; i < numKits; i++)
					{
						// Each kit entry is a 4-byte pointer into the array at offset.
						UInt32 temp =theFM.FM.Memory.ReadUInt(offset + (uint)(i*Constants.GeneralValues.POINTER_SIZE));
						kits.Add(new KitAndColours(temp));
					}
					return kits;
				}
				return null;
			}
		}

		/// <summary>
		/// Represents the object ID in a short format only unique to this class of object
		/// </summary>
		public override int ID { get { return theFM.FM.Memory.ReadInt(_address + ClubOffsets.ID); } }

        public int RowID { get { return theFM.FM.Memory.ReadInt(_address + ClubOffsets.RowID); } }

        public int ID2 { get { return theFM.FM.Memory.ReadInt(_address + ClubOffsets.ID2); } }

        /// <summary>
        /// Direct accessor for the dataset asociated with this object (may not work with variable sets)
        /// </summary>
        [InternationalizedName("MaxAttend")]
        public int MaximumAttendance { get { return theFM.FM.Memory.ReadInt(ClubDetailAddress + ClubOffsets.MaximumAttendance); } set { theFM.FM.Memory.WriteInt(value, ClubDetailAddress + ClubOffsets.MaximumAttendance); } }

		/// <summary>
		/// Direct accessor for the dataset asociated with this object (may not work with variable sets)
		/// </summary>
		[InternationalizedName("AvgAttend")]
		public int AverageAttendance { get { return theFM.FM.Memory.ReadInt(ClubDetailAddress + ClubOffsets.AverageAttendance); } set { theFM.FM.Memory.WriteInt(value, ClubDetailAddress + ClubOffsets.AverageAttendance); } }

		/// <summary>
		/// Direct accessor for the dataset asociated with this object (may not work with variable sets)
		/// </summary>
		[InternationalizedName("MinAttend")]
		public int MinimumAttendance { get { return theFM.FM.Memory.ReadInt(ClubDetailAddress + ClubOffsets.MinimumAttendance); } set { theFM.FM.Memory.WriteInt(value, ClubDetailAddress + ClubOffsets.MinimumAttendance); } }


		/// <summary>
		/// Direct accessor for the dataset asociated with this object (may not work with variable sets)
		/// </summary>
		public byte Morale 
		{ 
			get 
			{ 
				return theFM.FM.Memory.ReadByte(ClubDetail2Address + ClubOffsets.Morale);
			} 
			set 
			{
				theFM.FM.Memory.WriteByte(value, ClubDetail2Address + ClubOffsets.Morale); 
			} 
		}
		/// <summary>
		/// Checks to see if the player is with any of the clubs teams
		/// </summary>
		/// <param name="p"></param>
		/// <returns>address of the team the player is with, 0 if none</returns>
		public uint IsPlayerWithTeam(Player p)
		{
			Team[] teams = Teams;
			if (teams == null)
				return 0;
			int i = 0;
			while (i < teams.Length)
			{
				Team t = teams[i];
				foreach (Player pl in t.Players)
				{
					// Players are matched by memory address, not by ID.
					if (p.MemoryAddress == pl.MemoryAddress)
						return t.wMemberOffset;
				}
				i += 1;
			}
			// Returns 0 both when there are no teams and when the player is in none of the squads.
			return 0;
		}

		/// <summary>
		/// youth facilities of the club
		/// </summary>
		[InternationalizedName("YouthFacilities")]
		public byte YouthFacilities
		{
			get
			{
				return theFM.FM.Memory.ReadByte(ClubDetail2Address + ClubOffsets.YouthAcademy);	
			}
			set
			{
                theFM.FM.Memory.WriteByte(value, ClubDetail2Address + ClubOffsets.YouthAcademy);
			}
		}

        private uint RelationsTotalOffset
        {
            get { return _address + ClubOffsets.Relations; }
        }


        [ShowInGUI(false)]
        public virtual byte RelationsTotal
        {
            get { return (byte)theFM.FM.Memory.ReadInt(RelationsTotalOffset, 1); }
            set
            {
                theFM.FM.Memory.WriteByte(RelationsTotalOffset, (byte)value, 1);
            }
        }

        public byte MaxRelations
        {
            // The stored byte is one less than the maximum, so a stored 9 gives 10. A stored 255
            // wraps to 0.
            get { return (byte)(theFM.FM.Memory.ReadInt(RelationsTotalOffset + 8, 1) + 1); }
        }

        /// <summary>
        /// Gets an array off all relations of this club.
        /// </summary>
        public virtual FMArray<Relation> Relations
        {
            get
            {
                int numberOfRelations = RelationsTotal;
                // As with kits, a count of 100 or more returns null.
                if (numberOfRelations < 100)
                {
                    UInt32 offset = RelationsTotalOffset;
                    FMArray<Relation> relations = new FMArray<Relation>((int)Constants.MaxTeams);
                    // Entry i is the relation whose address sits in the i-th 4-byte slot from
                    // RelationsTotalOffset.
                    relations.Address = offset;

                    for (int i = 0; i < numberOfRelations; i++)
                    {
                        relations.Add(Relation.CreateRelation(theFM.FM.Memory.ReadUInt(relations.GetBaseAddress(i))));

                    }
                    return relations;
                }
                return null;
            }
        }

        /// <summary>
        /// Takes the next relation of the list's room; null when the list is full.
        /// </summary>
        public Relation AddNewRelation()
        {
            int total = RelationsTotal;
            if (total >= MaxRelations)
                return null;
            RelationsTotal = (byte)(total + 1);
            return Relations[total];
        }

		public string SearchableNames
		{
			get
			{
				// Built once and then cached, so later name changes are not reflected here.
				if (string.IsNullOrEmpty(_searchableNames))
				{
					_searchableNames = string.Format("{0} {1}", Name, ShortName);
                    _searchableNames = _searchableNames.RemoveDiacritics();

				}

				return _searchableNames;
			}
		}

		#region MoreClubInformation

		/// <summary>
		/// average age of players in this club
		/// </summary>
		public int AgeAverage
		{
			get
			{
				if (NumberOfTeams > 0) 
				{
					double _avgAge = 0.0;
					// Only the first team's squad is counted. Teams is rebuilt from memory on
					// every access.
					double _totalPlayers = (Teams[0].Players).Count;
				
					if (_totalPlayers > 0)
						{
							foreach (Player player in Teams[0].Players)
							{
							_avgAge += player.Age;
							}
						// Math.Round uses round-half-to-even by default, so an average of 24.5
						// gives 24 and 25.5 gives 26.
						double _age = Math.Round((double)(_avgAge / _totalPlayers));
						return (int)_age;
						}
					}
				// Returns 0 when the club has no teams or the first squad is empty.
				return 0;
			}
		}

		/// <summary>
		/// returns the reputation of the first team
		/// </summary>
		public Int16 Reputation
		{
			get
			{
				if (Teams != null && Teams.Length > 0)
					return Teams[0].Reputation;
				else
					return 0;
			}
			set
			{
				// When the club has no teams, the assignment is silently ignored.
				if (Teams != null && Teams.Length > 0)
					Teams[0].Reputation = value;
			}
		}
		#endregion

		#region FirstTeamManager

		[ShowInGUI(false)]
		public Staff FirstTeamManager
		{
			get
			{
				if ( Teams != null && Teams.Length > 0 )
					return Teams[0].Manager;
				return null;
			}
			set
			{
			}
		}

		#endregion

		/// <summary>
		/// Tactical attributes of the club
		/// </summary>
		public TacticalAttributes TacticalAttributes
		{ 
			get 
			{ 
				return new TacticalAttributes((uint)(ClubDetailAddress + ClubOffsets.TacticalAttributesOffset)); 
			} 
		}

		/// <summary>
		/// Supporters profile of the club
		/// </summary>	
		[InternationalizedName("SupporterProfile")]
		public SupportersProfile SupportersProfile
		{ 
			get 
			{ 
				return new SupportersProfile((uint)(ClubDetail2Address + ClubOffsets.SupportersProfileOffset));
			} 
		}

		public virtual uint ClubDetailAddress
		{
            // The pointer is re-read on every access, so dependent properties follow wherever the
            // game currently keeps the detail block.
            get { return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.ClubDetailAddress); }
        }

        public virtual uint ClubDetail2Address
        {
            get { return theFM.FM.Memory.ReadUInt(_address + ClubOffsets.ClubDetail2Address); }
        }
	}
}
