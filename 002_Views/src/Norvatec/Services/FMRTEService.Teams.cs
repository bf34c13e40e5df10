/*
 * Serves game data and team edits through a web service: lookups return team players or club
 * staff, and edit calls apply a preset or the freezer to a team's players or to one player.
 * Lookups give back an empty array when the game data is not loaded, the id is below 1 or no match
 * exists. Each edit first checks DebugMode or the ResetYear rule, then the load status and id,
 * then finds its target in ObjectManager. Refused edits answer HTTP 403 with false, and other
 * failures answer false without changing the status code.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Get a list of players from a team id
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public ServicePlayer[] GetPlayersByTeamId(int teamId)
        {
            // Every early exit returns this empty array, so callers never receive null.
            ServicePlayer[] players = new ServicePlayer[] { };

            // Before the game data is loaded, the call returns the empty array instead of
            // searching the collections.
            if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return players;
            // Zero and negative ids are rejected without a lookup.
            if (teamId <= 0) return players;

            // A linear scan that takes the first team with a matching ID and gives null when none
            // matches.
            var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);
            if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
            {
                // Players are sorted by DisplayedName before conversion, so the returned array is
                // in name order.
                players = ToServicePlayer(databaseTeam.Players.OrderBy(p => p.DisplayedName).ToList());
            }

            return players;
        }

        /// <summary>
        /// Get a list of staff members from a club id
        /// </summary>
        /// <param name="clubId"></param>
        /// <returns></returns>
        public ServiceStaff[] GetStaffByClubId(int clubId)
        {
            // Stays empty unless a matching club is found.
            ServiceStaff[] staffs = new ServiceStaff[] { };

            if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return staffs;
            if (clubId <= 0) return staffs;

            // Looks the club up in ObjectManager.Clubs, not among the teams.
            var databaseClub = ObjectManager.Clubs.FirstOrDefault(c => c.ID == clubId);
            if (databaseClub != null)
            {
                // GetStaffs receives the whole club object rather than its id.
                staffs = GetStaffs(databaseClub);
            }

            return staffs;
        }

        /// <summary>
        /// Heal a team in the database
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public bool HealTeam(int teamId)
        {
            // Remains false on every path except a preset run, so false alone does not tell a
            // refusal from a load problem, a bad id or an empty team.
            bool gameCall = false;

            // A write runs only when DebugMode is set or the game's current year equals ResetYear.
            // In any other year the call falls to the Forbidden branch and changes nothing.
            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                // The year gate is checked before the load status, so a call in another year gets
                // 403 even before data is loaded. This check only returns false.
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (teamId <= 0) return gameCall;

                var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);

                // A team that has a null or empty Players list is not passed to the preset, and
                // the call returns false.
                if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
                {
                    // The whole roster goes through one PerformPreset call, and its result becomes
                    // the method's result.
                    gameCall = PerformPreset(TeamHealPreset, databaseTeam.Players);
                }
            }
            else
            {
                // The 403 is set on the current web operation's response, and the body still
                // carries false.
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Inspire a team in the database
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public bool InspireTeam(int teamId)
        {
            bool gameCall = false;

            // Same gate as HealTeam: DebugMode, or an in-game year equal to ResetYear.
            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (teamId <= 0) return gameCall;

                var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);

                if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
                {
                    // Differs from HealTeam only in the preset applied to the roster.
                    gameCall = PerformPreset(TeamInspirePreset, databaseTeam.Players);
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Remove the bans of players from a team
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public bool RemoveTeamBans(int teamId)
        {
            bool gameCall = false;

            // Same gate and checks as the other team edits.
            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (teamId <= 0) return gameCall;

                var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);

                if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
                {
                    // The ban changes come entirely from TeamRemoveBansPreset.
                    gameCall = PerformPreset(TeamRemoveBansPreset, databaseTeam.Players);
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Destroy a team and release all it's player with a high morale
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public bool DestroyTeam(int teamId)
        {
            bool gameCall = false;

            // Same gate and checks as the other team edits.
            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (teamId <= 0) return gameCall;

                var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);

                if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
                {
                    // Whatever DestroyTeam does to the players is defined by TeamDestroyPreset,
                    // applied to the full roster.
                    gameCall = PerformPreset(TeamDestroyPreset, databaseTeam.Players);
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Freeze or unfreeze mental attributes of team's players
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public bool FreezeTeam(int teamId, bool freeze)
        {
            bool gameCall = false;

            // Same gate and checks as the other team edits.
            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (teamId <= 0) return gameCall;

                var databaseTeam = ObjectManager.Teams.FirstOrDefault(t => t.ID == teamId);

                if ((databaseTeam != null) && (databaseTeam.Players != null) && (databaseTeam.Players.Count > 0))
                {
                    // The freeze flag chooses between adding and removing. Each player is passed
                    // to the instance from Freezer.GetInstance() in list order.
                    if (freeze) databaseTeam.Players.ForEach(p => Freezer.GetInstance().AddPlayer(p));
                    else databaseTeam.Players.ForEach(p => Freezer.GetInstance().RemovePlayer(p));
                    // Unlike the preset-based calls, this reports true once every player has been
                    // passed to the freezer. It gives no per-player result.
                    gameCall = true;
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Heal a player the in the database
        /// </summary>
        /// <param name="playerId"></param>
        /// <returns></returns>
        public bool HealPlayer(int playerId)
        {
            bool gameCall = false;

            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                // The load and id checks match the team edits.
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (playerId <= 0) return gameCall;

                // Searches ObjectManager.Players directly, so the player need not belong to any
                // particular team.
                var databasePlayer = ObjectManager.Players.FirstOrDefault(p => p.ID == playerId);

                if (databasePlayer != null)
                {
                    // Reuses TeamHealPreset by wrapping the player in a one-element list, so a
                    // single heal runs the same PerformPreset path as HealTeam.
                    gameCall = PerformPreset(TeamHealPreset, new List<Player> { databasePlayer });
                }
            }
            else
            {
                // Outside DebugMode or ResetYear, single-player heals are refused with 403 as team
                // edits are.
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }
    }
}
