/*
 * Answers club lookups against the loaded game data, returning either a filtered, name-ordered
 * page of summary clubs or one club in full detail by ID. Both methods return null when the data
 * isn't loaded or nothing matches. Both read the shared ObjectManager club collection and pass any
 * matches to this class's converters.
 */
namespace FMRTEService {
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using FMRTE_Framework.Offsets;
    
    public partial class FMRTEService : IFMRTEService {
        
        /// <summary>
        /// The page is zero-based and pageMax fixes the page size at 2, so page 3 skips 6 clubs and
        /// takes the next 2.
        /// </summary>
        public ServiceSimpleClub[] GetClubs(string name, string nation, int reputationSignal, int reputation, int page) {
            int pageMax=2;
        ServiceSimpleClub[] result = null;
        if ((ObjectManager.DataLoaded == GameLoadedStatus.Loaded)) {
            var clubs = ObjectManager.Clubs.AsQueryable();
            if ((string.IsNullOrWhiteSpace(name) == false)) {
                // A numeric name is matched as an exact club ID; any other text is matched
                // case-insensitively as a substring of SearchableNames.
                if (int.TryParse(name, out int clubId)) {
                    clubs = clubs.Where(x => x.ID == clubId);
                }
                else {
                    clubs = clubs.Where(x => x.SearchableNames.ToLower().Contains(name.Trim().ToLower()));
                }
            }
            if ((string.IsNullOrWhiteSpace(nation) == false)) {
                if (int.TryParse(nation, out int nationId)) {
                    clubs = clubs.Where(x => x.Nation.ID == nationId);
                }
                else {
                    clubs = clubs.Where(x => x.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));
                }
            }
            // A reputation of 0 turns this filter off. reputationSignal 0–3 selects equal, not
            // equal, greater or less, and any other value applies no filter.
            if ((reputation != 0)) {
                switch (reputationSignal) {
                    case 0:
                        clubs = clubs.Where(x => x.Reputation == reputation);
                        break;
                    case 1:
                        clubs = clubs.Where(x => x.Reputation != reputation);
                        break;
                    case 2:
                        clubs = clubs.Where(x => x.Reputation > reputation);
                        break;
                    case 3:
                        clubs = clubs.Where(x => x.Reputation < reputation);
                        break;
                }
            }
            int toSkip = (pageMax * page);
            var clubsToDisplay = clubs.OrderBy(x => x.Name).Skip(toSkip).Take(pageMax).ToList();
            // An empty page leaves the result null rather than an empty array.
            if ((clubsToDisplay.Count > 0)) {
                result = this.GetSimpleClubs(clubsToDisplay);
            }
        }
        return result;
        }
        
        public ServiceClub GetFullClub(int id) {
        ServiceClub result = null;
        // An ID of 0 is rejected up front and yields null.
        if (((ObjectManager.DataLoaded == GameLoadedStatus.Loaded) 
                    && (id != 0))) {
            Club club = ObjectManager.Clubs.FirstOrDefault(x => x.ID == id);
            if ((club != null)) {
                result = this.ConvertToServiceClub(club);
            }
        }
        return result;
        }
    }
}
