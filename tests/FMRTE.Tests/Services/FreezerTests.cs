using System;
using System.IO;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class FreezerTests
    {
        [Fact]
        public void AFrozenPlayerKeepsHisAttributesAndKeepsGainsOnlyWhenAllowed()
        {
            var game = new GameLayout();
            int record = game.Player(out int skills);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Determination, 12);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Pace, 14);
            FMRTESettings.PreferencesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            FMRTESettings.Config.FreezerIgnorePlayerAttributes = null;
            FMRTESettings.Config.FreezeAttributesCanIncrease = false;

            Freezer freezer = new Freezer();
            Freezer.saveID = Global.CurrentSaveGame;
            freezer.AddPlayer(new Player((uint)record));
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Determination, 10);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Pace, 16);
            freezer.RefreshPlayers();

            Assert.Equal(12, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Determination));
            Assert.Equal(14, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Pace));

            FMRTESettings.Config.FreezeAttributesCanIncrease = true;
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Determination, 10);
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Pace, 16);
            freezer.RefreshPlayers();
            Marshal.WriteByte((IntPtr)skills, SkillOffsets.Pace, 15);
            freezer.RefreshPlayers();

            Assert.Equal(12, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Determination));
            Assert.Equal(16, Marshal.ReadByte((IntPtr)skills, SkillOffsets.Pace));
        }
    }
}
