using Norvatec.Framework.Freezer;
using Norvatec.Framework.GameObjects;
using System.Collections.Generic;
using System.Linq;

namespace Norvatec.Services
{
    public partial class NORVATECService : IFMRTEService
    {
        /// <summary>
        /// Converts each player without its contract details and returns the array sorted by Name
        /// with the default string comparer, so null names come first. An empty list gives an empty
        /// array.
        /// </summary>
        private ServicePlayer[] ToServicePlayer(List<Player> players)
        {
            ServicePlayer[] spArr = null;
            List<ServicePlayer> sp = new List<ServicePlayer>();
            foreach (Player player in players)
            {
                // Passing false here only drops Contract; hidden attributes are still filled for
                // list entries.
                var newPlayer = ToServicePlayer(player, false);
                sp.Add(newPlayer);
            }
            spArr = sp.OrderBy(ec => ec.Name).ToArray();
            return spArr;
        }
        private ServicePlayer ToServicePlayer(Player player, bool includeHiddenAttributes = true)
        {
            ServicePlayer newPlayer = new ServicePlayer();

            newPlayer.Id = player.Id;
            newPlayer.Name = player.Name;
            newPlayer.Age = player.Age;
            newPlayer.CA = player.CA;
            newPlayer.PA = player.PA;
            // A player with no Positions gets a null description here, but the call to
            // ToServicePositions further down still reads player.Positions.
            newPlayer.PositionsDesc = player.Positions != null ? player.Positions.Description : null;
            newPlayer.BestPosition = player.BestPosition;
            // Wage is formatted with the current culture, and Salary stays null when there is no
            // contract.
            newPlayer.Salary = player.HasContract ? player.Contract.Wage.ToString() : null;
            // Club and Nation are read without null checks, so each player must have both.
            newPlayer.ClubId = player.Club.Id;
            newPlayer.Club = player.Club.Name;
            newPlayer.Nationality = player.Nation.Name;
            // The short date pattern follows the current culture.
            newPlayer.DateOfBirth = player.DateOfBirth.ToShortDateString();
            newPlayer.CurrentReputation = player.CurrentReputation;
            newPlayer.HomeReputation = player.HomeReputation;
            newPlayer.WorldReputation = player.WorldReputation;
            newPlayer.LeftFoot = player.LeftFoot;
            newPlayer.RightFoot = player.RightFoot;
            newPlayer.Height = player.Height;
            newPlayer.Weight = player.Weight;
            newPlayer.Value = player.MarketValue;
            newPlayer.Morale = player.Morale;
            newPlayer.Condition = player.Condition;
            newPlayer.Transfer = player.Transfer;
            // This is the frozen state at conversion time, read from the shared Freezer instance.
            newPlayer.IsFrozen = Freezer.Instance.IsFrozen(player);
            // Every converted player starts unselected.
            newPlayer.IsSelected = new bool?(false);
            newPlayer.PictureUrl = new PlayerPictureProvider().GetPictureUrl(player.Id, "");
            newPlayer.MainPosition = player.MainPosition;
            newPlayer.SecondaryMainPosition = player.SecondaryMainPosition;
            newPlayer.MainPositionsMap = player.MainPositionsMap;
            newPlayer.BestPositionsMap = player.BestPositionsMap;
            // Contract is checked for null before HasContract is read. A release clause of zero or
            // less counts as no clause.
            newPlayer.HasReleaseClause = player.Contract != null && player.HasContract && player.Contract.ReleaseClause > 0;
            newPlayer.TechnicalAttributes = ToServicePlayerTechnicalAttributes(player);
            newPlayer.MentalAttributes = ToServicePlayerMentalAttributes(player);
            newPlayer.PhysicalAttributes = ToServicePlayerPhysicalAttributes(player);
            newPlayer.Personality = ToServicePlayerPersonality(player);
            newPlayer.Injuries = ToServicePlayerInjuries(player);
            newPlayer.Statistics = ToServicePlayerStatistics(player);
            newPlayer.HiddenAttributes = ToServicePlayerHiddenAttributes(player);
            newPlayer.GoalKeeperAttributes = ToServicePlayerGoalKeeperAttributes(player);
            newPlayer.Positions = ToServicePositions(player);
            // Only this flag gates the contract; HiddenAttributes above is always filled.
            newPlayer.Contract = player.HasContract && includeHiddenAttributes ? ToServiceContract(player.Contract) : null;

            return newPlayer;
        }

