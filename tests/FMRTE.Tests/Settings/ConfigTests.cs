using System.Collections.Generic;
using System.IO;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;
using Xunit;

namespace FMRTE.Tests.Settings
{
    public class ConfigTests
    {
        private static void UseEmptyFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            FMRTESettings.PreferencesFolder = folder;
            FMRTESettings.Config = new Config();
        }

        [Fact]
        public void SavedSettingsLoadBackFromTheFile()
        {
            UseEmptyFolder();
            FMRTESettings.Config.Reset();
            FMRTESettings.Config.Language = "dutch.xml";
            FMRTESettings.Config.FMVersion = FullGameVersions.FM_11_1_0_157094_STEAM;
            FMRTESettings.Config.Currency = FMRTESettings.Config.Currencies[2];
            FMRTESettings.Config.Shortlists = new List<string> { "Targets" };
            FMRTESettings.Config.Save();

            FMRTESettings.Config = new Config();
            FMRTESettings.Config.Load();

            Assert.Equal("dutch.xml", FMRTESettings.Config.Language);
            Assert.Equal(FullGameVersions.FM_11_1_0_157094_STEAM, FMRTESettings.Config.FMVersion);
            Assert.Equal("pounds", FMRTESettings.Config.Currency.Name);
            Assert.Equal(0.9, FMRTESettings.Config.Currency.Value);
            Assert.Equal(new List<string> { "Targets" }, FMRTESettings.Config.Shortlists);
        }

        [Fact]
        public void MissingFileGivesTheDefaultsAndNoRememberedVersion()
        {
            UseEmptyFolder();
            FMRTESettings.Config.Language = "dutch.xml";

            FMRTESettings.Config.Load();

            Assert.Equal("English.xml", FMRTESettings.Config.Language);
            Assert.Equal(FullGameVersions.NOT_LOADED, FMRTESettings.Config.FMVersion);
            Assert.Equal("euros", FMRTESettings.Config.Currency.Name);
            Assert.Equal(EnumWages.Weekly, FMRTESettings.Config.Wages);
        }
    }
}
