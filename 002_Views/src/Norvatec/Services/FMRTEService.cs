using Norvatec.Framework.GameObjects;
using Norvatec.Framework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        private ICentralAppState state => db.appState;

        public string GetData()
        {
            return string.Format(SystemTime.Now().ToShortTimeString());
        }

        public ServiceRetirement[] GetRetirements()
        {
            ServiceRetirement[] output = null;
            // Outside the Data state this returns null rather than an empty array.
            if (state.GetState() == CentralAppState.Data)
            {
                List<ServiceRetirement> list = new List<ServiceRetirement>();
                foreach (Framework.GameObjects.Retire retirement in db.GetRetirements())
                {
                    // Retirement entries without a player are skipped.
                    if (retirement.GetRetiringPlayer() != null)
                    {
                        list.Add(new ServiceRetirement
                        {
                            ID = retirement.GetRetiringPlayer().UID.ToString(),
                            Name = retirement.GetRetiringPlayer().FullName,
                            Age = retirement.GetRetiringPlayer().Age,
                            NationName = retirement.GetRetiringPlayer().GetNation() != null ? retirement.GetRetiringPlayer().GetNation().Name : string.Empty,
                            ClubName = retirement.GetRetiringPlayer().GetContract() != null
                                ? (retirement.GetRetiringPlayer().GetContract().GetClub() != null ? retirement.GetRetiringPlayer().GetContract().GetClub().Name : string.Empty)
                                : string.Empty,
                            Date = retirement.GetDate().ToShortDateString(),
                            AnnouncedDate = retirement.GetAnnouncedDate().ToShortDateString()
                        });
                    }
                }
                output = list.OrderBy(r => r.Name).ToArray();
            }
            return output;
        }

        public ServiceFutureTransfer[] GetFutureTransfers()
        {
            ServiceFutureTransfer[] output = null;
            // Outside the Data state this returns null rather than an empty array.
            if (state.GetState() == CentralAppState.Data)
            {
                List<ServiceFutureTransfer> transfers = new List<ServiceFutureTransfer>();
                foreach (TransferDate transferDate in db.GetTransferDates())
                {
                    // Only the first info whose event UID matches is used, and transfer dates with
                    // no matching info are left out.
                    TransferInfo p = db.GetTransferInfos().Find(i => i.GetTransferEventUID() == transferDate.GetUID());
                    if (p != null)
                    {
                        ServiceFutureTransfer transfer = new ServiceFutureTransfer
                        {
                            ID = ((BaseObject)p.GetPlayer()).ID.ToString(),
                            PlayerUID = p.GetPlayer().UID,
                            PlayerName = p.GetPlayer().FullName,
                            OldClubUID = p.GetOldContract().GetClub().UID,
                            OldClubName = p.GetOldContract().GetClub().Name,
                            NewClubUID = p.GetNewContract().GetClub().UID,
                            NewClubName = p.GetNewContract().GetClub().Name,
                            Fee = p.GetFee(),
                            Date = transferDate != null ? transferDate.GetDate().ToShortDateString() : string.Empty,
                            Modified = Convert.ToString(false)
                        };
                        ServiceFutureTransferContract loan = null;
                        // Loan terms are filled in only when the player is on loan and has a loan
                        // contract; otherwise Contract stays null.
                        if (p.GetPlayer().IsOnLoan() && p.GetPlayer().GetLoanContract() != null)
                        {
                            loan = new ServiceFutureTransferContract
                            {
                                LoanType = (int)p.GetPlayer().GetLoanContract().GetLoanType(),
                                LoanFee = p.GetPlayer().GetLoanContract().GetLoanFee(),
                                StartDate = p.GetPlayer().GetLoanContract().GetStartDate().ToShortDateString(),
                                EndDate = p.GetPlayer().GetLoanContract().GetEndDate().ToShortDateString(),
                                Wage = (int)p.GetPlayer().GetLoanContract().GetWage()
                            };
                        }
                        transfer.Contract = loan;
                        transfers.Add(transfer);
                    }
                }
                output = transfers.OrderBy(t => t.Date).ToArray();
            }
            return output;
        }

        public bool SaveFutureTransfer(ServiceFutureTransfer transfer)
        {
            throw new NotSupportedException();
        }

        public string ExecutePreset(string PresetName)
        {
            string result = string.Empty;
            if (state.GetState() == CentralAppState.Data)
            {
                if (!string.IsNullOrWhiteSpace(PresetName))
                {
                    // A false result is reported as an unknown preset name.
                    if(db.ReloadSettingsFromPreset(PresetName))
                        result = "Ok!";
                    else
                        result = "Name doesn't exist!";
                }
            }
            else
            {
                System.ServiceModel.Web.WebOperationContext ctx = System.ServiceModel.Web.WebOperationContext.Current;
                // Outside the Data state the caller gets HTTP 423 Locked with an empty body, so it
                // can tell "not ready" apart from the empty string a blank preset name returns.
                ctx.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Locked;
                return string.Empty;
            }
            return result;
        }

        public ServiceTeamBasic[] GetTeamsForPicker(string query)
        {
            ServiceTeamBasic[] output = null;
            if (!string.IsNullOrWhiteSpace(query))
            {
                // Lowercasing here and on each club name makes the name match ignore case under
                // the current culture.
                query = query.ToLower();
                if (state.GetState() == CentralAppState.Data)
                {
                    // A query that parses as an integer is matched only against club UIDs, never
                    // against names, so "123" finds at most the club with UID 123.
                    if (int.TryParse(query, out int UID))
                    {
                        Club c = db.GetClubs().FirstOrDefault(club => club.UID == UID);
                        if (c != null)
                        {
                            ServiceTeamBasic[] list = new ServiceTeamBasic[1];
                            list[0] = new ServiceTeamBasic()
                            {
                                TeamUID = c.UID,
                                TeamName = c.Name
                            };
                            output = list;
                        }
                    }
                    else
                    {
                        // The 15-match limit is applied in store order before sorting, so the
                        // result is the first 15 matches sorted by name, not the first 15 names
                        // alphabetically.
                        List<Club> list = db.GetClubs().Where(c => c.Name.ToLower().Contains(query)).Take(15).ToList();
                        List<ServiceTeamBasic> serviceList = new List<ServiceTeamBasic>();
                        list.ForEach(c => serviceList.Add(new ServiceTeamBasic()
                        {
                            TeamUID = c.UID,
                            TeamName = c.Name
                        }));
                        output = serviceList.OrderBy(c => c.TeamName).ToArray();
                    }
                }
            }
            return output;
        }

    }
}
