using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_GUI.Core.Exporters;
using Xunit;

namespace FMRTE.Tests.Tools
{
    public class ExportTests
    {
        [Fact]
        public async Task TheCsvExportWritesOneFilePerPlayerWithItsValues()
        {
            var game = new GameLayout();
            int record = game.Player(out int skills);
            game.Int(record + PlayerOffsets.FirstName, game.Name("Ann"));
            game.Int(record + PlayerOffsets.LastName, game.Name("Lee"));
            game.Short(record + PlayerOffsets.Ca, 140);
            game.Short(record + PlayerOffsets.Pa, 170);
            System.Runtime.InteropServices.Marshal.WriteByte((IntPtr)skills, SkillOffsets.Corners, 13);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            var done = new TaskCompletionSource<bool>();
            var exporter = new PlayerCSVExporter(new List<Player> { new Player((uint)record) }, folder, "Export");
            exporter.Complete += (s, e) => done.TrySetResult(true);
            exporter.Start();
            await Task.WhenAny(done.Task, Task.Delay(10000));

            // The exporter names each file after the player, in the chosen folder.
            string[] lines = File.ReadAllLines(folder + @"\" + "Ann Lee.csv");
            string[] names = lines[0].Split(','), values = lines[1].Split(',');
            Assert.Equal(1, exporter.Current);
            Assert.Equal("140", values[Array.IndexOf(names, "aPlayer.CA")]);
            Assert.Equal("170", values[Array.IndexOf(names, "aPlayer.PA")]);
            Assert.Equal("13", values[Array.IndexOf(names, "TechnicalAttributes.Corners")]);
        }

        [Fact]
        public async Task PlayersWhoShareANameEachKeepTheirOwnCsvFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            await ExportCsv(folder, "Ann", "Ann");

            // The second player's file must not overwrite the first one's.
            Assert.Contains(",140,", File.ReadAllText(folder + @"\" + "Ann Lee.csv"));
            Assert.Contains(",141,", File.ReadAllText(folder + @"\" + "Ann Lee (2).csv"));
        }

        [Fact]
        public async Task APlayerWhoseFileCannotBeWrittenIsNotCountedAsExported()
        {
            // The slash makes the file name point into a folder that does not exist.
            var exporter = await ExportCsv(Path.GetTempPath(), "Ann/" + Path.GetRandomFileName());
            Assert.Equal(0, exporter.Current);
        }

        /// <summary>
        /// Exports one player per first name, all named Lee, with CA 140, 141...
        /// </summary>
        private static async Task<PlayerCSVExporter> ExportCsv(string folder, params string[] firstNames)
        {
            var game = new GameLayout();
            var players = new List<Player>();
            foreach (string firstName in firstNames)
            {
                int record = game.Player(out int skills);
                game.Int(record + PlayerOffsets.FirstName, game.Name(firstName));
                game.Int(record + PlayerOffsets.LastName, game.Name("Lee"));
                game.Short(record + PlayerOffsets.Ca, (short)(140 + players.Count));
                players.Add(new Player((uint)record));
            }
            var done = new TaskCompletionSource<bool>();
            var exporter = new PlayerCSVExporter(players, folder, "Export");
            exporter.Complete += (s, e) => done.TrySetResult(true);
            exporter.Start();
            await Task.WhenAny(done.Task, Task.Delay(10000));
            return exporter;
        }
    }
}
