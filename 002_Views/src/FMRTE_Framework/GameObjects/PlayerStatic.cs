/*
 * Builds a fixed record of one player's ratings as they stand when it is created, so it can sit
 * beside the live player as a reference. The constructor first creates empty goalkeeper, physical,
 * mental, hidden and technical groups. It then reads the ability, grade and age numbers and fills
 * each group field by field from the player's matching group. Positions and personality are kept
 * as the objects the player returns and are not rebuilt. Every property has a public setter, so
 * the record stays as taken only while no other code assigns to it.
 */
using System.Linq;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Class to store a players static attributes
    /// </summary>
    internal sealed class PlayerStatic
    {
        /// <summary>
        /// Constructor, needs an instance of <see cref="FMRTE_Framework.GameObjects.Player"/> to grab the base attributes from
        /// </summary>
        /// <param name="player"></param>
        public PlayerStatic(Player player)
        {
            // Each attribute group gets a new instance of its own rather than taking the player's
            // group object. Later assignments to the player's groups therefore never show up here,
            // which keeps the snapshot usable as the baseline for comparing or resetting.
            GoalKeeperAttributes = new StaticObjects.GoalKeeperAttributes();
            // These four groups are created the same way. Until the injection regions below run,
            // each one holds only what its own constructor gives it.
            PhysicalAttributes = new StaticObjects.PhysicalAttributes();
            MentalAttributes = new StaticObjects.MentalAttributes();
            HiddenAttributes = new StaticObjects.HiddenAttributes();
            TechnicalAttributes = new StaticObjects.TechnicalAttributes();
            // Positions and personality stay the player's own views of the game's memory.
            Positions = player.Positions;
            PersonalityAttributes = player.PersonalityAttributes;

            // CA, PA and the two grade numbers are shorts, which are value types, so the numbers
            // are copied at this point. Later changes to the player's CA or PA do not reach these
            // properties.
            CA = player.CA;
            PA = player.PA;
            AveGrades = player.AveGrades;
            CAAveGrades = player.CAAveGrades;
            #region GKAttributesInjection
            // Each goalkeeper field is read from the player's group and written to the matching
            // field of the new group, one line per field, 11 fields in all. If a field is added to
            // the group classes but not listed here, it keeps its default in the snapshot. The
            // same holds for every injection region below.
            GoalKeeperAttributes.AerialAbility = player.GoalKeeperAttributes.AerialAbility;
            GoalKeeperAttributes.CommandOfArea = player.GoalKeeperAttributes.CommandOfArea;
            GoalKeeperAttributes.Communication = player.GoalKeeperAttributes.Communication;
            GoalKeeperAttributes.Eccentricity = player.GoalKeeperAttributes.Eccentricity;
            GoalKeeperAttributes.Handling = player.GoalKeeperAttributes.Handling;
            GoalKeeperAttributes.Kicking = player.GoalKeeperAttributes.Kicking;
            GoalKeeperAttributes.OneOnOnes = player.GoalKeeperAttributes.OneOnOnes;
            GoalKeeperAttributes.Reflexes = player.GoalKeeperAttributes.Reflexes;
            GoalKeeperAttributes.RushingOut = player.GoalKeeperAttributes.RushingOut;
            GoalKeeperAttributes.TendencyToPunch = player.GoalKeeperAttributes.TendencyToPunch;
            GoalKeeperAttributes.Throwing = player.GoalKeeperAttributes.Throwing;
            #endregion GKAttributesInjection
            #region PhysicalInjection
            // This region copies ten physical fields, including the separate left-foot and
            // right-foot ratings. Both feet must be listed, or the snapshot loses one side.
            PhysicalAttributes.Acceleration = player.PhysicalAttributes.Acceleration;
            PhysicalAttributes.Agility = player.PhysicalAttributes.Agility;
            PhysicalAttributes.Balance = player.PhysicalAttributes.Balance;
            PhysicalAttributes.Jumping = player.PhysicalAttributes.Jumping;
            PhysicalAttributes.LeftFoot = player.PhysicalAttributes.LeftFoot;
            PhysicalAttributes.NaturalFitness = player.PhysicalAttributes.NaturalFitness;
            PhysicalAttributes.Pace = player.PhysicalAttributes.Pace;
            PhysicalAttributes.RightFoot = player.PhysicalAttributes.RightFoot;
            PhysicalAttributes.Stamina = player.PhysicalAttributes.Stamina;
            PhysicalAttributes.Strength = player.PhysicalAttributes.Strength;
            #endregion PhysicalInjection
            #region MentalInjection
            // This region copies fourteen mental fields in the same field-by-field way as the
            // goalkeeper group.
            MentalAttributes.Aggression = player.MentalAttributes.Aggression;
            MentalAttributes.Anticipation = player.MentalAttributes.Anticipation;
            MentalAttributes.Bravery = player.MentalAttributes.Bravery;
            MentalAttributes.Composure = player.MentalAttributes.Composure;
            MentalAttributes.Concentration = player.MentalAttributes.Concentration;
            MentalAttributes.Creativity = player.MentalAttributes.Creativity;
            MentalAttributes.Decisions = player.MentalAttributes.Decisions;
            MentalAttributes.Determination = player.MentalAttributes.Determination;
            MentalAttributes.Flair = player.MentalAttributes.Flair;
            MentalAttributes.Influence = player.MentalAttributes.Influence;
            MentalAttributes.OffTheBall = player.MentalAttributes.OffTheBall;
            MentalAttributes.Positioning = player.MentalAttributes.Positioning;
            MentalAttributes.Teamwork = player.MentalAttributes.Teamwork;
            MentalAttributes.Workrate = player.MentalAttributes.Workrate;
            #endregion MentalInjection
            #region HiddenInjection
            // This region copies five hidden fields. Their values are taken from the player
            // exactly like the visible groups, with nothing special done for them.
            HiddenAttributes.Consistency = player.HiddenAttributes.Consistency;
            HiddenAttributes.Dirtiness = player.HiddenAttributes.Dirtiness;
            HiddenAttributes.ImportantMatches = player.HiddenAttributes.ImportantMatches;
            HiddenAttributes.InjuryProness = player.HiddenAttributes.InjuryProness;
            HiddenAttributes.Versatility = player.HiddenAttributes.Versatility;
            #endregion HiddenInjection
            #region TechnicalInjection
            // This region copies fourteen technical fields. Together with the other regions, this
            // makes 54 attribute fields copied into fresh group objects.
            TechnicalAttributes.Corners = player.TechnicalAttributes.Corners;
            TechnicalAttributes.Crossing = player.TechnicalAttributes.Crossing;
            TechnicalAttributes.Dribbling = player.TechnicalAttributes.Dribbling;
            TechnicalAttributes.Finishing = player.TechnicalAttributes.Finishing;
            TechnicalAttributes.FirstTouch = player.TechnicalAttributes.FirstTouch;
            TechnicalAttributes.Freekicks = player.TechnicalAttributes.Freekicks;
            TechnicalAttributes.Heading = player.TechnicalAttributes.Heading;
            TechnicalAttributes.LongShots = player.TechnicalAttributes.LongShots;
            TechnicalAttributes.Longthrows = player.TechnicalAttributes.Longthrows;
            TechnicalAttributes.Marking = player.TechnicalAttributes.Marking;
            TechnicalAttributes.Passing = player.TechnicalAttributes.Passing;
            TechnicalAttributes.PenaltyTaking = player.TechnicalAttributes.PenaltyTaking;
            TechnicalAttributes.Tackling = player.TechnicalAttributes.Tackling;
            TechnicalAttributes.Technique = player.TechnicalAttributes.Technique;
            #endregion TechnicalInjection
            // Age is read last, after all the groups are filled. It is stored as an int, unlike
            // the short ability and grade numbers, so any age value from the player fits without
            // narrowing.
            Age = player.Age; 
        }
        /// <summary>
        /// Players CA
        /// </summary>
        public short CA { get; set; }
        /// <summary>
        /// Players PA
        /// </summary>
        public short PA { get; set; }
        /// <summary>
        /// Player's average grades, overall and at the current ability
        /// </summary>
        public short AveGrades { get; set; }
        /// <summary>
        /// This property shares the summary above with AveGrades. The constructor fills it from the
        /// player's CAAveGrades right after AveGrades.
        /// </summary>
        public short CAAveGrades { get; set; }
        /// <summary>
        /// Player's age
        /// </summary>
        public int Age { get; set; }
        /// <summary>
        /// Player's goal keeper attributes
        /// </summary>
        public StaticObjects.GoalKeeperAttributes GoalKeeperAttributes { get; set; }
        /// <summary>
        /// Player's mental attributes
        /// </summary>
        public StaticObjects.MentalAttributes MentalAttributes { get; set; }
        /// <summary>
        /// Player's physical attributes
        /// </summary>
        public StaticObjects.PhysicalAttributes PhysicalAttributes { get; set; }
        /// <summary>
        /// Player's hidden attributes
        /// </summary>
        public StaticObjects.HiddenAttributes HiddenAttributes { get; set; }
        /// <summary>
        /// Player's technical attributes
        /// </summary>
        public StaticObjects.TechnicalAttributes TechnicalAttributes { get; set; }
        /// <summary>
        /// Player's personality attributes
        /// </summary>
        public PersonalityAttributes PersonalityAttributes { get; set; }
        /// <summary>
        /// Player's positions
        /// </summary>
        public Positions Positions { get; set; }
    }
}
