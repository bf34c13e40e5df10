/*
 * Filters the game's club list against the search window's controls and hands the matches either
 * to the main window's search tab or back to a mass-filter caller; it also narrows a player list
 * by inclusive ranges on each attribute. Both methods start from a full list and apply one FindAll
 * per active criterion, so each step only shrinks the set and all criteria combine as a logical
 * AND. The club filter reads the window's clubDivisionAddress and isMassFilter fields and ends by
 * either driving the main window's search tab or setting massReturnList and OkPressed.
 * PlayerAttributesFilter works through its ref parameter, so the caller keeps the narrowed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Configuration_Classes;
using FMRTEGraph;
using FMRTE_Framework;
using System.Threading;
using FMRTE_Framework.Converters;

namespace WelnoRia.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : Window
    {
        /// <summary>
        /// Runs every club criterion in turn and then delivers the result. The lambdas read control
        /// values each time they test a club, so the controls must not change while a FindAll is
        /// running. Any exception in any step, including one thrown inside a predicate, skips
        /// delivery and ends in the catch block.
        /// </summary>
        private void threadFilterClubs_DoWork()
        {
            try
            {
                List<Club> result;

                // Starts from the shared club list. Each FindAll returns a new list, and the
                // morale step below always runs, so the list that is delivered is never
                // ObjectManager.Clubs itself and that list is never modified here.
                result = ObjectManager.Clubs;

                // An empty name box applies no name filter; otherwise a club is kept when
                // Converters.Common.NamesComparer returns true for its AllNames and the typed
                // text.
                if (txtClubName.Text != string.Empty)
                    result = result.FindAll(pl => Converters.Common.NamesComparer(pl.AllNames, txtClubName.Text));

                // This range filter and the ones built the same way below are skipped only when
                // both bounds are zero; otherwise both bounds are inclusive, so L=25 and H=25
                // keeps only clubs whose AgeAverage is exactly 25.
                if (txtClubAgeAverageL.Value != txtClubAgeAverageH.Value || txtClubAgeAverageH.Value != 0)
                    result = result.FindAll(pl => pl.AgeAverage >= txtClubAgeAverageL.Value &&
                                                         pl.AgeAverage <= txtClubAgeAverageH.Value);
                // Only a Nation selection filters. Clubs are matched on Nationality.Id, so the
                // Nation must have the same Id; it does not need to be the same object.
                if (cmbClubsNation.SelectedItem != null && cmbClubsNation.SelectedItem is Nation)
                {
                    Nation nationN = (Nation)cmbClubsNation.SelectedItem;
                    if (nationN != null)
                        result = result.FindAll(pl => pl.Nationality.Id == nationN.Id);

                }

                // A positive clubDivisionAddress keeps only clubs whose first team lists a
                // competition at that memory address; clubs with no teams or a null first team are
                // dropped.
                if (clubDivisionAddress > 0)
                    result = result.FindAll(pl => (pl.NumberOfTeams > 0 && pl.Teams[0] != null &&
                        pl.Teams[0].Competitions.Exists(lg => lg.MemoryAddress == clubDivisionAddress)));

                // Index 0 of the status combo means no filter. Each item must be a
                // KeyValuePair<ClubStatus, string>, because the unboxing cast throws for any other
                // type.
                if (cmbClubStatus.SelectedIndex > 0 && cmbClubStatus.SelectedItem != null)
                {
                    var item = (KeyValuePair<ClubStatus, string>)cmbClubStatus.SelectedItem;

                    result = result.FindAll(pl => pl.Status == item.Key);
                }

                // Reputation is taken from the club's first team, so clubs without a first team
                // fail this test and are dropped whenever the filter is active.
                if (txtClubReputationL.Value != txtClubReputationH.Value || txtClubReputationH.Value != 0)
                    result = result.FindAll(pl => pl.NumberOfTeams >= 1 && pl.Teams != null && pl.Teams[0] != null && pl.Teams[0].Reputation >= txtClubReputationL.Value && pl.Teams[0].Reputation <= txtClubReputationH.Value);


                if (txtClubTrainingFacilitiesL.Value != txtClubTrainingFacilitiesH.Value || txtClubTrainingFacilitiesH.Value != 0)
                    result = result.FindAll(pl => pl.TrainingGround >= txtClubTrainingFacilitiesL.Value &&
                                                         pl.TrainingGround <= txtClubTrainingFacilitiesH.Value);

                if (txtClubYouthFacilitiesL.Value != txtClubYouthFacilitiesH.Value || txtClubYouthFacilitiesH.Value != 0)
                    result = result.FindAll(pl => pl.YouthSetup >= txtClubYouthFacilitiesL.Value &&
                                                         pl.YouthSetup <= txtClubYouthFacilitiesH.Value);

                // A null IsChecked would make .Value throw and end in the catch block. When
                // checked, only clubs with YouthAcademy of 1 or more remain.
                if (chk_ClubYouthAcademy.IsChecked.Value)
                    result = result.FindAll(pl => pl.YouthAcademy >= 1);

                // Unlike the other ranges, this one has no skip condition, so the two morale
                // controls must cover every morale a club should keep; with both at zero, only
                // clubs with morale 0 remain.
                result = result.FindAll(pl => pl.Morale >= txtClubMoraleL.Value &&
                                                     pl.Morale <= txtClubMoraleH.Value);

                if (txtClubAvgAttendanceL.Value != txtClubAvgAttendanceH.Value || txtClubAvgAttendanceH.Value != 0)
                    result = result.FindAll(pl => pl.AverageAttendance >= txtClubAvgAttendanceL.Value &&
                                                         pl.AverageAttendance <= txtClubAvgAttendanceH.Value);

                if (txtClubMinAttendanceL.Value != txtClubMinAttendanceH.Value || txtClubMinAttendanceH.Value != 0)
                    result = result.FindAll(pl => pl.MinimumAttendance >= txtClubMinAttendanceL.Value &&
                                                         pl.MinimumAttendance <= txtClubMinAttendanceH.Value);

                if (txtClubMaxAttendanceL.Value != txtClubMaxAttendanceH.Value || txtClubMaxAttendanceH.Value != 0)
                    result = result.FindAll(pl => pl.MaximumAttendance >= txtClubMaxAttendanceL.Value &&
                                                         pl.MaximumAttendance <= txtClubMaxAttendanceH.Value);

                // Stadium capacity is not a club property, so the matching stadiums are found
                // first and clubs are then kept by their first team's stadium.
                if (txtClubStadiumCapL.Value != txtClubStadiumCapH.Value || txtClubStadiumCapH.Value != 0)
                {
                    List<Team> resTeam;
                    List<Stadium> stads;
                    resTeam = ObjectManager.Teams;
                    stads = ObjectManager.Stadiums;
                    // A zero bound is treated as open: H=0 with L=20000 keeps stadiums of 20000 or
                    // more, and L=0 with H=20000 keeps stadiums up to 20000, both inclusive.
                    if (txtClubStadiumCapH.Value == 0) //only min value
                        stads = stads.FindAll(pl => pl.StadiumCapacity >= txtClubStadiumCapL.Value);
                    else if (txtClubStadiumCapL.Value == 0) //only max value
                        stads = stads.FindAll(pl => pl.StadiumCapacity <= txtClubStadiumCapH.Value);
                    else //both
                        stads = stads.FindAll(pl => (pl.StadiumCapacity >= txtClubStadiumCapL.Value) &&
                                                 (pl.StadiumCapacity <= txtClubStadiumCapH.Value));


                    // Contains checks each club's first-team Stadium against the filtered list
                    // using the equality Stadium defines.
                    result = result.FindAll(pl => pl.NumberOfTeams > 0 && pl.Teams[0] != null && stads.Contains(pl.Teams[0].Stadium));
                }

                // valL and valH are reused by the four money filters below. This works because
                // FindAll runs its predicate at once; a deferred query would see only the last
                // pair.
                int valL, valH;
                // Money bounds come from free text. The filter runs only when both texts parse as
                // Int32 and differ. The lower bound is inclusive and the upper bound exclusive, so
                // L=0 and H=1000000 keeps balances from 0 to 999999, and any non-numeric text
                // disables the filter.
                if (Int32.TryParse(txtClubBalanceL.Text, out valL) && Int32.TryParse(txtClubBalanceH.Text, out valH))
                    if (!(valH == valL))
                        result = result.FindAll(pl => pl.AccountBalance >= valL &&
                                                         pl.AccountBalance < valH);



                // Same parse-and-compare rule as the balance filter, applied to
                // SeasonTransferExpenditure; the next two blocks apply it to
                // RemainingSummerTransferBudget and TransferWageBudget.
                if (Int32.TryParse(txtClubTransferSeasonL.Text, out valL) && Int32.TryParse(txtClubTransferSeasonH.Text, out valH))
                    if (!(valH == valL))
                        result = result.FindAll(pl => pl.SeasonTransferExpenditure >= valL &&
                                                 pl.SeasonTransferExpenditure < valH);




                if (Int32.TryParse(txtClubTransferRemainingL.Text, out valL) && Int32.TryParse(txtClubTransferRemainingH.Text, out valH))
                    if (!(valH == valL))
                        result = result.FindAll(pl => pl.RemainingSummerTransferBudget >= valL &&
                                                 pl.RemainingSummerTransferBudget < valH);


                if (Int32.TryParse(txtClubTransferWageBudgetL.Text, out valL) && Int32.TryParse(txtClubTransferWageBudgetH.Text, out valH))
                    if (!(valH == valL))
                        result = result.FindAll(pl => pl.TransferWageBudget >= valL &&
                                                         pl.TransferWageBudget < valH);

                // Index 0 means no filter. SelectedValue must hold a boxed Byte, because the
                // unboxing cast throws otherwise. Clubs with null Finances are dropped.
                if (cmbSugarDaddy.SelectedIndex > 0)
                    result = result.FindAll(pl => pl.Finances != null && (pl.Finances.SugarDaddy == (Byte)cmbSugarDaddy.SelectedValue));
                    

                // In a normal search, the main window's search tab is created on first use and
                // reused afterwards. newSearch is called before fillSearchList, and then the tab
                // is brought forward.
                if (!isMassFilter)
                {
                    if (((mainFrm)System.Windows.Application.Current.MainWindow).searchLoader != null)
                    {
                        ((mainFrm)System.Windows.Application.Current.MainWindow).searchLoader.newSearch();

                    }
                    else
                    {
                        ((mainFrm)System.Windows.Application.Current.MainWindow).searchLoader = ((mainFrm)System.Windows.Application.Current.MainWindow).addNewSearchTab();
                        ((mainFrm)System.Windows.Application.Current.MainWindow).searchLoader.newSearch();

                    }

                    ((mainFrm)System.Windows.Application.Current.MainWindow).fillSearchList<Club>(result);
                    ((mainFrm)System.Windows.Application.Current.MainWindow).selectSearchPage();
                    // Hide rather than Close keeps this window and its control values available
                    // for the next search.
                    Hide();
                }
                else
                {
                    // In mass-filter mode the caller gets the matches through massReturnList, and
                    // OkPressed tells it they are valid; both are set before Close.
                    massReturnList = result;
                    OkPressed = true;
                    Close();
                }
            }

            catch (Exception ex)
            {


                // The message box is queued on the application dispatcher, so it is shown on the
                // dispatcher's thread whichever thread reaches this catch block.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {

                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@helpdesk.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand); ;
                    return null;
                }), null);

                // The error log is written after the message box is queued, and it runs without
                // waiting for the box to appear.
                mainFrm.createErrorLog(ex);
            }
        }

       
        /// <summary>
        /// Returns whether a team's stadium capacity lies in an inclusive range.
        /// </summary>
        private bool SearchClubStadiumCapcity(Team pl, int minValue, int maxValue)
        {
            try
            {
                // A null team or stadium throws here, and the catch below turns that into false.
                Stadium st = pl.Stadium;
                int val = st.StadiumCapacity;
                if ((val >= minValue) && (val <= maxValue)) return true;
                return false;
            }
            catch (Exception)
            {
                // Any failure counts as a non-match rather than propagating.
                return false;
            }
        }

        /// <summary>
        /// Applies a min/max pair for each player attribute; result is reassigned through ref so
        /// the caller sees the final list.
        /// </summary>
        private void PlayerAttributesFilter(ref List<Player> result)
        {
            // min and max are reused for every attribute. Each lambda captures the variables
            // themselves, and this still works because FindAll evaluates at once, before the next
            // reassignment.
            int min, max;
            min = txtCornerL.Value;
            max = txtCornerH.Value;
            // The range 0..20 is treated as "no filter"; any other pair filters with both bounds
            // inclusive, so Corner L=15 and H=20 keeps players with Corner from 15 to 20. A player
            // whose value lies outside 0..20 is dropped only when that attribute's range has been
            // changed.
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Corner >= min && pl.Corner <= max);



            min = txtCrossingL.Value;
            max = txtCrossingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Crossing >= min && pl.Crossing <= max);


            min = txtDribblingL.Value;
            max = txtDribblingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Dribbling >= min && pl.Dribbling <= max);


            min = txtFinishingL.Value;
            max = txtFinishingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Finishing >= min && pl.Finishing <= max);


            min = txtFirstTouchL.Value;
            max = txtFirstTouchH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.FirstTouch >= min && pl.FirstTouch <= max);


            // The FreeKick controls bound the FreeKickTaking property; the Penalty controls below
            // bound PenaltyTaking.
            min = txtFreeKickL.Value;
            max = txtFreeKickH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.FreeKickTaking >= min && pl.FreeKickTaking <= max);


            min = txtHeadingL.Value;
            max = txtHeadingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Heading >= min && pl.Heading <= max);


            min = txtLongShotsL.Value;
            max = txtLongShotsH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.LongShots >= min && pl.LongShots <= max);


            min = txtLongThrowsL.Value;
            max = txtLongThrowsH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.LongThrows >= min && pl.LongThrows <= max);


            min = txtMarkingL.Value;
            max = txtMarkingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Marking >= min && pl.Marking <= max);


            min = txtPassingL.Value;
            max = txtPassingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Passing >= min && pl.Passing <= max);


            min = txtPenaltyL.Value;
            max = txtPenaltyH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.PenaltyTaking >= min && pl.PenaltyTaking <= max);


            min = txtTacklingL.Value;
            max = txtTacklingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Tackling >= min && pl.Tackling <= max);


            min = txtTechniqueL.Value;
            max = txtTechniqueH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Technique >= min && pl.Technique <= max);


            // The AerialAb controls bound AerialAbility. This block and those through Throwing
            // cover goalkeeping attributes, which use the same 0..20 default.
            min = txtAerialAbL.Value;
            max = txtAerialAbH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.AerialAbility >= min && pl.AerialAbility <= max);


            min = txtCommandOfAreaL.Value;
            max = txtCommandOfAreaH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.CommandOfArea >= min && pl.CommandOfArea <= max);


            min = txtCommunicationL.Value;
            max = txtCommunicationH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Communication >= min && pl.Communication <= max);


            min = txtEccentricityL.Value;
            max = txtEccentricityH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Eccentricity >= min && pl.Eccentricity <= max);


            min = txtHandlingL.Value;
            max = txtHandlingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Handling >= min && pl.Handling <= max);


            min = txtKickingL.Value;
            max = txtKickingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Kicking >= min && pl.Kicking <= max);


            min = txtOneOnOnesL.Value;
            max = txtOneOnOnesH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.OneOnOnes >= min && pl.OneOnOnes <= max);


            min = txtReflexesL.Value;
            max = txtReflexesH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Reflexes >= min && pl.Reflexes <= max);


            min = txtRushingOutL.Value;
            max = txtRushingOutH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.RushingOut >= min && pl.RushingOut <= max);


            // The TendencyPunch controls bound TendencyToPunch.
            min = txtTendencyPunchL.Value;
            max = txtTendencyPunchH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.TendencyToPunch >= min && pl.TendencyToPunch <= max);


            min = txtThrowingL.Value;
            max = txtThrowingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Throwing >= min && pl.Throwing <= max);


            // The mental attributes from Aggression to WorkRate follow; every block is
            // independent, so their order does not change the result.
            min = txtAggressionL.Value;
            max = txtAggressionH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Aggression >= min && pl.Aggression <= max);


            min = txtAnticipationL.Value;
            max = txtAnticipationH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Anticipation >= min && pl.Anticipation <= max);


            min = txtBraveryL.Value;
            max = txtBraveryH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Bravery >= min && pl.Bravery <= max);


            min = txtComposureL.Value;
            max = txtComposureH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Composure >= min && pl.Composure <= max);


            min = txtConcentrationL.Value;
            max = txtConcentrationH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Concentration >= min && pl.Concentration <= max);


            min = txtCreativityL.Value;
            max = txtCreativityH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Creativity >= min && pl.Creativity <= max);


            min = txtDecisionsL.Value;
            max = txtDecisionsH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Decisions >= min && pl.Decisions <= max);


            min = txtDeterminationL.Value;
            max = txtDeterminationH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Determination >= min && pl.Determination <= max);


            min = txtFlairL.Value;
            max = txtFlairH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Flair >= min && pl.Flair <= max);


            min = txtInfluenceL.Value;
            max = txtInfluenceH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Influence >= min && pl.Influence <= max);


            min = txtOffTheBallL.Value;
            max = txtOffTheBallH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.OffTheBall >= min && pl.OffTheBall <= max);


            min = txtPositioningL.Value;
            max = txtPositioningH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Positioning >= min && pl.Positioning <= max);


            min = txtTeamWorkL.Value;
            max = txtTeamWorkH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.TeamWork >= min && pl.TeamWork <= max);


            min = txtWorkRateL.Value;
            max = txtWorkRateH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.WorkRate >= min && pl.WorkRate <= max);


            // Adaptability through Temperament are filtered the same way; the Professional
            // controls bound Professionalism.
            min = txtAdaptabilityL.Value;
            max = txtAdaptabilityH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Adaptability >= min && pl.Adaptability <= max);


            min = txtAmbitionL.Value;
            max = txtAmbitionH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Ambition >= min && pl.Ambition <= max);


            min = txtControversyL.Value;
            max = txtControversyH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Controversy >= min && pl.Controversy <= max);


            min = txtLoyaltyL.Value;
            max = txtLoyaltyH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Loyalty >= min && pl.Loyalty <= max);


            min = txtPressureL.Value;
            max = txtPressureH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Pressure >= min && pl.Pressure <= max);


            min = txtProfessionalL.Value;
            max = txtProfessionalH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Professionalism >= min && pl.Professionalism <= max);


            min = txtSportsmanshipL.Value;
            max = txtSportsmanshipH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Sportsmanship >= min && pl.Sportsmanship <= max);


            min = txtTemperamentL.Value;
            max = txtTemperamentH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Temperament >= min && pl.Temperament <= max);


            // The physical attributes follow, including each foot rated separately on the same
            // 0..20 scale.
            min = txtAccelerationL.Value;
            max = txtAccelerationH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Acceleration >= min && pl.Acceleration <= max);


            min = txtAgilityL.Value;
            max = txtAgilityH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Agility >= min && pl.Agility <= max);


            min = txtBalanceL.Value;
            max = txtBalanceH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Balance >= min && pl.Balance <= max);


            min = txtJumpingL.Value;
            max = txtJumpingH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Jumping >= min && pl.Jumping <= max);


            min = txtLeftFootL.Value;
            max = txtLeftFootH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.LeftFoot >= min && pl.LeftFoot <= max);


            min = txtRightFootL.Value;
            max = txtRightFootH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.RightFoot >= min && pl.RightFoot <= max);


            min = txtNaturalFitnessL.Value;
            max = txtNaturalFitnessH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.NaturalFitness >= min && pl.NaturalFitness <= max);


            min = txtPaceL.Value;
            max = txtPaceH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Pace >= min && pl.Pace <= max);


            // The Stamia controls bound the Stamina property.
            min = txtStamiaL.Value;
            max = txtStamiaH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Stamina >= min && pl.Stamina <= max);


            min = txtStrengthL.Value;
            max = txtStrengthH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Strength >= min && pl.Strength <= max);


            // The last group, Consistency through Versatility, uses the same rule; the ImpMatches
            // controls bound ImportantMatches and the InjuryPron controls bound InjuryProne.
            min = txtConsistencyL.Value;
            max = txtConsistencyH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Consistency >= min && pl.Consistency <= max);


            min = txtDirtinessL.Value;
            max = txtDirtinessH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Dirtiness >= min && pl.Dirtiness <= max);


            min = txtImpMatchesL.Value;
            max = txtImpMatchesH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.ImportantMatches >= min && pl.ImportantMatches <= max);


            min = txtInjuryPronL.Value;
            max = txtInjuryPronH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.InjuryProne >= min && pl.InjuryProne <= max);


            // Versatility is the last attribute, so result now holds only players inside every
            // changed range.
            min = txtVersatilityL.Value;
            max = txtVersatilityH.Value;
            if (min != 0 || max != 20)
                result = result.FindAll(pl => pl.Versatility >= min && pl.Versatility <= max);


        }
    }
}
