/*
 * Narrows a list of players to those whose attribute values fall inside ranges set by pairs of low
 * and high input controls on the search window. Each attribute is handled the same way: read the
 * low and high values, skip the attribute when the pair is still 0 and 20, and otherwise replace
 * the list with the players whose value lies between the two bounds, inclusive. Every step filters
 * the output of the step before it, so the ranges combine as a logical AND and the final list
 * holds only players that pass all of them. Attributes are checked in groups: technical,
 * goalkeeper, mental, personality, physical and hidden. The caller passes its list by reference
 * and gets the narrowed list back through that same variable.
 */
using FMRTE_Framework.GameObjects;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// wnd_serach.xaml 的交互逻辑
    /// </summary>
    internal partial class wnd_serach : Window, IComponentConnector
    {
        #region 球探搜索
        /// <summary>
        /// The list is passed by reference so each FindAll step can swap in a new, smaller list and
        /// the caller ends up holding the last one. FindAll builds a fresh List&lt;Player&gt;, so
        /// the list object first passed in keeps its members, and any other reference to it still
        /// sees the unfiltered set. The list must not be null when at least one pair is off its
        /// default, because FindAll would then be called on null. An empty list stays empty, and
        /// every remaining step runs over nothing.
        /// </summary>
        private void PlayerAttributesFilter(ref List<Player> result)
        {
            // min and max are reused for every attribute and overwritten before each use, so their
            // initial zeros never reach a filter. The lambdas below capture these variables rather
            // than their current values. This works only because FindAll runs its predicate
            // immediately, before the next pair is read. A deferred query built from the same
            // lambdas would see whatever min and max hold when it is finally enumerated.
            int min = 0, max = 0;
            // Set to true when the current pair spans the whole 0 to 20 scale, which means no
            // filtering is wanted for that attribute.
            bool isDefault;

            #region 技术
            // Each Value is assigned straight to an int, so the controls' Value must convert to
            // int implicitly. The L control supplies the lower bound and the H control the upper
            // bound.
            min = txtCornerL.Value;
            max = txtCornerH.Value;
            // Only the exact pair 0 and 20 counts as untouched. A pair such as 0 and 19, or 1 and
            // 20, is applied, so setting the high bound to 19 drops players whose value is 20.
            // When the pair is skipped, a player is kept whatever its value, even a value outside
            // 0 to 20.
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // Both bounds are inclusive: with low 5 and high 12, a player with Corners of 5, 8
                // or 12 stays, and one with 4 or 13 is dropped. If low is set above high, for
                // example 15 and 10, no value passes both tests and the list becomes empty, which
                // empties the result of every later step too. Whenever this filter is active, each
                // player's TechnicalAttributes must be non-null, because the lambda reads it.
                result = result.FindAll(x => x.TechnicalAttributes.Corners >= min && x.TechnicalAttributes.Corners <= max);
            }

            // This step repeats the same pattern with a fresh pair. The order of the steps does
            // not change which players remain, because each one is an independent inclusive range
            // test. The order only affects how many players later steps have to scan.
            min = txtCrossingL.Value;
            max = txtCrossingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Crossing >= min && x.TechnicalAttributes.Crossing <= max);
            }

            min = txtDribblingL.Value;
            max = txtDribblingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Dribbling >= min && x.TechnicalAttributes.Dribbling <= max);
            }

            min = txtFinishingL.Value;
            max = txtFinishingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Finishing >= min && x.TechnicalAttributes.Finishing <= max);
            }

            min = txtFirstTouchL.Value;
            max = txtFirstTouchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.FirstTouch >= min && x.TechnicalAttributes.FirstTouch <= max);
            }

            min = txtFreeKickL.Value;
            max = txtFreeKickH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Freekicks >= min && x.TechnicalAttributes.Freekicks <= max);
            }

            min = txtHeadingL.Value;
            max = txtHeadingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Heading >= min && x.TechnicalAttributes.Heading <= max);
            }

            min = txtLongShotsL.Value;
            max = txtLongShotsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.LongShots >= min && x.TechnicalAttributes.LongShots <= max);
            }

            min = txtLongThrowsL.Value;
            max = txtLongThrowsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Longthrows >= min && x.TechnicalAttributes.Longthrows <= max);
            }

            min = txtMarkingL.Value;
            max = txtMarkingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Marking >= min && x.TechnicalAttributes.Marking <= max);
            }

            min = txtPassingL.Value;
            max = txtPassingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Passing >= min && x.TechnicalAttributes.Passing <= max);
            }

            min = txtPenaltyL.Value;
            max = txtPenaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // PenaltyTaking is read from the txtPenalty pair, so the control names and
                // property names do not always match. When adding or renaming an attribute, change
                // the control pair and the property in the lambda together.
                result = result.FindAll(x => x.TechnicalAttributes.PenaltyTaking >= min && x.TechnicalAttributes.PenaltyTaking <= max);
            }

            min = txtTacklingL.Value;
            max = txtTacklingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Tackling >= min && x.TechnicalAttributes.Tackling <= max);
            }

            min = txtTechniqueL.Value;
            max = txtTechniqueH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Technique >= min && x.TechnicalAttributes.Technique <= max);
            }
            #endregion

            #region 门将

            // Goalkeeper ranges start here and read from each player's GoalKeeperAttributes. They
            // apply to every player in the list, not only goalkeepers, so a non-default range here
            // also tests outfield players against these values.
            min = txtAerialAbL.Value;
            max = txtAerialAbH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.AerialAbility >= min && x.GoalKeeperAttributes.AerialAbility <= max);
            }

            min = txtCommandOfAreaL.Value;
            max = txtCommandOfAreaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.CommandOfArea >= min && x.GoalKeeperAttributes.CommandOfArea <= max);
            }

            min = txtCommunicationL.Value;
            max = txtCommunicationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Communication >= min && x.GoalKeeperAttributes.Communication <= max);
            }

            min = txtEccentricityL.Value;
            max = txtEccentricityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Eccentricity >= min && x.GoalKeeperAttributes.Eccentricity <= max);
            }

            min = txtHandlingL.Value;
            max = txtHandlingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Handling >= min && x.GoalKeeperAttributes.Handling <= max);
            }

            min = txtKickingL.Value;
            max = txtKickingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Kicking >= min && x.GoalKeeperAttributes.Kicking <= max);
            }

            min = txtOneOnOnesL.Value;
            max = txtOneOnOnesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.OneOnOnes >= min && x.GoalKeeperAttributes.OneOnOnes <= max);
            }

            min = txtReflexesL.Value;
            max = txtReflexesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Reflexes >= min && x.GoalKeeperAttributes.Reflexes <= max);
            }

            min = txtRushingOutL.Value;
            max = txtRushingOutH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.RushingOut >= min && x.GoalKeeperAttributes.RushingOut <= max);
            }

            min = txtTendencyPunchL.Value;
            max = txtTendencyPunchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // Each active block costs one pass over the current list, so a narrow range set
                // early makes every later FindAll cheaper. If no pair has been changed, no pass
                // runs at all and the list comes back as it was given.
                result = result.FindAll(x => x.GoalKeeperAttributes.TendencyToPunch >= min && x.GoalKeeperAttributes.TendencyToPunch <= max);
            }

            min = txtThrowingL.Value;
            max = txtThrowingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Throwing >= min && x.GoalKeeperAttributes.Throwing <= max);
            }
            #endregion

            #region 精神

            // Mental ranges, read from MentalAttributes, apply to whatever the technical and
            // goalkeeper steps left. A player already dropped there is not checked again.
            min = txtAggressionL.Value;
            max = txtAggressionH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Aggression >= min && x.MentalAttributes.Aggression <= max);
            }


            min = txtAnticipationL.Value;
            max = txtAnticipationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Anticipation >= min && x.MentalAttributes.Anticipation <= max);
            }


            min = txtBraveryL.Value;
            max = txtBraveryH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Bravery >= min && x.MentalAttributes.Bravery <= max);
            }


            min = txtComposureL.Value;
            max = txtComposureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Composure >= min && x.MentalAttributes.Composure <= max);
            }


            min = txtConcentrationL.Value;
            max = txtConcentrationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Concentration >= min && x.MentalAttributes.Concentration <= max);
            }


            min = txtCreativityL.Value;
            max = txtCreativityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Creativity >= min && x.MentalAttributes.Creativity <= max);
            }


            min = txtDecisionsL.Value;
            max = txtDecisionsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Decisions >= min && x.MentalAttributes.Decisions <= max);
            }


            min = txtDeterminationL.Value;
            max = txtDeterminationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Determination >= min && x.MentalAttributes.Determination <= max);
            }


            min = txtFlairL.Value;
            max = txtFlairH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Flair >= min && x.MentalAttributes.Flair <= max);
            }


            min = txtInfluenceL.Value;
            max = txtInfluenceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Influence >= min && x.MentalAttributes.Influence <= max);
            }


            min = txtOffTheBallL.Value;
            max = txtOffTheBallH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.OffTheBall >= min && x.MentalAttributes.OffTheBall <= max);
            }


            min = txtPositioningL.Value;
            max = txtPositioningH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Positioning >= min && x.MentalAttributes.Positioning <= max);
            }


            min = txtTeamWorkL.Value;
            max = txtTeamWorkH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Teamwork >= min && x.MentalAttributes.Teamwork <= max);
            }


            min = txtWorkRateL.Value;
            max = txtWorkRateH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Workrate >= min && x.MentalAttributes.Workrate <= max);
            }
            #endregion

            #region 个性

            // Personality ranges are read from PersonalityAttributes. They use the same 0 and 20
            // default test as every other group, so their controls share the same scale.
            min = txtAdaptabilityL.Value;
            max = txtAdaptabilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Adaptability >= min && x.PersonalityAttributes.Adaptability <= max);
            }

            min = txtAmbitionL.Value;
            max = txtAmbitionH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Ambition >= min && x.PersonalityAttributes.Ambition <= max);
            }

            min = txtControversyL.Value;
            max = txtControversyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Controversy >= min && x.PersonalityAttributes.Controversy <= max);
            }

            min = txtLoyaltyL.Value;
            max = txtLoyaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Loyalty >= min && x.PersonalityAttributes.Loyalty <= max);
            }

            min = txtPressureL.Value;
            max = txtPressureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Pressure >= min && x.PersonalityAttributes.Pressure <= max);
            }

            min = txtProfessionalL.Value;
            max = txtProfessionalH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Professionalism >= min && x.PersonalityAttributes.Professionalism <= max);
            }

            min = txtSportsmanshipL.Value;
            max = txtSportsmanshipH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Sportsmanship >= min && x.PersonalityAttributes.Sportsmanship <= max);
            }

            min = txtTemperamentL.Value;
            max = txtTemperamentH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Temperament >= min && x.PersonalityAttributes.Temperament <= max);
            }
            #endregion

            #region 体能

            // Physical ranges are read from PhysicalAttributes. For example, with Acceleration set
            // to 14 and 20 and Pace left at 0 and 20, only Acceleration filters, keeping players
            // whose Acceleration is 14 to 20.
            min = txtAccelerationL.Value;
            max = txtAccelerationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Acceleration >= min && x.PhysicalAttributes.Acceleration <= max);
            }

            min = txtAgilityL.Value;
            max = txtAgilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Agility >= min && x.PhysicalAttributes.Agility <= max);
            }

            min = txtBalanceL.Value;
            max = txtBalanceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Balance >= min && x.PhysicalAttributes.Balance <= max);
            }

            min = txtJumpingL.Value;
            max = txtJumpingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Jumping >= min && x.PhysicalAttributes.Jumping <= max);
            }

            // Left foot and right foot are separate filters. Setting both to 15 and 20 keeps only
            // players rated 15 or more with both feet, not players strong with either foot.
            min = txtLeftFootL.Value;
            max = txtLeftFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.LeftFoot >= min && x.PhysicalAttributes.LeftFoot <= max);
            }

            min = txtRightFootL.Value;
            max = txtRightFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.RightFoot >= min && x.PhysicalAttributes.RightFoot <= max);
            }

            min = txtNaturalFitnessL.Value;
            max = txtNaturalFitnessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.NaturalFitness >= min && x.PhysicalAttributes.NaturalFitness <= max);
            }

            min = txtPaceL.Value;
            max = txtPaceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Pace >= min && x.PhysicalAttributes.Pace <= max);
            }

            // The txtStamiaL and txtStamiaH controls feed the Stamina range.
            min = txtStamiaL.Value;
            max = txtStamiaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Stamina >= min && x.PhysicalAttributes.Stamina <= max);
            }

            min = txtStrengthL.Value;
            max = txtStrengthH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Strength >= min && x.PhysicalAttributes.Strength <= max);
            }

            #endregion


            #region 隐藏

            // Hidden ranges are read from HiddenAttributes. They use the same inclusive test, so a
            // hidden value can still exclude a player who passed every earlier group.
            min = txtConsistencyL.Value;
            max = txtConsistencyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.Consistency >= min && x.HiddenAttributes.Consistency <= max);
            }

            min = txtDirtinessL.Value;
            max = txtDirtinessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.Dirtiness >= min && x.HiddenAttributes.Dirtiness <= max);
            }

            min = txtImpMatchesL.Value;
            max = txtImpMatchesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.ImportantMatches >= min && x.HiddenAttributes.ImportantMatches <= max);
            }

            min = txtInjuryPronL.Value;
            max = txtInjuryPronH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // InjuryProness keeps the property's own spelling. As with every step, lowering
                // the high bound removes players with larger values; for example, 0 and 8 keeps
                // values 0 through 8.
                result = result.FindAll(x => x.HiddenAttributes.InjuryProness >= min && x.HiddenAttributes.InjuryProness <= max);
            }

            min = txtVersatilityL.Value;
            max = txtVersatilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // This is the last step, and the list it leaves is what the caller's variable
                // holds when the method returns. No sorting or deduplication is done, so players
                // keep their incoming order and any duplicates in the input remain.
                result = result.FindAll(x => x.HiddenAttributes.Versatility >= min && x.HiddenAttributes.Versatility <= max);
            }

            #endregion
        }
        #endregion
    }
}
