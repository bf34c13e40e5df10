/*
 * Applies one bulk edit to a single named attribute across every player held in the players field.
 * ChangeAttributeValue uses an exact string key such as "passing" or "reflexes" to pick one
 * property in one attribute group: technical, mental, goalkeeping or personality. It then builds a
 * lambda that reads that property's current value, passes it to SetAttributeValue with min
 * narrowed to sbyte and with incType, and assigns the result back through the property setter.
 * ModifyAttributeValue runs that lambda over the list in order. The players field must be filled
 * before ChangeAttributeValue is called, and the changes land directly on the Player objects, so
 * nothing is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    internal partial class wnd_massChanges : Window
    {
        #region LASTAUSFÜHRUNG

        /// <summary>
        /// The players ChangeAttributeValue edits; PlayerAttributesFilter sets it.
        /// </summary>
        private List<Player> players;

        /// <summary>
        /// Gets its effect by running change once per player, front to back, through List.ForEach.
        /// min and incType do not feed into the call here; each lambda already carries its own
        /// copies of them. An empty list leaves everything untouched, and a null list makes the
        /// ForEach call throw NullReferenceException.
        /// </summary>
        private static void ModifyAttributeValue(List<Player> list, int min, IncrementType incType, Action<Player> change)
        {
            // If change throws for one player, ForEach stops at that player: players earlier in
            // the list keep their new values and the rest keep their old ones.
            list.ForEach(change);
        }

        /// <summary>
        /// attribute selects the property to edit, min is the value given to SetAttributeValue for
        /// every player, and incType is forwarded unchanged. Each branch edits the same players
        /// list, so one call touches exactly one property on each player.
        /// </summary>
        private void ChangeAttributeValue(string attribute, int min, IncrementType incType)
        {
            // Matching is ordinal and case-sensitive, and there is no default branch. A key such
            // as "OffTheBall" or "pace" matches no case, so the method returns without touching
            // any player and gives no sign that nothing happened.
            switch (attribute)
            {
                #region Technical
                // Technical group: six keys that write to TechnicalAttributes. Throughout the
                // switch, every key is the property name with its first letter lower-cased, for
                // example "penaltyTaking" for PenaltyTaking, and callers must send exactly that
                // spelling.
                case "technique":
                    // Every case follows this pattern. It reads the current value, passes it as
                    // the first argument to SetAttributeValue along with (sbyte)min and incType,
                    // and assigns the returned value to the same property. In the default
                    // unchecked context the cast wraps values outside -128..127: 200 becomes -56
                    // and 130 becomes -126. Because the cast sits inside the lambda, it runs once
                    // per player, but it yields the same value each time.
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.Technique = SetAttributeValue(pl.TechnicalAttributes.Technique, (sbyte)min, incType));
                    break;
                case "marking":
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.Marking = SetAttributeValue(pl.TechnicalAttributes.Marking, (sbyte)min, incType));
                    break;
                case "tackling":
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.Tackling = SetAttributeValue(pl.TechnicalAttributes.Tackling, (sbyte)min, incType));
                    break;
                case "passing":
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.Passing = SetAttributeValue(pl.TechnicalAttributes.Passing, (sbyte)min, incType));
                    break;
                case "longthrows":
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.Longthrows = SetAttributeValue(pl.TechnicalAttributes.Longthrows, (sbyte)min, incType));
                    break;
                case "penaltyTaking":
                    ModifyAttributeValue(players, min, incType, pl => pl.TechnicalAttributes.PenaltyTaking = SetAttributeValue(pl.TechnicalAttributes.PenaltyTaking, (sbyte)min, incType));
                    break;
                #endregion
                #region Mental
                // Mental group: fourteen keys, from "aggression" to "workrate", each writing to
                // its matching property of MentalAttributes.
                case "aggression":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Aggression = SetAttributeValue(pl.MentalAttributes.Aggression, (sbyte)min, incType));
                    break;
                case "anticipation":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Anticipation = SetAttributeValue(pl.MentalAttributes.Anticipation, (sbyte)min, incType));
                    break;
                case "bravery":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Bravery = SetAttributeValue(pl.MentalAttributes.Bravery, (sbyte)min, incType));
                    break;
                case "composure":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Composure = SetAttributeValue(pl.MentalAttributes.Composure, (sbyte)min, incType));
                    break;
                case "concentration":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Concentration = SetAttributeValue(pl.MentalAttributes.Concentration, (sbyte)min, incType));
                    break;
                case "creativity":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Creativity = SetAttributeValue(pl.MentalAttributes.Creativity, (sbyte)min, incType));
                    break;
                case "decisions":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Decisions = SetAttributeValue(pl.MentalAttributes.Decisions, (sbyte)min, incType));
                    break;
                case "determination":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Determination = SetAttributeValue(pl.MentalAttributes.Determination, (sbyte)min, incType));
                    break;
                case "flair":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Flair = SetAttributeValue(pl.MentalAttributes.Flair, (sbyte)min, incType));
                    break;
                case "influence":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Influence = SetAttributeValue(pl.MentalAttributes.Influence, (sbyte)min, incType));
                    break;
                case "offTheBall":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.OffTheBall = SetAttributeValue(pl.MentalAttributes.OffTheBall, (sbyte)min, incType));
                    break;
                case "positioning":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Positioning = SetAttributeValue(pl.MentalAttributes.Positioning, (sbyte)min, incType));
                    break;
                case "teamwork":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Teamwork = SetAttributeValue(pl.MentalAttributes.Teamwork, (sbyte)min, incType));
                    break;
                case "workrate":
                    ModifyAttributeValue(players, min, incType, pl => pl.MentalAttributes.Workrate = SetAttributeValue(pl.MentalAttributes.Workrate, (sbyte)min, incType));
                    break;
                #endregion
                #region Goalkeeping
                // Goalkeeping group: eleven keys that write to GoalKeeperAttributes. No position
                // check is made anywhere in this method, so these edits go to every player in the
                // list, not only goalkeepers.
                case "aerialAbility":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.AerialAbility = SetAttributeValue(pl.GoalKeeperAttributes.AerialAbility, (sbyte)min, incType));
                    break;
                case "commandOfArea":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.CommandOfArea = SetAttributeValue(pl.GoalKeeperAttributes.CommandOfArea, (sbyte)min, incType));
                    break;
                case "communication":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Communication = SetAttributeValue(pl.GoalKeeperAttributes.Communication, (sbyte)min, incType));
                    break;
                case "eccentricity":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Eccentricity = SetAttributeValue(pl.GoalKeeperAttributes.Eccentricity, (sbyte)min, incType));
                    break;
                case "handling":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Handling = SetAttributeValue(pl.GoalKeeperAttributes.Handling, (sbyte)min, incType));
                    break;
                case "kicking":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Kicking = SetAttributeValue(pl.GoalKeeperAttributes.Kicking, (sbyte)min, incType));
                    break;
                case "oneOnOnes":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.OneOnOnes = SetAttributeValue(pl.GoalKeeperAttributes.OneOnOnes, (sbyte)min, incType));
                    break;
                case "reflexes":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Reflexes = SetAttributeValue(pl.GoalKeeperAttributes.Reflexes, (sbyte)min, incType));
                    break;
                case "rushingOut":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.RushingOut = SetAttributeValue(pl.GoalKeeperAttributes.RushingOut, (sbyte)min, incType));
                    break;
                case "tendencyToPunch":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.TendencyToPunch = SetAttributeValue(pl.GoalKeeperAttributes.TendencyToPunch, (sbyte)min, incType));
                    break;
                case "throwing":
                    ModifyAttributeValue(players, min, incType, pl => pl.GoalKeeperAttributes.Throwing = SetAttributeValue(pl.GoalKeeperAttributes.Throwing, (sbyte)min, incType));
                    break;
                #endregion
                #region Personality
                // Personality group: five keys that write to PersonalityAttributes, following the
                // same read, SetAttributeValue, write-back pattern as the other groups.
                case "adaptability":
                    ModifyAttributeValue(players, min, incType, pl => pl.PersonalityAttributes.Adaptability = SetAttributeValue(pl.PersonalityAttributes.Adaptability, (sbyte)min, incType));
                    break;
                case "ambition":
                    ModifyAttributeValue(players, min, incType, pl => pl.PersonalityAttributes.Ambition = SetAttributeValue(pl.PersonalityAttributes.Ambition, (sbyte)min, incType));
                    break;
                case "controversy":
                    ModifyAttributeValue(players, min, incType, pl => pl.PersonalityAttributes.Controversy = SetAttributeValue(pl.PersonalityAttributes.Controversy, (sbyte)min, incType));
                    break;
                case "loyalty":
                    ModifyAttributeValue(players, min, incType, pl => pl.PersonalityAttributes.Loyalty = SetAttributeValue(pl.PersonalityAttributes.Loyalty, (sbyte)min, incType));
                    break;
                case "pressure":
                    // To add an attribute, add a case like this one with its own key and property.
                    // Two identical case labels in one switch do not compile, so each key maps to
                    // exactly one property.
                    ModifyAttributeValue(players, min, incType, pl => pl.PersonalityAttributes.Pressure = SetAttributeValue(pl.PersonalityAttributes.Pressure, (sbyte)min, incType));
                    break;
                #endregion
            }
        }
        #endregion
    }
}
