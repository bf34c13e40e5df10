using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using System.Collections.Generic;
using System.Linq;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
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
        private ServicePlayer ToServicePlayer(Player player, bool includeContract = true)
        {
            ServicePlayer newPlayer = new ServicePlayer();

            newPlayer.Id = player.ID;
            newPlayer.Name = player.DisplayedName;
            newPlayer.Age = player.Age;
            newPlayer.CA = player.CA;
            newPlayer.PA = player.PA;
            // A player with no Positions gets a null description here, but the call to
            // ToServicePositions further down still reads player.Positions.
            newPlayer.PositionsDesc = player.Positions != null ? player.Positions.PositionsDesc : null;
            // Wage is formatted with the current culture, and Salary stays null when there is no
            // contract.
            newPlayer.Salary = player.HasContract ? player.Contract.Wage.ToString() : null;
            // The contract's club and Nation are read without null checks, so each player must
            // have both.
            newPlayer.ClubId = player.Contract.Club.ID;
            newPlayer.Club = player.Contract.Club.Name;
            newPlayer.Nationality = player.Nation.Name;
            // The short date pattern follows the current culture.
            newPlayer.DateOfBirth = player.DateOfBirth.ToShortDateString();
            newPlayer.CurrentReputation = player.CurrentReputation;
            newPlayer.HomeReputation = player.HomeReputation;
            newPlayer.WorldReputation = player.WorldReputation;
            newPlayer.LeftFoot = player.PhysicalAttributes.LeftFoot;
            newPlayer.RightFoot = player.PhysicalAttributes.RightFoot;
            newPlayer.Height = player.Height;
            newPlayer.Weight = player.Weight;
            newPlayer.Value = player.Value;
            newPlayer.Morale = player.Morale;
            newPlayer.Condition = player.Condition;
            // This is the frozen state at conversion time, read from the shared Freezer instance.
            newPlayer.IsFrozen = Freezer.GetInstance().IsFrozen(player);
            // Every converted player starts unselected.
            newPlayer.IsSelected = false;
            newPlayer.TechnicalAttributes = ConvertPlayerToTechnicalAttributes(player);
            newPlayer.MentalAttributes = ConvertPlayerToMentalAttributes(player);
            newPlayer.PhysicalAttributes = ConvertPlayerToPhysicalAttributes(player);
            newPlayer.Personality = ConvertPlayerToPersonality(player);
            newPlayer.Injuries = ToServicePlayerInjuries(player);
            newPlayer.Statistics = GetNewServicePlayerStats(player);
            newPlayer.HiddenAttributes = ToServicePlayerHiddenAttributes(player);
            newPlayer.GoalKeeperAttributes = ToServicePlayerGoalKeeperAttributes(player);
            newPlayer.Positions = ToServicePositions(player);
            // Only this flag gates the contract; HiddenAttributes above is always filled.
            newPlayer.Contract = player.HasContract && includeContract ? GetNewServiceContract(player.Contract) : null;

            return newPlayer;
        }

        /// <summary>
        /// Expects player.Positions to be non-null.
        /// </summary>
        private ServicePositions ToServicePositions(Player player)
        {
            ServicePositions servicePositions = new ServicePositions();
            servicePositions.DefenderCenter = player.Positions.DefenderCentral;
            servicePositions.DefenderLeft = player.Positions.DefenderLeft;
            servicePositions.DefenderRight = player.Positions.DefenderRight;
            servicePositions.DefensiveMidfielder = player.Positions.DefensiveMidfielder;
            servicePositions.ForwardCenter = player.Positions.Striker;
            servicePositions.GoalKeeper = player.Positions.Goalkeeper;
            servicePositions.MidfielderCenter = player.Positions.MidfielderCentral;
            servicePositions.MidfielderLeft = player.Positions.MidfielderLeft;
            servicePositions.MidfielderRight = player.Positions.MidfielderRight;
            servicePositions.OffensiveMidfielderCenter = player.Positions.AttackingMidCentral;
            servicePositions.OffensiveMidfielderLeft = player.Positions.AttackingMidLeft;
            servicePositions.OffensiveMidfielderRight = player.Positions.AttackingMidRight;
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
            goalKeeperAttributes.AerialReach = player.GoalKeeperAttributes.AerialAbility;
            goalKeeperAttributes.CommandOfArea = player.GoalKeeperAttributes.CommandOfArea;
            goalKeeperAttributes.Communication = player.GoalKeeperAttributes.Communication;
            goalKeeperAttributes.Eccentricity = player.GoalKeeperAttributes.Eccentricity;
            goalKeeperAttributes.Handling = player.GoalKeeperAttributes.Handling;
            goalKeeperAttributes.Kicking = player.GoalKeeperAttributes.Kicking;
            goalKeeperAttributes.OneVsOnes = player.GoalKeeperAttributes.OneOnOnes;
            goalKeeperAttributes.PunchingTendency = player.GoalKeeperAttributes.TendencyToPunch;
            goalKeeperAttributes.Reflexes = player.GoalKeeperAttributes.Reflexes;
            goalKeeperAttributes.Rushingtendency = player.GoalKeeperAttributes.RushingOut;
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
            hiddenAttributes.InjuryProneness = player.HiddenAttributes.InjuryProness;
            hiddenAttributes.Versatility = player.HiddenAttributes.Versatility;
            return hiddenAttributes;
        }
    }
}
