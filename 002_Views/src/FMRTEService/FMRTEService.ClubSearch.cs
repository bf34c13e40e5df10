/*
 * Searches the live game's club list and returns clubs as service objects, either as a filtered
 * page of summaries or as one club's full details. Both methods return null unless the framework
 * state is LIVE, so callers must handle null for "not live" and for "nothing found" alike.
 * GetClubs builds a deferred LINQ query from the optional name, nation and reputation filters,
 * then sorts by club name and slices a page before converting.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.GameObjects;

#endregion

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        public ServiceSimpleClub[] GetClubs(string name, string nation, int reputationSignal, int reputation, int page)
        {
            ServiceSimpleClub[] result = null;

            if (FMRTE_Framework.FMRTE.CurrentFMRTEState == FMRTE_Framework.FMRTE_State.LIVE)
            {
                var clubs = FMRTE_Framework.FMRTE.Instance.AllClubs.AsQueryable();

                if (!string.IsNullOrWhiteSpace(name))
                {
                    int id;
                    // A name that parses as an integer is matched against the club ID instead of
                    // the names, so "123" finds club 123 but no club whose name contains "123".
                    if (int.TryParse(name, out id))
                        clubs = clubs.Where(club => club.ID == id);
                    else
                        clubs = clubs.Where(club => club.SearchableNames.ToLower().Contains(name.Trim().ToLower()));
                }

                if (!string.IsNullOrWhiteSpace(nation))
                {
                    int id;
                    if (int.TryParse(nation, out id))
                        clubs = clubs.Where(club => club.Nation.ID == id);
                    else
                        clubs = clubs.Where(club => club.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));
                }

                // A reputation of 0 turns the reputation filter off. A reputationSignal that
                // matches none of the four cases also leaves the query unfiltered.
                if (reputation != default(int))
                {
                    switch (reputationSignal)
                    {
                        case (int)REPUTATION_SIGNALS.EQUALS:
                            clubs = clubs.Where(club => (int)club.Reputation == reputation);
                            break;
                        case (int)REPUTATION_SIGNALS.NOT_EQUALS:
                            clubs = clubs.Where(club => (int)club.Reputation != reputation);
                            break;
                        case (int)REPUTATION_SIGNALS.GREATER_THAN:
                            clubs = clubs.Where(club => (int)club.Reputation > reputation);
                            break;
                        case (int)REPUTATION_SIGNALS.LESS_THAN:
                            clubs = clubs.Where(club => (int)club.Reputation < reputation);
                            break;
                    }
                }

                int resultsPerPage = 12;
                // Pages are zero-based with 12 clubs each. For example, page 2 skips 24 clubs and
                // takes the 25th to 36th in name order.
                List<Club> pageResult = clubs.OrderBy(club => club.Name).Skip(resultsPerPage * page).Take(resultsPerPage).ToList();

                // An empty page yields null rather than an empty array.
                if (pageResult.Count > 0)
                    result = ToSimpleClubs(pageResult);
            }
            return result;
        }

        public ServiceClub GetFullClub(int id)
        {
            ServiceClub result = null;

            // An id of 0 is treated as no club and returns null without searching.
            if (FMRTE_Framework.FMRTE.CurrentFMRTEState == FMRTE_Framework.FMRTE_State.LIVE && id != 0)
            {
                FMRTE_Framework.GameObjects.Club club = FMRTE_Framework.FMRTE.Instance.AllClubs.FirstOrDefault(c => c.ID == id);

                if (club != null)
                    result = ToServiceClub(club);
            }
            return result;
        }
    }
}
