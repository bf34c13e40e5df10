using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel.Web;
using FMRTE.Tests.GameObjects;
using FMRTE.Tests.Memory;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;
using FMRTEService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FMRTE.Tests.Service
{
    /// <summary>
    /// The REST service opened on this machine, called over HTTP, over a game laid out in the
    /// test's own memory: a club and a player under contract with it.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private const int PlayerId = 4242, ClubId = 77;

        private readonly GameLayout game = new GameLayout();
        private readonly string preferences = FMRTESettings.PreferencesFolder;
        private readonly string address;
        private readonly WebServiceHost host;

        public ServiceTests()
        {
            // The settings the editor starts with when it has none saved (a currency among them).
            FMRTESettings.Config.Reset();
            FMRTESettings.PreferencesFolder = Path.GetTempPath();
            TcpListener free = new TcpListener(IPAddress.Any, 0);
            free.Start();
            address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            host = ServiceStart.Open(address);
        }

        public void Dispose()
        {
            host.Close();
            ObjectManager.DataLoaded = GameLoadedStatus.NotLoaded;
            FMRTESettings.Config.ResetYear = 0;
            FMRTESettings.PreferencesFolder = preferences;
            UIOffsets.TransferInfoSellerTeam = UIOffsets.TransferInfoBuyerTeam = UIOffsets.TransferDateValue = 0;
        }

        private void LoadGame()
        {
            var addresses = game.Version.MemoryAddresses;
            game.GameDate(new DateTime(2011, 5, 9));
            int nation = ClubRecord("Wales", 0);
            int club = ClubRecord("Arsenal", ClubId);
            int contract = game.Block(64);
            game.Int(contract + ContractOffsets.Club, club);
            int player = game.Block(PlayerOffsets.PlayerLength);
            game.Int(player + PlayerOffsets.FirstName, game.Name("Ann"));
            game.Int(player + PlayerOffsets.LastName, game.Name("Lee"));
            game.Int(player + PlayerOffsets.Id, PlayerId);
            game.Date(player + PlayerOffsets.DateOfBirth, new DateTime(1990, 5, 10));
            game.Int(player + PlayerOffsets.Nationality, nation);
            game.Int(player + PlayerOffsets.ContractAddress, contract);
            game.Int(player + PlayerOffsets.AddressUsedInGame, addresses.PlayerValue);
            game.List(addresses.Persons, player + PlayerOffsets.AddressUsedInGame);
            game.List(addresses.Club, club - addresses.Club.BaseObjectOffset);
            ObjectManager.dataUpdate();
        }

        private int ClubRecord(string name, int id)
        {
            int record = game.Block(0x400);
            game.Int(record + ClubOffsets.Name, game.Text(name));
            game.Int(record + ClubOffsets.ID, id);
            return record;
        }

        private int TransferDate(int person, DateTime date)
        {
            int record = game.Block(8), value = game.Block(4);
            game.Date(value, date);
            game.Int(record, person);
            game.Int(record + 4, value);
            return record;
        }

        private string Get(string operation)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(address + operation);
        }

        private string Post(string operation, string json)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(address + operation, json);
            }
        }

        private HttpStatusCode StatusOf(string operation)
        {
            WebException error = Assert.Throws<WebException>(() => Get(operation));
            return ((HttpWebResponse)error.Response).StatusCode;
        }

        [Fact]
        public void APlayerSearchFindsThePlayerByNameWithItsClub()
        {
            LoadGame();

            JObject player = (JObject)Assert.Single(JArray.Parse(Get("GetPlayers?name=lee&page=0")));

            Assert.Equal(PlayerId, (int)player["Id"]);
            Assert.Equal("Ann Lee", (string)player["Name"]);
            Assert.Equal("Arsenal", (string)player["Club"]);
            Assert.Equal("Wales", (string)player["Nationality"]);
            Assert.Empty(JArray.Parse(Get("GetPlayers?name=smith&page=0")));
        }

        [Fact]
        public void ANumberSearchesThePlayerIdsOnly()
        {
            LoadGame();

            Assert.Single(JArray.Parse(Get("GetPlayers?name=" + PlayerId + "&page=0")));
            Assert.Empty(JArray.Parse(Get("GetPlayers?name=42&page=0")));
        }

        [Fact]
        public void TheClubListGivesTheGamesClubsByName()
        {
            LoadGame();

            JObject club = (JObject)Assert.Single(JArray.Parse(Get("GetClubs?name=ars&page=0")));

            Assert.Equal(ClubId, (int)club["Id"]);
            Assert.Equal("Arsenal", (string)club["Name"]);
            Assert.Equal("null", Get("GetClubs?name=ars&page=1"));
        }

        [Fact]
        public void ASavedPlayerIsWrittenToTheGameWithItsValueInTheGamesCurrency()
        {
            LoadGame();
            FMRTESettings.Config.Currency = FMRTESettings.Config.Currencies[1];
            int record = ObjectManager.Players[0].MemoryAddress;

            Assert.Equal("true", Post("SavePlayer", "{\"Id\":" + PlayerId + ",\"CA\":150,\"PA\":170,\"Value\":1140000}"));

            Assert.Equal(150, Marshal.ReadInt16((IntPtr)(record + PlayerOffsets.Ca)));
            Assert.Equal(170, Marshal.ReadInt16((IntPtr)(record + PlayerOffsets.Pa)));
            Assert.Equal(1000000, Marshal.ReadInt32((IntPtr)(record + PlayerOffsets.Value)));
            Assert.Equal("false", Post("SavePlayer", "{\"Id\":1,\"CA\":150}"));
        }

        [Fact]
        public void FutureTransfersComeInDateOrder()
        {
            LoadGame();
            var addresses = game.Version.MemoryAddresses;
            // A transfer record's words point to the words holding its player and its teams; a
            // date record's to the words holding its player and its date.
            UIOffsets.TransferInfoSellerTeam = UIOffsets.TransferInfoBuyerTeam = UIOffsets.TransferDateValue = 4;
            int team = game.Block(4), teamWord = game.Block(4), person = game.Block(4), transfer = game.Block(8);
            game.Int(team, ObjectManager.Clubs[0].MemoryAddress);
            game.Int(teamWord, team);
            game.Int(person, ObjectManager.Players[0].MemoryAddress + PlayerOffsets.AddressUsedInGame);
            game.Int(transfer, person);
            game.Int(transfer + 4, teamWord);
            DateTime later = new DateTime(2012, 1, 5), earlier = new DateTime(2011, 12, 1);
            game.List(addresses.Team, team);
            game.List(addresses.TransfersInfo, transfer - addresses.TransfersInfo.BaseObjectOffset);
            int offset = addresses.TransfersDate.BaseObjectOffset;
            game.List(addresses.TransfersDate, TransferDate(person, later) - offset, TransferDate(person, earlier) - offset);
            ObjectManager.dataUpdate();

            JArray transfers = JArray.Parse(Get("GetFutureTransfers"));

            Assert.Equal(new[] { earlier.ToShortDateString(), later.ToShortDateString() }, transfers.Select(t => (string)t["TransferDate"]));
        }

        [Fact]
        public void FreezingAPlayerHandsItToTheFreezer()
        {
            LoadGame();
            Player player = ObjectManager.Players[0];

            Assert.Equal("true", Get("FreezePlayer?PlayerId=" + PlayerId));
            Assert.True(Freezer.GetInstance().IsFrozen(player));
            Assert.Equal("true", Get("UnfreezePlayer?PlayerId=" + PlayerId));
            Assert.False(Freezer.GetInstance().IsFrozen(player));
            Assert.Equal("false", Get("FreezePlayer?PlayerId=1"));
        }

        [Fact]
        public void WithoutAGameTheFreezeAnswersAServerError()
        {
            ObjectManager.DataLoaded = GameLoadedStatus.NotLoaded;

            Assert.Equal(HttpStatusCode.InternalServerError, StatusOf("FreezePlayer?PlayerId=" + PlayerId));
        }

        [Fact]
        public void TeamWritesAreForbiddenOutsideDebugModeAndTheResetYear()
        {
            LoadGame();
            FMRTESettings.Config.ResetYear = 2010;

            Assert.Equal(HttpStatusCode.Forbidden, StatusOf("FreezeTeam?teamId=1&freeze=true"));
            FMRTESettings.Config.ResetYear = 2011;
            Assert.Equal("false", Get("FreezeTeam?teamId=1&freeze=true"));
        }
    }
}
