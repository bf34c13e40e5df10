/*
 * Exposes player actions and player lookups as web service operations over the parsed game state.
 * The two action methods need a loaded game and monitoring switched on, pick the player list for
 * the monitored side, and pass the player's name to ActionManager.GetAction with the matching
 * destination. The two lookups read the Before snapshot and copy its records into service objects,
 * turning missing values into empty strings. When no game is loaded, the action methods and the
 * transfer lookup set the response to 412 Precondition Failed, while the retirement lookup just
 * returns null.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.OutModifiers;
using FMRTE_Framework.MiscObjects;
using FMRTE_Framework.ActionsCenter;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Right click on player and select inspire
        /// </summary>
        public bool InspirePlayer(int playerId)
        {
            // Stays false unless a matching player is found on the monitored side, so monitoring
            // being off or an id on the wrong side also yields false.
            bool operationResult = false;

            if (GameParsing.IsGameLoaded())
            {
                if (GameParsing.MonitoringStatus())
                {
                    // Ids below 17 are taken as left-side players and ids above 16 as right-side
                    // ones; for example playerId 20 while monitoring the left side matches neither
                    // branch and the method returns false.
                    if (EditorOptions.RtePosition == MonitoringPosition.Left && playerId < 17)
                    {
                        // Left-side players are read from the Before snapshot, and only the first
                        // one with this id is used.
                        var player = Before.LeftPlayers.FirstOrDefault(p => p.PlayerId == playerId);
                        if (player != null)
                        {
                            // The action is requested by the player's name rather than the id,
                            // together with the side it targets.
                            var playerName = ActionManager.GetAction(ActionsRepo.ACTION_INSPIRE_PLAYER,
                                player.PlayerName, DestinationType.Left);
                            operationResult = true;
                        }
                    }
                    else if (EditorOptions.RtePosition == MonitoringPosition.Right && playerId > 16)
                    {
                        // Right-side players are read from the After snapshot, not from Before.
                        var player = After.RightPlayers.FirstOrDefault(p => p.PlayerId == playerId);
                        if (player != null)
                        {
                            var playerName = ActionManager.GetAction(ActionsRepo.ACTION_INSPIRE_PLAYER,
                                player.PlayerName, DestinationType.Right);
                            operationResult = true;
                        }
                    }
                }
            }
            else
            {
                // Only the not-loaded case sets 412; when monitoring is off the method returns
                // false and leaves the status alone.
                WebOperationContext wx = WebOperationContext.Current;
                wx.OutgoingResponse.StatusCode = HttpStatusCode.PreconditionFailed;
            }

            return operationResult;
        }

        /// <summary>
        /// Right click on player and select remove all player bans
        /// </summary>
        public bool RemovePlayerBans(int playerId)
        {
            // Follows the same flow as InspirePlayer and differs only in the action it requests.
            var operationResult = false;

            if (GameParsing.IsGameLoaded())
            {
                if (GameParsing.MonitoringStatus())
                {
                    // Same side split as InspirePlayer: ids up to 16 for the left side, ids from
                    // 17 for the right side.
                    if (EditorOptions.RtePosition == MonitoringPosition.Left && playerId < 17)
                    {
                        var player = Before.LeftPlayers.FirstOrDefault(p => p.PlayerId == playerId);
                        if (player != null)
                        {
                            var playerName = ActionManager.GetAction(ActionsRepo.ACTION_REMOVE_PLAYERS_BAN,
                                player.PlayerName, DestinationType.Left);
                            operationResult = true;
                        }
                    }
                    else if (EditorOptions.RtePosition == MonitoringPosition.Right && playerId > 16)
                    {
                        var player = After.RightPlayers.FirstOrDefault(p => p.PlayerId == playerId);
                        if (player != null)
                        {
                            var playerName = ActionManager.GetAction(ActionsRepo.ACTION_REMOVE_PLAYERS_BAN,
                                player.PlayerName, DestinationType.Right);
                            operationResult = true;
                        }
                    }
                }
            }
            else
            {
                // A missing game is reported as 412 Precondition Failed, as in InspirePlayer.
                WebOperationContext wx = WebOperationContext.Current;
                wx.OutgoingResponse.StatusCode = HttpStatusCode.PreconditionFailed;
            }

            return operationResult;
        }

        /// <summary>
        /// Gets player retirement info
        /// </summary>
        public ServiceRetirement GetPlayerRetirement(int playerId)
        {
            // Unlike the action methods, this needs no monitoring and never sets a status code, so
            // a missing game and an unknown player both come back as null.
            ServiceRetirement operationResult = null;

            if (GameParsing.IsGameLoaded())
            {
                // Only the first retirement record for this id is used, and the returned fields
                // come from its linked player.
                var retire = Before.Retites.FirstOrDefault(r => r.PlayerId == playerId);
                if (retire != null)
                {
                    var serviceRetirement = new ServiceRetirement();
                    serviceRetirement.PlayerId = retire.Player.PlayerId;
                    serviceRetirement.Caps = retire.Player.Caps;
                    serviceRetirement.Goals = retire.Player.Goals;
                    // A player without a club gets an empty club name.
                    serviceRetirement.Club = retire.Player.Club != null ? retire.Player.Club.Name : string.Empty;
                    // The nation name is empty when either the nation or its country is missing.
                    serviceRetirement.Nation = retire.Player.Nation != null
                        ? (retire.Player.Nation.Country != null ? retire.Player.Nation.Country.Name : string.Empty)
                        : string.Empty;
                    // ToShortDateString formats with the current culture, so the text of both
                    // dates depends on the server's culture settings.
                    serviceRetirement.From = retire.Date.ToShortDateString();
                    serviceRetirement.To = retire.DateTo.ToShortDateString();

                    operationResult = serviceRetirement;
                }
            }

            return operationResult;
        }

        /// <summary>
        /// Gets player future transfer info
        /// </summary>
        public ServiceFutureTransfer GetPlayerTransfer(int playerId)
        {
            // Stays null when no game is loaded or no current transfer date links to this player.
            ServiceFutureTransfer operationResult = null;

            if (GameParsing.IsGameLoaded())
            {
                //get current date
                var currentDates = Before.TransferDates.Where(d => d.CurrenDate);
                // currentDates is a deferred query; each current date is checked, and a match on a
                // later date replaces one built for an earlier date, so the last match wins.
                foreach (var date in currentDates)
                {
                    // A transfer matches only when both the player id and the date's link id
                    // agree.
                    var playerTransfer = Before.TransferInfo.FirstOrDefault(t => t.PlayerId == playerId && t.DateLinkId == date.TransferLinkId);
                    
                    if (playerTransfer != null)
                    {
                        var serviceTransfer = new ServiceFutureTransfer();
                        // Null strings are returned as empty strings so the response carries no
                        // null text fields.
                        serviceTransfer.ClubShortName = playerTransfer.ClubShortName ?? string.Empty;
                        serviceTransfer.PlayerName = playerTransfer.PlayerName ?? string.Empty;
                        serviceTransfer.FreeAgent = playerTransfer.FreeAgent ?? string.Empty;
                        serviceTransfer.ContractEndDate = playerTransfer.ContractEnd ?? string.Empty;
                        // A missing negotiation date becomes an empty string.
                        serviceTransfer.NegotiationDate = playerTransfer.NegotiationDate != null ? playerTransfer.NegotiationDate.Value.ToShortDateString() : string.Empty;
                        serviceTransfer.ClubLogoPath = playerTransfer.ClubLogoPath ?? string.Empty;
                        serviceTransfer.HasContract = playerTransfer.HasContract.ToString();

                        ServiceFutureTransferContract transferContract = null;

                        // Contract details are filled only when FlagPath is set and the contract
                        // has a non-empty CountryFromName; otherwise Contract is sent as null.
                        if (playerTransfer.FlagPath != null)
                        {
                            if (playerTransfer.Contract != null &&
                                string.IsNullOrEmpty(playerTransfer.Contract.CountryFromName) == false)
                            {
                                transferContract = new ServiceFutureTransferContract();
                                transferContract.CountryFromName = playerTransfer.Contract.CountryFromName ?? string.Empty;
                                transferContract.TransferEndDate = playerTransfer.Contract.TransferEnd != null ? playerTransfer.Contract.TransferEnd.Value.ToShortDateString() : string.Empty;
                                transferContract.CountryFromFlag = playerTransfer.Contract.CountryFromFlag ?? string.Empty;
                                transferContract.ClubFromLogoPath = playerTransfer.Contract.ClubFromLogoPath ?? string.Empty;
                                // The transfer type is sent as its integer value.
                                transferContract.TransferType = (int)playerTransfer.Contract.TransferTypeId;
                            }
                        }
                        
                        serviceTransfer.Contract = transferContract;

                        operationResult = serviceTransfer;
                    }
                }

                // More than one current date is flagged with 412, yet the result built above is
                // still returned; Count() runs the query over TransferDates again.
                if (currentDates.Count() > 1)
                {
                    WebOperationContext wx = WebOperationContext.Current;
                    wx.OutgoingResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                }
            }
            else
            {
                WebOperationContext wx = WebOperationContext.Current;
                wx.OutgoingResponse.StatusCode = HttpStatusCode.PreconditionFailed;
            }

            return operationResult;
        }
    }
}
