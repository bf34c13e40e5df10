using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Settings;

namespace FMRTEService
{
    /// <summary>
    /// The operations neither version of the service held (the Save operations, the current screen's
    /// player, the presets, the player picker, freezing a club's staff) and the helpers the other
    /// pieces call that neither version held.
    /// </summary>
    public partial class FMRTEService : IFMRTEService
    {
        // The presets the editor's team buttons apply to each player.
        private const string TeamHealPreset = "MentalHealTeam";
        private const string TeamInspirePreset = "InspireTeam";
        private const string TeamRemoveBansPreset = "RemoveBans";
        private const string TeamDestroyPreset = "DestroyTeams";

        /// <summary>
        /// The player the game shows; null when no game data is loaded or the screen shows no
        /// player.
        /// </summary>
        public ServicePlayer GetCurrentScreenPlayer()
        {
            ServicePlayer result = null;
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                Player player = Global.ActiveObject as Player;
                if (player != null)
                    result = ToServicePlayer(player);
            }
            return result;
        }

        /// <summary>
        /// The presets the action manager holds, with their categories.
        /// </summary>
        public ServicePreset[] GetPresets()
        {
            return ActionManager.listRegisteredCommandsWithCategory()
                .SelectMany(category => category.Value.Select(name => new ServicePreset { Name = name, Category = category.Key }))
                .OrderBy(p => p.Name).ToArray();
        }

        /// <summary>
        /// As GetTeamsForPicker, for players: a number is matched against the player IDs only,
        /// other text against the names, the first 15 matches sorted by name.
        /// </summary>
        public ServicePlayerBasic[] GetPlayersForPicker(string query)
        {
            ServicePlayerBasic[] output = null;
            if (!string.IsNullOrWhiteSpace(query) && ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                query = query.ToLower();
                List<Player> players = int.TryParse(query, out int id)
                    ? ObjectManager.Players.Where(p => p.ID == id).ToList()
                    : ObjectManager.Players.Where(p => p.DisplayedName.ToLower().Contains(query)).Take(15).ToList();
                output = players.Select(p => new ServicePlayerBasic { PlayerUID = p.ID, PlayerName = p.DisplayedName })
                    .OrderBy(p => p.PlayerName).ToArray();
            }
            return output;
        }

