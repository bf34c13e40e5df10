/*
 * Wraps one contract clause record at a memory address and reads or writes its fields through
 * GameObjectDataTable at offsets from FieldIds. The clause type decides how Value is stored:
 * money-related types keep an encoded amount in the value field, and all other types keep a count
 * in a single byte. Type must therefore hold the intended kind before Value is read or written.
 */
using System;

using System.Windows;


namespace FMRTE_Framework.GameObjects
{
	internal sealed class Clausule : BaseObject
	{
        public Clausule(UInt32 uniqueID)
            : base(uniqueID)
        { }

        public ClausuleType Type
		{
            get { return (ClausuleType)GameObjectDataTable.readbyteSQL((int)UniqueID + (uint)FieldIds.type); }
			set
			{
                GameObjectDataTable.writeSQL((byte)value, ((int)UniqueID + (uint)FieldIds.type));
			}
		}
		/// <summary>
		/// Reads and writes the int at the record's start address itself, with no offset added.
		/// </summary>
		public int Flag
		{
            get { return GameObjectDataTable.readintSQL(UniqueID); }
			set
			{
				GameObjectDataTable.writeSQL(value, UniqueID);
			}
		}
		public int Value
		{
			get
			{
                int val = GameObjectDataTable.readintSQL((int)UniqueID + (uint)FieldIds.value);
                ClausuleType type = this.Type;
                // Money-related types decode the raw int through Varios.ScalarBytesToVal, passing
                // true when Varios.option32bits is zero or negative. Every other type falls back
                // to the goals-or-games byte.
                if (type == ClausuleType.Transfer || type == ClausuleType.MinimumWage ||
                    type == ClausuleType.MarketValueOrRelease || type == ClausuleType.Salary ||
                    type == ClausuleType.ForeignCountryComission || type == ClausuleType.AwardOrBenefit ||
                    type == ClausuleType.Bonus || type == ClausuleType.Loan)
                {
                    return Varios.ScalarBytesToVal(val, !(Varios.option32bits > 0));
                }

                return this.NumberOfGoalsOrGames;
			}
			set
			{
				int val = value;
                ClausuleType type = this.Type;
                if (type == ClausuleType.Transfer || type == ClausuleType.MinimumWage ||
                    type == ClausuleType.MarketValueOrRelease || type == ClausuleType.Salary ||
                    type == ClausuleType.ForeignCountryComission || type == ClausuleType.AwardOrBenefit ||
                    type == ClausuleType.Bonus || type == ClausuleType.Loan )
				{
					val = Varios.ScalarValToBytes(value);

                    GameObjectDataTable.writeSQL(val, ((int)UniqueID + (uint)FieldIds.value));
				}
				else
				{
                    // Non-money types keep only the low byte of the value. In the default
                    // unchecked context, setting 300 stores 44.
                    this.NumberOfGoalsOrGames = (byte)value;
				}
			}
		}
		public byte NumberOfGoalsOrGames
		{
			get { return GameObjectDataTable.readbyteSQL((int)UniqueID + (uint)FieldIds.numberOfGoalsOrGames); }
			set
			{
                GameObjectDataTable.writeSQL(value, ((int)UniqueID + (uint)FieldIds.numberOfGoalsOrGames));
			}
		}
	}
}
