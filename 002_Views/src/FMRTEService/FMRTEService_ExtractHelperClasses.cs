using System;
using System.ServiceModel;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using log4net;
using System.Xml.XPath;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Org.BouncyCastle.Utilities.Encoders;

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
            // Every line reads through goalkeeper_attributes without a null check. If goPlayer or
            // that group is missing, the first read fails and nothing is returned. The same rule
            // holds for the hidden, mental, technical, physical and personality converters.
            goalkeeperAttributes.GoalKeepingAerialReach = goPlayer.goalkeeper_attributes.aerial_reach;
            goalkeeperAttributes.GoalKeepingCommandOfArea = goPlayer.goalkeeper_attributes.command_of_area;
            goalkeeperAttributes.GoalKeepingCommunication = goPlayer.goalkeeper_attributes.communication;
            goalkeeperAttributes.GoalKeepingEccentricity = goPlayer.goalkeeper_attributes.eccentricity;
            goalkeeperAttributes.GoalKeepingHandling = goPlayer.goalkeeper_attributes.handling;
            goalkeeperAttributes.GoalKeepingKicking = goPlayer.goalkeeper_attributes.kicking;
            goalkeeperAttributes.GoalKeepingOneOnOnes = goPlayer.goalkeeper_attributes.one_on_ones;
            goalkeeperAttributes.GoalKeepingReflexes = goPlayer.goalkeeper_attributes.reflexes;
            goalkeeperAttributes.GoalKeepingRushingOut = goPlayer.goalkeeper_attributes.rushing_out;
            goalkeeperAttributes.GoalKeepingTendencyToPunch = goPlayer.goalkeeper_attributes.tendency_to_punch;
            goalkeeperAttributes.GoalKeepingThrowing = goPlayer.goalkeeper_attributes.throwing;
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
            hiddenAttributes.Consistency = goPlayer.hidden_attributes.consistency;
            // The transfer field is named DirtinessIngame while the source is plain dirtiness. The
            // names differ on purpose, so match on meaning, not spelling, when adding fields.
            hiddenAttributes.DirtinessIngame = goPlayer.hidden_attributes.dirtiness;
            hiddenAttributes.ImportantMatches = goPlayer.hidden_attributes.important_matches;
            hiddenAttributes.InjuryProneness = goPlayer.hidden_attributes.injury_proneness;
            hiddenAttributes.Versatility = goPlayer.hidden_attributes.versatility;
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
            mentalAttributes.Aggression = goPlayer.mental_attributes.aggression;
            mentalAttributes.Anticipation = goPlayer.mental_attributes.anticipation;
            mentalAttributes.Bravery = goPlayer.mental_attributes.bravery;
            mentalAttributes.Composure = goPlayer.mental_attributes.composure;
            mentalAttributes.Concentration = goPlayer.mental_attributes.concentration;
            mentalAttributes.Decisions = goPlayer.mental_attributes.decisions;
            mentalAttributes.Determination = goPlayer.mental_attributes.determination;
            mentalAttributes.Flair = goPlayer.mental_attributes.flair;
            mentalAttributes.Leadership = goPlayer.mental_attributes.leadership;
            mentalAttributes.OffTheBall = goPlayer.mental_attributes.off_the_ball;
            mentalAttributes.Positioning = goPlayer.mental_attributes.positioning;
            mentalAttributes.Teamwork = goPlayer.mental_attributes.teamwork;
            mentalAttributes.Vision = goPlayer.mental_attributes.vision;
            mentalAttributes.WorkRate = goPlayer.mental_attributes.work_rate;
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
            technicalAttributes.Corners = goPlayer.technical_attributes.corners;
            technicalAttributes.Crossing = goPlayer.technical_attributes.crossing;
            technicalAttributes.Dribbling = goPlayer.technical_attributes.dribbling;
            technicalAttributes.Finishing = goPlayer.technical_attributes.finishing;
            technicalAttributes.FirstTouch = goPlayer.technical_attributes.first_touch;
            technicalAttributes.FreeKicks = goPlayer.technical_attributes.free_kicks;
            technicalAttributes.Heading = goPlayer.technical_attributes.heading;
            technicalAttributes.LongShots = goPlayer.technical_attributes.long_shots;
            technicalAttributes.LongThrows = goPlayer.technical_attributes.long_throws;
            technicalAttributes.Marking = goPlayer.technical_attributes.marking;
            technicalAttributes.Passing = goPlayer.technical_attributes.passing;
            // penalty_taking maps to Penalties. This is another renamed pair that a name-based
            // automatic mapping would miss.
            technicalAttributes.Penalties = goPlayer.technical_attributes.penalty_taking;
            technicalAttributes.Tackling = goPlayer.technical_attributes.tackling;
            technicalAttributes.Technique = goPlayer.technical_attributes.technique;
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
            physicalAttributes.Acceleration = goPlayer.physical_attributes.acceleration;
            physicalAttributes.Agility = goPlayer.physical_attributes.agility;
            physicalAttributes.Balance = goPlayer.physical_attributes.balance;
            physicalAttributes.JumpingReach = goPlayer.physical_attributes.jumping_reach;
            physicalAttributes.NaturalFitness = goPlayer.physical_attributes.natural_fitness;
            physicalAttributes.Pace = goPlayer.physical_attributes.pace;
            physicalAttributes.Stamina = goPlayer.physical_attributes.stamina;
            physicalAttributes.Strength = goPlayer.physical_attributes.strength;
            // Foot strengths are sent with the physical attributes rather than in a group of their
            // own. A client looking for left_foot and right_foot will find them here.
            physicalAttributes.LeftFoot = goPlayer.physical_attributes.left_foot;
            physicalAttributes.RightFoot = goPlayer.physical_attributes.right_foot;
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
            personality.Adaptability = goPlayer.personality.adaptability;
            personality.Ambition = goPlayer.personality.ambition;
            personality.Controversy = goPlayer.personality.controversy;
            personality.Loyalty = goPlayer.personality.loyalty;
            personality.Pressure = goPlayer.personality.pressure;
            personality.Professionalism = goPlayer.personality.professionalism;
            personality.Sportsmanship = goPlayer.personality.sportsmanship;
            personality.Temperament = goPlayer.personality.temperament;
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
            reputation.CurrentRep = goPlayer.current_reputation;
            reputation.HomeRep = goPlayer.home_reputation;
            reputation.WorldRep = goPlayer.world_reputation;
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
            details.Name = goPlayer.name;
            // The game's second_name field is exposed to clients as LastName. Keep this pairing if
            // either side is renamed, or clients will show the wrong part of the name.
            details.LastName = goPlayer.second_name;
            // Id comes from unique_id. Clients that send edits back presumably identify the player
            // by it, so it must not be swapped for another identifier.
            details.Id = goPlayer.unique_id;
            details.Nationality = goPlayer.nationality;
            details.Birthday = goPlayer.birthdate;
            details.ValueEstimation = goPlayer.value_estimate;
            details.WageEstimation = goPlayer.wage_estimate;
            return details;
        }
    }
}
