using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO.Compression;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Windows;
using System.Windows.Threading;
using Norvatec.Framework.GameObjects;
using Norvatec.Framework.Managers;
using Norvatec.Framework.TextFormatters;
using Norvatec.Framework.Utils;
using Point = System.Windows.Point;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        public ServiceFavorites GetFavorites()
        {
            ServiceFavorites returnValue = null;

            // Null is returned whenever the game data has not finished loading, so callers must
            // handle a null result.
            if (cd552931ca8f015b093306635ee4119b1.Status == Norvatec.Framework.Managers.EMLManager.StatusType.DONE)
            {
                FavoritesManager favoritesManager = WebApplication.Current.GetFavoritesManager();
                FavoritesSaveGame favoritesSaveGame = favoritesManager.Favorites;
                List<Framework.GameObjects.Staff> staffList = cd552931ca8f015b093306635ee4119b1.Game.StaffList.ToList();

                if (staffList != null && staffList.Count > 0)
                {
                    // Starts with every staff member in the game; if any staff favourites exist,
                    // the block at line 58 replaces this list with only those favourites.
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    returnValue.Staffs = GetServiceStaffs(staffList);
                }

                // Get the player favorite ids:
                var favoritePlayerIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.PLAYER).Select(f => f.Id).ToList();

                if (favoritePlayerIds != null && favoritePlayerIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    // Players come back in game-list order, not favourite order, and each player
                    // appears once even if its id is stored twice among the favourites.
                    List<Framework.GameObjects.Player> players = cd552931ca8f015b093306635ee4119b1.Game.PlayerList.Where(p => favoritePlayerIds.Contains(p.Id)).ToList();
                    returnValue.Players = GetServicePlayers(players);
                }

                // Get the staff favorite ids:
                var favoriteStaffIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.STAFF).Select(f => f.Id).ToList();

                if (favoriteStaffIds != null && favoriteStaffIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    List<Framework.GameObjects.Staff> staff = cd552931ca8f015b093306635ee4119b1.Game.StaffList.Where(s => favoriteStaffIds.Contains(s.Id)).ToList();
                    returnValue.Staffs = GetServiceStaffs(staff);
                }

                // Get the club favorite ids:
                var favoriteClubIds = favoritesSaveGame.Items.FindAll(f => f.Type == FavoriteType.CLUB).Select(f => f.Id).ToList();

                if (favoriteClubIds != null && favoriteClubIds.Count > 0)
                {
                    if (returnValue == null) returnValue = new ServiceFavorites();
                    List<Framework.GameObjects.Club> clubs = cd552931ca8f015b093306635ee4119b1.Game.ClubList.Where(c => favoriteClubIds.Contains(c.Id)).ToList();
                    returnValue.Clubs = GetServiceClubs(clubs);
                }
            }

            // Also null when the game has no staff and there are no favourites of any type.
            return returnValue;
        }

        public bool AddRemovePlayerToFavorites(int Id, bool Add)
        {
            bool returnValue = false;
            
            if (cd552931ca8f015b093306635ee4119b1.Status == Norvatec.Framework.Managers.EMLManager.StatusType.DONE)
            {
                if (cd552931ca8f015b093306635ee4119b1.Game.PlayerList != null && cd552931ca8f015b093306635ee4119b1.Game.PlayerList.Count() > 0)
                {
                    // Ids must be positive; zero or negative ids return false without touching the
                    // favourites.
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = WebApplication.Current.GetFavoritesManager();

                        if (Add)
                        {
                            Norvatec.Framework.GameObjects.Player player = cd552931ca8f015b093306635ee4119b1.Game.PlayerList.FirstOrDefault(p => p.Id == Id);

                            if (player != null)
                            {
                                bool success = favoritesManager.AddFavorite(player.Name.First,
                                                                            FavoriteType.PLAYER,
                                                                            App.GetResource(Literals.PLAYERS),
                                                                            player.Name.ToString());
                                returnValue = true;
                            }
                        }
                        else
                        {
                            // Removal does not look the id up in the game data, so an id with no
                            // matching player can still be passed on for removal.
                            bool success = favoritesManager.RemoveFavorite(Id,
                                                                           FavoriteType.PLAYER);
                            returnValue = true;
                        }
                    }
                }
            }
            else
            {
                // Only the not-loaded case sets HTTP 500. The other false results (empty list, Id
                // of zero or less, unknown id) keep the default status.
                WebOperationContext context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.InternalServerError;
            }

            return returnValue;
        }

        public bool AddRemoveStaffToFavorites(int Id, bool Add)
        {
            bool returnValue = false;

            if (cd552931ca8f015b093306635ee4119b1.Status == Norvatec.Framework.Managers.EMLManager.StatusType.DONE)
            {
                if (cd552931ca8f015b093306635ee4119b1.Game.StaffList != null && cd552931ca8f015b093306635ee4119b1.Game.StaffList.Count > 0)
                {
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = WebApplication.Current.GetFavoritesManager();

                        if (Add)
                        {
                            Framework.GameObjects.Staff staff = cd552931ca8f015b093306635ee4119b1.Game.StaffList.FirstOrDefault(p => p.Id == Id);

                            if (staff != null)
                            {
                                bool success = favoritesManager.AddFavorite(staff.Name.First,
                                                                            FavoriteType.STAFF,
                                                                            App.GetResource(Literals.STAFFS),
                                                                            staff.Name.ToString());
                                returnValue = true;
                            }
                        }
                        else
                        {
                            // Removal does not look the id up in the staff list first.
                            bool success = favoritesManager.RemoveFavorite(Id,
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

        public bool AddRemoveClubToFavorites(int Id, bool Add)
        {
            bool returnValue = false;

            if (cd552931ca8f015b093306635ee4119b1.Status == Norvatec.Framework.Managers.EMLManager.StatusType.DONE)
            {
                if (cd552931ca8f015b093306635ee4119b1.Game.ClubList != null && cd552931ca8f015b093306635ee4119b1.Game.ClubList.Count > 0)
                {
                    if (Id > 0)
                    {
                        FavoritesManager favoritesManager = WebApplication.Current.GetFavoritesManager();

                        if (Add)
                        {
                            Framework.GameObjects.Club club = cd552931ca8f015b093306635ee4119b1.Game.ClubList.FirstOrDefault(p => p.Id == Id);

                            if (club != null)
                            {
                                bool success = favoritesManager.AddFavorite(club.Name,
                                                                            FavoriteType.CLUB,
                                                                            App.GetResource(Literals.CLUBS),
                                                                            club.Name);
                                returnValue = true;
                            }
                        }
                        else
                        {
                            // Removal does not look the id up in the club list first.
                            bool success = favoritesManager.RemoveFavorite(Id,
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

        public ServicePlayerStats GetPlayerStats(int playerId)
        {
            ServicePlayerStats returnValue = null;

            // An id of zero is rejected outright. Other ids that match no player also yield null.
            if (cd552931ca8f015b093306635ee4119b1.Status == Norvatec.Framework.Managers.EMLManager.StatusType.DONE && playerId != 0)
            {
                Framework.GameObjects.Player player = cd552931ca8f015b093306635ee4119b1.Game.PlayerList.FirstOrDefault(p => p.Id == playerId);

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
            // Every public property of the given type is read through reflection, so adding a
            // property to that type can change both the items and the total.
            PropertyInfo[] properties = type.GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo propertyInfo = properties[i];
                object value = propertyInfo.GetValue(target, null);
                int value_i;

                // A value counts only if its text form parses as an int. Booleans ("True") and
                // enums with a named value are skipped, but a string holding digits would count.
                if (value != null && int.TryParse(value.ToString(), out value_i))
                {
                    items.Add(new ServicePlayerStatItem()
                    {
                        Attribute = propertyInfo.Name,
                        Value = value_i
                    });
                }
            }

            // For example, Finishing 15 and Passing 12 give a total of 27. With no numeric
            // properties the total is 0. Enumerable.Sum on ints is checked, so an overflowing
            // total throws OverflowException.
            returnValue.TotalScore = items.Sum(item => item.Value);
            returnValue.Items = items.ToArray();

            return returnValue;
        }

        private ServiceContract GetNewServiceContract(Norvatec.Framework.GameObjects.Contract contract)
        {
            ServiceContract returnValue = null;

            // A null contract gives a null result rather than an empty object.
            if (contract != null)
            {
                returnValue = new ServiceContract();
                returnValue.ClubId = (int)contract.ClubId;
                returnValue.WageBudget = contract.WageBudget;
                // ToShortDateString follows the current thread culture, so the date format sent to
                // clients depends on the server's settings.
                returnValue.StartDate = contract.StartDate.ToShortDateString();
                returnValue.EndDate = contract.EndDate.ToShortDateString();
                returnValue.IsFullTimeBasedOnTrainerLevel = contract.IsFullTimeBasedOnTrainerLevel;
                returnValue.ContractStatus = GetContractStatus(contract);
                returnValue.Wage = GetPlayerWage(contract);
                returnValue.PlayerContractType = (int)contract.PlayerContractType;
                // Only the contract itself is null-checked; its Offer must be set, or a
                // NullReferenceException is thrown here.
                returnValue.OfferStatus = (int)contract.Offer.Status;
                returnValue.OfferType = (int)contract.Offer.Type;
                returnValue.HasCareerApproval = contract.HasCareerApproval;
            }
            
            return returnValue;
        }
    }
}
