using System;
using System.IO;
using System.Runtime.InteropServices;
using FMRTE.Tests.GameObjects;
using FMRTE_Framework;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.ActionsCenter.XML;
using FMRTE_Framework.Offsets;
using Xunit;

namespace FMRTE.Tests.Services
{
    public class ActionTests
    {
        [Fact]
        public void APresetIsSavedAndWritesItsValuesIntoAPlayer()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            game.Short(record + PlayerOffsets.Condition, 4000);
            game.Short(record + PlayerOffsets.Ca, 120);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Presets", "HEAL.xml");
            ActionList actions = new ActionList();
            actions.addAction(new FMAction(DestinationType.Player, "Condition", "10000"));
            actions.addAction(new FMAction(DestinationType.Player, "CA", "+10") { MaximumValue = "125" });

            Assert.True(ActionManager.createAndSaveNewAction(file, new ActionManagerExporter("HEAL", "FMRTE", true, actions)));
            Assert.Equal("ActionExecuted", ActionManager.ApplyTo("heal", record, DestinationType.Player));

            Assert.Equal(10000, Marshal.ReadInt16((IntPtr)(record + PlayerOffsets.Condition)));
            Assert.Equal(125, Marshal.ReadInt16((IntPtr)(record + PlayerOffsets.Ca)));
            Assert.True(File.Exists(file));
            Assert.Equal(new[] { "HEAL" }, ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player)["FMRTE"]);
            Assert.Empty(ActionManager.listRegisteredCommandsWithCategory(DestinationType.Club));
            Assert.Equal("ActionNotExecuted", ActionManager.ApplyTo("HEAL", record, DestinationType.Club));
        }

        [Fact]
        public void AnActionReachesAnAttributeTwoObjectsAway()
        {
            var game = new GameLayout();
            int record = game.Block(StaffOffsets.StaffLength);
            int team = game.Block(16);
            int club = game.Block(0x400);
            game.Int(record + StaffOffsets.Team, team);
            game.Int(team + TeamOffsets.TeamClubPointerOffset, club);
            game.Short(club + ClubOffsets.YearFounded, 1886);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Presets", "FOUNDED.xml");
            ActionList actions = new ActionList();
            actions.addAction(new FMAction(DestinationType.Staff, "Team-Club-YearFounded", "1900"));
            ActionManager.createAndSaveNewAction(file, new ActionManagerExporter("FOUNDED", "FMRTE", true, actions));

            Assert.Equal("ActionExecuted", ActionManager.ApplyTo("FOUNDED", record, DestinationType.Staff));
            Assert.Equal(1900, Marshal.ReadInt16((IntPtr)(club + ClubOffsets.YearFounded)));
        }

        [Fact]
        public void TheRemoveBansPresetClearsAPlayersBan()
        {
            var game = new GameLayout();
            int record = game.Block(PlayerOffsets.PlayerLength);
            Marshal.WriteByte((IntPtr)(record + Constants.PlayerOffsets.BAN_FLAG), 1);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "ActionsCenter", "RemoveBans.xml");
            ActionList actions = new ActionList();
            actions.addAction(new FMAction(DestinationType.Player, "IsBanned", "false", 0));
            ActionManager.createAndSaveNewAction(file, new ActionManagerExporter("RemoveBans", "FM RTE ", true, actions));

            ActionManager.ApplyTo(@"RemoveBans", record, DestinationType.Player);

            Assert.Equal(0, Marshal.ReadByte((IntPtr)(record + Constants.PlayerOffsets.BAN_FLAG)));
        }
    }
}
