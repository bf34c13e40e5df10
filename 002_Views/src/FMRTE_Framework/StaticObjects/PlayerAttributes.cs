/*
 * Five plain containers hold player attribute values as signed bytes, grouped as technical,
 * goalkeeping, hidden, mental and physical. Each class has only an empty public constructor,
 * private fields and public properties that pass each value straight through to one field. The
 * classes share no state, call nothing and need no order of calls. Because nothing is checked or
 * clamped, any value from -128 to 127 is stored and returned exactly as given, and every attribute
 * reads as zero until it is set.
 */
namespace FMRTE_Framework.StaticObjects
{
    /// <summary>
    /// Fourteen technical attribute values, each reached through one property of its own. Property
    /// names do not always match their field names, for example FirstTouch and first_touch or
    /// PenaltyTaking and pen_taking.
    /// </summary>
    public class TechnicalAttributes
    {
        /// <summary>
        /// The empty constructor leaves every field at the sbyte default of zero, so a fresh
        /// instance reports zero for each attribute rather than an unknown value.
        /// </summary>
        public TechnicalAttributes() { }

        /// <summary>
        /// The backing fields are private and only the properties below touch them, so a change to
        /// storage, such as adding a range check, has to be made in the matching setter.
        /// </summary>
        private sbyte corners;
        private sbyte crossing;
        private sbyte dribbling;
        private sbyte finishing;
        private sbyte first_touch;
        private sbyte freekicks;

        /// <summary>
        /// The blank line between field groups has no effect; declaration order here is not used by
        /// any code in this class.
        /// </summary>
        private sbyte heading;
        private sbyte long_shots;
        private sbyte longthrows;
        private sbyte marking;
        private sbyte passing;
        private sbyte pen_taking;

        /// <summary>
        /// The fields are sbyte, so a caller that narrows an int with an unchecked cast wraps
        /// around: 130 becomes -126 before it reaches a setter.
        /// </summary>
        private sbyte tackling;
        private sbyte technique;

        public sbyte Corners
        {
            get { return corners; }
            set { corners = value; }
        }
        public sbyte Crossing
        {
            get { return crossing; }
            set { crossing = value; }
        }
        public sbyte Dribbling
        {
            get { return dribbling; }
            set { dribbling = value; }
        }
        public sbyte Finishing
        {
            get { return finishing; }
            set { finishing = value; }
        }
        public sbyte FirstTouch
        {
            get { return first_touch; }
            set { first_touch = value; }
        }
        public sbyte Freekicks
        {
            get { return freekicks; }
            set { freekicks = value; }
        }
        public sbyte Heading
        {
            get { return heading; }
            set { heading = value; }
        }
        public sbyte LongShots
        {
            get { return long_shots; }
            set { long_shots = value; }
        }
        public sbyte Longthrows
        {
            get { return longthrows; }
            set { longthrows = value; }
        }
        public sbyte Marking
        {
            get { return marking; }
            set { marking = value; }
        }
        public sbyte Passing
        {
            get { return passing; }
            set { passing = value; }
        }
        /// <summary>
        /// PenaltyTaking stores into pen_taking; the property name and the field name differ only
        /// here in this class besides FirstTouch and LongShots.
        /// </summary>
        public sbyte PenaltyTaking
        {
            get { return pen_taking; }
            set { pen_taking = value; }
        }
        public sbyte Tackling
        {
            get { return tackling; }
            set { tackling = value; }
        }
        public sbyte Technique
        {
            get { return technique; }
            set { technique = value; }
        }
    }

    /// <summary>
    /// Eleven goalkeeping attribute values in the same get/set pattern, kept separate from the
    /// outfield technical values in TechnicalAttributes.
    /// </summary>
    public class GoalKeeperAttributes
    {
        /// <summary>
        /// Like the other constructors, this one sets nothing, so every goalkeeping value starts at
        /// zero.
        /// </summary>
        public GoalKeeperAttributes() { }

        private sbyte aerial_ability;
        private sbyte area_command;
        private sbyte communication;
        private sbyte eccentricity;
        private sbyte handling;

        private sbyte kicking;
        /// <summary>
        /// The field is named _1v1 because a C# identifier cannot start with a digit; the public
        /// name for it is OneOnOnes.
        /// </summary>
        private sbyte _1v1;
        private sbyte reflexes;
        private sbyte rushingout;
        private sbyte tend_punch;
        private sbyte throwing;

        public sbyte AerialAbility
        {
            get { return aerial_ability; }
            set { aerial_ability = value; }
        }
        /// <summary>
        /// CommandOfArea reads and writes area_command; the word order of the property and the
        /// field differs, so a search for one name will not find the other.
        /// </summary>
        public sbyte CommandOfArea
        {
            get { return area_command; }
            set { area_command = value; }
        }
        public sbyte Communication
        {
            get { return communication; }
            set { communication = value; }
        }
        public sbyte Eccentricity
        {
            get { return eccentricity; }
            set { eccentricity = value; }
        }
        public sbyte Handling
        {
            get { return handling; }
            set { handling = value; }
        }
        public sbyte Kicking
        {
            get { return kicking; }
            set { kicking = value; }
        }
        public sbyte OneOnOnes
        {
            get { return _1v1; }
            set { _1v1 = value; }
        }
        public sbyte Reflexes
        {
            get { return reflexes; }
            set { reflexes = value; }
        }
        public sbyte RushingOut
        {
            get { return rushingout; }
            set { rushingout = value; }
        }
        /// <summary>
        /// TendencyToPunch is backed by tend_punch; the setter takes any sbyte, negative values
        /// included.
        /// </summary>
        public sbyte TendencyToPunch
        {
            get { return tend_punch; }
            set { tend_punch = value; }
        }
        public sbyte Throwing
        {
            get { return throwing; }
            set { throwing = value; }
        }
    }

