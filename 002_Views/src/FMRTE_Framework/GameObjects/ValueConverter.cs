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
}
