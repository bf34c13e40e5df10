/*
 * Exposes loaded game data to service callers as flat records with string-formatted fields, and
 * writes selected changes back into the game. The list methods check that ObjectManager reports
 * the game as loaded and copy fields from game objects into Service* records, using empty-string
 * fallbacks for some missing references. They return sorted arrays, or null when nothing can be
 * returned. SaveFutureTransfer changes a pending transfer's fee and date in place, and
 * ExecutePreset runs a registered action set by name. Dates are sent as short-date strings in the
 * current culture, and GetFutureTransfers parses them back to sort.
 */
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        public string GetData()
        {
            // Returns the current local time as a short time string and does not depend on whether
            // game data is loaded.
            return string.Format(DateTime.Now.ToShortTimeString());
        }

        public ServiceRetirement[] GetRetirements()
        {
            ServiceRetirement[] output = null;
            // Without loaded game data this returns null rather than an empty array.
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                List<ServiceRetirement> list = new List<ServiceRetirement>();
                foreach (Retire retirement in ObjectManager.Retirements)
                {
                    // Retirements with no Person are dropped, because every output field is read
                    // from it.
                    if (retirement.Person != null)
                    {
                        // A missing nation, contract or club becomes an empty string rather than
                        // null.
                        list.Add(new ServiceRetirement
                        {
                            PlayerId = retirement.Person.ID,
                            PlayerName = retirement.Person.DisplayedName,
                            Age = retirement.Person.Age,
                            Nation = retirement.Person.Nation != null ? retirement.Person.Nation.Name : string.Empty,
                            ClubName = retirement.Person.Contract != null
                                ? (retirement.Person.Contract.Club != null ? retirement.Person.Contract.Club.Name : string.Empty)
                                : string.Empty,
                            RetireDate = retirement.Date.ToShortDateString(),
                            AnnouncedDate = retirement.StartDate.ToShortDateString()
                        });
                    }
                }
                // Sorted by displayed name; with no usable retirements the result is an empty
                // array, not null.
                output = list.OrderBy(r => r.PlayerName).ToArray();
            }
            return output;
        }

        public ServiceFutureTransfer[] GetFutureTransfers()
        {
            ServiceFutureTransfer[] output = null;
            // Without loaded game data this returns null rather than an empty array.
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                List<ServiceFutureTransfer> transfers = new List<ServiceFutureTransfer>();
                foreach (TransferDate transferDate in ObjectManager.TransferDates)
                {
                    // Only the first info of the same player is used, and transfer dates with no
                    // matching info are left out.
                    TransferInfo info = ObjectManager.TransfInfo.Find(i => i.Player.MemoryAddress == transferDate.Player.MemoryAddress);
                    if (info != null)
                    {
                        // Modified always starts as the string "False", and the fee and both clubs
                        // are copied straight from the matched info.
                        ServiceFutureTransfer transfer = new ServiceFutureTransfer
                        {
                            PlayerId = info.Player.ID,
                            PlayerUID = info.Player.UID,
                            PlayerName = info.Player.DisplayedName,
                            OldClubUID = info.SellerTeam.Club.ID,
                            OldClubName = info.SellerTeam.Club.Name,
                            NewClubUID = info.BuyerTeam.Club.ID,
                            NewClubName = info.BuyerTeam.Club.Name,
                            Fee = info.Value,
                            TransferDate = transferDate != null ? transferDate.Date.ToShortDateString() : string.Empty,
                            Modified = Convert.ToString(false)
                        };
                        ServiceFutureTransferContract loan = null;
                        // Contract stays null unless the player both flags a loan and has a loan
                        // contract object, so callers must handle a null Contract.
                        if (info.Player.HasLoanContract && info.Player.LoanContract != null)
                        {
                            loan = new ServiceFutureTransferContract
                            {
                                StartDate = info.Player.LoanContract.ContractStarted.ToShortDateString(),
                                EndDate = info.Player.LoanContract.ContractExpiryDate.ToShortDateString(),
                                Wage = info.Player.LoanContract.Wage
                            };
                        }
                        transfer.Contract = loan;
                        transfers.Add(transfer);
                    }
                }
                // The strings were written with ToShortDateString and are parsed back under the
                // same culture, so the sort is by date and not by text; an empty date sorts first
                // as DateTime.MinValue.
                output = transfers.OrderBy(t => string.IsNullOrEmpty(t.TransferDate) ? DateTime.MinValue : DateTime.Parse(t.TransferDate)).ToArray();
            }
            return output;
        }

        /// <summary>
        /// Writes the transfer's fee and date back into the game. False when the player has no
        /// future transfer.
        /// </summary>
        public bool SaveFutureTransfer(ServiceFutureTransfer transfer)
        {
            if (!SaveAllowed())
                return false;
            // The info is matched by player ID, while the date below is matched by the memory
            // address of that info's player.
            TransferInfo info = transfer == null ? null : ObjectManager.TransfInfo.Find(i => i.Player.ID == transfer.PlayerId);
            if (info == null)
                return false;

            // The fee is written before the date lookup, so it is saved and true is returned even
            // when no date entry exists or the date string is empty.
            info.Value = transfer.Fee;
            TransferDate date = ObjectManager.TransferDates.Find(d => d.Player.MemoryAddress == info.Player.MemoryAddress);
            // An empty TransferDate leaves the game's date unchanged.
            if (date != null && !string.IsNullOrEmpty(transfer.TransferDate))
                date.Date = DateTime.Parse(transfer.TransferDate);
            return true;
        }

        public string ExecutePreset(string PresetName)
        {
            string result = string.Empty;
            // With data loaded, the result is "Ok!" after the actions run, "Name doesn't exist!"
            // for an unregistered name, and an empty string for a blank name.
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (!string.IsNullOrWhiteSpace(PresetName))
                {
                    if(ActionManager.IsRegistered(PresetName))
                    {
                        ActionManager.doActions(PresetName);
                        result = "Ok!";
                    }
                    else
                        result = "Name doesn't exist!";
                }
            }
            else
            {
                System.ServiceModel.Web.WebOperationContext ctx = System.ServiceModel.Web.WebOperationContext.Current;
                // Without loaded game data the caller gets HTTP 423 Locked with an empty body, so it
                // can tell "not ready" apart from the empty string a blank preset name returns.
                ctx.OutgoingResponse.StatusCode = (System.Net.HttpStatusCode)423;
                return string.Empty;
            }
            return result;
        }

        public ServiceTeamBasic[] GetTeamsForPicker(string query)
        {
            ServiceTeamBasic[] output = null;
            if (!string.IsNullOrWhiteSpace(query))
            {
                // Lower-casing the query here and each club name below makes the name match
                // case-insensitive.
                query = query.ToLower();
                if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
                {
                    // A query that parses as an integer is matched only against club IDs, never
                    // against names, so "123" finds at most the club with ID 123.
                    if (int.TryParse(query, out int UID))
                    {
                        Club c = ObjectManager.Clubs.FirstOrDefault(club => club.ID == UID);
                        if (c != null)
                        {
                            ServiceTeamBasic[] list = new ServiceTeamBasic[1];
                            list[0] = new ServiceTeamBasic()
                            {
                                TeamUID = c.ID,
                                TeamName = c.Name
                            };
                            output = list;
                        }
                    }
                    else
                    {
                        // Takes the first 15 matches in the club list's own order and then sorts
                        // only those by name, so they need not be the alphabetically first 15; no
                        // match gives an empty array.
                        List<Club> list = ObjectManager.Clubs.Where(c => c.Name.ToLower().Contains(query)).Take(15).ToList();
                        List<ServiceTeamBasic> serviceList = new List<ServiceTeamBasic>();
                        list.ForEach(c => serviceList.Add(new ServiceTeamBasic()
                        {
                            TeamUID = c.ID,
                            TeamName = c.Name
                        }));
                        output = serviceList.OrderBy(c => c.TeamName).ToArray();
                    }
                }
            }
            // Null when the query is blank, when the game isn't loaded, or when a numeric query
            // matches no club ID.
            return output;
        }

    }
}
