using System;
using System.ServiceModel;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using log4net;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Convert a Player GO to GoalKeeper Attributes
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The GoalKeeper attributes</returns>
        private ServicePlayerGoalKeeperAttributes ConvertPlayerToGKAttributes(Player goPlayer)
        {
            ServicePlayerGoalKeeperAttributes goalkeeperAttributes = new ServicePlayerGoalKeeperAttributes();
            // Every line reads through GoalKeeperAttributes without a null check. If goPlayer or
            // that group is missing, the first read fails and nothing is returned. The same rule
            // holds for the hidden, mental, technical, physical and personality converters.
            goalkeeperAttributes.AerialReach = goPlayer.GoalKeeperAttributes.AerialAbility;
            goalkeeperAttributes.CommandOfArea = goPlayer.GoalKeeperAttributes.CommandOfArea;
            goalkeeperAttributes.Communication = goPlayer.GoalKeeperAttributes.Communication;
            goalkeeperAttributes.Eccentricity = goPlayer.GoalKeeperAttributes.Eccentricity;
            goalkeeperAttributes.Handling = goPlayer.GoalKeeperAttributes.Handling;
            goalkeeperAttributes.Kicking = goPlayer.GoalKeeperAttributes.Kicking;
            goalkeeperAttributes.OneVsOnes = goPlayer.GoalKeeperAttributes.OneOnOnes;
            goalkeeperAttributes.Reflexes = goPlayer.GoalKeeperAttributes.Reflexes;
            goalkeeperAttributes.Rushingtendency = goPlayer.GoalKeeperAttributes.RushingOut;
            goalkeeperAttributes.PunchingTendency = goPlayer.GoalKeeperAttributes.TendencyToPunch;
            goalkeeperAttributes.Throwing = goPlayer.GoalKeeperAttributes.Throwing;
            return goalkeeperAttributes;
        }

        /// <summary>
        /// Convert a Player GO to Hidden Attributes
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Hidden attributes</returns>
        private ServicePlayerHiddenAttributes ConvertPlayerToHiddenAttributes(Player goPlayer)
        {
            ServicePlayerHiddenAttributes hiddenAttributes = new ServicePlayerHiddenAttributes();
            // Only five hidden values are copied. Any hidden attribute the player holds beyond
            // these never reaches the client.
            hiddenAttributes.Consistency = goPlayer.HiddenAttributes.Consistency;
            hiddenAttributes.Dirtiness = goPlayer.HiddenAttributes.Dirtiness;
            hiddenAttributes.ImportantMatches = goPlayer.HiddenAttributes.ImportantMatches;
            hiddenAttributes.InjuryProneness = goPlayer.HiddenAttributes.InjuryProness;
            hiddenAttributes.Versatility = goPlayer.HiddenAttributes.Versatility;
            return hiddenAttributes;
        }

        /// <summary>
        /// Convert a Player GO to Mental Attributes
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Mental attributes</returns>
        private ServicePlayerMentalAttributes ConvertPlayerToMentalAttributes(Player goPlayer)
        {
            ServicePlayerMentalAttributes mentalAttributes = new ServicePlayerMentalAttributes();
            mentalAttributes.Aggression = goPlayer.MentalAttributes.Aggression;
            mentalAttributes.Anticipation = goPlayer.MentalAttributes.Anticipation;
            mentalAttributes.Bravery = goPlayer.MentalAttributes.Bravery;
            mentalAttributes.Composure = goPlayer.MentalAttributes.Composure;
            mentalAttributes.Concentration = goPlayer.MentalAttributes.Concentration;
            mentalAttributes.Decisions = goPlayer.MentalAttributes.Decisions;
            mentalAttributes.Determination = goPlayer.MentalAttributes.Determination;
            mentalAttributes.Flair = goPlayer.MentalAttributes.Flair;
            mentalAttributes.Leadership = goPlayer.MentalAttributes.Influence;
            mentalAttributes.OffTheBall = goPlayer.MentalAttributes.OffTheBall;
            mentalAttributes.Positioning = goPlayer.MentalAttributes.Positioning;
            mentalAttributes.Teamwork = goPlayer.MentalAttributes.Teamwork;
            mentalAttributes.Vision = goPlayer.MentalAttributes.Creativity;
            mentalAttributes.WorkRate = goPlayer.MentalAttributes.Workrate;
            return mentalAttributes;
        }

        /// <summary>
        /// Convert a Player GO to Technical Attributes
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Technical attributes</returns>
        private ServicePlayerTechnicalAttributes ConvertPlayerToTechnicalAttributes(Player goPlayer)
        {
            ServicePlayerTechnicalAttributes technicalAttributes = new ServicePlayerTechnicalAttributes();
            technicalAttributes.Corners = goPlayer.TechnicalAttributes.Corners;
            technicalAttributes.Crossing = goPlayer.TechnicalAttributes.Crossing;
            technicalAttributes.Dribbling = goPlayer.TechnicalAttributes.Dribbling;
            technicalAttributes.Finishing = goPlayer.TechnicalAttributes.Finishing;
            technicalAttributes.FirstTouch = goPlayer.TechnicalAttributes.FirstTouch;
            technicalAttributes.FreeKicks = goPlayer.TechnicalAttributes.Freekicks;
            technicalAttributes.Heading = goPlayer.TechnicalAttributes.Heading;
            technicalAttributes.LongShots = goPlayer.TechnicalAttributes.LongShots;
            technicalAttributes.LongThrows = goPlayer.TechnicalAttributes.Longthrows;
            technicalAttributes.Marking = goPlayer.TechnicalAttributes.Marking;
            technicalAttributes.Passing = goPlayer.TechnicalAttributes.Passing;
            // PenaltyTaking maps to Penalties. This is another renamed pair that a name-based
            // automatic mapping would miss.
            technicalAttributes.Penalties = goPlayer.TechnicalAttributes.PenaltyTaking;
            technicalAttributes.Tackling = goPlayer.TechnicalAttributes.Tackling;
            technicalAttributes.Technique = goPlayer.TechnicalAttributes.Technique;
            return technicalAttributes;
        }

        /// <summary>
        /// Convert a Player GO to Physical Attributes
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Physical attributes</returns>
        private ServicePlayerPhysicalAttributes ConvertPlayerToPhysicalAttributes(Player goPlayer)
        {
            ServicePlayerPhysicalAttributes physicalAttributes = new ServicePlayerPhysicalAttributes();
            physicalAttributes.Acceleration = goPlayer.PhysicalAttributes.Acceleration;
            physicalAttributes.Agility = goPlayer.PhysicalAttributes.Agility;
            physicalAttributes.Balance = goPlayer.PhysicalAttributes.Balance;
            physicalAttributes.JumpingReach = goPlayer.PhysicalAttributes.Jumping;
            physicalAttributes.NaturalFitness = goPlayer.PhysicalAttributes.NaturalFitness;
            physicalAttributes.Pace = goPlayer.PhysicalAttributes.Pace;
            physicalAttributes.Stamina = goPlayer.PhysicalAttributes.Stamina;
            physicalAttributes.Strength = goPlayer.PhysicalAttributes.Strength;
            // Foot strengths are sent with the physical attributes rather than in a group of their
            // own. A client looking for LeftFoot and RightFoot will find them here.
            physicalAttributes.LeftFoot = goPlayer.PhysicalAttributes.LeftFoot;
            physicalAttributes.RightFoot = goPlayer.PhysicalAttributes.RightFoot;
            return physicalAttributes;
        }

        /// <summary>
        /// Convert a Player GO to Player Personality
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Player Personality attributes</returns>
        private ServicePersonPersonality ConvertPlayerToPersonality(Player goPlayer)
        {
            ServicePersonPersonality personality = new ServicePersonPersonality();
            // Each personality value is copied one for one with the same name. A field added to
            // the game's personality group must also be added here, or it stays invisible to
            // clients.
            personality.Adaptability = goPlayer.PersonalityAttributes.Adaptability;
            personality.Ambition = goPlayer.PersonalityAttributes.Ambition;
            personality.Controversy = goPlayer.PersonalityAttributes.Controversy;
            personality.Loyalty = goPlayer.PersonalityAttributes.Loyalty;
            personality.Pressure = goPlayer.PersonalityAttributes.Pressure;
            personality.Professional = goPlayer.PersonalityAttributes.Professional;
            personality.Sportsmanship = goPlayer.PersonalityAttributes.Sportsmanship;
            personality.Temperament = goPlayer.PersonalityAttributes.Temperament;
            return personality;
        }

        /// <summary>
        /// Convert a Player GO to Player Reputation
        /// </summary>
        /// <param name="goPlayer">The player</param>
        /// <returns>The Player Reputation attributes</returns>
        private ServicePersonReputation ConvertPlayerToReputation(Player goPlayer)
        {
            ServicePersonReputation reputation = new ServicePersonReputation();
            // Reputation values are read directly from the player, not from a nested attribute
            // group. So this method only needs goPlayer itself to be non-null.
            reputation.CurrentReputation = goPlayer.CurrentReputation;
            reputation.HomeReputation = goPlayer.HomeReputation;
            reputation.WorldReputation = goPlayer.WorldReputation;
            return reputation;
        }

        /// <summary>
        /// Builds the basic identity and estimate details for a player. Unlike the other
        /// converters, it has no summary block. Like them, it returns a new object on every call,
        /// so callers should not expect a shared instance.
        /// </summary>
        private ServicePlayerDetails ConvertPlayerToDetails(Player goPlayer)
        {
            ServicePlayerDetails details = new ServicePlayerDetails();
            details.Name = goPlayer.FirstName;
            details.LastName = goPlayer.LastName;
            // Id comes from the game's unique id. Clients that send edits back presumably identify
            // the player by it, so it must not be swapped for another identifier.
            details.Id = goPlayer.UID;
            details.Nationality = goPlayer.Nationalities;
            details.Birthday = goPlayer.DateOfBirth;
            details.ValueEstimation = goPlayer.Value;
            return details;
        }
    }
}
