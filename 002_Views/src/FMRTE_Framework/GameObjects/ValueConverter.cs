using FMRTE_Framework.Converters;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Money as the game stores it (pounds) and as the editor shows it (the chosen currency).
    /// </summary>
    internal static class ValueConverter
    {
        public static int FromGameValue(int gameValue, bool inUsedCurrency)
        {
            return inUsedCurrency ? CurrencyConverter.ConvertToUsedCurrency(gameValue) : gameValue;
        }

        public static int ToGameValue(int value, bool inUsedCurrency)
        {
            return inUsedCurrency ? CurrencyConverter.ConvertToGameCurrency(value) : value;
        }
    }

    internal static partial class Converter
    {
        /// <summary>
        /// A club's money between the game and the editor, as ValueConverter.
        /// </summary>
        public static int ToClubCash(uint gameValue, bool inUsedCurrency) { return ValueConverter.FromGameValue((int)gameValue, inUsedCurrency); }
        public static uint ToClubCash(int value, bool inUsedCurrency) { return (uint)ValueConverter.ToGameValue(value, inUsedCurrency); }
    }

    /// <summary>
    /// Money between the game and the editor, as ValueConverter.
    /// </summary>
    internal static class ConvertType
    {
        public static int ToInt(int gameValue, bool inUsedCurrency) { return ValueConverter.FromGameValue(gameValue, inUsedCurrency); }
        public static int ToValue(int value, bool inUsedCurrency) { return ValueConverter.ToGameValue(value, inUsedCurrency); }
    }

    /// <summary>
    /// Money amounts in the game's clauses, kept in 16 or 32 bits (README, "Tables without
    /// values", for the width setting).
    /// </summary>
    /// <summary>
    /// Clause amounts between the game and the editor, as ValueConverter.
    /// </summary>
    internal static class MathHelper
    {
        public static int CurrencyToValue(int gameValue, bool inUsedCurrency) { return ValueConverter.FromGameValue(gameValue, inUsedCurrency); }
        public static int ValueToCurrency(int value, bool inUsedCurrency) { return ValueConverter.ToGameValue(value, inUsedCurrency); }
    }

    internal static class Varios
    {
        public static int option32bits;

        public static int ScalarBytesToVal(int stored, bool sixteenBits) { return ValueConverter.FromGameValue(sixteenBits ? (short)stored : stored, true); }
        public static int ScalarValToBytes(int value) { return ValueConverter.ToGameValue(value, true); }
    }
}