        /// <summary>
        /// As FreezeTeam, for the staff members under contract with the club.
        /// </summary>
        public bool FreezeAllStaff(int clubId, bool freeze)
        {
            bool gameCall = false;

            if (FMRTESettings.Config.DebugMode || Global.IngameDate.Year == FMRTESettings.Config.ResetYear)
            {
                if (ObjectManager.DataLoaded != GameLoadedStatus.Loaded) return gameCall;
                if (clubId <= 0) return gameCall;

                List<Staff> staff = ClubStaff(clubId);
                if (staff.Count > 0)
                {
                    if (freeze) staff.ForEach(s => Freezer.GetInstance().AddStaff(s));
                    else staff.ForEach(s => Freezer.GetInstance().RemoveStaff(s));
                    gameCall = true;
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
            }

            return gameCall;
        }

        /// <summary>
        /// Writes the player's values back into the game: the player's own values and its attribute
        /// groups, as GetPlayers gives them. False for an unknown player.
        /// </summary>
        public bool SavePlayer(ServicePlayer player)
        {
            Player target = SaveTarget(ObjectManager.Players, player == null ? 0 : player.Id);
            if (target == null)
                return false;

            target.CA = (short)player.CA;
            target.PA = (short)player.PA;
            target.Value = player.Value;
            target.Morale = (byte)player.Morale;
            target.Condition = (short)player.Condition;
            target.CurrentReputation = (short)player.CurrentReputation;
            target.HomeReputation = (short)player.HomeReputation;
            target.WorldReputation = (short)player.WorldReputation;
            target.Height = (short)player.Height;
            target.Weight = (short)player.Weight;
            if (player.TechnicalAttributes != null)
            {
                TechnicalAttributes t = target.TechnicalAttributes;
                ServicePlayerTechnicalAttributes s = player.TechnicalAttributes;
                t.Corners = s.Corners; t.Crossing = s.Crossing; t.Dribbling = s.Dribbling; t.Finishing = s.Finishing;
                t.FirstTouch = s.FirstTouch; t.Freekicks = s.FreeKicks; t.Heading = s.Heading; t.LongShots = s.LongShots;
                t.Longthrows = s.LongThrows; t.Marking = s.Marking; t.Passing = s.Passing; t.PenaltyTaking = s.Penalties;
                t.Tackling = s.Tackling; t.Technique = s.Technique;
            }
            if (player.MentalAttributes != null)
            {
                MentalAttributes t = target.MentalAttributes;
                ServicePlayerMentalAttributes s = player.MentalAttributes;
                t.Aggression = s.Aggression; t.Anticipation = s.Anticipation; t.Bravery = s.Bravery; t.Composure = s.Composure;
                t.Concentration = s.Concentration; t.Decisions = s.Decisions; t.Determination = s.Determination; t.Flair = s.Flair;
                t.Influence = s.Leadership; t.OffTheBall = s.OffTheBall; t.Positioning = s.Positioning; t.Teamwork = s.Teamwork;
                t.Creativity = s.Vision; t.Workrate = s.WorkRate;
            }
            if (player.PhysicalAttributes != null)
            {
                PhysicalAttributes t = target.PhysicalAttributes;
                ServicePlayerPhysicalAttributes s = player.PhysicalAttributes;
                t.Acceleration = s.Acceleration; t.Agility = s.Agility; t.Balance = s.Balance; t.Jumping = s.JumpingReach;
                t.NaturalFitness = s.NaturalFitness; t.Pace = s.Pace; t.Stamina = s.Stamina; t.Strength = s.Strength;
                t.LeftFoot = s.LeftFoot; t.RightFoot = s.RightFoot;
            }
            if (player.HiddenAttributes != null)
            {
                HiddenAttributes t = target.HiddenAttributes;
                ServicePlayerHiddenAttributes s = player.HiddenAttributes;
                t.Consistency = s.Consistency; t.Dirtiness = s.Dirtiness; t.ImportantMatches = s.ImportantMatches;
                t.InjuryProness = s.InjuryProneness; t.Versatility = s.Versatility;
            }
            if (player.GoalKeeperAttributes != null)
            {
                GoalKeeperAttributes t = target.GoalKeeperAttributes;
                ServicePlayerGoalKeeperAttributes s = player.GoalKeeperAttributes;
                t.AerialAbility = s.AerialReach; t.CommandOfArea = s.CommandOfArea; t.Communication = s.Communication;
                t.Eccentricity = s.Eccentricity; t.Handling = s.Handling; t.Kicking = s.Kicking; t.OneOnOnes = s.OneVsOnes;
                t.Reflexes = s.Reflexes; t.RushingOut = s.Rushingtendency; t.TendencyToPunch = s.PunchingTendency;
                t.Throwing = s.Throwing;
            }
            if (player.Personality != null)
                SavePersonality(target.PersonalityAttributes, player.Personality);
            return true;
        }

        /// <summary>
        /// Writes the staff member's values back into the game, as GetStaff gives them. False for an
        /// unknown staff member.
        /// </summary>
        public bool SaveStaff(ServiceStaff staff)
        {
            Staff target = SaveTarget(ObjectManager.NonPlayingStaff, staff == null ? 0 : staff.Id);
            if (target == null)
                return false;

            if (staff.PersonReputation != null)
            {
                target.CurrentReputation = (short)staff.PersonReputation.CurrentReputation;
                target.HomeReputation = (short)staff.PersonReputation.HomeReputation;
                target.WorldReputation = (short)staff.PersonReputation.WorldReputation;
            }
            if (staff.Personality != null)
                SavePersonality(target.StaffPersonality, staff.Personality);
            if (staff.ManagerRoleAttributes != null)
            {
                StaffMentalAttributes t = target.StaffMentalAttributes;
                ServiceStaffRoleAttributes s = staff.ManagerRoleAttributes;
                t.Adaptability = s.Adapting; t.Determination = s.Determination; t.JudgingPlayerPotential = s.Judging_Player_Potential;
                t.JudgingPlayerAbility = s.Judging_Player_Ability; t.TacticalKnowledge = s.Knowledge_of_Game;
                target.CoachingAttributes.ManManagement = s.Man_Management;
            }
            if (staff.Coaching != null)
            {
                CoachingAttributes t = target.CoachingAttributes;
                ServiceStaffCoachingAttributes s = staff.Coaching;
                t.Attacking = s.Attacking; t.Defending = s.Defending; t.Fitness = s.Fitness; t.Goalkeepers = s.Goalkeeping;
                t.Mental = s.Mental; t.Tactical = s.Tactical; t.Technical = s.Technical; t.WorkingWithYoungsters = s.Working_with_Youngsters;
            }
            if (staff.ChairmanAttributes != null)
            {
                ChairmanAttributes t = target.ChairmanAttributes;
                ServiceStaffChairmanAttributes s = staff.ChairmanAttributes;
                t.Business = s.Business; t.Interference = s.Interference; t.Patience = s.Patience; t.Resources = s.Resources;
            }
            return true;
        }

        /// <summary>
        /// Writes the club's values back into the game, as GetFullClub gives them (those the game
        /// objects let be written), with the first team's match preparation. False for an unknown
        /// club.
        /// </summary>
        public bool SaveClub(ServiceClub club)
        {
            Club target = SaveTarget(ObjectManager.Clubs, club == null ? 0 : club.Id);
            if (target == null)
                return false;

            target.Reputation = (short)club.Reputation;
            target.YearFounded = club.YearFounded;
            target.ChairmanStatus = (short)club.ChairmanStatus;
            target.TrainingFacilities = (byte)club.TrainingFacilities;
            target.YouthFacilities = (byte)club.YouthFacilities;
            target.Morale = (byte)club.Morale;
            if (target.Finances != null)
            {
                target.Finances.CorporateFacilities = (byte)club.CorporateFacilities;
                if (club.Finances != null)
                {
                    target.Finances.WageBudget = club.Finances.SalaryBudget;
                    target.Finances.SeasonTransferBudget = club.Finances.TransferBudget;
                    target.Finances.Balance = club.Finances.OpeningBalance;
                }
            }
            if (club.MatchPreparation != null && target.Teams != null && target.Teams.Length > 0 && target.Teams[0].MatchPreparation != null)
            {
                List<TacticFamiliarity> preparation = target.Teams[0].MatchPreparation;
                for (int i = 0; i < Math.Min(preparation.Count, club.MatchPreparation.Length); i++)
                    ApplyTacticFamiliarity(preparation[i], club.MatchPreparation[i]);
            }
            return true;
        }

        /// <summary>
        /// Writes the retirement's dates back into the game. False when the player has no
        /// retirement entry.
        /// </summary>
        public bool SaveRetirement(ServiceRetirement retirement)
        {
            if (!SaveAllowed())
                return false;
            Retire target = retirement == null ? null : ObjectManager.Retirements.FirstOrDefault(r => r.Person != null && r.Person.ID == retirement.PlayerId);
            if (target == null)
                return false;

            target.Date = DateTime.Parse(retirement.RetireDate);
            if (!string.IsNullOrEmpty(retirement.AnnouncedDate))
                target.StartDate = DateTime.Parse(retirement.AnnouncedDate);
            return true;
        }

        /// <summary>
        /// The player, staff member or club to save into: null when the game data is not
        /// loaded (the answer is then 500, as for the freeze operations) or nothing has the id.
        /// </summary>
        private static T SaveTarget<T>(List<T> objects, int id) where T : BaseObject
        {
            return SaveAllowed() && id > 0 ? objects.FirstOrDefault(o => o.ID == id) : null;
        }

        private static bool SaveAllowed()
        {
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
                return true;
            WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
            return false;
        }

        private static void SavePersonality(PersonalityAttributes target, ServicePersonPersonality personality)
        {
            target.Adaptability = (sbyte)personality.Adaptability; target.Ambition = (sbyte)personality.Ambition;
            target.Loyalty = (sbyte)personality.Loyalty; target.Pressure = (sbyte)personality.Pressure;
            target.Professional = (sbyte)personality.Professional; target.Sportsmanship = (sbyte)personality.Sportsmanship;
            target.Temperament = (sbyte)personality.Temperament; target.Controversy = (sbyte)personality.Controversy;
        }

        /// <summary>
        /// Applies the preset (an action of the action manager) to each player, as the editor's team
        /// buttons do; true when it ran on any of them.
        /// </summary>
        private bool PerformPreset(string presetName, List<Player> players)
        {
            bool executed = false;
            foreach (Player player in players)
                executed |= ActionManager.ApplyTo(presetName, player.MemoryAddress, DestinationType.Player) == ActionResult.ActionExecuted.ToString();
            return executed;
        }

        /// <summary>
        /// The staff members under contract with the club.
        /// </summary>
        private static List<Staff> ClubStaff(int clubId)
        {
            return ObjectManager.NonPlayingStaff.Where(s => s.HasContract && s.Contract.Club != null && s.Contract.Club.ID == clubId).ToList();
        }

        private ServiceStaff[] GetStaffs(Club club)
        {
            return ClubStaff(club.ID).Select(MapStaff).ToArray();
        }

        private ServicePlayerInjury[] ToServicePlayerInjuries(Player player)
        {
            return player.PlayerInjuries == null ? new ServicePlayerInjury[0] : player.PlayerInjuries
                .Select(i => new ServicePlayerInjury { Name = i.Injury != null ? i.Injury.Name : string.Empty, MinimumDays = i.MinimumDays, ExtraDays = i.ExtraDays })
                .ToArray();
        }

        /// <summary>
        /// The player's attribute groups, each with its values and their total.
        /// </summary>
        private ServicePlayerStats GetNewServicePlayerStats(Player player)
        {
            return new ServicePlayerStats
            {
                Stats = new[]
                {
                    GetNewServicePlayerStat(typeof(TechnicalAttributes), player.TechnicalAttributes, "Technical"),
                    GetNewServicePlayerStat(typeof(MentalAttributes), player.MentalAttributes, "Mental"),
                    GetNewServicePlayerStat(typeof(PhysicalAttributes), player.PhysicalAttributes, "Physical"),
                    GetNewServicePlayerStat(typeof(GoalKeeperAttributes), player.GoalKeeperAttributes, "Goalkeeping"),
                    GetNewServicePlayerStat(typeof(HiddenAttributes), player.HiddenAttributes, "Hidden"),
                    GetNewServicePlayerStat(typeof(PersonalityAttributes), player.PersonalityAttributes, "Personality")
                }
            };
        }
    }

    /// <summary>
    /// The favourite types the service stores its favourites under.
    /// </summary>
    internal static class FavoriteType
    {
        public const string PLAYER = "PLAYER";
        public const string STAFF = "STAFF";
        public const string CLUB = "CLUB";
    }
}
