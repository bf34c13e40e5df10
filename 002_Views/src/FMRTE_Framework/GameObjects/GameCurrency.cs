/*
 * Represents one currency record in the game's memory, located by the reference passed to the
 * constructor. Each property adds its offset to that reference, resolves the address and reads the
 * value fresh on every access, so nothing is cached and results follow the live game. Value is the
 * only field that can be written back. CheckForAmbiguity combines the name and ID fields into one
 * yes-or-no test.
 */
using FMRTE_Framework.Lib;
using System;
using System.Windows;

namespace FMRTE_Framework.GameObjects
{
    sealed class GameCurrency : BaseObject
    {
        public GameCurrency(UInt32 iGameRef) : base(iGameRef)
        {

        }

        override internal bool CheckForAmbiguity()
        {
            // Returns true when ShortName has one to three characters and Name is non-empty.
            // Otherwise it returns true only if ID is positive, ID2 equals ID and RowID is
            // positive. Example: ShortName "", ID 7, ID2 7, RowID 3 gives true.
            bool bAmbiguous = false;

            // All three IDs are read before the name test runs, so every call makes these memory
            // reads even when the name test decides the result.
            int intValue = ID;
            int intRowID = RowID;
            int intLinkedRowID = ID2;

            if (!string.IsNullOrEmpty(ShortName) && ShortName.Length <= 3)
            {
                bAmbiguous = (Name.Length > 0) ? true : false;
            }
            else
            {
                bAmbiguous = false;
            }

            if (bAmbiguous)
            {
                return true;
            }

            return ((intValue > 0) && (intLinkedRowID == intValue)) ? (intRowID > 0) : false;
        }

        public override int ID
        {
            get
            {
                return MemoryReader.ReadInt32(MemoryAddress.Resolve(GameRef + CurrencyOffsets.ID));
            }
        }

        public int ID2
        {
            get
            {
                return MemoryReader.ReadInt32(MemoryAddress.Resolve(GameRef + CurrencyOffsets.ID2));
            }
        }

        public int RowID
        {
            get
            {
                return MemoryReader.ReadInt32(MemoryAddress.Resolve(GameRef + CurrencyOffsets.RowID));
            }
        }

        public string ShortName
        {
            get
            {
                // A zero reference gives "" without touching memory. The invalid marker is matched
                // by reference, so only that exact instance becomes "".
                string shortName = (GameRef > 0) ? MemoryReader.ReadString(MemoryAddress.Resolve(GameRef + CurrencyOffsets.ShortName), false) : "";
                return ReferenceEquals(shortName, GameStrings.Invalid) ? "" : shortName;
            }
        }

        public string Name
        {
            get
            {
                string name = (GameRef > 0) ? MemoryReader.ReadString(MemoryAddress.Resolve(GameRef + CurrencyOffsets.Name), false) : "";
                return ReferenceEquals(name, GameStrings.Invalid) ? "" : name;
            }
        }

        public string Symbol
        {
            get
            {
                string symbol = (GameRef > 0) ? MemoryReader.ReadString(MemoryAddress.Resolve(GameRef + CurrencyOffsets.Symbol), false) : "";
                return ReferenceEquals(symbol, GameStrings.Invalid) ? "" : symbol;
            }
        }
        public float Value
        {
            get
            {
                // Unlike the string properties, this read has no zero-reference guard.
                return MemoryReader.ReadFloat(MemoryAddress.Resolve(GameRef + CurrencyOffsets.Value));
            }
            set
            {
                MemoryReader.WriteFloat(value, MemoryAddress.Resolve(GameRef + CurrencyOffsets.Value));
            }
        }

        public override string ToString()
        {
            // The result starts directly with ShortName. Example: "EUR", 1.5 and "Euro" give EUR"
            // Value="1.5">Euro</Currency>.
            return string.Concat(ShortName, "\" Value=\"", Value, "\">", Name, "</Currency>");
        }
    }
}
