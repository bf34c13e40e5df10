/*
 * Narrows a list of players and a list of staff down to those whose attributes lie inside the
 * ranges typed into pairs of number boxes on the dialog. Each method builds one filter object and
 * reuses it for every attribute. For each attribute it copies that attribute's minimum and maximum
 * boxes into the filter, then runs List.FindAll with the matching predicate, and the narrowed list
 * is passed on to the next attribute. A pair left at 0 and 20 is skipped, so only the ranges the
 * user changed remove anyone. Both methods read the same personality boxes, so one setting there
 * narrows both lists. IsOutOfRange gives a standalone inclusive range test on a signed byte.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FMRTE_Framework.GameObjects;
using Newtonsoft.Json.Linq;

namespace Dialogs
{
    internal sealed partial class SquadFilters : Window
    {
        #region Players
        /// <summary>
        /// Replaces the caller's list with the players who pass every active range, one attribute
        /// after another, so the result is the intersection of all active ranges. The list is
        /// passed by ref because FindAll builds a new List rather than removing items in place, and
        /// the caller must get that new list back. If every pair is left at 0–20, no FindAll runs
        /// and the caller keeps the very list it passed in. If players is null and any pair has
        /// been changed, the first FindAll call throws a NullReferenceException.
        /// </summary>
        private void FilterPlayers(ref List<Player> players)
        {
            // One filter instance serves every attribute. Reusing it works only because FindAll
            // runs the predicate to completion before the next MinValue and MaxValue are assigned.
            // A lazy query such as a LINQ Where, kept until later, would read the last pair's
            // bounds for every attribute.
            PlayerFilter filter = new PlayerFilter();
            filter.Form = this;

            // Every block follows one pattern: copy the minimum box, then the maximum box, into
            // the shared filter, test for the default pair, and filter. The box numbers are not
            // paired in numeric order, so a new attribute must be wired to the exact two boxes
            // shown for it and not to the next free numbers.
            filter.MinValue = AttributeBox42.Value;
            filter.MaxValue = AttributeBox43.Value;
            // The pair is treated as unchanged only when both ends are still at their defaults.
            // Example: min 0 and max 20 skip the attribute; min 0 and max 19 apply it because the
            // max differs; min 12 and max 20 apply it because the min differs. The minimum is not
            // checked against the maximum here, so whatever the predicate does with a reversed
            // pair decides the outcome.
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // The method group filter.MatchesCorners is turned into the Predicate<Player> that
                // FindAll expects. FindAll keeps list order and returns an empty list when nothing
                // matches, so each later attribute only scans the players that are still left.
                players = players.FindAll(filter.MatchesCorners);
            }
            // Crossing takes its minimum from AttributeBox202 and its maximum from
            // AttributeBox212, a different numbering from the neighbouring pairs. Those names must
            // be kept exactly as declared on the dialog.
            filter.MinValue = AttributeBox202.Value;
            filter.MaxValue = AttributeBox212.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesCrossing);
            }
            // Dribbling pairs AttributeBox222 as minimum with AttributeBox23 as maximum. As with
            // crossing, the two names do not follow a plus-one pattern.
            filter.MinValue = AttributeBox222.Value;
            filter.MaxValue = AttributeBox23.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesDribbling);
            }
            filter.MinValue = AttributeBox24.Value;
            filter.MaxValue = AttributeBox25.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesFinishing);
            }
            // The order of the blocks differs from the box numbering: free kicks reads boxes 44
            // and 45 after first touch has read 36 and 37. Order does not change which players
            // survive, because every filter must pass. It only changes how many players each later
            // FindAll has to scan.
            filter.MinValue = AttributeBox36.Value;
            filter.MaxValue = AttributeBox37.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesFirstTouch);
            }
            filter.MinValue = AttributeBox44.Value;
            filter.MaxValue = AttributeBox45.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesFreekicks);
            }
            filter.MinValue = AttributeBox26.Value;
            filter.MaxValue = AttributeBox27.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesHeading);
            }
            filter.MinValue = AttributeBox28.Value;
            filter.MaxValue = AttributeBox29.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesLongShots);
            }
            filter.MinValue = AttributeBox46.Value;
            filter.MaxValue = AttributeBox47.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesLongthrows);
            }
            filter.MinValue = AttributeBox30.Value;
            filter.MaxValue = AttributeBox31.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesMarking);
            }
            filter.MinValue = AttributeBox32.Value;
            filter.MaxValue = AttributeBox33.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesPassing);
            }
            filter.MinValue = AttributeBox40.Value;
            filter.MaxValue = AttributeBox41.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesPenaltyTaking);
            }
            filter.MinValue = AttributeBox34.Value;
            filter.MaxValue = AttributeBox35.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesTackling);
            }
            filter.MinValue = AttributeBox38.Value;
            filter.MaxValue = AttributeBox39.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesTechnique);
            }
            filter.MinValue = AttributeBox48.Value;
            filter.MaxValue = AttributeBox49.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // The goalkeeping attributes, boxes 48 through 69, are applied to every player in
                // the list, not just keepers, whenever their pair is changed.
                players = players.FindAll(filter.MatchesAerialAbility);
            }
            filter.MinValue = AttributeBox50.Value;
            filter.MaxValue = AttributeBox51.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesCommandOfArea);
            }
            filter.MinValue = AttributeBox52.Value;
            filter.MaxValue = AttributeBox53.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesGoalkeeperCommunication);
            }
            filter.MinValue = AttributeBox54.Value;
            filter.MaxValue = AttributeBox55.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // Eccentricity reads boxes 54 and 55 and sits among the goalkeeping blocks. Like
                // every other block, it is skipped while its pair is at 0–20.
                players = players.FindAll(filter.MatchesEccentricity);
            }
            filter.MinValue = AttributeBox56.Value;
            filter.MaxValue = AttributeBox57.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesHandling);
            }
            filter.MinValue = AttributeBox58.Value;
            filter.MaxValue = AttributeBox59.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesKicking);
            }
            filter.MinValue = AttributeBox60.Value;
            filter.MaxValue = AttributeBox61.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesOneOnOnes);
            }
            filter.MinValue = AttributeBox62.Value;
            filter.MaxValue = AttributeBox63.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesReflexes);
            }
            filter.MinValue = AttributeBox64.Value;
            filter.MaxValue = AttributeBox65.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesRushingOut);
            }
            filter.MinValue = AttributeBox66.Value;
            filter.MaxValue = AttributeBox67.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesTendencyToPunch);
            }
            filter.MinValue = AttributeBox68.Value;
            filter.MaxValue = AttributeBox69.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesThrowing);
            }
            filter.MinValue = AttributeBox70.Value;
            filter.MaxValue = AttributeBox71.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // The mental attributes read consecutive pairs from boxes 70 and 71 through 96 and
                // 97, each with its minimum on the even-numbered box.
                players = players.FindAll(filter.MatchesAggression);
            }
            filter.MinValue = AttributeBox72.Value;
            filter.MaxValue = AttributeBox73.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesAnticipation);
            }
            filter.MinValue = AttributeBox74.Value;
            filter.MaxValue = AttributeBox75.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesBravery);
            }
            filter.MinValue = AttributeBox76.Value;
            filter.MaxValue = AttributeBox77.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesComposure);
            }
            filter.MinValue = AttributeBox78.Value;
            filter.MaxValue = AttributeBox79.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesConcentration);
            }
            filter.MinValue = AttributeBox80.Value;
            filter.MaxValue = AttributeBox81.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesCreativity);
            }
            filter.MinValue = AttributeBox82.Value;
            filter.MaxValue = AttributeBox83.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesDecisions);
            }
            filter.MinValue = AttributeBox84.Value;
            filter.MaxValue = AttributeBox85.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // Player determination reads boxes 84 and 85. The staff method keeps its own
                // determination pair in boxes 200 and 201, so one does not narrow the other.
                players = players.FindAll(filter.MatchesDetermination);
            }
            filter.MinValue = AttributeBox86.Value;
            filter.MaxValue = AttributeBox87.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesFlair);
            }
            filter.MinValue = AttributeBox88.Value;
            filter.MaxValue = AttributeBox89.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesInfluence);
            }
            filter.MinValue = AttributeBox90.Value;
            filter.MaxValue = AttributeBox91.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesOffTheBall);
            }
            filter.MinValue = AttributeBox92.Value;
            filter.MaxValue = AttributeBox93.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesPositioning);
            }
            filter.MinValue = AttributeBox94.Value;
            filter.MaxValue = AttributeBox95.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesTeamwork);
            }
            filter.MinValue = AttributeBox96.Value;
            filter.MaxValue = AttributeBox97.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesWorkrate);
            }
            // The personality pairs, boxes 98 through 113, start here. FilterStaff reads these
            // same boxes, so a range set here also narrows the staff list whenever both methods
            // run. Changing or moving these boxes affects both lists.
            filter.MinValue = AttributeBox98.Value;
            filter.MaxValue = AttributeBox99.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesAdaptability);
            }
            filter.MinValue = AttributeBox100.Value;
            filter.MaxValue = AttributeBox101.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesAmbition);
            }
            // Controversy uses boxes 112 and 113, placed between ambition at 100 and 101 and
            // loyalty at 102 and 103. Its position in the code follows the attribute order, not
            // the box number.
            filter.MinValue = AttributeBox112.Value;
            filter.MaxValue = AttributeBox113.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesControversy);
            }
            filter.MinValue = AttributeBox102.Value;
            filter.MaxValue = AttributeBox103.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesLoyalty);
            }
            filter.MinValue = AttributeBox104.Value;
            filter.MaxValue = AttributeBox105.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesPressure);
            }
            filter.MinValue = AttributeBox106.Value;
            filter.MaxValue = AttributeBox107.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesProfessional);
            }
            filter.MinValue = AttributeBox108.Value;
            filter.MaxValue = AttributeBox109.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesSportsmanship);
            }
            filter.MinValue = AttributeBox110.Value;
            filter.MaxValue = AttributeBox111.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesTemperament);
            }
            // The physical attributes begin with acceleration on boxes 114 and 115.
            filter.MinValue = AttributeBox114.Value;
            filter.MaxValue = AttributeBox115.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesAcceleration);
            }
            filter.MinValue = AttributeBox116.Value;
            filter.MaxValue = AttributeBox117.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesAgility);
            }
            filter.MinValue = AttributeBox118.Value;
            filter.MaxValue = AttributeBox119.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesBalance);
            }
            filter.MinValue = AttributeBox120.Value;
            filter.MaxValue = AttributeBox121.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesJumping);
            }
            // Left foot and right foot read boxes 140 to 143 but run before natural fitness at 122
            // and 123, so the code order again differs from the numbering.
            filter.MinValue = AttributeBox140.Value;
            filter.MaxValue = AttributeBox141.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesLeftFoot);
            }
            filter.MinValue = AttributeBox142.Value;
            filter.MaxValue = AttributeBox143.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesRightFoot);
            }
            filter.MinValue = AttributeBox122.Value;
            filter.MaxValue = AttributeBox123.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesNaturalFitness);
            }
            filter.MinValue = AttributeBox124.Value;
            filter.MaxValue = AttributeBox125.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesPace);
            }
            filter.MinValue = AttributeBox126.Value;
            filter.MaxValue = AttributeBox127.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesStamina);
            }
            filter.MinValue = AttributeBox128.Value;
            filter.MaxValue = AttributeBox129.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesStrength);
            }
            // Consistency, dirtiness and important matches use boxes 132 to 137. Injury proneness
            // then reads 130 and 131 after them.
            filter.MinValue = AttributeBox132.Value;
            filter.MaxValue = AttributeBox133.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesConsistency);
            }
            filter.MinValue = AttributeBox134.Value;
            filter.MaxValue = AttributeBox135.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesDirtiness);
            }
            filter.MinValue = AttributeBox136.Value;
            filter.MaxValue = AttributeBox137.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesImportantMatches);
            }
            filter.MinValue = AttributeBox130.Value;
            filter.MaxValue = AttributeBox131.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                players = players.FindAll(filter.MatchesInjuryProneness);
            }
            filter.MinValue = AttributeBox138.Value;
            filter.MaxValue = AttributeBox139.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // Versatility is the last player filter. Once any earlier filter has emptied the
                // list, this and every other FindAll returns an empty list again, so the caller
                // receives an empty list rather than null.
                players = players.FindAll(filter.MatchesVersatility);
            }
        }

        #endregion

        #region Staff

        /// <summary>
        /// Narrows the staff list in the same way as FilterPlayers, reassigning it through ref
        /// after each active range. The staff checks come in this order: chairman qualities, role
        /// suitability, a further group of manager qualities, tactical preferences, general staff
        /// attributes, coaching attributes, and finally the personality pairs shared with players.
        /// A null list throws at the first active FindAll; an empty one stays empty.
        /// </summary>
        private void FilterStaff(ref List<Staff> staffMembers)
        {
            // A StaffAttributeFilter plays the same role as PlayerFilter. It is reused with its
            // bounds rewritten before each FindAll, which is safe because FindAll evaluates its
            // predicate immediately.
            StaffAttributeFilter filter = new StaffAttributeFilter();
            filter.Form = this;

            // The chairman attributes read boxes 266 to 273, business through resources. They are
            // applied to every staff member, not to one kind of staff only.
            filter.MinValue = AttributeBox266.Value;
            filter.MaxValue = AttributeBox267.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesChairmanBusiness);
            }
            filter.MinValue = AttributeBox268.Value;
            filter.MaxValue = AttributeBox269.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesChairmanInterference);
            }
            filter.MinValue = AttributeBox270.Value;
            filter.MaxValue = AttributeBox271.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesChairmanPatience);
            }
            filter.MinValue = AttributeBox272.Value;
            filter.MaxValue = AttributeBox273.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesChairmanResources);
            }
            // Each role check on boxes 274 to 287 is treated as a 0–20 range like any attribute.
            // Setting, for example, 15 and 20 on the coach pair keeps only staff whose coach-role
            // value the predicate accepts for that range.
            filter.MinValue = AttributeBox274.Value;
            filter.MaxValue = AttributeBox275.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleAssistantManager);
            }
            filter.MinValue = AttributeBox276.Value;
            filter.MaxValue = AttributeBox277.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleCoach);
            }
            filter.MinValue = AttributeBox278.Value;
            filter.MaxValue = AttributeBox279.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleFitnessCoach);
            }
            filter.MinValue = AttributeBox280.Value;
            filter.MaxValue = AttributeBox281.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleGoalkeepingCoach);
            }
            filter.MinValue = AttributeBox282.Value;
            filter.MaxValue = AttributeBox283.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleManager);
            }
            filter.MinValue = AttributeBox284.Value;
            filter.MaxValue = AttributeBox285.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRolePhysio);
            }
            filter.MinValue = AttributeBox286.Value;
            filter.MaxValue = AttributeBox287.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesRoleScout);
            }
            // Buying players, hardness of training, mind games and squad rotation read the pairs
            // from boxes 242 and 243 through 248 and 249.
            filter.MinValue = AttributeBox242.Value;
            filter.MaxValue = AttributeBox243.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesBuyingPlayers);
            }
            filter.MinValue = AttributeBox244.Value;
            filter.MaxValue = AttributeBox245.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesHardnessOfTraining);
            }
            filter.MinValue = AttributeBox246.Value;
            filter.MaxValue = AttributeBox247.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesMindGames);
            }
            filter.MinValue = AttributeBox248.Value;
            filter.MaxValue = AttributeBox249.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesSquadRotation);
            }
            // The tactical preferences read boxes 214 to 241 in pairs. Tactical flexibility takes
            // its minimum from AttributeBox2222 instead of a number in that run.
            filter.MinValue = AttributeBox214.Value;
            filter.MaxValue = AttributeBox215.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalAttacking);
            }
            filter.MinValue = AttributeBox216.Value;
            filter.MaxValue = AttributeBox217.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalDepth);
            }
            filter.MinValue = AttributeBox218.Value;
            filter.MaxValue = AttributeBox219.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalDirectness);
            }
            filter.MinValue = AttributeBox220.Value;
            filter.MaxValue = AttributeBox221.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalFlamboyancy);
            }
            filter.MinValue = AttributeBox2222.Value;
            filter.MaxValue = AttributeBox223.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalFlexibility);
            }
            filter.MinValue = AttributeBox224.Value;
            filter.MaxValue = AttributeBox225.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalFreeRoles);
            }
            filter.MinValue = AttributeBox226.Value;
            filter.MaxValue = AttributeBox227.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalMarking);
            }
            filter.MinValue = AttributeBox228.Value;
            filter.MaxValue = AttributeBox229.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalOffSide);
            }
            filter.MinValue = AttributeBox230.Value;
            filter.MaxValue = AttributeBox231.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalPressing);
            }
            filter.MinValue = AttributeBox232.Value;
            filter.MaxValue = AttributeBox233.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalSittingBack);
            }
            filter.MinValue = AttributeBox234.Value;
            filter.MaxValue = AttributeBox235.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalTempo);
            }
            filter.MinValue = AttributeBox236.Value;
            filter.MaxValue = AttributeBox237.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalPlaymaker);
            }
            filter.MinValue = AttributeBox238.Value;
            filter.MaxValue = AttributeBox239.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalSubstitutions);
            }
            filter.MinValue = AttributeBox240.Value;
            filter.MaxValue = AttributeBox241.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalWidth);
            }
            // Staff determination uses boxes 200 and 201, separate from the player determination
            // boxes 84 and 85.
            filter.MinValue = AttributeBox200.Value;
            filter.MaxValue = AttributeBox201.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesDetermination);
            }
            // Judging player ability pairs AttributeBox2022 as its minimum with AttributeBox203 as
            // its maximum.
            filter.MinValue = AttributeBox2022.Value;
            filter.MaxValue = AttributeBox203.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesJudgingPlayerAbility);
            }
            filter.MinValue = AttributeBox204.Value;
            filter.MaxValue = AttributeBox205.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesJudgingPlayerPotential);
            }
            filter.MinValue = AttributeBox206.Value;
            filter.MaxValue = AttributeBox207.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesLevelOfDiscipline);
            }
            filter.MinValue = AttributeBox208.Value;
            filter.MaxValue = AttributeBox209.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesMotivating);
            }
            filter.MinValue = AttributeBox210.Value;
            filter.MaxValue = AttributeBox211.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesPhysiotherapy);
            }
            // Tactical knowledge pairs AttributeBox2122 as its minimum with AttributeBox213 as its
            // maximum.
            filter.MinValue = AttributeBox2122.Value;
            filter.MaxValue = AttributeBox213.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesTacticalKnowledge);
            }
            // The coaching attributes read boxes 180 to 199. Man management at 196 and 197 runs
            // before mental at 188 and 189, and working with youngsters at 198 and 199 comes last.
            filter.MinValue = AttributeBox180.Value;
            filter.MaxValue = AttributeBox181.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingAttacking);
            }
            filter.MinValue = AttributeBox182.Value;
            filter.MaxValue = AttributeBox183.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingDefending);
            }
            filter.MinValue = AttributeBox184.Value;
            filter.MaxValue = AttributeBox185.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingFitness);
            }
            filter.MinValue = AttributeBox186.Value;
            filter.MaxValue = AttributeBox187.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingGoalkeepers);
            }
            filter.MinValue = AttributeBox196.Value;
            filter.MaxValue = AttributeBox197.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingManManagement);
            }
            filter.MinValue = AttributeBox188.Value;
            filter.MaxValue = AttributeBox189.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingMental);
            }
            filter.MinValue = AttributeBox190.Value;
            filter.MaxValue = AttributeBox191.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingPlayer);
            }
            filter.MinValue = AttributeBox192.Value;
            filter.MaxValue = AttributeBox193.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingTactical);
            }
            filter.MinValue = AttributeBox194.Value;
            filter.MaxValue = AttributeBox195.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingTechnical);
            }
            filter.MinValue = AttributeBox198.Value;
            filter.MaxValue = AttributeBox199.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesCoachingWorkingWithYoungsters);
            }
            // From here on the staff filter reads exactly the same personality boxes, 98 through
            // 113, as FilterPlayers, in the same order. A single setting such as loyalty 15–20
            // therefore narrows both players and staff.
            filter.MinValue = AttributeBox98.Value;
            filter.MaxValue = AttributeBox99.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesAdaptability);
            }
            filter.MinValue = AttributeBox100.Value;
            filter.MaxValue = AttributeBox101.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesAmbition);
            }
            filter.MinValue = AttributeBox112.Value;
            filter.MaxValue = AttributeBox113.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesControversy);
            }
            filter.MinValue = AttributeBox102.Value;
            filter.MaxValue = AttributeBox103.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesLoyalty);
            }
            filter.MinValue = AttributeBox104.Value;
            filter.MaxValue = AttributeBox105.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesPressure);
            }
            filter.MinValue = AttributeBox106.Value;
            filter.MaxValue = AttributeBox107.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesProfessional);
            }
            filter.MinValue = AttributeBox108.Value;
            filter.MaxValue = AttributeBox109.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                staffMembers = staffMembers.FindAll(filter.MatchesSportsmanship);
            }
            filter.MinValue = AttributeBox110.Value;
            filter.MaxValue = AttributeBox111.Value;
            if (filter.MinValue != 0 || filter.MaxValue != 20)
            {
                // Temperament is the last staff filter. After it, staffMembers holds only those
                // who passed every active range, or the original list if none was active.
                staffMembers = staffMembers.FindAll(filter.MatchesTemperament);
            }
        }

        /// <summary>
        /// Returns true when value lies within min and max, both ends included, and false when it
        /// falls below min or above max. Example: value 5 with min 0 and max 20 gives true, and
        /// value 21 gives false. The sbyte is widened to int before comparing, so negative values
        /// compare normally. When min is greater than max, every value returns false.
        /// </summary>
        private bool IsOutOfRange(sbyte value, int min, int max)
        {
            if (value < min || value > max)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion
    }

}
