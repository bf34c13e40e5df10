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
        /// Narrows the caller's list to players whose attributes all lie inside their chosen
        /// ranges. Active ranges are combined with AND, so a player must pass every one of them to
        /// remain. The list passed in is not edited in place. Each active range replaces the
        /// caller's reference with the new list that FindAll returns. If no range is active, the
        /// caller keeps the very same list instance.
        /// </summary>
        private void PlayerAttributesFilter(ref List<Player> result)
        {
            // One pair of locals is reused for every attribute. The lambdas capture these
            // variables, not their current values. That works only because FindAll runs at once. A
            // deferred filter such as a LINQ Where would read the last pair assigned for every
            // attribute.
            int min = 0, max = 0;
            bool isDefault;

            #region 技术
            // The lower bound comes from the "L" control and the upper bound from the matching "H"
            // control. Each pair must be used by its own FindAll before the next pair overwrites
            // min and max.
            min = (int)txtCornerL.Value;
            max = (int)txtCornerH.Value;
            // A range is skipped only when it is exactly 0 to 20. Any other pair filters, even a
            // nearly full one. For example, 1 to 20 drops every player whose value is 0, and 0 to
            // 19 drops every player with 20.
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                // Both bounds are inclusive, so with min 12 and max 15 a player with 12, 13, 14 or
                // 15 is kept. If min is larger than max, no player passes and the result becomes
                // empty. Every later step then keeps it empty, because FindAll on an empty list
                // returns an empty list.
                result = result.FindAll(x => x.TechnicalAttributes.Corners >= min && x.TechnicalAttributes.Corners <= max);
            }

            min = (int)txtCrossingL.Value;
            max = (int)txtCrossingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Crossing >= min && x.TechnicalAttributes.Crossing <= max);
            }

            min = (int)txtDribblingL.Value;
            max = (int)txtDribblingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Dribbling >= min && x.TechnicalAttributes.Dribbling <= max);
            }

            min = (int)txtFinishingL.Value;
            max = (int)txtFinishingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Finishing >= min && x.TechnicalAttributes.Finishing <= max);
            }

            min = (int)txtFirstTouchL.Value;
            max = (int)txtFirstTouchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.FirstTouch >= min && x.TechnicalAttributes.FirstTouch <= max);
            }

            min = (int)txtFreeKickL.Value;
            max = (int)txtFreeKickH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Freekicks >= min && x.TechnicalAttributes.Freekicks <= max);
            }

            min = (int)txtHeadingL.Value;
            max = (int)txtHeadingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Heading >= min && x.TechnicalAttributes.Heading <= max);
            }

            min = (int)txtLongShotsL.Value;
            max = (int)txtLongShotsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.LongShots >= min && x.TechnicalAttributes.LongShots <= max);
            }

            min = (int)txtLongThrowsL.Value;
            max = (int)txtLongThrowsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Longthrows >= min && x.TechnicalAttributes.Longthrows <= max);
            }

            min = (int)txtMarkingL.Value;
            max = (int)txtMarkingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Marking >= min && x.TechnicalAttributes.Marking <= max);
            }

            min = (int)txtPassingL.Value;
            max = (int)txtPassingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Passing >= min && x.TechnicalAttributes.Passing <= max);
            }

            min = (int)txtPenaltyL.Value;
            max = (int)txtPenaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.PenaltyTaking >= min && x.TechnicalAttributes.PenaltyTaking <= max);
            }

            min = (int)txtTacklingL.Value;
            max = (int)txtTacklingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Tackling >= min && x.TechnicalAttributes.Tackling <= max);
            }

            min = (int)txtTechniqueL.Value;
            max = (int)txtTechniqueH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechnicalAttributes.Technique >= min && x.TechnicalAttributes.Technique <= max);
            }
            #endregion

            #region 门将

            // Goalkeeping ranges use the same skip rule and inclusive bounds. They apply to every
            // player in the list, not only to goalkeepers. Setting one therefore also drops
            // outfield players whose value falls outside it.
            min = (int)txtAerialAbL.Value;
            max = (int)txtAerialAbH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.AerialAbility >= min && x.GoalKeeperAttributes.AerialAbility <= max);
            }

            min = (int)txtCommandOfAreaL.Value;
            max = (int)txtCommandOfAreaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.CommandOfArea >= min && x.GoalKeeperAttributes.CommandOfArea <= max);
            }

            min = (int)txtCommunicationL.Value;
            max = (int)txtCommunicationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Communication >= min && x.GoalKeeperAttributes.Communication <= max);
            }

            min = (int)txtEccentricityL.Value;
            max = (int)txtEccentricityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Eccentricity >= min && x.GoalKeeperAttributes.Eccentricity <= max);
            }

            min = (int)txtHandlingL.Value;
            max = (int)txtHandlingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Handling >= min && x.GoalKeeperAttributes.Handling <= max);
            }

            min = (int)txtKickingL.Value;
            max = (int)txtKickingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Kicking >= min && x.GoalKeeperAttributes.Kicking <= max);
            }

            min = (int)txtOneOnOnesL.Value;
            max = (int)txtOneOnOnesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.OneOnOnes >= min && x.GoalKeeperAttributes.OneOnOnes <= max);
            }

            min = (int)txtReflexesL.Value;
            max = (int)txtReflexesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Reflexes >= min && x.GoalKeeperAttributes.Reflexes <= max);
            }

            min = (int)txtRushingOutL.Value;
            max = (int)txtRushingOutH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.RushingOut >= min && x.GoalKeeperAttributes.RushingOut <= max);
            }

            min = (int)txtTendencyPunchL.Value;
            max = (int)txtTendencyPunchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.TendencyToPunch >= min && x.GoalKeeperAttributes.TendencyToPunch <= max);
            }

            min = (int)txtThrowingL.Value;
            max = (int)txtThrowingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.GoalKeeperAttributes.Throwing >= min && x.GoalKeeperAttributes.Throwing <= max);
            }
            #endregion

            #region 精神

            // Mental ranges use the same skip rule and inclusive bounds. They narrow whatever the
            // technical and goalkeeping steps left.
            min = (int)txtAggressionL.Value;
            max = (int)txtAggressionH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Aggression >= min && x.MentalAttributes.Aggression <= max);
            }


            min = (int)txtAnticipationL.Value;
            max = (int)txtAnticipationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Anticipation >= min && x.MentalAttributes.Anticipation <= max);
            }


            min = (int)txtBraveryL.Value;
            max = (int)txtBraveryH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Bravery >= min && x.MentalAttributes.Bravery <= max);
            }


            min = (int)txtComposureL.Value;
            max = (int)txtComposureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Composure >= min && x.MentalAttributes.Composure <= max);
            }


            min = (int)txtConcentrationL.Value;
            max = (int)txtConcentrationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Concentration >= min && x.MentalAttributes.Concentration <= max);
            }


            min = (int)txtCreativityL.Value;
            max = (int)txtCreativityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Creativity >= min && x.MentalAttributes.Creativity <= max);
            }


            min = (int)txtDecisionsL.Value;
            max = (int)txtDecisionsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Decisions >= min && x.MentalAttributes.Decisions <= max);
            }


            min = (int)txtDeterminationL.Value;
            max = (int)txtDeterminationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Determination >= min && x.MentalAttributes.Determination <= max);
            }


            min = (int)txtFlairL.Value;
            max = (int)txtFlairH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Flair >= min && x.MentalAttributes.Flair <= max);
            }


            min = (int)txtInfluenceL.Value;
            max = (int)txtInfluenceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Influence >= min && x.MentalAttributes.Influence <= max);
            }


            min = (int)txtOffTheBallL.Value;
            max = (int)txtOffTheBallH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.OffTheBall >= min && x.MentalAttributes.OffTheBall <= max);
            }


            min = (int)txtPositioningL.Value;
            max = (int)txtPositioningH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Positioning >= min && x.MentalAttributes.Positioning <= max);
            }


            min = (int)txtTeamWorkL.Value;
            max = (int)txtTeamWorkH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Teamwork >= min && x.MentalAttributes.Teamwork <= max);
            }


            min = (int)txtWorkRateL.Value;
            max = (int)txtWorkRateH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MentalAttributes.Workrate >= min && x.MentalAttributes.Workrate <= max);
            }
            #endregion

            #region 个性

            // Personality ranges use the same skip rule and inclusive bounds. A range such as 0 to
            // 5 keeps only low values, so a filter can select the bottom of a scale as easily as
            // the top.
            min = (int)txtAdaptabilityL.Value;
            max = (int)txtAdaptabilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Adaptability >= min && x.PersonalityAttributes.Adaptability <= max);
            }

            min = (int)txtAmbitionL.Value;
            max = (int)txtAmbitionH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Ambition >= min && x.PersonalityAttributes.Ambition <= max);
            }

            min = (int)txtControversyL.Value;
            max = (int)txtControversyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Controversy >= min && x.PersonalityAttributes.Controversy <= max);
            }

            min = (int)txtLoyaltyL.Value;
            max = (int)txtLoyaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Loyalty >= min && x.PersonalityAttributes.Loyalty <= max);
            }

            min = (int)txtPressureL.Value;
            max = (int)txtPressureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Pressure >= min && x.PersonalityAttributes.Pressure <= max);
            }

            min = (int)txtProfessionalL.Value;
            max = (int)txtProfessionalH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Professionalism >= min && x.PersonalityAttributes.Professionalism <= max);
            }

            min = (int)txtSportsmanshipL.Value;
            max = (int)txtSportsmanshipH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Sportsmanship >= min && x.PersonalityAttributes.Sportsmanship <= max);
            }

            min = (int)txtTemperamentL.Value;
            max = (int)txtTemperamentH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PersonalityAttributes.Temperament >= min && x.PersonalityAttributes.Temperament <= max);
            }
            #endregion

            #region 体能

            // Physical ranges use the same skip rule and inclusive bounds.
            min = (int)txtAccelerationL.Value;
            max = (int)txtAccelerationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Acceleration >= min && x.PhysicalAttributes.Acceleration <= max);
            }

            min = (int)txtAgilityL.Value;
            max = (int)txtAgilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Agility >= min && x.PhysicalAttributes.Agility <= max);
            }

            min = (int)txtBalanceL.Value;
            max = (int)txtBalanceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Balance >= min && x.PhysicalAttributes.Balance <= max);
            }

            min = (int)txtJumpingL.Value;
            max = (int)txtJumpingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Jumping >= min && x.PhysicalAttributes.Jumping <= max);
            }

            // Left foot and right foot are filtered independently. Asking for a strong left foot
            // does not relax or replace the right-foot range, and a player must satisfy both when
            // both are set.
            min = (int)txtLeftFootL.Value;
            max = (int)txtLeftFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.LeftFoot >= min && x.PhysicalAttributes.LeftFoot <= max);
            }

            min = (int)txtRightFootL.Value;
            max = (int)txtRightFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.RightFoot >= min && x.PhysicalAttributes.RightFoot <= max);
            }

            min = (int)txtNaturalFitnessL.Value;
            max = (int)txtNaturalFitnessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.NaturalFitness >= min && x.PhysicalAttributes.NaturalFitness <= max);
            }

            min = (int)txtPaceL.Value;
            max = (int)txtPaceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Pace >= min && x.PhysicalAttributes.Pace <= max);
            }

            min = (int)txtStamiaL.Value;
            max = (int)txtStamiaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Stamina >= min && x.PhysicalAttributes.Stamina <= max);
            }

            min = (int)txtStrengthL.Value;
            max = (int)txtStrengthH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PhysicalAttributes.Strength >= min && x.PhysicalAttributes.Strength <= max);
            }

            #endregion


            #region 隐藏

            // Hidden ranges come last. Every step is an AND, so the order of the steps does not
            // change which players remain. It only changes how many players each later FindAll has
            // to scan.
            min = (int)txtConsistencyL.Value;
            max = (int)txtConsistencyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.Consistency >= min && x.HiddenAttributes.Consistency <= max);
            }

            min = (int)txtDirtinessL.Value;
            max = (int)txtDirtinessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.Dirtiness >= min && x.HiddenAttributes.Dirtiness <= max);
            }

            min = (int)txtImpMatchesL.Value;
            max = (int)txtImpMatchesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.ImportantMatches >= min && x.HiddenAttributes.ImportantMatches <= max);
            }

            min = (int)txtInjuryPronL.Value;
            max = (int)txtInjuryPronH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.InjuryProness >= min && x.HiddenAttributes.InjuryProness <= max);
            }

            // This is the final step. Whatever list it produces, or the list from the last active
            // step, is what the caller holds when the method returns.
            min = (int)txtVersatilityL.Value;
            max = (int)txtVersatilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HiddenAttributes.Versatility >= min && x.HiddenAttributes.Versatility <= max);
            }

            #endregion
        }
        #endregion
    }
}