        /// <summary>
        /// Expects player.Positions to be non-null.
        /// </summary>
        private ServicePositions ToServicePositions(Player player)
        {
            ServicePositions servicePositions = new ServicePositions();
            servicePositions.DefenderCenter = player.Positions.DefenderCenter;
            servicePositions.DefenderLeft = player.Positions.DefenderLeft;
            servicePositions.DefenderRight = player.Positions.DefenderRight;
            servicePositions.DefensiveMidfielder = player.Positions.DefensiveMidfielder;
            servicePositions.ForwardCenter = player.Positions.ForwardCenter;
            servicePositions.GoalKeeper = player.Positions.GoalKeeper;
            servicePositions.MidfielderCenter = player.Positions.MidfielderCenter;
            servicePositions.MidfielderLeft = player.Positions.MidfielderLeft;
            servicePositions.MidfielderRight = player.Positions.MidfielderRight;
            servicePositions.OffensiveMidfielderCenter = player.Positions.OffensiveMidfielderCenter;
            servicePositions.OffensiveMidfielderLeft = player.Positions.OffensiveMidfielderLeft;
            servicePositions.OffensiveMidfielderRight = player.Positions.OffensiveMidfielderRight;
            servicePositions.WingBackLeft = player.Positions.WingBackLeft;
            servicePositions.WingBackRight = player.Positions.WingBackRight;
            servicePositions.Sweeper = player.Positions.Sweeper;
            return servicePositions;
        }

        /// <summary>
        /// These are copied for every player, not only goalkeepers, and player.GoalKeeperAttributes
        /// must be non-null.
        /// </summary>
        private ServicePlayerGoalKeeperAttributes ToServicePlayerGoalKeeperAttributes(Player player)
        {
            ServicePlayerGoalKeeperAttributes goalKeeperAttributes = new ServicePlayerGoalKeeperAttributes();
            goalKeeperAttributes.AerialReach = player.GoalKeeperAttributes.AerialReach;
            goalKeeperAttributes.CommandOfArea = player.GoalKeeperAttributes.CommandOfArea;
            goalKeeperAttributes.Communication = player.GoalKeeperAttributes.Communication;
            goalKeeperAttributes.Eccentricity = player.GoalKeeperAttributes.Eccentricity;
            goalKeeperAttributes.Handling = player.GoalKeeperAttributes.Handling;
            goalKeeperAttributes.Kicking = player.GoalKeeperAttributes.Kicking;
            goalKeeperAttributes.OneVsOnes = player.GoalKeeperAttributes.OneVsOnes;
            goalKeeperAttributes.PunchingTendency = player.GoalKeeperAttributes.PunchingTendency;
            goalKeeperAttributes.Reflexes = player.GoalKeeperAttributes.Reflexes;
            goalKeeperAttributes.Rushingtendency = player.GoalKeeperAttributes.Rushingtendency;
            goalKeeperAttributes.Throwing = player.GoalKeeperAttributes.Throwing;
            return goalKeeperAttributes;
        }

        /// <summary>
        /// Expects player.HiddenAttributes to be non-null.
        /// </summary>
        private ServicePlayerHiddenAttributes ToServicePlayerHiddenAttributes(Player player)
        {
            ServicePlayerHiddenAttributes hiddenAttributes = new ServicePlayerHiddenAttributes();
            hiddenAttributes.Consistency = player.HiddenAttributes.Consistency;
            hiddenAttributes.Dirtiness = player.HiddenAttributes.Dirtiness;
            hiddenAttributes.ImportantMatches = player.HiddenAttributes.ImportantMatches;
            hiddenAttributes.InjuryProneness = player.HiddenAttributes.InjuryProneness;
            hiddenAttributes.Versatility = player.HiddenAttributes.Versatility;
            return hiddenAttributes;
        }
    }
}
