using System.Collections.Generic;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Settings;
using GarsaNia.Managers;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class CurrencyTests
    {
        [Fact]
        public void GameAmountsShowInTheChosenCurrencyAndWagePeriod()
        {
            Config config = FMRTESettings.Config;
            config.Currencies = new List<Currency> { new Currency { Name = "dollars", Symbol = "$", Value = 1.14 } };
            config.Currency = config.Currencies[0];
            config.Wages = EnumWages.Monthly;

            Assert.Equal(1140, CurrencyConverter.ConvertToUsedCurrency(1000));
            Assert.Equal(4902, CurrencyConverter.ConvertToUsedCurrency(1000, true));
            Assert.Equal("$ p/m", CurrencyConverter.GetCurrentCurrencySymb(true));
            Assert.Equal(1000, CurrencyConverter.ConvertToGameCurrency(4902, true));
        }
    }
}
