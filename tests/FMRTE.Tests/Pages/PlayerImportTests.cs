using System.IO;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.Pages
{
    /// <summary>
    /// The player page's attribute import (PlayerIO.ReadPlayerAttributes) writing a file's values
    /// into a player laid out in memory.
    /// </summary>
    public class PlayerImportTests
    {
        [Fact]
        public void ImportWritesTheFilesAttributesIntoThePlayersSkills()
        {
            var game = new GameLayout();
            int skills;
            int record = game.Player(out skills);
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<Player><aPlayer><CA value=\"150\" /></aPlayer>"
                + "<MentalAttributes><Determination value=\"15\" /><Unknown value=\"3\" /></MentalAttributes>"
                + "<PhysicalAttributes><Pace value=\"18\" /><Stamina value=\"x\" /></PhysicalAttributes></Player>");
            Marshal.WriteByte((System.IntPtr)skills, SkillOffsets.Stamina, 11);

            PlayerIO.ReadPlayerAttributes(new Player(record), path);

            Assert.Equal(15, Marshal.ReadByte((System.IntPtr)skills, SkillOffsets.Determination));
            Assert.Equal(18, Marshal.ReadByte((System.IntPtr)skills, SkillOffsets.Pace));
            Assert.Equal(11, Marshal.ReadByte((System.IntPtr)skills, SkillOffsets.Stamina));
            File.Delete(path);
        }
    }
}
