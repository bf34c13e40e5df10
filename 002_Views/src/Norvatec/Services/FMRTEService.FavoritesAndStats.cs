/*
 * Exposes favourites and player-stat operations over the loaded game data. GetFavorites reads the
 * current save's favourites from the FavoritesManager singleton and matches their IDs against
 * ObjectManager's players, non-playing staff and clubs to build a ServiceFavorites. The three
 * add/remove methods look up an entity by ID and add or remove it through the same manager.
 * GetPlayerStats finds a player by ID, and the private helpers turn game objects into service
 * types. Every public method first checks ObjectManager.DataLoaded; the add/remove methods set
 * HTTP 500 on the current web response when nothing is loaded, while the getters just return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using GarsaNia.Managers;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Returns null when no game is loaded or when there is no staff and no favourite of any
        /// kind. Each collection is filled only when its condition holds, so Players or Clubs stay
        /// unset if the save has no favourites of that type. For example, two player favourites and
        /// no staff favourites give Players with those two players and Staffs with every
        /// non-playing staff member.
        /// </summary>
        public ServiceFavorites GetFavorites()
        {
            ServiceFavorites returnValue = null;

            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                FavoritesManager favoritesManager = FavoritesManager.getInstance();
                FavoritesSaveGame favoritesSaveGame = favoritesManager.GetCurrentSaveFavorites();
                List<Staff> staffList = ObjectManager.NonPlayingStaff.ToList();

                if (staffList != null && staffList.Count > 0)
                {
                    // Starts with every staff member in the game; if any staff favourites exist,
                    // the staff block below replaces this list with only those favourites.
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    returnValue.Staffs = staffList.Select(MapStaff).ToArray();
                }

                // Get the player favorite ids:
                var favoritePlayerIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.PLAYER).Select(f => f.ID).ToList();

                if (favoritePlayerIds != null && favoritePlayerIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    // The filter runs over the game's players rather than over the favourite IDs.
                    // A favourite whose ID matches no player is dropped, and a duplicated
                    // favourite ID still yields the player once.
                    List<Player> players = ObjectManager.Players.Where(p => favoritePlayerIds.Contains(p.ID)).ToList();
                    returnValue.Players = ToServicePlayer(players);
                }

                // Get the staff favorite ids:
                var favoriteStaffIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.STAFF).Select(f => f.ID).ToList();

                if (favoriteStaffIds != null && favoriteStaffIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    List<Staff> staff = ObjectManager.NonPlayingStaff.Where(s => favoriteStaffIds.Contains(s.ID)).ToList();
                    returnValue.Staffs = staff.Select(MapStaff).ToArray();
                }

                // Get the club favorite ids:
                var favoriteClubIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.CLUB).Select(f => f.ID).ToList();

                if (favoriteClubIds != null && favoriteClubIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    List<Club> clubs = ObjectManager.Clubs.Where(c => favoriteClubIds.Contains(c.ID)).ToList();
                    returnValue.Clubs = GetSimpleClubs(clubs);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true when an add finds the player, or for any removal with a positive Id. The
        /// manager's own result is not checked. False comes back for Id &lt;= 0, an empty player
        /// list or an unknown ID on add. Only the not-loaded case changes the HTTP status; the
        /// other false cases keep the default status.
        /// </summary>
        public bool AddRemovePlayerToFavorites(int Id, bool Add)
        {
            bool returnValue = false;
            
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (ObjectManager.Players != null && ObjectManager.Players.Count() > 0)
                {
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = FavoritesManager.getInstance();

                        if (Add)
                        {
                            Player player = ObjectManager.Players.FirstOrDefault(p => p.ID == Id);

                            if (player != null)
                            {
                                // The player's DisplayedName is stored alongside the ID and type
                                // in the favourites entry.
                                favoritesManager.AddItem(player.ID,
                                                         FavoriteType.PLAYER,
                                                         player.DisplayedName);
                                returnValue = true;
                            }
                        }
                        else
                        {
                            // Removal does not look the player up, so an ID that no longer matches
                            // any player can still be removed from the favourites.
                            favoritesManager.RemoveItem(Id,
                                                         FavoriteType.PLAYER);
                            returnValue = true;
                        }
                    }
                }
            }
            else
            {
                // Marks the response as a server error so a web client can tell "no game loaded"
                // apart from an ordinary false result.
                WebOperationContext context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.InternalServerError;
            }

            return returnValue;
        }

        /// <summary>
        /// Same flow as the player version, but it checks and searches NonPlayingStaff and stores
        /// entries as FavoriteType.STAFF.
        /// </summary>
        public bool AddRemoveStaffToFavorites(int Id, bool Add)
        {
            bool returnValue = false;

            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (ObjectManager.NonPlayingStaff != null && ObjectManager.NonPlayingStaff.Count > 0)
                {
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = FavoritesManager.getInstance();

                        if (Add)
                        {
                            Staff staff = ObjectManager.NonPlayingStaff.FirstOrDefault(p => p.ID == Id);

                            if (staff != null)
                            {
                                favoritesManager.AddItem(staff.ID,
                                                         FavoriteType.STAFF,
                                                         staff.DisplayedName);
                                returnValue = true;
                            }
                        }
                        else
                        {
                            favoritesManager.RemoveItem(Id,
                                                         FavoriteType.STAFF);
                            returnValue = true;
                        }
                    }
                }
            }
            else
            {
                WebOperationContext context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.InternalServerError;
            }

            return returnValue;
        }

        /// <summary>
        /// Same flow again for clubs. The stored label is the club's Name, since clubs are added by
        /// Name here rather than DisplayedName.
        /// </summary>
        public bool AddRemoveClubToFavorites(int Id, bool Add)
        {
            bool returnValue = false;

            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (ObjectManager.Clubs != null && ObjectManager.Clubs.Count > 0)
                {
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = FavoritesManager.getInstance();

                        if (Add)
                        {
                            Club club = ObjectManager.Clubs.FirstOrDefault(p => p.ID == Id);

                            if (club != null)
                            {
                                favoritesManager.AddItem(club.ID,
                                                         FavoriteType.CLUB,
                                                         club.Name);
                                returnValue = true;
                            }
                        }
                        else
                        {
                            favoritesManager.RemoveItem(Id,
                                                         FavoriteType.CLUB);
                            returnValue = true;
                        }
                    }
                }
            }
            else
            {
                WebOperationContext context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.InternalServerError;
            }

            return returnValue;
        }

        /// <summary>
        /// Only an ID of 0 is rejected up front; negative IDs are still searched. Returns null when
        /// no game is loaded or no player has that ID.
        /// </summary>
        public ServicePlayerStats GetPlayerStats(int playerId)
        {
            ServicePlayerStats returnValue = null;

            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded && playerId != 0)
            {
                Player player = ObjectManager.Players.FirstOrDefault(p => p.ID == playerId);

                if (player != null) returnValue = GetNewServicePlayerStats(player);
            }

            return returnValue;
        }

        // Helper functions:
        private ServicePlayerStat GetNewServicePlayerStat(Type type, object target, string name)
        {
            ServicePlayerStat returnValue = new ServicePlayerStat();
            returnValue.Category = name;

            // Determine the 'total score':
            List<ServicePlayerStatItem> items = new List<ServicePlayerStatItem>();
            PropertyInfo[] properties = type.GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo propertyInfo = properties[i];
                object value = propertyInfo.GetValue(target, null);
                int value_i;

                if (value != null && int.TryParse(value.ToString(), out value_i))
                {
                    items.Add(new ServicePlayerStatItem()
                    {
                        Attribute = propertyInfo.Name,
                        Value = value_i
                    });
                }
            }

            // LINQ's int Sum is checked arithmetic, so totals beyond int.MaxValue throw
            // OverflowException instead of wrapping.
            returnValue.TotalScore = items.Sum(item => item.Value);
            returnValue.Items = items.ToArray();

            return returnValue;
        }

        /// <summary>
        /// Returns null for a null contract, so callers can pass an absent contract straight
        /// through. Because Club.ID is read, any non-null contract given here needs a club set.
        /// </summary>
        private ServiceContract GetNewServiceContract(Contract contract)
        {
            ServiceContract returnValue = null;

            if (contract != null)
            {
                returnValue = new ServiceContract();
                returnValue.ClubId = contract.Club.ID;
                // ToShortDateString follows the current thread culture, so the date text format
                // depends on the machine running the service.
                returnValue.StartDate = contract.ContractStarted.ToShortDateString();
                returnValue.EndDate = contract.ContractExpiryDate.ToShortDateString();
                returnValue.Wage = contract.Wage;
                // The job type is sent as its underlying integer value, so clients must map the
                // numbers back to the enum themselves.
                returnValue.PlayerContractType = (int)contract.JobType;
            }
            
            return returnValue;
        }
    }
}
