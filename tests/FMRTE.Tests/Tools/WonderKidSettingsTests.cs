using System;
using System.Collections.Generic;
using System.IO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.WonderKid_Generator;
using FMRTE_GUI.Pages;
using Xunit;

namespace FMRTE.Tests.Tools
{
    public class WonderKidSettingsTests
    {
        [Fact]
        public void TheWonderkidPagesSettingsAreKeptAndReadBackAtTheNextStart()
        {
            WonderKidGenerator.init();
            Data.cps[EnumPlayerGeneralPositions.GK] = new List<string> { "GoalKeeperAttributes.Reflexes" };
            Data.cpt[EnumPlayerGeneralPositions.TS] = new List<string> { "TechnicalAttributes.Finishing" };
            hg.cpq.Range6 = 40;
            Data.setChanged();

            Data.cps[EnumPlayerGeneralPositions.GK] = new List<string>();
            hg.cpq.Range6 = 1;
            WonderKidGenerator.init();

            Assert.Equal(new[] { "GoalKeeperAttributes.Reflexes" }, Data.cps[EnumPlayerGeneralPositions.GK]);
            Assert.Equal(new[] { "TechnicalAttributes.Finishing" }, Data.cpt[EnumPlayerGeneralPositions.TS]);
            Assert.Equal(40, hg.cpq.Range6);
        }

        [Fact]
        public void SettingsAreSavedAfterAStartThatFoundTheFileMalformed()
        {
            string file = AppDomain.CurrentDomain.BaseDirectory + @"\WonderKidGenerator\settings.xml";
            WonderKidGenerator.init();
            Data.setChanged();
            File.WriteAllText(file, "<WonderKidXMLFormat><");
            WonderKidGenerator.init();

            hg.cpq.Range6 = 33;
            Data.setChanged();
            hg.cpq.Range6 = 1;
            WonderKidGenerator.init();

            Assert.Equal(33, hg.cpq.Range6);
        }
    }
}
