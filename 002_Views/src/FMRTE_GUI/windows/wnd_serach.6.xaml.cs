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
                result = result.FindAll(x => x.CornersCorner >= min && x.CornersCorner <= max);
            }

            min = (int)txtCrossingL.Value;
            max = (int)txtCrossingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.CrossingDelivery >= min && x.CrossingDelivery <= max);
            }

            min = (int)txtDribblingL.Value;
            max = (int)txtDribblingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.DribblingDribbling >= min && x.DribblingDribbling <= max);
            }

            min = (int)txtFinishingL.Value;
            max = (int)txtFinishingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.FinishingFinishing >= min && x.FinishingFinishing <= max);
            }

            min = (int)txtFirstTouchL.Value;
            max = (int)txtFirstTouchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.FirstTouchFirstTouch >= min && x.FirstTouchFirstTouch <= max);
            }

            min = (int)txtFreeKickL.Value;
            max = (int)txtFreeKickH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.FreeKickFK >= min && x.FreeKickFK <= max);
            }

            min = (int)txtHeadingL.Value;
            max = (int)txtHeadingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HeadingHeading >= min && x.HeadingHeading <= max);
            }

            min = (int)txtLongShotsL.Value;
            max = (int)txtLongShotsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.LongShotsShooting >= min && x.LongShotsShooting <= max);
            }

            min = (int)txtLongThrowsL.Value;
            max = (int)txtLongThrowsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.LongThrowsLongThrows >= min && x.LongThrowsLongThrows <= max);
            }

            min = (int)txtMarkingL.Value;
            max = (int)txtMarkingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.MarkingMarking >= min && x.MarkingMarking <= max);
            }

            min = (int)txtPassingL.Value;
            max = (int)txtPassingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PassingPassing >= min && x.PassingPassing <= max);
            }

            min = (int)txtPenaltyL.Value;
            max = (int)txtPenaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PenaltyPenTaking >= min && x.PenaltyPenTaking <= max);
            }

            min = (int)txtTacklingL.Value;
            max = (int)txtTacklingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TacklingTackling >= min && x.TacklingTackling <= max);
            }

            min = (int)txtTechniqueL.Value;
            max = (int)txtTechniqueH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TechniqueTechnique >= min && x.TechniqueTechnique <= max);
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
                result = result.FindAll(x => x.AerialAbilityAerialAbility >= min && x.AerialAbilityAerialAbility <= max);
            }

            min = (int)txtCommandOfAreaL.Value;
            max = (int)txtCommandOfAreaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.CommandOfAreaCommandOfArea >= min && x.CommandOfAreaCommandOfArea <= max);
            }

            min = (int)txtCommunicationL.Value;
            max = (int)txtCommunicationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.CommunicationCommunication >= min && x.CommunicationCommunication <= max);
            }

            min = (int)txtEccentricityL.Value;
            max = (int)txtEccentricityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.EccentricityEccentricity >= min && x.EccentricityEccentricity <= max);
            }

            min = (int)txtHandlingL.Value;
            max = (int)txtHandlingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.HandlingHandling >= min && x.HandlingHandling <= max);
            }

            min = (int)txtKickingL.Value;
            max = (int)txtKickingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.KickingKicking >= min && x.KickingKicking <= max);
            }

            min = (int)txtOneOnOnesL.Value;
            max = (int)txtOneOnOnesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.OneOnOnesOne_on_One >= min && x.OneOnOnesOne_on_One <= max);
            }

            min = (int)txtReflexesL.Value;
            max = (int)txtReflexesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ReflexesReflexes >= min && x.ReflexesReflexes <= max);
            }

            min = (int)txtRushingOutL.Value;
            max = (int)txtRushingOutH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.RushingOutTendencyRushing_Out_Tendency >= min && x.RushingOutTendencyRushing_Out_Tendency <= max);
            }

            min = (int)txtTendencyPunchL.Value;
            max = (int)txtTendencyPunchH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TendencyPunchTendency_To_Punch >= min && x.TendencyPunchTendency_To_Punch <= max);
            }

            min = (int)txtThrowingL.Value;
            max = (int)txtThrowingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ThrowingThrowing >= min && x.ThrowingThrowing <= max);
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
                result = result.FindAll(x => x.AggressionAggression >= min && x.AggressionAggression <= max);
            }


            min = (int)txtAnticipationL.Value;
            max = (int)txtAnticipationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.AnticipationAnticipation >= min && x.AnticipationAnticipation <= max);
            }


            min = (int)txtBraveryL.Value;
            max = (int)txtBraveryH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.BraveryBravery >= min && x.BraveryBravery <= max);
            }


            min = (int)txtComposureL.Value;
            max = (int)txtComposureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ComposureComposure >= min && x.ComposureComposure <= max);
            }


            min = (int)txtConcentrationL.Value;
            max = (int)txtConcentrationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ConcentrationConcentration >= min && x.ConcentrationConcentration <= max);
            }


            min = (int)txtCreativityL.Value;
            max = (int)txtCreativityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.CreativityCreativity >= min && x.CreativityCreativity <= max);
            }


            min = (int)txtDecisionsL.Value;
            max = (int)txtDecisionsH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.DecisionsDecisions >= min && x.DecisionsDecisions <= max);
            }


            min = (int)txtDeterminationL.Value;
            max = (int)txtDeterminationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.DeterminationDetermination >= min && x.DeterminationDetermination <= max);
            }


            min = (int)txtFlairL.Value;
            max = (int)txtFlairH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.FlairFlair >= min && x.FlairFlair <= max);
            }


            min = (int)txtInfluenceL.Value;
            max = (int)txtInfluenceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.InfluenceInfluence >= min && x.InfluenceInfluence <= max);
            }


            min = (int)txtOffTheBallL.Value;
            max = (int)txtOffTheBallH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.OffTheBallOff_The_Ball >= min && x.OffTheBallOff_The_Ball <= max);
            }


            min = (int)txtPositioningL.Value;
            max = (int)txtPositioningH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PositioningPositioning >= min && x.PositioningPositioning <= max);
            }


            min = (int)txtTeamWorkL.Value;
            max = (int)txtTeamWorkH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TeamWorkTeam_Work >= min && x.TeamWorkTeam_Work <= max);
            }


            min = (int)txtWorkRateL.Value;
            max = (int)txtWorkRateH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.WorkRateWork_Rate >= min && x.WorkRateWork_Rate <= max);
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
                result = result.FindAll(x => x.AdaptabilityAdaptability >= min && x.AdaptabilityAdaptability <= max);
            }

            min = (int)txtAmbitionL.Value;
            max = (int)txtAmbitionH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.AmbitionAmbition >= min && x.AmbitionAmbition <= max);
            }

            min = (int)txtControversyL.Value;
            max = (int)txtControversyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ControversyControversy >= min && x.ControversyControversy <= max);
            }

            min = (int)txtLoyaltyL.Value;
            max = (int)txtLoyaltyH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.LoyaltyLoyalty >= min && x.LoyaltyLoyalty <= max);
            }

            min = (int)txtPressureL.Value;
            max = (int)txtPressureH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PressurePressure >= min && x.PressurePressure <= max);
            }

            min = (int)txtProfessionalL.Value;
            max = (int)txtProfessionalH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ProfessionalismProfessionalism >= min && x.ProfessionalismProfessionalism <= max);
            }

            min = (int)txtSportsmanshipL.Value;
            max = (int)txtSportsmanshipH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.SportsmanshipSportsmanship >= min && x.SportsmanshipSportsmanship <= max);
            }

            min = (int)txtTemperamentL.Value;
            max = (int)txtTemperamentH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.TemperamentTemperament >= min && x.TemperamentTemperament <= max);
            }
            #endregion

            #region 体能

            // Physical ranges use the same skip rule and inclusive bounds.
            min = (int)txtAccelerationL.Value;
            max = (int)txtAccelerationH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.AccelerationAcceleration >= min && x.AccelerationAcceleration <= max);
            }

            min = (int)txtAgilityL.Value;
            max = (int)txtAgilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.AgilityAgility >= min && x.AgilityAgility <= max);
            }

            min = (int)txtBalanceL.Value;
            max = (int)txtBalanceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.BalanceBalance >= min && x.BalanceBalance <= max);
            }

            min = (int)txtJumpingL.Value;
            max = (int)txtJumpingH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.JumpingReachJumping_Reach >= min && x.JumpingReachJumping_Reach <= max);
            }

            // Left foot and right foot are filtered independently. Asking for a strong left foot
            // does not relax or replace the right-foot range, and a player must satisfy both when
            // both are set.
            min = (int)txtLeftFootL.Value;
            max = (int)txtLeftFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.LeftFootLeft_Foot >= min && x.LeftFootLeft_Foot <= max);
            }

            min = (int)txtRightFootL.Value;
            max = (int)txtRightFootH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.RightFootRight_Foot >= min && x.RightFootRight_Foot <= max);
            }

            min = (int)txtNaturalFitnessL.Value;
            max = (int)txtNaturalFitnessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.NaturalFitnessNatural_Fitness >= min && x.NaturalFitnessNatural_Fitness <= max);
            }

            min = (int)txtPaceL.Value;
            max = (int)txtPaceH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.PacePace >= min && x.PacePace <= max);
            }

            min = (int)txtStamiaL.Value;
            max = (int)txtStamiaH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.StaminaStamina >= min && x.StaminaStamina <= max);
            }

            min = (int)txtStrengthL.Value;
            max = (int)txtStrengthH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.StrengthStrength >= min && x.StrengthStrength <= max);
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
                result = result.FindAll(x => x.ConsistencyConsistency >= min && x.ConsistencyConsistency <= max);
            }

            min = (int)txtDirtinessL.Value;
            max = (int)txtDirtinessH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.DirtinessDirtiness >= min && x.DirtinessDirtiness <= max);
            }

            min = (int)txtImpMatchesL.Value;
            max = (int)txtImpMatchesH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.ImportantMatchesImportantMatches >= min && x.ImportantMatchesImportantMatches <= max);
            }

            min = (int)txtInjuryPronL.Value;
            max = (int)txtInjuryPronH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.InjuryProneInjuryProne >= min && x.InjuryProneInjuryProne <= max);
            }

            // This is the final step. Whatever list it produces, or the list from the last active
            // step, is what the caller holds when the method returns.
            min = (int)txtVersatilityL.Value;
            max = (int)txtVersatilityH.Value;
            isDefault = (min == 0 && max == 20) ? true : false;
            if (!isDefault)
            {
                result = result.FindAll(x => x.VersatilityVersatility >= min && x.VersatilityVersatility <= max);
            }

            #endregion
        }
        #endregion
    }
}
