/*
 * Wraps one injury record in another process's memory, at the address held by the base object.
 * Each property reads or writes its field through ProcessManager, at that address plus the field's
 * offset from Offsets.Injury. Nothing is cached apart from the searchable name, so every get reads
 * live memory and every set writes at once. Enum fields are single bytes cast both ways with no
 * range check. The day counts are signed bytes, and the treatment byte packs four flags into its
 * low bits.
 */
using System;
using System.Windows;
using FMRTE_Framework.Converters;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class Injury : BaseObject
    {
        /// <summary>
        /// Both constructors pass the ID straight to the base object, so a signed or an unsigned ID
        /// can be used.
        /// </summary>
        public Injury(uint uniqueID) : base(uniqueID) { }
        public Injury(int uniqueID) : base(uniqueID) { }

        
        #region PROPERTIES
        /// <summary>
        /// A 32-bit read, so it spans four bytes from its offset.
        /// </summary>
        public int ID
        {
            get
            {
                return DeserializeInt(baseAddress + (int)Offsets.Injury.id);
            }
        }
        public int RowID
        {
            get
            {
                return DeserializeInt(baseAddress + (int)Offsets.Injury.rowID);
            }
        }
        public String Name
        {
            get
            {
                // FormatName only trims, so the case change below is what normalises the text. For
                // example, "  KNEE STRAIN " becomes "Knee strain". An empty read skips the case
                // change and returns "".
                string myString = FormatName(DeserializeString(baseAddress + (int)Offsets.Injury.name));
                if (myString.Length > 0)
                    myString = Char.ToUpper(myString[0]).ToString() + myString.Substring(1, myString.Length - 1).ToLower();
                return myString;
            }
        }
        

        private String _searchableNames;
        public String SearchableNames
        {
            get
            {
                // The value is computed once, on the first call that gets a non-empty Name. While
                // Name reads as empty, every call reads memory again.
                if (String.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.Name;
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }
        
        public override String ToString()
        {
            return Name;
        }
        
        
        public String CategoryToString
        {
            get
            {
                // The key passed to Translator.GetString is the enum member name in parentheses
                // followed by a trailing space.
                return Translator.GetString(string.Format("({0}) {1}", Category, ""));
            }
        }
        
        /// <summary>
        /// Any byte is accepted by the cast. A value with no matching enum member still comes back
        /// as a Category holding that number.
        /// </summary>
        public Category Category
        {
            get
            {
                return (Category)DeserializeByte(baseAddress + (int)Offsets.Injury.category);
            }
            set
            {
                this.Serialize((byte)value, baseAddress + (int)Offsets.Injury.category);
            }
        }
        
        /// <summary>
        /// Stored and returned as one unsigned byte, 0 to 255. No range is enforced on set.
        /// </summary>
        public byte MatchInjuryPercentage
        {
            get
            {
                return DeserializeByte(baseAddress + (int)Offsets.Injury.matchInjuryPercentage);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.matchInjuryPercentage);
            }
        }

        public Cause Cause
        {
            get
            {
                return (Cause)DeserializeByte(baseAddress + (int)Offsets.Injury.cause);
            }
            set
            {
                this.Serialize((byte)value, baseAddress + (int)Offsets.Injury.cause);
            }
        }
        /// <summary>
        /// Builds its key the same way as CategoryToString. Because Translator returns the key
        /// unchanged, the result is the key itself. An undefined value such as 200 formats as its
        /// number, giving "(200) ".
        /// </summary>
        public String CauseToString
        {
            get
            {
                return Translator.GetString(string.Format("({0}) {1}", Cause, ""));
            }
        }
        
        public AgeRule AgeRule
        {
            get
            {
                return (AgeRule)DeserializeByte(baseAddress + (int)Offsets.Injury.ageRule);
            }
            set
            {
                this.Serialize((byte)value, baseAddress + (int)Offsets.Injury.ageRule);
            }
        }

        public InjurySeason InjurySeason
        {
            get
            {
                return (InjurySeason)DeserializeByte(baseAddress + (int)Offsets.Injury.injurySeason);
            }
            set
            {
                this.Serialize((byte)value, baseAddress + (int)Offsets.Injury.injurySeason);
            }
        }
        
        public Seriousness Seriousness
        {
            get
            {
                return (Seriousness)DeserializeByte(baseAddress + (int)Offsets.Injury.seriousness);
            }
            set
            {
                this.Serialize((byte)value, baseAddress + (int)Offsets.Injury.seriousness);
            }
        }
        public String SeriousnessToString
        {
            get
            {
                return Translator.GetString(string.Format("({0}) {1}", Seriousness, ""));
            }
        }
        
        /// <summary>
        /// The only four-byte floating-point field. It uses the float overload of Serialize for
        /// writes.
        /// </summary>
        public float OccurrenceRatio
        {
            get
            {
                return DeserializeFloat(baseAddress + (int)Offsets.Injury.occurrenceRatio);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.occurrenceRatio);
            }
        }

        public byte InactiveRatio
        {
            get
            {
                return DeserializeByte(baseAddress + (int)Offsets.Injury.inactiveRatio);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.inactiveRatio);
            }
        }

        /// <summary>
        /// Read as one signed byte and widened, so 0xFF reads as -1. The setter's int cast selects
        /// the Serialize(int) overload, which truncates to a signed byte. Writing 200 therefore
        /// stores -56, and -56 is what reads back.
        /// </summary>
        public Int16 MinimumDays
        {
            get
            {
                return DeserializeByteSignedAndConvert2Int16(baseAddress + (int)Offsets.Injury.minimumDays);
            }
            set
            {
                this.Serialize((int)value, baseAddress + (int)Offsets.Injury.minimumDays);
            }
        }
        
        /// <summary>
        /// Same single signed byte storage as MinimumDays, so only -128 to 127 round-trip
        /// unchanged.
        /// </summary>
        public Int16 ExtraDays
        {
            get
            {
                return DeserializeByteSignedAndConvert2Int16(baseAddress + (int)Offsets.Injury.extraDays);
            }
            set
            {
                this.Serialize((int)value, baseAddress + (int)Offsets.Injury.extraDays);
            }
        }
        
        public byte Treatment
        {
            get
            {
                return DeserializeByte(baseAddress + (int)Offsets.Injury.treatment);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.treatment);
            }
        }

        /// <summary>
        /// Bit 0 of Treatment. The four treatment flags share this one byte.
        /// </summary>
        public bool TreatmentByPhysio
        {
            get
            {
                
                var checkBit = Treatment & 0x01;

                if (checkBit > 0)
                    return true;
                else
                    return false;
            }
            
            // Each change reads the whole Treatment byte, alters one bit and writes the byte back,
            // so the other bits keep their values. For example, setting true on 0x0A writes 0x0B.
            set
            {
                if (value == false)
                {
                    Treatment = (byte)(Treatment & 0xFE); // Unset the bit 0
                }
                else
                    Treatment = (byte)(Treatment | 0x01); // Set the bit 0
            }
        }

        public bool TreatmentBySpecialist
        {
            get
            {

                // Bit 1 of Treatment: 0x02 to test and set, 0xFD to clear.
                var checkBit = Treatment & 0x02;

                if (checkBit > 0)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value == false)
                {
                    Treatment = (byte)(Treatment & 0xFD); // Unset the bit 1
                }
                else
                    Treatment = (byte)(Treatment | 0x02); // Set the bit 1
            }
        }

        public bool TreatmentByInjection
        {
            get
            {

                // Bit 2 of Treatment: 0x04 to test and set, 0xFB to clear.
                var checkBit = Treatment & 0x04;

                if (checkBit > 0)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value == false)
                {
                    Treatment = (byte)(Treatment & 0xFB); // Unset the bit 2
                }
                else
                    Treatment = (byte)(Treatment | 0x04); // Set the bit 2
            }
        }

        public bool TreatmentByIsolation
        {
            get
            {

                // Bit 3 of Treatment: 0x08 to test and set, 0xF7 to clear. Bits 4 to 7 have no
                // property here.
                var checkBit = Treatment & 0x08;

                if (checkBit > 0)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value == false)
                {
                    Treatment = (byte)(Treatment & 0xF7); // Unset the bit 3
                }
                else
                    Treatment = (byte)(Treatment | 0x08); // Set the bit 3
            }
        }

        public bool Contagious
        {
            get
            {
                // True only when the byte is exactly 1. A stored 2 reads as false, although the
                // setter only ever writes 1 or 0.
                return (DeserializeByte(baseAddress + (int)Offsets.Injury.contagious) == 1) ? true : false;
            }

            set
            {
                if (value == true)
                    this.Serialize((byte)1, baseAddress + (int)Offsets.Injury.contagious);
                else
                    this.Serialize((byte)0, baseAddress + (int)Offsets.Injury.contagious);
            }
        }

        public bool Recurring
        {
            get
            {
                // Same exact-1 test as Contagious, so any other non-zero byte reads as false.
                return (DeserializeByte(baseAddress + (int)Offsets.Injury.recurring) == 1) ? true : false;
            }

            set
            {
                if (value == true)
                    this.Serialize((byte)1, baseAddress + (int)Offsets.Injury.recurring);
                else
                    this.Serialize((byte)0, baseAddress + (int)Offsets.Injury.recurring);
            }
        }
        
        /// <summary>
        /// A signed byte, so values from -128 to 127 are representable. The sbyte overload writes
        /// it unchanged.
        /// </summary>
        public sbyte GoalKeeperPercentage
        {
            get
            {
                return DeserializeSByte(baseAddress + (int)Offsets.Injury.goalKeeperPercentage);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.goalKeeperPercentage);
            }
        }
        
        public sbyte CentralDefenderPercentage
        {
            get
            {
                return DeserializeSByte(baseAddress + (int)Offsets.Injury.centralDefenderPercentage);
            }
            set
            {
                this.Serialize(value, baseAddress + (int)Offsets.Injury.centralDefenderPercentage);
            }
        }
        #endregion PROPERTIES
    
        #region Memory

        /// <summary>
        /// Comes from the inherited wMemberOffset. Adding a uint and an int offset promotes to long
        /// in C#, which is why every helper takes a long address.
        /// </summary>
        private uint baseAddress
        {
            get { return wMemberOffset; }
        }

        private static int DeserializeInt(long address) { return ProcessManager.ReadInt32(address); }
        private static byte DeserializeByte(long address) { return ProcessManager.ReadByte(address); }
        private static sbyte DeserializeSByte(long address) { return ProcessManager.ReadSByte(address); }
        private static float DeserializeFloat(long address) { return ProcessManager.ReadFloat(address); }
        /// <summary>
        /// ReadSByte's result widens to short with its sign kept. The Int16 type adds no range
        /// beyond -128 to 127.
        /// </summary>
        private static short DeserializeByteSignedAndConvert2Int16(long address) { return ProcessManager.ReadSByte(address); }

        /// <summary>
        /// The text at address, at most MaxNameLength characters.
        /// </summary>
        private static string DeserializeString(long address) { return ProcessManager.ReadString(address, MaxNameLength); }

        /// <summary>
        /// Enum properties cast to byte before calling this, so each is written as a single byte.
        /// </summary>
        private void Serialize(byte value, long address) { ProcessManager.WriteByte(value, address); }
        private void Serialize(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        /// <summary>
        /// The day counts, the only int values written here, are stored in one signed byte, as they are read.
        /// </summary>
        private void Serialize(int value, long address) { ProcessManager.WriteSByte((sbyte)value, address); }
        private void Serialize(float value, long address) { ProcessManager.WriteFloat(value, address); }

        /// <summary>
        /// 0x40 is 64 characters, the longest name read from memory.
        /// </summary>
        private const int MaxNameLength = 0x40;

        private static string FormatName(string name)
        {
            return name.Trim();
        }

        /// <summary>
        /// The text shown for a key; the framework holds no translations, so the key itself.
        /// </summary>
        private static class Translator
        {
            public static string GetString(string key)
            {
                return key;
            }
        }

        /// <summary>
        /// An injury record's fields (README, "Tables without values").
        /// </summary>
        private static class Offsets
        {
            internal static class Injury
            {
                /// <summary>
                /// Mutable static fields, so one set of offsets is shared by every Injury instance.
                /// Each is a byte distance from baseAddress.
                /// </summary>
                public static int id, rowID, name, category, matchInjuryPercentage, cause, ageRule, injurySeason, seriousness, occurrenceRatio,
                    inactiveRatio, minimumDays, extraDays, treatment, contagious, recurring, goalKeeperPercentage, centralDefenderPercentage;
            }
        }

        #endregion
    }
}
