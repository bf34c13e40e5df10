using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using FMRTE.Tests.Memory;
using FMRTE_Framework;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;
using FMRTE_Framework.SupportedVersions;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class ClubTests
    {
        private static void Text(int address, string text)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
            Marshal.Copy(bytes, 0, (IntPtr)address, bytes.Length);
        }

        private static string ReadText(int address, int length)
        {
            byte[] bytes = new byte[length * 2];
            Marshal.Copy((IntPtr)address, bytes, 0, bytes.Length);
            return Encoding.Unicode.GetString(bytes);
        }

        [Fact]
        public void AClubIsReadAndWrittenAtTheClubTableOffsets()
        {
            int record = TestMemory.Map(0, 0x1000);
            TestMemory.AttachToSelf();
            int name = record + 0x800, shortName = record + 0x840, teams = record + 0x880;
            Text(name, "Arsenal");
            Text(shortName, "ARS");
            Marshal.WriteInt32((IntPtr)(record + ClubOffsets.Name), name);
            Marshal.WriteInt32((IntPtr)(record + ClubOffsets.ShortName), shortName);
            Marshal.WriteInt32((IntPtr)(record + ClubOffsets.ID), 77);
            Marshal.WriteInt16((IntPtr)(record + ClubOffsets.YearFounded), 1886);
            Marshal.WriteByte((IntPtr)(record + ClubOffsets.NumberOfTeams), 2);
            Marshal.WriteInt32((IntPtr)(record + ClubOffsets.TeamsListAddress), teams);
            Marshal.WriteInt32((IntPtr)teams, 0x1230);
            Marshal.WriteInt32((IntPtr)(teams + 4), 0x4560);

            var club = new Club((uint)record);

            Assert.Equal("Arsenal", club.Name);
            Assert.Equal("ARS", club.ShortName);
            Assert.Equal(77, club.ID);
            Assert.Equal(1886, club.YearFounded);
            Assert.Equal(new[] { 0x1230, 0x4560 }, Array.ConvertAll(club.Teams, t => t.MemoryAddress));

            club.YearFounded = 1900;
            Assert.Equal(1900, Marshal.ReadInt16((IntPtr)(record + ClubOffsets.YearFounded)));
            // A new name is written over the old text, padded to its length; the pointer stays.
            club.Name = "Ars";
            Assert.Equal(name, Marshal.ReadInt32((IntPtr)(record + ClubOffsets.Name)));
            Assert.Equal("Ars    \0", ReadText(name, 8));
            Assert.Equal("Ars    ", club.Name);
        }

        [Fact]
        public void SavingTheLogoNotesLeavesTheImageAndRemovingTheLogoClearsItsFolder()
        {
            int record = TestMemory.Map(0, 0x400);
            TestMemory.AttachToSelf();
            Marshal.WriteInt32((IntPtr)(record + ClubOffsets.ID), 77);
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Constants.ClubLogosFolder = Path.Combine(root, "logos");
            try
            {
                string folder = Path.Combine(Constants.ClubLogosFolder, "clubs", "77");
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, "logo.png"), new byte[] { 0x89, 0x50 });
                var club = new Club((uint)record);

                club.SaveLogo(root, true);
                Assert.Equal(new byte[] { 0x89, 0x50 }, File.ReadAllBytes(Path.Combine(folder, "logo.png")));
                Assert.Contains("ID=77", File.ReadAllText(Path.Combine(folder, "notes.txt")));

                club.SaveLogo(root, false);
                Assert.False(Directory.Exists(folder));
            }
            finally
            {
                Constants.ClubLogosFolder = null;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void AWageContributionNamingNoLoadedPlayerOrClubShowsNone()
        {
            FMRTESettings.Config.Reset();
            var game = new GameLayout();
            ObjectManager.Players = new List<Player>();

            Assert.Equal("- / - / 0 / -", new WageContribution((uint)game.Block(64)).ToString());
        }

        [Fact]
        public void AClubIsInitializedWhenFoundedByTheGameYearOrWhenItIsANationalTeam()
        {
            int record = TestMemory.Map(0, 0x400);
            TestMemory.AttachToSelf();
            Global.setGameVersion(new STEAM_11_3());
            try
            {
                var club = new Club((uint)record);
                Marshal.WriteInt16((IntPtr)(record + ClubOffsets.YearFounded), 2011);
                Assert.True(club.IsInitialized());
                Marshal.WriteInt16((IntPtr)(record + ClubOffsets.YearFounded), 2012);
                Assert.False(club.IsInitialized());
                Marshal.WriteInt16((IntPtr)(record + ClubOffsets.YearFounded), -1);
                Assert.False(club.IsInitialized());
                // A national team's club record is a nation's: its founding year is not asked.
                ObjectManager.Countries.Add(new Nation((uint)record));
                Assert.True(club.IsInitialized());
            }
            finally
            {
                ObjectManager.Countries = new System.Collections.Generic.List<Nation>();
                Global.setGameVersion(null);
            }
        }

        [Fact]
        public void ANationIsActiveOnlyWithANameAContinentAndCoordinatesInRange()
        {
            int record = TestMemory.Map(0, 0x1000);
            TestMemory.AttachToSelf();
            int name = record + 0x800, continent = record + 0x900;
            Text(name, "Wales");
            // No version in the tree gives these nation offsets: the test lays them out itself.
            CountryOffsets.Continent = 0x200;
            CountryOffsets.X = 0x204;
            CountryOffsets.Y = 0x208;
            CountryOffsets.Z = 0x20C;
            try
            {
                Marshal.WriteInt32((IntPtr)(record + 0x200), continent);
                Action<int, int, int> place = (x, y, z) =>
                {
                    Marshal.WriteInt32((IntPtr)(record + 0x204), x);
                    Marshal.WriteInt32((IntPtr)(record + 0x208), y);
                    Marshal.WriteInt32((IntPtr)(record + 0x20C), z);
                };

                place(-1000, 419999, 0);
                Assert.False(new Nation((uint)record).IsActive());
                Marshal.WriteInt32((IntPtr)(record + ClubOffsets.Name), name);
                Assert.True(new Nation((uint)record).IsActive());
                place(-1001, 0, 0);
                Assert.False(new Nation((uint)record).IsActive());
                place(0, 0, 420000);
                Assert.False(new Nation((uint)record).IsActive());
            }
            finally
            {
                CountryOffsets.Continent = CountryOffsets.X = CountryOffsets.Y = CountryOffsets.Z = 0;
            }
        }
    }
}
