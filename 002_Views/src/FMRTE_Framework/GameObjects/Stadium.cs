using System;
using System.Linq;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;
using System.Windows.Media;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Represents a single stadium in the game.
    /// </summary>
    sealed class Stadium : BaseObject
    {
        #region Members

        /// <summary>
        /// Created in the constructor for this instance and never replaced. All five capacity
        /// properties go through it by index instead of by an address key.
        /// </summary>
        private CapacityFieldManager capacityFieldManager = null;

        /// <summary>
        /// Detail about this stadium.
        /// </summary>
        private StadiumDetails stadiumDetails = null;

        #endregion Members

        #region Constructors

        public Stadium(int address) : this((uint)address) { }

        /// <summary>
        /// Initialises a new instance of the <see cref="Stadium"/> class.
        /// </summary>
        /// <param name="baseAddress">The base address of this object.</param>
        public Stadium(UInt32 baseAddress)
            : base(baseAddress)
        {
            // establish our stadium capacity manager
            this.capacityFieldManager = new CapacityFieldManager(this);
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Identifier (not loaded from game).
        /// Read only.
        /// </summary>
        public int RowID
        {
            get
            {
                // A zero base address means the object is not bound to a game record. Zero is
                // returned instead of reading from address zero.
                if (this.BaseAddress > 0)
                {
                    return this.BaseAddress.GetChamp05RawInt32(StadiumOffsets.RowID);
                }

                return 0;
            }
        }

        /// <summary>
        /// Stadium ID.
        /// Read only.
        /// </summary>
        public override int ID
        {
            get
            {
                // A zero base address means the object is not bound to a game record. Zero is
                // returned instead of reading from address zero.
                if (this.BaseAddress > 0)
                {
                    return this.BaseAddress.GetChamp05RawInt32(StadiumOffsets.ID);
                }

                return 0;
            }
        }

        /// <summary>
        /// Stadium ID.
        /// Read only.
        /// </summary>
        public int ID2
        {
            get
            {
                // A zero base address means the object is not bound to a game record. Zero is
                // returned instead of reading from address zero.
                if (this.BaseAddress > 0)
                {
                    return this.BaseAddress.GetChamp05RawInt32(StadiumOffsets.ID2);
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Stadium"/>.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current <see cref="Stadium"/>.</returns>
        public override string ToString()
        {
            // Name is read from game memory on every call, so an unnamed stadium shows the generic
            // label built from its ID.
            return this.Name;
        }

        /// <summary>
        /// Gets or sets the city in which this stadium is located.
        /// </summary>
        public City Location
        {
            get
            {
                UInt32 locationBaseAddress = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.Location);
                // A zero pointer means no city is linked, and null is returned.
                if (locationBaseAddress > 0)
                {
                    return new City(locationBaseAddress);
                }

                return null;
            }
            set
            {
                // A null value leaves the stored pointer unchanged, so this setter cannot unlink
                // the city.
                if (value != null)
                {
                    this.BaseAddress.SetChamp05RawPointer((UInt32)value.BaseAddress, StadiumOffsets.Location);
                }
            }
        }

        /// <summary>
        /// Gets or sets the build date of this stadium.
        /// </summary>
        public DateTime BuildDate
        {
            get
            {
                return this.BaseAddress.GetChamp05RawDate(StadiumOffsets.BuildDate, true);
            }
            set
            {
                this.BaseAddress.SetChamp05RawDate(value, StadiumOffsets.BuildDate);
            }
        }

        /// <summary>
        /// Gets or sets the re-build date of this stadium.
        /// </summary>
        public DateTime ReBuildDate
        {
            get
            {
                return this.BaseAddress.GetChamp05RawDate(StadiumOffsets.ReBuildDate, true);
            }
            set
            {
                this.BaseAddress.SetChamp05RawDate(value, StadiumOffsets.ReBuildDate);
            }
        }

        /// <summary>
        /// Gets or sets the pitch length of this stadium.
        /// NOTE: setter has no effect.
        /// Read only.
        /// </summary>
        public byte PitchLength
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.Length);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the pitch width of this stadium.
        /// NOTE: setter has no effect.
        /// Read only.
        /// </summary>
        public byte PitchWidth
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.Width);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the maximum pitch length of this stadium.
        /// NOTE: setter has no effect.
        /// Read only.
        /// </summary>
        public byte MaxPitchLength
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.MaxLength);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the maximum pitch width of this stadium.
        /// NOTE: setter has no effect.
        /// Read only.
        /// </summary>
        public byte MaxPitchWidth
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.MaxWidth);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the current effective capacity of this stadium.
        /// </summary>
        public Int32 Capacity
        {
            get
            {
                int capacityIndex = StadiumOffsets.StadiumCapacity;
                // Each capacity property differs only in the index it passes. Reads and writes for
                // the same property must use the same index.
                return this.capacityFieldManager.GetCapacityField(capacityIndex);
            }
            set
            {
                int capacityIndex = StadiumOffsets.StadiumCapacity;
                this.capacityFieldManager.SetCapacityField(capacityIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets the seating only capacity of this stadium.
        /// </summary>
        public Int32 SeatingCapacity
        {
            get 
            {
            int seatingIndex = StadiumOffsets.SeatingCapacity;
                
            return this.capacityFieldManager.GetCapacityField(seatingIndex);
            }
            set 
            {
                int seatingIndex = StadiumOffsets.SeatingCapacity;

                this.capacityFieldManager.SetCapacityField(seatingIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets the standing only capacity (for all seater competitions only, which is what this is) of this stadium.
        /// </summary>
        public Int32 CapacityAllSeaterCompetitions
        {
            get
            {
                int allSeaterCompetitionsIndex = StadiumOffsets.CapacityAllSeaterCompetitions;
                return this.capacityFieldManager.GetCapacityField(allSeaterCompetitionsIndex);
            }
            set
            {
                int allSeaterCompetitionsIndex = StadiumOffsets.CapacityAllSeaterCompetitions;

                this.capacityFieldManager.SetCapacityField(allSeaterCompetitionsIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets the standing-only expansion capacity of this stadium.
        /// </summary>
        public Int32 ExpansionCapacity
        {
            get
            {
                int expansionIndex = StadiumOffsets.ExpansionCapacity;
                return this.capacityFieldManager.GetCapacityField(expansionIndex);
            }
            set
            {
                int expansionIndex = StadiumOffsets.ExpansionCapacity;

                this.capacityFieldManager.SetCapacityField(expansionIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets the standing-only used capacity of this stadium.
        /// </summary>
        public Int32 UsedCapacity
        {
            get
            {
                int usedCapacityIndex = StadiumOffsets.UsedCapacity;
                return this.capacityFieldManager.GetCapacityField(usedCapacityIndex);
            }
            set
            {
                int usedCapacityIndex = StadiumOffsets.UsedCapacity;
                this.capacityFieldManager.SetCapacityField(usedCapacityIndex, value);
            }
        }

        /// <summary>
        /// Gets all of the names of this stadium that are searchable by
        /// the custom stadium manager.
        /// </summary>
        public String SearchableNames
        {
            get
            {
                // The cleaned name is computed once and cached. A later change to Name is not
                // picked up while the cache holds text. If cleaning yields an empty string, it is
                // recomputed on every call.
                if (String.IsNullOrEmpty(this._searchableNames))
                {
                    this._searchableNames = this.Name;
                    this._searchableNames = this._searchableNames.RemoveDiacritics();
                }

                return this._searchableNames;
            }
        }

        /// <summary>
        /// Data name of this object.
        /// </summary>
        public String Name
        {
            get
            {
                UInt32 tempLongName = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.Name);

                // A pointer of -1 means the stadium has no name record. A generic label built from
                // the ID is returned instead.
                if ((int)tempLongName == -1)
                {
                    return String.Format(LanguageGuide.GetTranslation("GeneralLanguage_Stadium", "Stadium {0}"), this.ID);
                }
                else
                {
                    return LanguageManager.GetDBString(BaseAddress.GetChamp05RawPointer(StadiumOffsets.Name), true);
                }                
            }
            set
            {
                UInt32 tempLongName = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.Name);

                // A pointer of -1 means there is no name record to write into, so the setter
                // returns silently.
                if ((int)tempLongName == -1)
                {
                    return;
                }

                int currentNameLength = LanguageManager.GetDBString(tempLongName).Length;

                // An empty current name is never overwritten, so setting Name has no effect on it.
                if (currentNameLength > 0)
                {
                    // The new text is padded with spaces to the length of the current name, so a
                    // shorter name overwrites every old character. For example, "New Park"
                    // replacing the 15-character "Old Park Ground" is written as "New Park" plus 7
                    // spaces. A null value throws here.
                    value = value.PadRight(LanguageManager.GetDBString(tempLongName).Length);
                    // The current length is passed along with the text, so the name record keeps
                    // the size it already had.
                    this.BaseAddress.SetChamp05RawPointerString(tempLongName, value, currentNameLength);
                }
            }
        }

        /// <summary>
        /// The extras byte as the stadium page reads and writes it whole.
        /// </summary>
        public StadiumExtras Extras
        {
            get { return StadiumExtra; }
            set { StadiumExtra = value; }
        }

        /// <summary>
        /// Stadium extra details flag.
        /// </summary>
        private StadiumExtras StadiumExtra
        {
            get
            {
                // All three roof and heating flags share this one byte. Each flag setter reads the
                // whole byte first, so the other flags are written back with it.
                return (StadiumExtras)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.Extras);
            }
            set
            {
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.Extras);
            }
        }

        /// <summary>
        /// True if is covered.
        /// </summary>
        public bool IsCovered
        {
            get
            {
                return this.StadiumExtra.HasFlag(StadiumExtras.Roof);
            }
            set
            {
                // toggle is it covered
                if (value)
                {
                    // OR-ing onto the value just read sets the Covered bit and keeps any other
                    // bits that were already set.
                    this.StadiumExtra = StadiumExtra | StadiumExtras.Roof;
                }
                else
                {
                    this.StadiumExtra = StadiumExtra.Clear(StadiumExtras.Roof);
                }
            }
        }

        /// <summary>
        /// True if has a <see cref="StadiumExtras.Roof"/>.
        /// </summary>
        public bool HasRetractableRoof
        {
            get
            {
                return this.StadiumExtra.HasFlag(StadiumExtras.Roof);
            }
            set
            {
                if (value)
                {
                    // OR-ing onto the value just read sets the RetractableRoof bit and keeps any
                    // other bits that were already set.
                    this.StadiumExtra = this.StadiumExtra | StadiumExtras.Roof;
                }
                else
                {
                    this.StadiumExtra = this.StadiumExtra.Clear(StadiumExtras.Roof);
                }
            }
        }

        /// <summary>
        /// True if has <see cref="StadiumExtras.UnderSoilHeating"/>.
        /// </summary>
        public bool HasUndersoilHeating
        {
            get
            {
                return this.StadiumExtra.HasFlag(StadiumExtras.UnderSoilHeating);
            }
            set
            {
                if (value)
                {
                    // OR-ing onto the value just read sets the UndersoilHeating bit and keeps any
                    // other bits that were already set.
                    this.StadiumExtra = this.StadiumExtra | StadiumExtras.UnderSoilHeating;
                }
                else
                {
                    this.StadiumExtra = this.StadiumExtra.Clear(StadiumExtras.UnderSoilHeating);
                }
            }
        }

        /// <summary>
        /// Gets the type of pitch for this stadium.
        /// </summary>
        public PitchType PitchType
        {
            get
            {
                // The cast accepts any byte. A stored value with no matching PitchType member
                // comes through as its number rather than failing.
                return (PitchType)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.PitchType);
            }
            set
            {
                // The enum is narrowed to a single byte before it is written.
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.PitchType);
            }
        }

        /// <summary>
        /// The Current Pitch Condition 01-14 (Dried out to Waterlogged)
        /// </summary>
        public byte PitchCondition
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.PitchCondition);
            }
            set
            {
                // The byte is written as given, with no check against the stated condition range.
                this.BaseAddress.SetChamp05RawByte(value, StadiumOffsets.PitchCondition);
            }
        }

        /// <summary>
        /// Gets the stadium the stadium uses when it is unavailable to use (unsure about the usage).
        /// </summary>
        public Stadium NearbyStadium
        {
            get
            {
                UInt32 stadiumBaseAddress = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.NearbyStadium);
                // A zero pointer means no alternate stadium is linked, and null is returned.
                if (stadiumBaseAddress > 0)
                {
                    return new Stadium(stadiumBaseAddress);
                }

                return null;
            }
            set
            {
                // A null value leaves the stored pointer unchanged, so this setter cannot unlink
                // the alternate stadium.
                if (value != null)
                {
                    this.BaseAddress.SetChamp05RawPointer((UInt32)value.BaseAddress, StadiumOffsets.NearbyStadium);
                }
            }
        }

        /// <summary>
        /// Gets the current owner of the stadium.
        /// </summary>
        public AbstractClub Owner
        {
            get
            {
                UInt32 clubBaseAddress = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.Owner);
                // A zero pointer means no owning club is linked, and null is returned.
                if (clubBaseAddress > 0)
                {
                    return new Club(clubBaseAddress);
                }

                return null;
            }
            set
            {
                // A null value leaves the stored pointer unchanged, so this setter cannot remove
                // the owner.
                if (value != null)
                {
                    this.BaseAddress.SetChamp05RawPointer((UInt32)value.BaseAddress, StadiumOffsets.Owner);
                }
            }
        }

        /// <summary>
        /// Gets the rate of decay for the pitch
        /// (0 is none, 1 for fast decay typically both fail to grow grass)
        /// Read only.
        /// </summary>
        public byte Decay
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.Decay);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the latitude of this stadium.
        /// </summary>
        public float Latitude
        {
            get
            {
                return this.BaseAddress.GetChamp05RawSingle(StadiumOffsets.Latitude);
            }
            set
            {
                this.BaseAddress.SetChamp05RawSingle(value, StadiumOffsets.Latitude);              
            }
        }

        /// <summary>
        /// Gets or sets the longitude of this stadium.
        /// </summary>
        public float Longitude
        {
            get
            {
                return this.BaseAddress.GetChamp05RawSingle(StadiumOffsets.Longitude);
            }
            set
            {
                this.BaseAddress.SetChamp05RawSingle(value, StadiumOffsets.Longitude);
            }
        }

        /// <summary>
        /// Gets if this stadium is an extinct stadium.
        /// </summary>
        public bool Extinct
        {
            get
            {
                byte isExtinct = this.BaseAddress.GetChamp05RawByte(StadiumOffsets.Extinct);

                // Only the exact Yes value reads as extinct. Any other byte, including values that
                // match neither Yes nor No, reads as false.
                return isExtinct == (byte)ExtinctStatus.Yes ? true : false;
            }
            set
            {
                // The setter always writes one of the two known values, No by default and Yes when
                // value is true.
                byte extinctValue = (byte)ExtinctStatus.No;
                if (value)
                {
                    extinctValue = (byte)ExtinctStatus.Yes;
                }

                this.BaseAddress.SetChamp05RawByte(extinctValue, StadiumOffsets.Extinct);
            }
        }

        /// <summary>
        /// Flags if this stadium is suitable for training games.
        /// (filters training ground maps from this stadium)
        /// </summary>
        public byte IsTrainingGround
        {
            get
            {
                // This is kept as a raw byte rather than a bool, so any value the game stores is
                // passed through as is.
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.IsTrainingGround);
            }
            set
            {
                this.BaseAddress.SetChamp05RawByte(value, StadiumOffsets.IsTrainingGround);
            }
        }

        /// <summary>
        /// Gets or sets the number of bad matches will make the pitch 'Worn'
        /// </summary>
        public PitchDeteriorationRate PitchDeteriorationRate
        {
            get
            {
                // The cast accepts any byte. A value with no matching member comes through as its
                // number rather than failing.
                return (PitchDeteriorationRate)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.PitchDeteriorationRate);
            }
            set
            {
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.PitchDeteriorationRate);
            }
        }

        /// <summary>
        /// Larger number = faster pitch recovery rate at home games (-8 to 7).
        /// </summary>
        public byte PitchRecoveryRate
        {
            get
            {
                return this.BaseAddress.GetChamp05RawByte(StadiumOffsets.PitchRecoveryRate);
            }
            set
            {
                // The byte is written as given, with no check against the stated range.
                this.BaseAddress.SetChamp05RawByte(value, StadiumOffsets.PitchRecoveryRate);
            }
        }

        /// <summary>
        /// Gets or sets the current stadium state.
        /// </summary>
        public StadiumState State
        {
            get
            {
                // The cast accepts any byte. A state with no matching member comes through as its
                // number rather than failing.
                return (StadiumState)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.State);
            }
            set
            {
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.State);
            }
        }

        /// <summary>
        /// Gets or sets the matches this stadium is usable for by national first
        /// teams and their respective federation (maybe confederations use this too).
        /// </summary>
        public StadiumMatches UsedByNationalTeam
        {
            get
            {
                // The cast accepts any byte. A combination with no matching member comes through
                // as its number.
                return (StadiumMatches)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.UsedByNationalTeam);
            }
            set
            {
                // Only one byte is stored, so the enum value is narrowed to a byte before it is
                // written.
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.UsedByNationalTeam);
            }
        }

        /// <summary>
        /// Gets or sets the matches this stadium is usable for by U21
        /// teams and their respective federation (maybe confederations use this too).
        /// </summary>
        public StadiumMatches UsedByNationalU21Team
        {
            get
            {
                // The cast accepts any byte. A combination with no matching member comes through
                // as its number.
                return (StadiumMatches)this.BaseAddress.GetChamp05RawByte(StadiumOffsets.UsedByNationalU21Team);
            }
            set
            {
                this.BaseAddress.SetChamp05RawByte((byte)value, StadiumOffsets.UsedByNationalU21Team);
            }
        }

        /// <summary>
        /// Gets or sets the date the pitch was last replaced.
        /// </summary>
        public DateTime DatePitchLastRelaid
        {
            get
            {
                return this.BaseAddress.GetChamp05RawDate(StadiumOffsets.DatePitchLastRelaid, true);
            }
            set
            {
                this.BaseAddress.SetChamp05RawDate(value, StadiumOffsets.DatePitchLastRelaid);
            }
        }

        /// <summary>
        /// Gets or sets the date hwen the pitch is to require re-laying.
        /// </summary>
        public DateTime PitchRelayRequiredDate
        {
            get
            {
                return this.BaseAddress.GetChamp05RawDate(StadiumOffsets.PitchRelayRequiredDate, true);
            }
            set
            {
                this.BaseAddress.SetChamp05RawDate(value, StadiumOffsets.PitchRelayRequiredDate);
            }
        }

        /// <summary>
        /// Gets or sets the colour used when rendering the seat on the stadium display.
        /// (the 3d appearance in the game).
        /// </summary>
        public Color SeatColour
        {
            get
            {
                return this.BaseAddress.GetChamp05RawColour(StadiumOffsets.SeatColour);
            }
            set
            {
                this.BaseAddress.SetChamp05RawColour(value, StadiumOffsets.SeatColour);
            }
        }

        /// <summary>
        /// Any extra stadium details.
        /// </summary>
        public StadiumDetails StadiumDetails
        {
            get
            {
                // The details are cached after the first successful lookup. A null cache is
                // retried on every get, so a stadium without details re-reads the pointer each
                // time.
                if (this.stadiumDetails == null)
                {
                    UInt32 ptr = this.BaseAddress.GetChamp05RawPointer(StadiumOffsets.StadiumDetails);

                    // A zero pointer means no details are linked, and null is returned.
                    if (ptr > 0)
                    {
                        this.stadiumDetails = new StadiumDetails(ptr);
                    }
                    else
                    {
                        this.stadiumDetails = null;
                    }
                }

                return this.stadiumDetails;
            }
            set
            {
                // Null is the only way to unlink the details. It writes a zero pointer, which the
                // getter treats as no details.
                if (value == null)
                {
                    // clear the details pointer
                    this.BaseAddress.SetChamp05RawPointer((UInt32)0, StadiumOffsets.StadiumDetails);
                }
                else
                {
                    this.BaseAddress.SetChamp05RawPointer((UInt32)value.BaseAddress, StadiumOffsets.StadiumDetails);
                }

                // The cache is dropped instead of being set to the value passed in. The next get
                // then re-reads the pointer just written and looks the details up again.
                this.stadiumDetails = null;
            }
        }

        #endregion Overrides
    }

    /// <summary>
    /// Reads and writes the stadium's capacity fields; the index of a field is its offset in the
    /// stadium record.
    /// </summary>
    internal sealed class CapacityFieldManager
    {
        private readonly Stadium stadium;

        public CapacityFieldManager(Stadium stadium)
        {
            this.stadium = stadium;
        }

        public int GetCapacityField(int index)
        {
            return this.stadium.BaseAddress.GetChamp05RawInt32(index);
        }

        public void SetCapacityField(int index, int value)
        {
            this.stadium.BaseAddress.SetChamp05RawInt32(value, index);
        }
    }

    /// <summary>
    /// The details record a stadium points to.
    /// </summary>
    internal sealed class StadiumDetails : BaseObject
    {
        public StadiumDetails(uint address) : base(address)
        {
        }
    }

    /// <summary>
    /// The byte that tells whether a stadium no longer exists.
    /// </summary>
    internal enum ExtinctStatus : byte
    {
        No = 0,
        Yes = 1,
    }
}
