/*
 * Declares the web service contract a client uses to read and change players, staff, clubs,
 * retirements, future transfers, presets and favourites, with every operation answering in JSON.
 * Lookups and single-target actions are mapped to GET and take simple arguments, while the Save
 * operations are mapped to POST and take a whole object. Searches pair each numeric filter with an
 * int signal argument and add a page number, so results are narrowed by those pairs and fetched
 * one page at a time.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Norvatec.Services
{
    /// <summary>
    /// ServiceContract marks the interface as a WCF contract, so an implementing class supplies the
    /// behaviour behind every method below.
    /// </summary>
    [ServiceContract]
    public interface IFMRTEService
    {
        /// <summary>
        /// GET operations declare a JSON RequestFormat, but a GET request carries no body, so that
        /// setting has no message to act on.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        string GetData();

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServicePlayer GetCurrentScreenPlayer();

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceRetirement[] GetRetirements();

        /// <summary>
        /// POST operations leave RequestFormat unset, so the incoming object is read in the
        /// endpoint's default request format rather than by a setting on this attribute.
        /// </summary>
        [WebInvoke(Method = "POST",
            ResponseFormat = WebMessageFormat.Json)]
        bool SaveRetirement(ServiceRetirement retirement);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceFutureTransfer[] GetFutureTransfers();

        [WebInvoke(Method = "POST",
            ResponseFormat = WebMessageFormat.Json)]
        bool SaveFutureTransfer(ServiceFutureTransfer transfer);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServicePreset[] GetPresets();

        /// <summary>
        /// The preset is chosen by its name, and the outcome comes back as a single string rather
        /// than a typed object.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        string ExecutePreset(string PresetName);

        /// <summary>
        /// Picker lookups take one free-text query and return the smaller Basic types instead of
        /// full player or team records.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServicePlayerBasic[] GetPlayersForPicker(string query);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceTeamBasic[] GetTeamsForPicker(string query);

        /// <summary>
        /// Each numeric filter arrives as a pair: a Signal int next to its value (age, value, ca,
        /// pa). The page argument selects which slice of the matches is returned.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServicePlayer[] GetPlayers(string name, string team, string nation, int ageSignal, int age, int valueSignal, int value, int caSignal, int ca, int paSignal, int pa, int page);

        [WebInvoke(Method = "POST",
            ResponseFormat = WebMessageFormat.Json)]
        bool SavePlayer(ServicePlayer player);

        /// <summary>
        /// Player and staff freezing use separate freeze and unfreeze operations, whereas
        /// FreezeTeam and FreezeAllStaff take one bool to choose the direction.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool FreezePlayer(int PlayerId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool UnfreezePlayer(int PlayerId);

        /// <summary>
        /// Staff searches follow the same signal-and-value pairing and page argument as GetPlayers.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceStaff[] GetStaff(string name, string team, string nation, int ageSignal, int age, int valueSignal, int caSignal, int ca, int paSignal, int pa, int page);

        [WebInvoke(Method = "POST",
            ResponseFormat = WebMessageFormat.Json)]
        bool SaveStaff(ServiceStaff staff);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool FreezeStaff(int StaffId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool UnfreezeStaff(int StaffId);

        /// <summary>
        /// Club searches return ServiceSimpleClub summaries filtered by name, nation and a
        /// reputation signal-and-value pair, paged like the player and staff searches.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceSimpleClub[] GetClubs(string name, string nation, int reputationSignal, int reputation, int page);

        /// <summary>
        /// The full ServiceClub for one id comes from here, and SaveClub takes that full type back,
        /// not the simple summary.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServiceClub GetFullClub(int id);

        [WebInvoke(Method = "POST",
            ResponseFormat = WebMessageFormat.Json)]
        bool SaveClub(ServiceClub club);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        ServicePlayer[] GetPlayersByTeamId(int teamId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        ServiceStaff[] GetStaffByClubId(int clubId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool HealTeam(int teamId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool InspireTeam(int teamId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool RemoveTeamBans(int teamId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool DestroyTeam(int teamId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool FreezeTeam(int teamId, bool freeze);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool FreezeAllStaff(int clubId, bool freeze);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool HealPlayer(int playerId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool InspirePlayer(int playerId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool RemovePlayerBans(int playerId);

        /// <summary>
        /// These per-player lookups return a single retirement or transfer, while GetRetirements
        /// and GetFutureTransfers return the whole list.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        ServiceRetirement GetPlayerRetirement(int playerId);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        ServiceFutureTransfer GetPlayerTransfer(int playerId);
    
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        ServiceFavorites GetFavorites();

        /// <summary>
        /// The Add flag chooses between adding and removing the id, so one operation covers both
        /// directions for each kind of favourite.
        /// </summary>
        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool AddRemovePlayerToFavorites(int Id, bool Add);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool AddRemoveStaffToFavorites(int Id, bool Add);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json)]
        bool AddRemoveClubToFavorites(int Id, bool Add);

        [WebInvoke(Method = "GET",
            ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        ServicePlayerStats GetPlayerStats(int playerId);
    }
}