    /// <summary>
    /// Five hidden attribute values in the same pass-through style, holding no logic beyond
    /// storage.
    /// </summary>
    public class HiddenAttributes
    {
        public HiddenAttributes() { }

        private sbyte consistency;
        private sbyte dirtiness;
        private sbyte important_matches;
        private sbyte injury_proness;
        private sbyte versatility;

        public sbyte Consistency
        {
            get { return consistency; }
            set { consistency = value; }
        }
        public sbyte Dirtiness
        {
            get { return dirtiness; }
            set { dirtiness = value; }
        }
        public sbyte ImportantMatches
        {
            get { return important_matches; }
            set { important_matches = value; }
        }
        /// <summary>
        /// InjuryProness is backed by injury_proness and, like every setter here, stores the value
        /// with no bounds check.
        /// </summary>
        public sbyte InjuryProness
        {
            get { return injury_proness; }
            set { injury_proness = value; }
        }
        public sbyte Versatility
        {
            get { return versatility; }
            set { versatility = value; }
        }
    }

    /// <summary>
    /// Fourteen mental attribute values. Each property reads and writes only its own field, so
    /// setting one value never changes another.
    /// </summary>
    public class MentalAttributes
    {
        public MentalAttributes() { }

        private sbyte aggression;
        private sbyte anticipation;
        private sbyte bravery;
        private sbyte composure;
        private sbyte concentration;
        private sbyte creativity;
        private sbyte decisions;
        private sbyte determination;
        private sbyte flair;
        private sbyte influence;
        /// <summary>
        /// off_the_ball is the one field in this class whose name has underscores; its property is
        /// OffTheBall.
        /// </summary>
        private sbyte off_the_ball;
        private sbyte positioning;
        private sbyte teamwork;
        private sbyte workrate;

        public sbyte Aggression
        {
            get { return aggression; }
            set { aggression = value; }
        }
        public sbyte Anticipation
        {
            get { return anticipation; }
            set { anticipation = value; }
        }
        public sbyte Bravery
        {
            get { return bravery; }
            set { bravery = value; }
        }
        public sbyte Composure
        {
            get { return composure; }
            set { composure = value; }
        }
        public sbyte Concentration
        {
            get { return concentration; }
            set { concentration = value; }
        }
        public sbyte Creativity
        {
            get { return creativity; }
            set { creativity = value; }
        }
        public sbyte Decisions
        {
            get { return decisions; }
            set { decisions = value; }
        }
        public sbyte Determination
        {
            get { return determination; }
            set { determination = value; }
        }
        public sbyte Flair
        {
            get { return flair; }
            set { flair = value; }
        }
        public sbyte Influence
        {
            get { return influence; }
            set { influence = value; }
        }
        public sbyte OffTheBall
        {
            get { return off_the_ball; }
            set { off_the_ball = value; }
        }
        public sbyte Positioning
        {
            get { return positioning; }
            set { positioning = value; }
        }
        public sbyte Teamwork
        {
            get { return teamwork; }
            set { teamwork = value; }
        }
        public sbyte Workrate
        {
            get { return workrate; }
            set { workrate = value; }
        }
    }

    /// <summary>
    /// Ten physical attribute values, with the strength of each foot kept as its own attribute.
    /// </summary>
    public class PhysicalAttributes
    {
        public PhysicalAttributes() { }

        /// <summary>
        /// The values are signed bytes like every other group here, so all five classes share one
        /// value range.
        /// </summary>
        private sbyte acceleration;
        private sbyte agility;
        private sbyte balance;

        /// <summary>
        /// Foot values sit in this group beside fitness and movement values; nothing here links
        /// LeftFoot to RightFoot.
        /// </summary>
        private sbyte jumping;
        private sbyte left_foot;
        private sbyte natural_fitness;
        private sbyte pace;
        private sbyte right_foot;
        private sbyte stamina;
        private sbyte strength;

        public sbyte Acceleration
        {
            get { return acceleration; }
            set { acceleration = value; }
        }
        public sbyte Agility
        {
            get { return agility; }
            set { agility = value; }
        }
        public sbyte Balance
        {
            get { return balance; }
            set { balance = value; }
        }
        public sbyte Jumping
        {
            get { return jumping; }
            set { jumping = value; }
        }
        /// <summary>
        /// LeftFoot and RightFoot are set independently, and no code here keeps them in any
        /// relation to each other.
        /// </summary>
        public sbyte LeftFoot
        {
            get { return left_foot; }
            set { left_foot = value; }
        }
        public sbyte NaturalFitness
        {
            get { return natural_fitness; }
            set { natural_fitness = value; }
        }
        public sbyte Pace
        {
            get { return pace; }
            set { pace = value; }
        }
        public sbyte RightFoot
        {
            get { return right_foot; }
            set { right_foot = value; }
        }
        public sbyte Stamina
        {
            get { return stamina; }
            set { stamina = value; }
        }
        public sbyte Strength
        {
            get { return strength; }
            set { strength = value; }
        }
    }
}
