/*
 * Declares the WCF web contract of an HTTP service that exposes players, staff, clubs,
 * retirements, future transfers, presets, favorites and player stats as JSON. The five Save
 * operations are POSTs whose single argument is the request body, and every other operation is a
 * GET, so its arguments are read from the query string. List calls such as GetClubs return summary
 * types, while GetFullClub, GetPlayerRetirement and GetPlayerTransfer fetch single records by id.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace FMRTEService
{
    [ServiceContract]
    public interface IFMRTEService
    {
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string GetData();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServicePlayer GetCurrentScreenPlayer();

        /// <summary>
        /// Returns retirements as an array; GetPlayerRetirement further down is the lookup for a
        /// single player id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceRetirement[] GetRetirements();

        /// <summary>
        /// With the default bare body style, the request body is the ServiceRetirement itself, with
        /// no wrapper object naming the parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        bool SaveRetirement(ServiceRetirement retirement);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceFutureTransfer[] GetFutureTransfers();

        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        bool SaveFutureTransfer(ServiceFutureTransfer transfer);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServicePreset[] GetPresets();

        /// <summary>
        /// A GET, so PresetName travels in the query string and must be URL-encoded when it holds
        /// spaces or symbols.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string ExecutePreset(string PresetName);

        /// <summary>
        /// Both picker lookups take one free-text query and return the Basic item types instead of
        /// the full player or club records.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServicePlayerBasic[] GetPlayersForPicker(string query);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceTeamBasic[] GetTeamsForPicker(string query);

        /// <summary>
        /// Filters arrive as signal and value pairs (ageSignal with age, valueSignal with value,
        /// caSignal with ca, paSignal with pa), and page selects which slice of the matches is
        /// returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServicePlayer[] GetPlayers(string name, string team, string nation, int ageSignal, int age, int valueSignal, int value, 
            int caSignal, int ca, int paSignal, int pa, int page);

        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        bool SavePlayer(ServicePlayer player);

        /// <summary>
        /// Freezing a player or staff member uses separate freeze and unfreeze operations, each
        /// taking just the id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool FreezePlayer(int PlayerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool UnfreezePlayer(int PlayerId);

        /// <summary>
        /// Takes the GetPlayers filters except value: valueSignal is followed directly by caSignal.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceStaff[] GetStaff(string name, string team, string nation, int ageSignal, int age, int valueSignal,
            int caSignal, int ca, int paSignal, int pa, int page);

        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        bool SaveStaff(ServiceStaff staff);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool FreezeStaff(int StaffId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool UnfreezeStaff(int StaffId);

        /// <summary>
        /// One filter pair, reputationSignal with reputation, plus name, nation and page; results
        /// are ServiceSimpleClub items, and GetFullClub loads the complete ServiceClub that
        /// SaveClub accepts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceSimpleClub[] GetClubs(string name, string nation, int reputationSignal, int reputation, int page);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServiceClub GetFullClub(int id);

        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        bool SaveClub(ServiceClub club);

        /// <summary>
        /// Looks up players by team id, while GetStaffByClubId below takes a club id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ServicePlayer[] GetPlayersByTeamId(int teamId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ServiceStaff[] GetStaffByClubId(int clubId);

        /// <summary>
        /// The team actions take a team id and the player actions further down take a player id;
        /// each returns a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool HealTeam(int teamId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool InspireTeam(int teamId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool RemoveTeamBans(int teamId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool DestroyTeam(int teamId);

        /// <summary>
        /// Unlike FreezePlayer and UnfreezePlayer, one operation covers both directions, chosen by
        /// freeze; FreezeAllStaff works the same way for a club's staff.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool FreezeTeam(int teamId, bool freeze);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool FreezeAllStaff(int clubId, bool freeze);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool HealPlayer(int playerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool InspirePlayer(int playerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool RemovePlayerBans(int playerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ServiceRetirement GetPlayerRetirement(int playerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ServiceFutureTransfer GetPlayerTransfer(int playerId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ServiceFavorites GetFavorites();

        /// <summary>
        /// Add chooses between adding and removing the id, so one GET covers both; the staff and
        /// club variants have the same shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool AddRemovePlayerToFavorites(int Id, bool Add);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool AddRemoveStaffToFavorites(int Id, bool Add);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        bool AddRemoveClubToFavorites(int Id, bool Add);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ServicePlayerStats GetPlayerStats(int playerId);
    }
}
