/*
 * Holds rating results for a player. PlayerRating keeps an overall actual and potential rating,
 * the general position each comes from, and the player's memory address. PlayerPositionalRating
 * keeps the same pair of ratings, with the best positions taken from EnumPlayerPositions. Both
 * store ratings unrounded and round them only when read.
 */
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Scouting
{
    public class PlayerRating
    {
        private double actualRating;
        private double potentialRating;
        private EnumPlayerGeneralPositions actualBestPos;
        private EnumPlayerGeneralPositions potentialBestPos;
        private int playerMemoryAddress;

        /// <summary>
        /// -1 marks a rating that has not been set. It reads back as -1 because rounding leaves it
        /// unchanged.
        /// </summary>
        public PlayerRating()
        {
            actualRating = -1;
            potentialRating = -1;
        }

        public int PlayerMemoryAddress
        {
            get { return playerMemoryAddress; }
            set { playerMemoryAddress = value; }
        }

        public double ActualRating
        {
            // Rounds to two decimals on each read, using Math.Round's default round-half-to-even
            // rule; for example, 71.4567 reads as 71.46. The stored field keeps full precision.
            get { return System.Math.Round(actualRating, 2); }
            set { actualRating = value; }
        }

        public double PotentialRating
        {
            get { return System.Math.Round(potentialRating, 2); }
            set { potentialRating = value; }
        }

        public EnumPlayerGeneralPositions ActualBestPos
        {
            get { return actualBestPos; }
            set { actualBestPos = value; }
        }

        public EnumPlayerGeneralPositions PotentialBestPos
        {
            get { return potentialBestPos; }
            set { potentialBestPos = value; }
        }
    }

    public class PlayerPositionalRating
    {
        private double actualRating;
        private double potentialRating;

        /// <summary>
        /// Starts both ratings at -1, as PlayerRating does. The two best positions start at the
        /// enum's default value.
        /// </summary>
        public PlayerPositionalRating()
        {
            actualRating = -1;
            potentialRating = -1;
        }

        public double ActualRating
        {
            get { return System.Math.Round(actualRating, 2); }
            set { actualRating = value; }
        }

        public double PotentialRating
        {
            get { return System.Math.Round(potentialRating, 2); }
            set { potentialRating = value; }
        }

        public EnumPlayerPositions ActualBestPos
        {
            get;
            set;
        }

        public EnumPlayerPositions PotentialBestPos
        {
            get;
            set;
        }
    }
}
