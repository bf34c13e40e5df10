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
            // Each group gets a new instance of its own rather than taking the player's group
            // object. Later assignments to the player's groups therefore never show up here, which
            // keeps the snapshot usable as the baseline for comparing or resetting.
            Positions = new Positions();
            GoalKeeperAttributes = new GoalKeeperAttributes();
            PhysicalAttributes = new PhysicalAttributes();
            MentalAttributes = new MentalAttributes();
            PersonalityAttributes = new PersonalityAttributes();
            HiddenAttributes = new HiddenAttributes();
            TechnicalAttributes = new TechnicalAttributes();

            // A null player throws here, after the empty groups have been built, so no half-filled
            // snapshot escapes. A null group on the player throws the same way partway through the
            // copy.
            CA = player.CA;
            PA = player.PA;
            #region PositionsInjection
            // Each field is copied by hand. A field added to Positions or to any attribute group
            // must also be copied in its region below. Otherwise the snapshot silently keeps
            // whatever that group's constructor leaves there, and comparing against it reports a
            // change that never happened.
            this.Positions.GK = player.Positions.GK;
            this.Positions.DL = player.Positions.DL;
            this.Positions.DC = player.Positions.DC;
            this.Positions.DR = player.Positions.DR;
            this.Positions.WBL = player.Positions.WBL;
            this.Positions.WBR = player.Positions.WBR;
            this.Positions.DM = player.Positions.DM;
            this.Positions.ML = player.Positions.ML;
            this.Positions.MC = player.Positions.MC;
            this.Positions.MR = player.Positions.MR;
            this.Positions.AM = player.Positions.AM;
            this.Positions.AML = player.Positions.AML;
            this.Positions.AMC = player.Positions.AMC;
            this.Positions.AMR = player.Positions.AMR;
            this.Positions.ST = player.Positions.ST;
            #endregion PositionsInjection
            #region GKAttributesInjection
            // All eleven goal keeper values are taken, even for outfield players, so a reset
            // writes back exactly what was read.
            GoalKeeperAttributes.AerialReach = player.GoalKeeperAttributes.AerialReach;
            GoalKeeperAttributes.CommandOfArea = player.GoalKeeperAttributes.CommandOfArea;
            GoalKeeperAttributes.Communication = player.GoalKeeperAttributes.Communication;
            GoalKeeperAttributes.Eccentricity = player.GoalKeeperAttributes.Eccentricity;
            GoalKeeperAttributes.Handling = player.GoalKeeperAttributes.Handling;
            GoalKeeperAttributes.Kicking = player.GoalKeeperAttributes.Kicking;
            GoalKeeperAttributes.OneVsOnes = player.GoalKeeperAttributes.OneVsOnes;
            GoalKeeperAttributes.Reflexes = player.GoalKeeperAttributes.Reflexes;
            GoalKeeperAttributes.RushingOut = player.GoalKeeperAttributes.RushingOut;
            GoalKeeperAttributes.TendencyToPunch = player.GoalKeeperAttributes.TendencyToPunch;
            GoalKeeperAttributes.Throwing = player.GoalKeeperAttributes.Throwing;
            #endregion GKAttributesInjection
            #region PhysicalInjection
            // LeftFoot and RightFoot live in the physical group here, so they are copied and
            // restored with the physical values.
            PhysicalAttributes.Acceleration = player.PhysicalAttributes.Acceleration;
            PhysicalAttributes.Agility = player.PhysicalAttributes.Agility;
            PhysicalAttributes.Balance = player.PhysicalAttributes.Balance;
            PhysicalAttributes.Jumping = player.PhysicalAttributes.Jumping;
            PhysicalAttributes.LeftFoot = player.PhysicalAttributes.LeftFoot;
            PhysicalAttributes.NaturalFitness = player.PhysicalAttributes.NaturalFitness;
            PhysicalAttributes.PaceSpeed = player.PhysicalAttributes.PaceSpeed;
            PhysicalAttributes.RightFoot = player.PhysicalAttributes.RightFoot;
            PhysicalAttributes.Stamina = player.PhysicalAttributes.Stamina;
            PhysicalAttributes.Strength = player.PhysicalAttributes.Strength;
            #endregion PhysicalInjection
            #region MentalInjection
            // The names mirror Player's own members as they stand, including VisionSpaceAwarness.
            MentalAttributes.Aggression = player.MentalAttributes.Aggression;
            MentalAttributes.Bravery = player.MentalAttributes.Bravery;
            MentalAttributes.Concentration = player.MentalAttributes.Concentration;
            MentalAttributes.CreativeFreedom = player.MentalAttributes.CreativeFreedom;
            MentalAttributes.Decisions = player.MentalAttributes.Decisions;
            MentalAttributes.Determination = player.MentalAttributes.Determination;
            MentalAttributes.Flair = player.MentalAttributes.Flair;
            MentalAttributes.HeavyTackling = player.MentalAttributes.HeavyTackling;
            MentalAttributes.InfluenceOnGame = player.MentalAttributes.InfluenceOnGame;
            MentalAttributes.OffTheBall = player.MentalAttributes.OffTheBall;
            MentalAttributes.PositioningWithoutBall = player.MentalAttributes.PositioningWithoutBall;
            MentalAttributes.Teamwork = player.MentalAttributes.Teamwork;
            MentalAttributes.VisionSpaceAwarness = player.MentalAttributes.VisionSpaceAwarness;
            MentalAttributes.Workrate = player.MentalAttributes.Workrate;
            #endregion MentalInjection
            #region PersonalityInjection
            // Only these five personality values are read. Anything else in PersonalityAttributes
            // keeps its default.
            PersonalityAttributes.Adaptability = player.PersonalityAttributes.Adaptability;
            PersonalityAttributes.Ambition = player.PersonalityAttributes.Ambition;
            PersonalityAttributes.Controversy = player.PersonalityAttributes.Controversy;
            PersonalityAttributes.Engaged = player.PersonalityAttributes.Engaged;
            PersonalityAttributes.Professionalism = player.PersonalityAttributes.Professionalism;
            #endregion PersonalityInjection
            #region HiddenInjection
            // Hidden values are copied like the others, so they can be compared and reset even
            // though they are not shown as regular attributes.
            HiddenAttributes.Consistency = player.HiddenAttributes.Consistency;
            HiddenAttributes.InjuryProness = player.HiddenAttributes.InjuryProness;
            HiddenAttributes.BigMatchTemperament = player.HiddenAttributes.BigMatchTemperament;
            HiddenAttributes.Dirtiness = player.HiddenAttributes.Dirtiness;
            HiddenAttributes.Versatility = player.HiddenAttributes.Versatility;
            HiddenAttributes.Loyalty = player.HiddenAttributes.Loyalty;
            HiddenAttributes.Pressure = player.HiddenAttributes.Pressure;
            HiddenAttributes.Sportsmanship = player.HiddenAttributes.Sportsmanship;
            #endregion HiddenInjection
            #region TechnicalInjection
            // Technqique is spelled as Player's member is. Renaming one side alone breaks the
            // build.
            TechnicalAttributes.Corners = player.TechnicalAttributes.Corners;
            TechnicalAttributes.Crossing = player.TechnicalAttributes.Crossing;
            TechnicalAttributes.Dribbling = player.TechnicalAttributes.Dribbling;
            TechnicalAttributes.Finishing = player.TechnicalAttributes.Finishing;
            TechnicalAttributes.FirstTouch = player.TechnicalAttributes.FirstTouch;
            TechnicalAttributes.FreeKicks = player.TechnicalAttributes.FreeKicks;
            TechnicalAttributes.Heading = player.TechnicalAttributes.Heading;
            TechnicalAttributes.LongShots = player.TechnicalAttributes.LongShots;
            TechnicalAttributes.LongThrows = player.TechnicalAttributes.LongThrows;
            TechnicalAttributes.Marking = player.TechnicalAttributes.Marking;
            TechnicalAttributes.Passing = player.TechnicalAttributes.Passing;
            TechnicalAttributes.Penalties = player.TechnicalAttributes.Penalties;
            TechnicalAttributes.Tackling = player.TechnicalAttributes.Tackling;
            TechnicalAttributes.Technqique = player.TechnicalAttributes.Technqique;
            #endregion TechnicalInjection
            // Age is read last, but nothing here depends on the order. Every value is read once at
            // construction, so later edits to the player never update the snapshot.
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
        /// Player's age
        /// </summary>
        public int Age { get; set; }
        /// <summary>
        /// Player's goal keeper attributes
        /// </summary>
        public GoalKeeperAttributes GoalKeeperAttributes { get; set; }
        /// <summary>
        /// Player's mental attributes
        /// </summary>
        public MentalAttributes MentalAttributes { get; set; }
        /// <summary>
        /// Player's physical attributes
        /// </summary>
        public PhysicalAttributes PhysicalAttributes { get; set; }
        /// <summary>
        /// Player's hidden attributes
        /// </summary>
        public HiddenAttributes HiddenAttributes { get; set; }
        /// <summary>
        /// Player's technical attributes
        /// </summary>
        public TechnicalAttributes TechnicalAttributes { get; set; }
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
