/*
 * Serves the favorites and player-stat operations of the web service. Every operation acts only
 * when the loaded game is FM2016; otherwise it returns null or false. The add/remove methods first
 * check the account and set HTTP 403 when that check fails. Favorite entries are read from the
 * favorites manager as storage ids plus a type, matched against the players, staff or clubs loaded
 * for the managed game, and turned into service objects by the Build helpers.
 */
#pragma warning disable CS1570 // XML comment has badly formed XML
#pragma warning disable CS1584 // XML comment has syntactically incorrect cref attribute
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

using Newtonsoft.Json;

using log4net.Config;

using FMRTE_Framework;
using FMRTE_Framework.Data;
using FMRTE_Framework.GameObjects;

using GarsaNia;
using GarsaNia.Managers;

using FMRTE.Main;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {

        #region Favorite Operations

        /// <summary>
        /// Builds the favorites view. Ret is created only when a section has data, so the caller
        /// gets null if the game is not FM2016 or all four sections are empty.
        /// </summary>
        public ServiceFavorites GetFavorites()
        {
            ServiceFavorites Ret = null;

            if(Data.Game == Games.FM2016)
            {
                FavoritesManager FavoritesManager = CoreProcessesManager.GetFavoritesManager();
                FavoritesSaveGame FavoritesData = FavoritesManager.GetFavoriteItems();

                // ManagedStaff is the staff of the managed game itself, not a favorites list, and
                // is filled whenever that staff list is non-empty.
                List<Staff> StaffList = DataConnections.ManagedGame.GetStaff().ToList();
                if(StaffList != null && StaffList.Count > 0)
                {
                    if(Ret == null) Ret = ServiceFavorites.New();
                    Ret.ManagedStaff = BuildServiceStaffList(StaffList);
                }

                // Player favorites are matched on Data.UniqueID against StorageId. For example,
                // favorites holding players 10 and 20 yield only the loaded players with those
                // UniqueIDs; an id with no loaded player is dropped without error.
                List<int> Ids = FavoritesData.Items.FindAll(x => x.FavoritesType == Favorites.FavoriteType.Player).Select(x => x.StorageId).ToList();

                if(Ids != null && Ids.Count > 0)
                {
                    if(Ret == null) Ret = ServiceFavorites.New();

                    // Ids.Contains is a linear list scan per player, so the cost grows with
                    // players times favorite players.
                    List<Player> Players = ManagedGameData.GetPlayers().Where(x => Ids.Contains(x.Data.UniqueID)).ToList();
                    Ret.Players = BuildServicePlayerList(Players);
                }

                // Ids is reused for the staff favorites, which are matched on Data.UniqueID like
                // players.
                Ids = FavoritesData.Items.FindAll(x => x.FavoritesType == Favorites.FavoriteType.Staff).Select(x => x.StorageId).ToList();

                if(Ids != null && Ids.Count > 0)
                {
                    if(Ret == null) Ret = ServiceFavorites.New();

                    List<Staff> StaffMembers = ManagedGameData.GetStaff().Where(x => Ids.Contains(x.Data.UniqueID)).ToList();
                    Ret.Staff = BuildServiceStaffList(StaffMembers);
                }

                // Club favorites are matched on Club.Id rather than Data.UniqueID, in line with
                // how clubs are stored when added.
                Ids = FavoritesData.Items.FindAll(x => x.FavoritesType == Favorites.FavoriteType.Club).Select(x => x.StorageId).ToList();

                if(Ids != null && Ids.Count > 0)
                {
                    if(Ret == null) Ret = ServiceFavorites.New();

                    List<Club> Teams = ManagedGameData.GetClubs().Where(x => Ids.Contains(x.Id)).ToList();
                    Ret.Clubs = BuildServiceClubList(Teams);
                }
            }

            return Ret;
        }

        /// <summary>
        /// Returns false with no status change when the game is not FM2016 or Id is not positive.
        /// On add, it returns true only if a loaded player has that UniqueID. On remove, it returns
        /// true whatever RemoveFavorite reports.
        /// </summary>
        public bool AddRemovePlayerToFavorites(int Id, bool Add)
        {
            bool Ret = false;

            if(DataConnections.DataConnectionsManager.IsAccountValid(true, true))
            {
                if(Data.Game == Games.FM2016 && Id > 0)
                {
                    FavoritesManager FavoritesManager = CoreProcessesManager.GetFavoritesManager();

                    if(Add)
                    {
                        Player P = ManagedGameData.GetPlayers().FirstOrDefault(x => x.Data.UniqueID == Id);

                        if(P.IsNotNull())
                        {
                            // The player's unique id is the storage key and the player name is
                            // kept as the favorite's label.
                            FavoritesManager.AddFavorite(P.GetUniqueId(), Favorites.FavoriteType.Player, P.GetPlayerName());
                            Ret = true;
                        }
                    }
                    else
                    {
                        bool Result = FavoritesManager.RemoveFavorite(Id, Favorites.FavoriteType.Player);
                        Ret = true;
                    }
                }
            }
            else
            {
                // A failed account check marks the HTTP response as 403 Forbidden, and the method
                // still returns false as its body.
                WebOperationContext CurrentContext = WebOperationContext.Current;
                CurrentContext.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Forbidden;
            }

            return Ret;
        }

        /// <summary>
        /// Works like the player version, but looks up staff by Data.UniqueID and labels the
        /// favorite with the staff name.
        /// </summary>
        public bool AddRemoveStaffToFavorites(int Id, bool Add)
        {
            bool Ret = false;

            if(DataConnections.DataConnectionsManager.IsAccountValid(true, true))
            {
                if(Data.Game == Games.FM2016 && Id > 0)
                {
                    FavoritesManager FavoritesManager = CoreProcessesManager.GetFavoritesManager();

                    if(Add)
                    {
                        Staff S = ManagedGameData.GetStaff().FirstOrDefault(x => x.Data.UniqueID == Id);

                        if(S.IsNotNull())
                        {
                            FavoritesManager.AddFavorite(S.GetUniqueId(), Favorites.FavoriteType.Staff, S.GetStaffName());
                            Ret = true;
                        }
                    }
                    else
                    {
                        bool Result = FavoritesManager.RemoveFavorite(Id, Favorites.FavoriteType.Staff);
                        Ret = true;
                    }
                }
            }
            else
            {
                WebOperationContext CurrentContext = WebOperationContext.Current;
                CurrentContext.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Forbidden;
            }

            return Ret;
        }

        /// <summary>
        /// Works like the player version, but looks up clubs by Id and stores C.GetId() with the
        /// club short name. GetFavorites matches clubs on the same key.
        /// </summary>
        public bool AddRemoveClubToFavorites(int Id, bool Add)
        {
            bool Ret = false;

            if(DataConnections.DataConnectionsManager.IsAccountValid(true, true))
            {
                if(Data.Game == Games.FM2016 && Id > 0)
                {
                    FavoritesManager FavoritesManager = CoreProcessesManager.GetFavoritesManager();

                    if(Add)
                    {
                        Club C = ManagedGameData.GetClubs().FirstOrDefault(x => x.Id == Id);

                        if(C.IsNotNull())
                        {
                            bool gg = FavoritesManager.AddFavorite(C.GetId(), Favorites.FavoriteType.Club, C.GetClubShortName());
                            Ret = true;
                        }
                    }
                    else
                    {
                        bool Result = FavoritesManager.RemoveFavorite(Id, Favorites.FavoriteType.Club);
                        Ret = true;
                    }
                }
            }
            else
            {
                WebOperationContext CurrentContext = WebOperationContext.Current;
                CurrentContext.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.Forbidden;
            }

            return Ret;
        }



        #endregion





        #region Player Functions

        /// <summary>
        /// Returns null when the game is not FM2016, playerId is not positive, or no loaded player
        /// has that UniqueID.
        /// </summary>
        public ServicePlayerStats GetPlayerStats(int playerId)
        {
            ServicePlayerStats Ret = null;
            if(Data.Game == Games.FM2016 && playerId > 0)
            {
                Player P = ManagedGameData.GetPlayers().FirstOrDefault(x => x.Data.UniqueID == playerId);
                if(P.IsNotNull()) Ret = BuildPlayerStats(P);
            }
            return Ret;
        }

        /// <summary>
        /// Turns one stats object into a named group by reflection. StatsType must be the type
        /// whose public properties are read from StatsClass.
        /// </summary>
        private ServicePlayerStat BuildPlayerStat(Type StatsType, object StatsClass, string Name)
        {
            ServicePlayerStat Ret = ServicePlayerStat.New();
            Ret.StatsType = Name;

            List<ServicePlayerStatItem> Items = new List<ServicePlayerStatItem>();

            PropertyInfo[] Props = StatsType.GetProperties();

            for(int i = 0; i < Props.Length; i++)
            {
                PropertyInfo Prop = Props[i];

                // Every public property is read, including non-numeric ones; only values whose
                // text parses as an int are kept.
                object val = Prop.GetValue(StatsClass, null);
                int iVal = 0;

                // A value such as "2.5", "True" or a name fails the parse and is skipped. For
                // properties Goals=5, Assists=3 and a text property, the items are Goals 5 and
                // Assists 3.
                if(int.TryParse(val.ToString(), out iVal))
                {
                    Items.Add(new ServicePlayerStatItem() { PropertyName = Prop.Name, PropertyValue = iVal });
                }
            }

            // Total is the plain sum of the kept values, so the example above gives 8.
            Ret.Total = Items.Sum(x => x.PropertyValue);
            Ret.Items = Items.ToArray();

            return Ret;
        }

        /// <summary>
        /// Maps a game contract to its service form, or returns null when the contract is null.
        /// </summary>
        private ServiceContract BuildContractService(Contract C)
        {
            ServiceContract Ret = null;

            if(C.IsNotNull())
            {
                Ret = ServiceContract.New();
                // Wage takes the net wage and Salary the gross wage.
                Ret.Wage = C.GetNetWage();
                Ret.Salary = C.GetGrossWage();
                // ToShortDateString formats with the current culture, so the date text depends on
                // the service's locale.
                Ret.SigningOnDate = C.GetStartDate().ToShortDateString();
                Ret.ExpiryDate = C.GetExpiryDate().ToShortDateString();
                Ret.Position = C.GetPlayingPosition();
                Ret.OrdinaryStatus = BuildOrdinaryStatus(C);
                Ret.TransferStatus = BuildTransferStatus(C);
                // The release clause fee and bonus amounts are narrowed to int by explicit casts.
                Ret.ReleaseClauseFee = (int)C.GetReleaseClauseFee();
                Ret.AppearanceFee = (int)C.GetBonuses().AppearanceFee;
                Ret.GoalBonus = (int)C.GetBonuses().GoalBonus;
                Ret.YearlyFeeForIncrease = C.IsIncreaseInWagesForFeeYearly();
            }

            return Ret;
        }





        #endregion

    }
}
