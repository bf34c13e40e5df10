using System;
using System.Collections.Generic;
using System.IO;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.StringManipulators;
using Xunit;

namespace FMRTE.Tests.Services
{
    /// <summary>
    /// Saving a history point names its file under a culture the program hides (a hidden string,
    /// a placeholder here), so it can't run; a file in the writer's format is read back.
    /// </summary>
    public class HistoryTests
    {
        private static string HistoryFile(int playerId)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(7);
                writer.Write((short)(new DateTime(2011, 5, 9).DayOfYear - 1));
                writer.Write((short)2011);
                writer.Write(playerId);
                foreach (short value in new short[] { 140, 180, 5000, 6000, 7000 })
                    writer.Write(value);
                // One byte an attribute, group after group: every attribute 12.
                for (int i = 0; i < 200; i++)
                    writer.Write((sbyte)12);
            }
            return file;
        }

        [Fact]
        public void AHistoryPointReadsBackForItsOwnPlayerOnly()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            game.Int(record + PlayerOffsets.Id, 4242);
            var player = new Player((uint)record);

            Assert.True(HistoryIO.getPlayerHistoryData(player, HistoryFile(4242), out Dictionary<string, object> data));

            Assert.Equal(new DateTime(2011, 5, 9), data[StringTable.get(23151)]);
            Assert.Equal((short)140, data[StringTable.get(3747)]);
            Assert.Equal((short)7000, data[StringTable.get(6747)]);
            Assert.Equal((sbyte)12, data["Tackling"]);
            Assert.Equal((sbyte)12, data["Goalkeeper"]);
            Assert.False(HistoryIO.getPlayerHistoryData(player, HistoryFile(99), out data));
            Assert.Null(data);
        }

        [Fact]
        public void AHistoryFileOfAnotherPlayerIsClosedWhenRejected()
        {
            var game = new GameLayout();
            var player = new Player((uint)game.Block(PlayerOffsets.PlayerLength));
            string file = HistoryFile(99);

            Assert.False(HistoryIO.getPlayerHistoryData(player, file, out Dictionary<string, object> data));
            File.Open(file, FileMode.Open, FileAccess.Write, FileShare.None).Dispose();
        }
    }
}
