/*
 * Holds a player's vanish and appear rating amounts and two extra general positions; the rating
 * getters return rounded values while every setter stores exactly what it is given.
 */
using FMRTE_Framework.GameObjects;
using System;

namespace FMRTE.GameClasses
{
    internal sealed class PlayerRating
    {
        #region Instance Variables

        double vanishRatingAmount;

        double appearRatingAmount;
       
        EnumPlayerGeneralPositions secondaryPosition;

        EnumPlayerGeneralPositions thirdPosition;
        #endregion
        #region Constructor
        
        public PlayerRating()
        {
            // A new instance starts with a vanish amount of 0.01 and an appear amount of 0.0, so
            // vanishRating reads 0.01 before any set.
            vanishRatingAmount = 0.01;
            appearRatingAmount = 0.0;           
        }
        #endregion

        #region Properties
        public double vanishRating
        {
            get
            {
                // Rounding happens only on read and leaves the field unrounded; storing 0.1 + 0.2
                // (0.30000000000000004) reads back as 0.3.
                return Math.Round(vanishRatingAmount, 15);
            }
            set
            {
                vanishRatingAmount = value;
            }
        }
        public double appearRating
        {
            get
            {
                return Math.Round(appearRatingAmount, 15);
            }
            set
            {
                appearRatingAmount = value;
            }
        }
        /// <summary>
        /// The constructor does not set either position, so both start as the enum's zero value.
        /// </summary>
        public EnumPlayerGeneralPositions Position2
        {
            get
            {
                return secondaryPosition;
            }
            set
            {
                secondaryPosition = value;
            }
        }
        public EnumPlayerGeneralPositions Position3
        {
            get
            {
                return thirdPosition;
            }
            set
            {
                thirdPosition = value;
            }
        }
        #endregion        
    }
}
