/*
 * Returns one page of players from the currently loaded framework instance, filtered by optional
 * text and numeric criteria, converted for the service. Each text filter takes either a numeric ID
 * or a name fragment. Each numeric filter is skipped when its value is 0, and its signal code
 * picks equals, not equals, greater than or less than. The filters are chained on a query and run
 * only once, when the page is taken.
 */
using FMRTE_Framework;
using FMRTE_Framework.Data;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Helpers;
using FMRTE_Framework.InputModels;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Windows;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        public ServicePlayer[] GetPlayers(string name, string team, string nation, int ageSignal, int age, int valueSignal, int value, int caSignal, int ca, int paSignal, int pa, int page)
        {
            // This empty array is what callers get when no instance is loaded or nothing matches,
            // never null.
            var returnPlayers = new ServicePlayer[] { };
            if (FMRTE_Framework.FMRTE_Framework.CurrentInstance != null)
            {
                // AsQueryable lets each Where below build on the previous one, and nothing is
                // evaluated until ToList after paging.
                var players = FMRTE_Framework.FMRTE_Framework.CurrentInstance.Database.Players.AsQueryable();

                if (!string.IsNullOrWhiteSpace(name))
                {
                    int nameID;
                    // A purely numeric string is treated as an ID, so "123" matches only the
                    // player with ID 123, not names containing "123".
                    if (int.TryParse(name, out nameID))
                    {
                        players = players.Where(p => p.ID == nameID);
                    }
                    else
                    {
                        // Both sides are lowercased for a case-insensitive substring match, and
                        // only the search text is trimmed.
                        players = players.Where(p => p.SearchableNames.ToLower().Contains(name.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(team))
                {
                    int teamID;
                    if (int.TryParse(team, out teamID))
                    {
                        // HasContract is tested first, and && stops evaluation there, so
                        // Contract.Club is never read for players without a contract; those
                        // players are always excluded by a team filter.
                        players = players.Where(p => p.HasContract && p.Contract.Club.ID == teamID);
                    }
                    else
                    {
                        // Text search for a team matches against the club's ToString output rather
                        // than a name property.
                        players = players.Where(p => p.HasContract && p.Contract.Club.ToString().ToLower().Contains(team.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(nation))
                {
                    int nationID;
                    if (int.TryParse(nation, out nationID))
                    {
                        players = players.Where(p => p.Nation.ID == nationID);
                    }
                    else
                    {
                        players = players.Where(p => p.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));
                    }
                }

                // A value of 0 means no filter, so exact matches on 0 can't be requested. A signal
                // outside 0 to 3 also leaves the list unfiltered.
                if (age != 0)
                {
                    switch (ageSignal)
                    {
                        case 0:
                            players = players.Where(p => p.Age == age);
                            break;
                        case 1:
                            players = players.Where(p => p.Age != age);
                            break;
                        case 2:
                            // Comparisons are strict: with ageSignal 2 and age 30, a 30-year-old
                            // is dropped and only 31 and older are kept.
                            players = players.Where(p => p.Age > age);
                            break;
                        case 3:
                            players = players.Where(p => p.Age < age);
                            break;
                    }
                }

                if (value != 0)
                {
                    switch (valueSignal)
                    {
                        case 0:
                            players = players.Where(p => p.Value == value);
                            break;
                        case 1:
                            players = players.Where(p => p.Value != value);
                            break;
                        case 2:
                            players = players.Where(p => p.Value > value);
                            break;
                        case 3:
                            players = players.Where(p => p.Value < value);
                            break;
                    }
                }

                if (ca != 0)
                {
                    switch (caSignal)
                    {
                        case 0:
                            players = players.Where(p => p.CA == ca);
                            break;
                        case 1:
                            players = players.Where(p => p.CA != ca);
                            break;
                        case 2:
                            players = players.Where(p => p.CA > ca);
                            break;
                        case 3:
                            players = players.Where(p => p.CA < ca);
                            break;
                    }
                }

                if (pa != 0)
                {
                    switch (paSignal)
                    {
                        case 0:
                            players = players.Where(p => p.PA == pa);
                            break;
                        case 1:
                            players = players.Where(p => p.PA != pa);
                            break;
                        case 2:
                            players = players.Where(p => p.PA > pa);
                            break;
                        case 3:
                            players = players.Where(p => p.PA < pa);
                            break;
                    }
                }

                // Pages are zero-based and fixed at 400 rows; page 2 skips 800 matches and returns
                // up to the next 400.
                int itemsPerPage = 400;
                var playersToReturn = players.Skip(page * itemsPerPage).Take(itemsPerPage).ToList();

                // ConvertPlayers is called only when the page has at least one player.
                if (playersToReturn.Count > 0) returnPlayers = ConvertPlayers(playersToReturn);
            }
            return returnPlayers;
        }
    }
}
