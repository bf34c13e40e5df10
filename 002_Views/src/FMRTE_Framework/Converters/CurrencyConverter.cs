namespace FMRTE_Framework.Converters
{
    using System;
    using GarsaNia.Managers;
    using FMRTE_Framework.Settings;

    using Exceptions;

    using System.Windows;

    /// <summary>
    /// Converts the Currency from and to the game currency.
    /// </summary>
    class CurrencyConverter
    {
        /// <summary>
        /// Constant Euro conversion.
        /// </summary>
        public static double OnePoundEqlEuro = 1.14999995975;

        /// <summary>
        /// Constant dollar conversion.
        /// </summary>
        public static double OnePoundEqlDollar = 1.649999976044075;

        #region Public Methods

        /// <summary>
        /// Gets current currency symbol.
        /// </summary>
        /// <returns>Currency Symbol</returns>
        public static string GetCurrentCurrencySymb(bool isWage = false)
        {
            // Plain amounts get only the currency symbol. Wage amounts also get the space constant
            // and a per-period suffix chosen by the Wages setting.
            string retVal;
            if (isWage)
            {
                // Get Extension like [p/w] [¤/w]
                string wageExtension = string.Empty;
                
                if (FMRTESettings.Config == null)
                {
                    FMRTESettings.Config.Load();
                }

                // A Wages value other than these three leaves the suffix empty, so the result ends
                // with the space constant.
                if (FMRTESettings.Config.Wages == EnumWages.Weekly)
                {
                    wageExtension = Constants.IngameCurrencyWek;
                }
                else if (FMRTESettings.Config.Wages == EnumWages.Monthly)
                {
                    wageExtension = Constants.IngameCurrencyMth;
                }
                else if (FMRTESettings.Config.Wages == EnumWages.Yearly)
                {
                    wageExtension = Constants.IngameCurrencyYr;
                }

                retVal = FMRTESettings.Config.Currency.Symbol + Constants.IngameCurrencyWageSpace + wageExtension;
            }
            else
            {
                retVal = FMRTESettings.Config.Currency.Symbol;
            }

            return retVal;
        }

        /// <summary>
        /// Converts a game currency value (pounds) to the chosen currency.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <returns>Chosen currency value.</returns>
        public static int ConvertToUsedCurrency(int value, bool isWage = false)
        {
            // The factors scale a weekly figure in pounds to the chosen period: 4.3 weeks per
            // month and 52.3 per year. For example, 1000 per week shown yearly is 52300 before
            // currency conversion.
            double retVal = value;
            if (isWage)
            {
                if (FMRTESettings.Config.Wages == EnumWages.Monthly)
                {
                    retVal *= 4.3;
                }
                else if (FMRTESettings.Config.Wages == EnumWages.Yearly)
                {
                    retVal *= 52.3;
                }
            }
            // Math.Round uses banker's rounding, so an exact half goes to the even neighbour (2.5
            // becomes 2, 3.5 becomes 4).
            int toRetVal = (int)Math.Round(Currency.convertAmountToCurrentDoubleDouble(retVal, FMRTESettings.Config.Currency));

            return toRetVal;
        }

        /// <summary>
        /// Converts from chosen currency to the game currency (pounds).
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <returns>Game currency value.</returns>
        public static int ConvertToGameCurrency(int value, bool isWage = false)
        {
            // This is the inverse of ConvertToUsedCurrency. The amount is turned back into pounds
            // first and the period factor is divided out after that. For example, 52300 yearly
            // divided by 52.3 gives 1000 weekly. A round trip can be off by one because both
            // directions round.
            double val = 0.0;
            int toReturn;
            try
            {
                val = Currency.convertAmountToCurrentDouble(value, FMRTESettings.Config.Currency);

                if (isWage)
                {
                    if (FMRTESettings.Config.Wages == EnumWages.Monthly)
                    {
                        val /= 4.3;
                    }
                    else if (FMRTESettings.Config.Wages == EnumWages.Yearly)
                    {
                        val /= 52.3;
                    }
                }
                
                toReturn = (int)Math.Round(val);
            }
            catch (Exception ex)
            {
                // On any failure the caller gets 0 instead of an exception, after a message box is
                // shown and the error is logged.
                MessageBox.Show("Converting value to game currency error", "Converter error", MessageBoxButton.OK, MessageBoxImage.Error);
                LogHelper.Logger.Error(ex);
                toReturn = 0;
            }
            return toReturn;
        }

        #endregion // Public Methods

        /// <summary>
        /// The wage suffixes, as the comment above shows them ([p/w]).
        /// </summary>
        private static class Constants
        {
            internal const string IngameCurrencyWageSpace = " ";
            internal const string IngameCurrencyWek = "p/w";
            internal const string IngameCurrencyMth = "p/m";
            internal const string IngameCurrencyYr = "p/y";
        }
    }
}
