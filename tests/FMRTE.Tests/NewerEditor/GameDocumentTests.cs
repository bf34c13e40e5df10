using System;
using System.Collections.Generic;
using FMRTE.Tests.GameObjects;
using FMRTE.Tests.Memory;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using Views;
using Xunit;

namespace FMRTE.Tests.NewerEditor
{
    /// <summary>
    /// The newer editor's Load: its service host attaches through the framework to a game laid out in
    /// the test's own memory, as the 11.3 Steam build, and hands the main window the open game.
    /// </summary>
    public class GameDocumentTests
    {
        private const string SteamVersionText = "11.3.0f178533";

        /// <summary>
        /// A player's or a staff member's record; it returns the in-game address the persons list holds.
        /// </summary>
        private static int Person(GameLayout game, bool isPlayer)
        {
            var addresses = game.Version.MemoryAddresses;
            int record = game.Block(isPlayer ? PlayerOffsets.PlayerLength : StaffOffsets.StaffLength);
            int usedInGame = record + (isPlayer ? PlayerOffsets.AddressUsedInGame : StaffOffsets.AddressUsedInGame);
            game.Int(usedInGame, isPlayer ? addresses.PlayerValue : addresses.StaffValue);
            return usedInGame;
        }

        private static AppServiceHost AttachedServices(List<string> raised)
        {
            TestMemory.AttachToSelf(SteamVersionText);
            // The framework has found the game among the processes.
            ProcessManager.isLoaded = GameLoadedStatus.Loaded;
            var services = new AppServiceHost(AppHost.Current);
            services.Opened += (sender, e) => raised.Add("Opened");
            services.Loaded += (sender, e) => raised.Add("Loaded");
            services.NotFound += (sender, e) => raised.Add("NotFound");
            return services;
        }

        [Fact]
        public void LoadOpensTheGameCountsItsListsAndARefreshReadsThemAgain()
        {
            var game = new GameLayout();
            game.GameDate(new DateTime(2011, 8, 1));
            var addresses = game.Version.MemoryAddresses;
            int player = Person(game, true), staff = Person(game, false);
            game.List(addresses.Persons, player, staff);
            // No club list: another test may have left one at the build's fixed address.
            game.Int(addresses.Club.Address, 0);
            var raised = new List<string>();
            var services = AttachedServices(raised);

            EditorDocument document = services.Open(new PageFactory());

            Assert.NotNull(document);
            Assert.Equal(game.Version.Description, ProcessManager.Version.Description);
            Assert.Single(document.Players);
            Assert.Single(document.Staff);
            Assert.Equal(0, document.ClubCount);
            Assert.Equal(new DateTime(2011, 8, 1), document.CurrentDate);
            // The window is told only once it holds the document: opened, then loaded.
            Assert.Empty(raised);
            services.Announce();
            Assert.Equal(new[] { "Opened", "Loaded" }, raised);

            // A third person the game added meanwhile shows up on the next refresh.
            game.List(addresses.Persons, player, staff, Person(game, true));
            services.Refresh(false);
            Assert.Equal(2, document.Players.Count);

            services.Unload();
            document.Dispose();
            Assert.Equal(ServiceState.None, services.State);
            Assert.Empty(document.Players);
        }

        [Fact]
        public void WithNoSaveGameOpenLoadFindsNoGameAndOpensNothing()
        {
            var game = new GameLayout();
            // No save game: the game's date is no plausible date, so no build accepts the process.
            game.GameDate(new DateTime(2000, 1, 1));
            var raised = new List<string>();
            var services = AttachedServices(raised);

            Assert.Null(services.Open(new PageFactory()));
            Assert.Equal(new[] { "NotFound" }, raised);
            Assert.Equal(ServiceState.None, services.State);
            services.Announce();
            Assert.Equal(new[] { "NotFound" }, raised);
        }
    }
}
