using System;
using System.Collections.Generic;
using System.Xml;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using log4net;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The members the other parts of Staff use. A staff member's address (Address, MemoryAddress,
    /// _id) is the start of the staff record; its person part lies AddressUsedInGame bytes in.
    /// </summary>
    partial class Staff
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Staff));

        /// <summary>
        /// Stand for the referees and scouts the game names without a staff record.
        /// </summary>
        internal static readonly Staff Referee = new Staff(0);
        internal static readonly Staff Scout = new Staff(0);

        /// <summary>
        /// Start of the staff record.
        /// </summary>
        internal new uint _id;

        /// <summary>
        /// How far into a staff record lies the address the game knows the person by.
        /// </summary>
        private static uint PLAYER_SIZE
        {
            get { return StaffOffsets.AddressUsedInGame; }
        }

        private static int STAFF_TEAM { get { return StaffOffsets.Team; } }
        private static int STAFF_NATIONAL_TEAM { get { return StaffOffsets.NationalTeam; } }

        private Team TeamAt(int field)
        {
            int address = ProcessManager.ReadInt32(Address + field);
            return address == 0 ? null : new Team((uint)address);
        }

        /// <summary>
        /// Where the staff record keeps its contracts, and how they are laid out (README, "Tables
        /// without values" for the fields without a value in the project).
        /// </summary>
        private static class Settings
        {
            // Swaps exchange the national-team contract pointers rather than the contract data blocks.
            public static bool ForceLegibility = true;
            public static readonly StaffOffset ContractOffset = new StaffOffset(() => 0);
            public static readonly StaffOffset OtherContractsOffset = new StaffOffset(() => StaffOffsets.ContractPointer);
            public static int ContractDataOffset;
        }

        internal sealed class StaffOffset
        {
            private readonly Func<int> offset;

            public StaffOffset(Func<int> offset)
            {
                this.offset = offset;
            }

            public int Get(Staff staff)
            {
                return offset();
            }
        }

        private const int STAFF_NAT_MOVEMENT = 0;
        private const int STAFF_NAT_HEX_MOVEMENT = 0;

        /// <summary>
        /// Address of the staff member's contract data block.
        /// </summary>
        public uint ContractDataAddress
        {
            get { return (uint)ProcessManager.ReadInt32(Address + Settings.ContractDataOffset); }
            set { ProcessManager.WriteInt32((int)value, Address + Settings.ContractDataOffset); }
        }

        /// <summary>
        /// The number a club's staff relations name the staff member by.
        /// </summary>
        public uint StaffLocalNumber
        {
            get { return (uint)ProcessManager.ReadInt32(_id + FM.StaffLocalNumber); }
        }

        /// <summary>
        /// The two staff members exchange their contracts (club and national team).
        /// </summary>
        public void SwapContracts(Staff other)
        {
            DeactivateContract(other);
        }

        /// <summary>
        /// The staff member's tactical tendencies: the word at StaffOffsets.Tendencies points to a
        /// game list of TendencySize-byte records.
        /// </summary>
        public List<Tendency> Tendencies
        {
            get
            {
                List<Tendency> tendencies = new List<Tendency>();
                int list = ProcessManager.ReadInt32(Address + StaffOffsets.Tendencies);
                if (list == 0 || StaffOffsets.TendencySize == 0)
                    return tendencies;
                int first = ProcessManager.ReadInt32(list);
                int count = FMRTE_Framework.Memory.ReadArrayCount(list, StaffOffsets.TendencySize);
                for (int i = 0; i < count; i++)
                    tendencies.Add(new Tendency((uint)(first + i * StaffOffsets.TendencySize)));
                return tendencies;
            }
        }

        public int JobId
        {
            get { return ProcessManager.ReadByte(Address + StaffOffsets.JobType); }
        }

        public string InternalJobId
        {
            get { return ((JobType)JobId).ToString(); }
        }

        /// <summary>
        /// Without a club contract the staff record's own job counts.
        /// </summary>
        public bool CanPlayerPlayAnyCareerMove
        {
            get { return OtherContractsAddress == 0; }
        }

        #region Contract type

        internal enum TYPE
        {
            NONE
        }

        /// <summary>
        /// NONE without any contract.
        /// </summary>
        public TYPE ContractType
        {
            get { return (TYPE)NumberOfContracts; }
        }

        #endregion

        #region Abilities and reputation

        public int CurrentAbility
        {
            get { return CA; }
            set { CA = value; }
        }

        public int PotentialAbility
        {
            get { return PA; }
            set { PA = value; }
        }

        public string Name
        {
            get { return DisplayedName; }
        }

        public StaffMentalAttributes Attributes
        {
            get { return StaffMentalAttributes; }
        }

        public StaffMentalAttributes MentalAttributes
        {
            get { return StaffMentalAttributes; }
        }

        public CoachingAttributes Coaching
        {
            get { return CoachingAttributes; }
        }

        public CoachingAttributes Skills
        {
            get { return CoachingAttributes; }
        }

        public ChairmanAttributes Chairman
        {
            get { return ChairmanAttributes; }
        }

        public StaffReputation Reputation
        {
            get { return new StaffReputation(this); }
        }

        public StaffPreferences Preferences
        {
            get { return new StaffPreferences(this); }
        }

        public byte PreferedFormation
        {
            get { return ProcessManager.ReadByte(Address + StaffOffsets.PreferedFormation); }
            set { ProcessManager.WriteByte(value, Address + StaffOffsets.PreferedFormation); }
        }

        public byte SecondPreferedFormation
        {
            get { return ProcessManager.ReadByte(Address + StaffOffsets.SecondPreferedFormation); }
            set { ProcessManager.WriteByte(value, Address + StaffOffsets.SecondPreferedFormation); }
        }

        public byte DefensiveFormation
        {
            get { return ProcessManager.ReadByte(Address + StaffOffsets.DefensiveFormation); }
            set { ProcessManager.WriteByte(value, Address + StaffOffsets.DefensiveFormation); }
        }

        public byte AttackingFormation
        {
            get { return ProcessManager.ReadByte(Address + StaffOffsets.AttackingFormation); }
            set { ProcessManager.WriteByte(value, Address + StaffOffsets.AttackingFormation); }
        }

        public sbyte Judging_Ability
        {
            get { return StaffMentalAttributes.JudgingPlayerAbility; }
            set { StaffMentalAttributes.JudgingPlayerAbility = value; }
        }

        public sbyte Motivating
        {
            get { return StaffMentalAttributes.Motivating; }
            set { StaffMentalAttributes.Motivating = value; }
        }

        /// <summary>
        /// Ratings the star levels add up, kept in the staff record (README, "Tables without
        /// values").
        /// </summary>
        public sbyte Coa { get { return RatingAt(RatingOffsets.Coa); } set { RatingAt(RatingOffsets.Coa, value); } }
        public sbyte Cao { get { return RatingAt(RatingOffsets.Cao); } set { RatingAt(RatingOffsets.Cao, value); } }
        public sbyte Cac { get { return RatingAt(RatingOffsets.Cac); } set { RatingAt(RatingOffsets.Cac, value); } }
        public sbyte Cas { get { return RatingAt(RatingOffsets.Cas); } set { RatingAt(RatingOffsets.Cas, value); } }
        public sbyte Coaching_Ability { get { return RatingAt(RatingOffsets.Coaching_Ability); } set { RatingAt(RatingOffsets.Coaching_Ability, value); } }
        public sbyte PlayerRating { get { return RatingAt(RatingOffsets.PlayerRating); } set { RatingAt(RatingOffsets.PlayerRating, value); } }
        public sbyte StatusRating { get { return RatingAt(RatingOffsets.StatusRating); } set { RatingAt(RatingOffsets.StatusRating, value); } }
        public sbyte LeadershipRating { get { return RatingAt(RatingOffsets.LeadershipRating); } set { RatingAt(RatingOffsets.LeadershipRating, value); } }

        private static class RatingOffsets
        {
            public static int Coa, Cao, Cac, Cas, Coaching_Ability, PlayerRating, StatusRating, LeadershipRating;
        }

        private sbyte RatingAt(int field)
        {
            return ProcessManager.ReadSByte(Address + field);
        }

        private void RatingAt(int field, sbyte value)
        {
            ProcessManager.WriteSByte(value, Address + field);
        }

        #endregion

        /// <summary>
        /// Shooting and set-piece stars, banded as the player-staff ones: under 85 is 0 up to 268
        /// and more for 6. The three mental skills weigh 2 each.
        /// </summary>
        [ShowInGUI(false)]
        public byte Stars_Shooting
        {
            get { return StarLevel(Coaching.Technical * 3 + Coaching.Attacking * 2 + MentalSkills * 2); }
            set { Coaching.Technical = Coaching.Attacking = StarPreset(value); }
        }

        [ShowInGUI(false)]
        public byte Stars_Set_Pieces
        {
            get { return StarLevel((Coaching.Attacking + Coaching.Mental + Coaching.Technical) * 3 + MentalSkills * 2); }
            set { Coaching.Attacking = Coaching.Mental = Coaching.Technical = StarPreset(value); }
        }

        private int MentalSkills
        {
            get { return Attributes.Motivating + Attributes.Determination + Attributes.Discipline; }
        }

        /// <summary>
        /// The coaching level a star setting writes, as the other star settings' presets: 0 stars
        /// give 0, 6 stars 20.
        /// </summary>
        private static sbyte StarPreset(byte stars)
        {
            return new sbyte[] { 0, 5, 10, 14, 17, 19, 20 }[Math.Min((int)stars, 6)];
        }

        internal static byte StarLevel(int sum)
        {
            return sum < 85 ? (byte)0 : sum < 118 ? (byte)1 : sum < 155 ? (byte)2 : sum < 193 ? (byte)3 :
                sum < 231 ? (byte)4 : sum < 268 ? (byte)5 : (byte)6;
        }

        /// <summary>
        /// The star levels as one group.
        /// </summary>
        public StaffRating StaffRating
        {
            get { return new StaffRating(this); }
        }

        #region Knowledge and personality

        private const int KNOWLEDGE_MASK = 0;
        private const int TT_SLOTS = 0;
        private const int SAVE_DATA_OFFSET = 0;
        private const int KNOWLEDGE_INIT_INDEX = 0;
        private const int KNOWLEDGE_STRIDE = 0;

        /// <summary>
        /// How much fitness and the mental attributes weigh in the strength and aerobics stars.
        /// </summary>
        private const int Criteria_Ratio_for_MIN = 0;
        private const int Criteria_Ratio_for_STR = 0;

        /// <summary>
        /// Address of the personality block.
        /// </summary>
        private uint PersonalityAddress
        {
            get { return (uint)ProcessManager.ReadInt32(Address + StaffOffsets.PersonalityAttributes); }
        }

        private ulong STAFF_ADDRESS_BASE
        {
            get { return _id; }
        }

        /// <summary>
        /// The job texts: the national team's name, or a team's name.
        /// </summary>
        private static class STRINGS
        {
            public const string MW_NATIONAL_TEAM_JOB = "{0}{1}";
            public const string MW_DEPARTMENT_QUERY = "";
            public const string MW_TEAM_JOB = "{0}";
        }

        /// <summary>
        /// The framework holds no translations, so a text is its default.
        /// </summary>
        private static class Translator
        {
            public static string GetString(string key, string defaultText)
            {
                return defaultText;
            }
        }

        private static string ObjectName(Person person)
        {
            return person.DisplayedName;
        }

        #endregion

        #region Which staff member the editor works on

        /// <summary>
        /// The coach ratings list names a staff member by this number.
        /// </summary>
        public int KEY_UID
        {
            get { return UID; }
        }

        private static List<Staff> CoachRatings
        {
            get { return ObjectManager.NonPlayingStaff; }
        }

        private bool IsCurrentStaff(Staff staff)
        {
            return staff == this;
        }

        private bool MatchesGoalkeeperStaff(Staff staff)
        {
            return staff == this;
        }

        private bool MatchesTacticsStaff(Staff staff)
        {
            return staff == this;
        }

        private bool Matcher(Staff staff)
        {
            return staff == this;
        }

        #endregion

        /// <summary>
        /// A staff element of a file SaveToFile wrote: its data children set the attributes they
        /// name.
        /// </summary>
        private void ParseNode(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name != "data")
                    continue;
                foreach (XmlNode group in child.ChildNodes)
                {
                    object target = GroupNamed(group.Name);
                    if (target == null)
                        continue;
                    foreach (XmlNode attribute in group.ChildNodes)
                    {
                        var property = target.GetType().GetProperty(attribute.Name);
                        XmlAttribute value = attribute.Attributes == null ? null : attribute.Attributes["value"];
                        if (property == null || !property.CanWrite || value == null)
                            continue;
                        property.SetValue(target, Convert.ChangeType(value.Value, property.PropertyType), null);
                    }
                }
            }
        }

        private object GroupNamed(string typeName)
        {
            foreach (object group in new object[] { Attributes, MentalAttributes, CoachingAttributes, Chairman, Preferences, Contract, Reputation })
            {
                if (group != null && group.GetType().Name == typeName)
                    return group;
            }
            return null;
        }
    }

    /// <summary>
    /// A staff member's reputations as one group.
    /// </summary>
    internal sealed class StaffReputation
    {
        private readonly Staff staff;

        public StaffReputation(Staff staff)
        {
            this.staff = staff;
        }

        public short HomeReputation { get { return staff.HomeReputation; } set { staff.HomeReputation = value; } }
        public short CurrentReputation { get { return staff.CurrentReputation; } set { staff.CurrentReputation = value; } }
        public short WorldReputation { get { return staff.WorldReputation; } set { staff.WorldReputation = value; } }
    }

    /// <summary>
    /// A staff member's preferred formations as one group.
    /// </summary>
    internal sealed class StaffPreferences
    {
        private readonly Staff staff;

        public StaffPreferences(Staff staff)
        {
            this.staff = staff;
        }

        public byte PreferedFormation { get { return staff.PreferedFormation; } set { staff.PreferedFormation = value; } }
        public byte SecondPreferedFormation { get { return staff.SecondPreferedFormation; } set { staff.SecondPreferedFormation = value; } }
        public byte DefensiveFormation { get { return staff.DefensiveFormation; } set { staff.DefensiveFormation = value; } }
        public byte AttackingFormation { get { return staff.AttackingFormation; } set { staff.AttackingFormation = value; } }
    }

    /// <summary>
    /// A staff member's star levels under the names the mini editor shows.
    /// </summary>
    internal sealed class StaffRating
    {
        private readonly Staff staff;

        public StaffRating(Staff staff)
        {
            this.staff = staff;
        }

        public byte Strength { get { return staff.Stars_Strength_Aerobics; } }
        public byte Aerobic { get { return staff.Stars_Strength_Aerobics; } }
        public byte Goalkeeping { get { return staff.Stars_Goalkeeper; } }
        public byte Tactics { get { return staff.Stars_Tactics; } }
        public byte BallControl { get { return staff.Stars_Ball_Control; } }
        public byte Defending { get { return staff.Stars_Defense; } }
        public byte Attacking { get { return staff.Stars_Attack; } }
        public byte Shooting { get { return staff.Stars_Shooting; } }
        public byte SetPieces { get { return staff.Stars_Set_Pieces; } }
    }
}
