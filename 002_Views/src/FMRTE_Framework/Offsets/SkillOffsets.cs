/*
 * A shared table that gives each named player skill one byte value, in a main group of fifty-four
 * fields and a group of eight marked hidden. The fields are public and static but not readonly, so
 * every reader sees one shared value and any code may reassign it. The sealed class only holds
 * these values and computes or checks nothing.
 */
using System;
using System.Data.OleDb;
namespace FMRTE_Framework.Offsets
{
    public sealed class SkillOffsets
    {
        /// <summary>
        /// Values in this group run from 53 to 107, and no two fields share one. They are listed by
        /// field name, not by value, so a changed or added value that repeats an existing one would
        /// give two names the same byte.
        /// </summary>
        public static Byte Acceleration = 88;
        public static Byte AerialAbility = 65;
        public static Byte Aggression = 99;
        public static Byte Agility = 100;
        public static Byte Anticipation = 71;
        public static Byte Balance = 96;
        public static Byte Bravery = 97;
        public static Byte CommandOfArea = 66;
        public static Byte Communication = 67;
        public static Byte Composure = 106;
        public static Byte Concentration = 107;
        public static Byte Consistency = 98;
        public static Byte Corners = 81;
        public static Byte Creativity = 63;
        public static Byte Crossing = 53;
        public static Byte Decisions = 72;
        public static Byte Determination = 105;
        public static Byte Dirtiness = 95;
        public static Byte Dribbling = 54;
        public static Byte Eccentricity = 85;
        public static Byte Finishing = 55;
        public static Byte FirstTouch = 76;
        public static Byte Flair = 80;
        public static Byte Freekicks = 89;
        public static Byte Handling = 64;
        public static Byte Heading = 56;
        public static Byte ImportantMatches = 101;
        public static Byte Influence = 94;
        public static Byte InjuryProness = 102;
        public static Byte Jumping = 93;
        public static Byte Kicking = 68;
        public static Byte LeftFoot = 78;
        public static Byte LongShots = 57;
        public static Byte Longthrows = 84;
        public static Byte Marking = 58;
        public static Byte NaturalFitness = 104;
        public static Byte OffTheBall = 59;
        public static Byte OneOnOnes = 73;
        public static Byte Pace = 92;
        public static Byte Passing = 60;
        public static Byte PenaltyTaking = 61;
        public static Byte Positioning = 74;
        public static Byte Reflexes = 75;
        public static Byte RightFoot = 79;
        public static Byte RushingOut = 86;
        public static Byte Stamina = 91;
        public static Byte Strength = 90;
        public static Byte Tackling = 62;
        public static Byte Teamwork = 82;
        public static Byte Technique = 77;
        public static Byte TendencyToPunch = 87;
        public static Byte Throwing = 69;
        public static Byte Versatility = 103;
        public static Byte Workrate = 83;

        //HIDDEN SKILLS
        public static Byte Adaptability = 28;
        /// <summary>
        /// With Adaptability above, the hidden group is the unbroken run 28 to 35, which sits below
        /// the main group, so the two groups do not overlap.
        /// </summary>
        public static Byte Ambition = 29;
        public static Byte Loyalty = 30;
        public static Byte Pressure = 31;
        public static Byte Professional = 32;
        public static Byte Sportmanship = 33;
        public static Byte Temperament = 34;
        public static Byte Controversy = 35;
    }
}
