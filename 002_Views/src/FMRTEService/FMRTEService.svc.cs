using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using FMRTE_Framework;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Management;
using FMRTE_Framework.Processes;

namespace FMRTEService
{
    /// <summary>
    /// The subcribed service for the client to share its information; this service contains all possible calls from the client.
    /// </summary>
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Gets the data (used for the service status only)
        /// </summary>
        /// <returns>Output string</returns>
        public string GetData()
        {
            return string.Format(DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Gets the list of the upcoming retirements to be sent to the client
        /// </summary>
        /// <returns>The service models of the retire elements</returns>
        public ServiceRetirement[] GetRetirements()
        {
            // Stays empty when no game is active, so the client always gets an array and never
            // null.
            var ret = new ServiceRetirement[0];

            if (State.Instance.ActiveGame != null)
            {
                var temp = new List<ServiceRetirement>();
                foreach (var item in State.Instance.ActiveGame.PlannedRetireList)
                {
                    // Entries without a player are skipped rather than sent with blank fields.
                    if (item.RetiringPlayer != null)
                    {
                        var retInfo = new ServiceRetirement();
                        retInfo.RetirePlayerUniqueID = item.RetiringPlayer.UniqueID;
                        retInfo.RetirePlayerName = item.RetiringPlayer.FullName;
                        retInfo.RetirePlayerAge = item.RetiringPlayer.Age;
                        // Missing nation, club or league gives an empty string instead of an ID.
                        retInfo.RetirePlayerNationID = item.RetiringPlayer.Nation != null ? item.RetiringPlayer.Nation.NationID.ToString() : string.Empty;
                        retInfo.RetirePlayerLeagueID = item.RetiringPlayer.Club != null ? (item.RetiringPlayer.Club.League != null ? item.RetiringPlayer.Club.League.LeagueID.ToString() : string.Empty) : string.Empty;

                        retInfo.RetireDate = item.RetireDate.ToShortDateString();
                        retInfo.RetireApproxToGameDate = item.ApproxRetireDate.ToShortDateString();

                        temp.Add(retInfo);
                    }
                }
                // The sort parses the formatted short date strings back to dates in the current
                // culture's format.
                ret = temp.OrderBy(item => DateTime.Parse(item.RetireApproxToGameDate)).ToArray();
            }

            return ret;
        }

        /// <summary>
        /// Gets the list of the upcoming future transfers to be sent to the client.
        /// </summary>
        /// <returns>The service models of the upcoming future transfers.</returns>
        public ServiceFutureTransfer[] GetFutureTransfers()
        {
            var ret = new ServiceFutureTransfer[0];

            if (State.Instance.ActiveGame != null)
            {
                var temp = new List<ServiceFutureTransfer>();
                // Each date entry is matched to its transfer by unique ID, and only the first
                // match is used.
                foreach (var item in State.Instance.ActiveGame.FutureTransferDateList)
                {
                    var transfer = State.Instance.ActiveGame.FutureTransferList.Find(transferInfo => transferInfo.PersonalInfo.UniqueId == item.UniqueId);
                    // Date entries with no matching transfer are left out of the result.
                    if (transfer != null)
                    {
                        var futureTrans = new ServiceFutureTransfer();
                        futureTrans.PlayerUniqueID = transfer.PersonalInfo.UniqueId;
                        futureTrans.PlayerName = transfer.PersonalInfo.Name;
                        futureTrans.PlayerFullName = transfer.PersonalInfo.FullName;

                        futureTrans.PlayerTeam = transfer.ToTeam.Club.ClubName;
                        futureTrans.PlayerTeamID = transfer.ToTeam.Club.ClubID.ToString();
                        futureTrans.PlayerCurrentTeam = transfer.FromTeam.Club.ClubName;
                        futureTrans.PlayerCurrentTeamID = transfer.FromTeam.Club.ClubID.ToString();
                        futureTrans.TransferFee = transfer.TransferFee;

                        futureTrans.FutureTransferDate = item != null ? item.Date.ToShortDateString() : string.Empty;

                        // This method always sends false here.
                        futureTrans.IsPersonalContractChanged = false;

                        // FutureContract stays null unless the player has a contract and its
                        // details are present.
                        ServiceFutureTransferContract transferContract = null;
                        if (transfer.PersonalInfo.HasContract && transfer.PersonalInfo.Contract != null)
                        {
                            var contract = transfer.PersonalInfo.Contract;

                            transferContract = new ServiceFutureTransferContract()
                            {
                                IsHyphenIncludedInDate = contract.IsHyphenIncludedInDate,
                                VeryFirstContractStartingDate = contract.VeryFirstContractStartingDate,
                                CurrentContractStartingDate = contract.StartDate.ToShortDateString(),
                                CurrentContractEndingDate = contract.EndDate.ToShortDateString(),
                                CurrentContractLength = (int)contract.ContractLength
                            };
                        }

                        futureTrans.FutureContract = transferContract;

                        temp.Add(futureTrans);
                    }
                }

                // As with retirements, the sort compares the formatted date text parsed back to dates.
                ret = temp.OrderBy(item => string.IsNullOrEmpty(item.FutureTransferDate) ? DateTime.MinValue : DateTime.Parse(item.FutureTransferDate)).ToArray();
            }

            return ret;
        }

        /// <summary>
        /// Executes a particular editor preset that the user has created based on the provided preset name.
        /// </summary>
        /// <param name="PresetName">Name of the preset.</param>
        /// <returns>Success/error message returned after the preset execution</returns>
        public string ExecutePreset(string PresetName)
        {
            string executionMessage = string.Empty;
            // Only authorized requests run a preset. Others get HTTP 500 with an empty message.
            if (SecurityManager.GetInstance().IsRequestAuthorized(true, true))
            {
                // A blank preset name runs nothing and returns an empty message with the default
                // status.
                if (!string.IsNullOrWhiteSpace(PresetName))
                {
                    string result = ActionManager.ExecutePreset(PresetName);

                    // An empty result from the action manager means success. Any other text is
                    // sent back as the error.
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        executionMessage = "Preset executed successfully!";
                    }
                    else
                    {
                        executionMessage = result;
                    }
                }
            }
            else
            {
                System.ServiceModel.Web.WebOperationContext ctx = System.ServiceModel.Web.WebOperationContext.Current;
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
            }

            return executionMessage;
        }

        /// <summary>
        /// Gets the teams list based on the search query
        /// </summary>
        /// <param name="query">The search string (to filter the teams)</param>
        /// <returns>Array of teams matching the search string</returns>
        public ServiceTeamBasic[] GetTeamsForPicker(string query)
        {
            var result = new ServiceTeamBasic[0];
            if (!string.IsNullOrWhiteSpace(query))
            {
                // The query is lowercased here and club names are lowercased below, so the name
                // match ignores case.
                query = query.ToLower();
                if (State.Instance.ActiveGame != null)
                {
                    int clubId = 0;
                    // A numeric query is only looked up as a club ID and never as a name. For
                    // example, "123" returns club 123 alone, or nothing.
                    if (int.TryParse(query, out clubId))
                    {
                        Club club = State.Instance.ActiveGame.AllClubs.FirstOrDefault(c => c.ClubID == clubId);
                        if (club != null)
                        {
                            result = new ServiceTeamBasic[1];
                            ServiceTeamBasic newTeamBasic = new ServiceTeamBasic();
                            newTeamBasic.TeamName = club.ClubName;
                            newTeamBasic.TeamId = club.ClubID.ToString();
                            result[0] = newTeamBasic;
                        }
                    }
                    else
                    {
                        // Take(3) runs before the sort. The picker gets the first three matches in
                        // AllClubs order, and only those three are then ordered by name.
                        var teamList = State.Instance.ActiveGame.AllClubs.Where(club => club.ClubName.ToLower().Contains(query)).Take(3).ToList();
                        
                        var temp = new List<ServiceTeamBasic>();
        
                        teamList.ForEach(t =>
                        {
                            ServiceTeamBasic newTeamBasic = new ServiceTeamBasic();
                            newTeamBasic.TeamName = t.ClubName;
                            newTeamBasic.TeamId = t.ClubID.ToString();
        
                            temp.Add(newTeamBasic);
                        });
                        result = temp.OrderBy(t=> t.TeamName).ToArray();
                    }

                }
            }

            // An empty or whitespace query, or no active game, returns an empty array.
            return result;
        }
    }
}
