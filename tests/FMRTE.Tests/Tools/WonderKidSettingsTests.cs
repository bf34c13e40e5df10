using System;
using System.Collections.Generic;
using System.IO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.WonderKid_Generator;
using Xunit;

namespace FMRTE.Tests.Tools
{
    public class WonderKidSettingsTests
    {
        [Fact]
        public void TheWonderkidPagesSettingsAreKeptAndReadBackAtTheNextStart()
        {
            WonderKidGenerator.init();
            WonderKidGenerator.DictionaryKeyAttributes[EnumPlayerGeneralPositions.GK] = new List<string> { "GoalKeeperAttributes.Reflexes" };
            WonderKidGenerator.DictionaryAditionalKeyAttributes[EnumPlayerGeneralPositions.TS] = new List<string> { "TechnicalAttributes.Finishing" };
            WonderKidGenerator.KeyAttributesProbabilities.Range6 = 40;
            WonderKidGenerator.SaveToXML();

            WonderKidGenerator.DictionaryKeyAttributes[EnumPlayerGeneralPositions.GK] = new List<string>();
            WonderKidGenerator.KeyAttributesProbabilities.Range6 = 1;
            WonderKidGenerator.init();

            Assert.Equal(new[] { "GoalKeeperAttributes.Reflexes" }, WonderKidGenerator.DictionaryKeyAttributes[EnumPlayerGeneralPositions.GK]);
            Assert.Equal(new[] { "TechnicalAttributes.Finishing" }, WonderKidGenerator.DictionaryAditionalKeyAttributes[EnumPlayerGeneralPositions.TS]);
            Assert.Equal(40, WonderKidGenerator.KeyAttributesProbabilities.Range6);
        }

        [Fact]
        public void SettingsAreSavedAfterAStartThatFoundTheFileMalformed()
        {
            string file = AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator\settings.xml";
            WonderKidGenerator.init();
            WonderKidGenerator.SaveToXML();
            File.WriteAllText(file, "<WonderKidXMLFormat><");
            WonderKidGenerator.init();

            WonderKidGenerator.KeyAttributesProbabilities.Range6 = 33;
            WonderKidGenerator.SaveToXML();
            WonderKidGenerator.KeyAttributesProbabilities.Range6 = 1;
            WonderKidGenerator.init();

            Assert.Equal(33, WonderKidGenerator.KeyAttributesProbabilities.Range6);
        }
    }
}
