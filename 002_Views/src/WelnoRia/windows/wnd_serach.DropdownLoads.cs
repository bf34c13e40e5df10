/*
 * Fills a modal search-filter window from the shared FootballLib object. The constructor stores
 * that object and runs ovUserControlLoaded, which first fills the nation, contract and position
 * lists and then calls ovLoadFilter. ovLoadFilter copies the stored ranges, names, flags and bit
 * masks in _fl._PlayerFilterSearch.rTEFilterSearch into the player, clause, staff and club
 * controls. The lists must be filled first, because ovLoadFilter selects entries in them by index.
 * The team and division buttons open selector dialogs from PlayersDataBase and split their
 * '|'-separated result, writing IDs into the stored filter or into the public division ID fields.
 * Search and Cancel only set DialogResult, and the save button replaces _fl._PlayerFilterSearch
 * with a new TE_Main_Filter before asking it for its string form.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FMRTE.entities;
using FMRTE.Forms;
using FMRTE.Classes;
using System.IO;

namespace WelnoRia.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : System.Windows.Window
    {
        #region Variables
        /// <summary>
        /// Library object handed to the constructor. The loaders read nation lists, file names and
        /// the stored filter through it, and the team selector and save handlers write back into
        /// it, so it has to be assigned before ovUserControlLoaded runs.
        /// </summary>
        FootballLib _fl;
        #endregion

        #region Constructor
        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="_fl"></param>
        public wnd_serach(FootballLib _fl)
        {
            // InitializeComponent creates the named XAML controls, so it must run before any code
            // below fills, selects or ticks cmbNations, the range boxes or the check boxes.
            InitializeComponent();

            // Assigned before the try so that the loaders and the later button handlers see it. A
            // null argument is stored as it is; the first loader line that reads a member of _fl
            // then throws, and the catch in ovUserControlLoaded shows its fixed message.
            this._fl = _fl;
            try
            {
                // CenterOwner centres the window over its Owner. The Search and Cancel handlers
                // set DialogResult, and WPF only accepts that on a window opened with ShowDialog.
                WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // ovUserControlLoaded and most of the loaders it calls catch their own errors, so
                // this handler only receives what escapes them. Even then the window is still
                // constructed, and controls that were not reached keep their XAML defaults.
                ovUserControlLoaded();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region Dropdown Loads

        /// <summary>
        /// Loads the controls for UserControl
        /// </summary>
        private void ovUserControlLoaded()
        {
            // One try wraps all the steps. A throw from a step without its own handler therefore
            // skips every step after it, including ovLoadFilter, and only the fixed message below
            // is shown.
            try
            {
                // cmbNations and cmbClubsNation get the full nation list with string position 29
                // and the eNation_All filter value for their first selection. ovLoadFilter later
                // selects in both again from the stored filter.
                ovLoadNationalityDropDown1(cmbNations, 29, _fl.eNation_All);
                ovLoadNationalityDropDown1(cmbClubsNation, 29, _fl.eNation_All);
                // cmbStaffContract is the one control that ovLoadNationalityDropDown1 fills from
                // its fixed ID list rather than from every nation, and it gets the clause filter
                // value with position 22.
                ovLoadNationalityDropDown1(cmbStaffContract, 22, _fl.eFMNat_Clause);
                // cmbContract must hold every entry of _fl.Nations in list order, because
                // ovInitialiseComboBoxContract later uses a Nations index directly as the
                // SelectedIndex of this control.
                ovLoadNationalityDropDown1(cmbContract, 28, _fl.eNation_All);
                // Removing the TextChanged handler before ovLoadFilter writes the stored team name
                // means that assignment does not run the cmbNations reload. If the handler was
                // never attached, the removal does nothing.
                txtPlayerContractTeamName.TextChanged -= txtPlayerContractTeamName_TextChanged;
                // The teams file name, the same one the team selector buttons pass to their
                // dialog, is kept in the text box Tag.
                txtPlayerContractTeamName.Tag = _fl.FILES_TEAMS;
                // Runs before ovLoadFilter, which sets cmbContractType.SelectedIndex from the
                // stored contract-type mask through ovInitialiseComboBox.
                ovLoadDropDown1(_fl, cmbContractType, 28, _fl.eFMNat_Clause);
                // Player positions stored in the library are passed to the txtPositions control
                // without change.
                ovLoadPlayerPositions();
                // ovLoadPositionPreferences only catches NullReferenceException, so any other
                // exception type from it lands in the catch of this method.
                ovLoadPositionPreferences();
                // Runs last, because it selects entries in the combo boxes that the calls above
                // have just filled.
                ovLoadFilter();
            }
            catch (Exception ex)
            {
                // Only this fixed text is shown; the exception object is not displayed, so the
                // failing step has to be found by stepping through.
                System.Windows.MessageBox.Show("Failed to update drop-down controls of the User Control class.");
            }
        }


        /// <summary>
        /// Loads the nations into the given drop down control.
        /// </summary>
        /// <param name="cmbControlName"></param>
        /// <param name="nStrPos"></param>
        private void ovLoadNationalityDropDown1(ComboBox cmbControlName, int nStrPos, long nNationFilter)
        {
            // Builds one ComboBoxItem per nation from _fl.Nations, each with the nation name as
            // Content and an anonymous Tag holding its lID as nStringsID. It then stores nStrPos
            // in the control Tag and selects the index that ovGetNationFilterIDToIndex returns for
            // nNationFilter. Any exception is caught and reported with a fixed message, leaving
            // the control cleared or partly filled. Examples are a list with fewer than 22 entries
            // or an entry that is not a FootballClass.
            try
            {
                ArrayList aNations = _fl.Nations;
                // Clearing first makes a repeated call rebuild the list instead of appending a
                // second copy of every nation.
                cmbControlName.Items.Clear();
                // Entries 21 and 20 are relabelled before the loop, so the items built from them
                // show 'Any Nationality' and 'Default' instead of their stored names. Both indexes
                // must exist, or the ArrayList indexer throws and the catch below is reached
                // before anything is added.
                FootballClass _fcObj = (FootballClass)aNations[21];
                _fcObj.rObject = "Any Nationality";
                FootballClass _fcObj1 = (FootballClass)aNations[20];
                _fcObj1.rObject = "Default";

                {
                    // This compares control references: only cmbStaffContract takes the filtered
                    // branch, and every other control gets all nations.
                    if (cmbControlName == cmbStaffContract)
                    {
                        int[] CntryNatIDs;
                        // The fixed list holds 22 IDs. A nation whose lID is not among them is
                        // skipped, and the kept items stay in aNations order. Item positions in
                        // this control therefore differ from positions in _fl.Nations.
                        CntryNatIDs = new int[22] { 0, 1, 7, 11, 12, 17, 19, 20, 21, 22, 106, 107, 108, 109, 124, 125, 134, 135, 138, 139, 140, 141 };
                        foreach (FootballClass _fc in aNations)
                        {
                            bool IsCountry = CntryNatIDs.Contains(_fc.lID);
                            if (IsCountry)
                            {
                                ComboBoxItem cboi = new ComboBoxItem();
                                cboi.Content = _fc.rObject;
                                // The nation ID is carried on the item only through this anonymous
                                // Tag, as its nStringsID property.
                                cboi.Tag = new
                                {
                                    nStringsID = _fc.lID
                                };
                                // An anonymous type's ToString returns its property list, for
                                // example '{ nStringsID = 7 }'. That text is never empty, so each
                                // item built here is added.
                                if (!string.IsNullOrEmpty(cboi.Tag.ToString()))
                                {
                                    cmbControlName.Items.Add(cboi);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every entry of aNations becomes one item in the same order, so item
                        // index i in these controls corresponds to _fl.Nations[i].
                        foreach (FootballClass _fc in aNations)
                        {
                            ComboBoxItem cboi = new ComboBoxItem();
                            cboi.Content = _fc.rObject;
                            cboi.Tag = new
                            {
                                nStringsID = _fc.lID
                            };
                            if (!string.IsNullOrEmpty(cboi.Tag.ToString()))
                            {
                                cmbControlName.Items.Add(cboi);
                            }
                        }
                    }
                }
                // The control Tag is overwritten with the int string position, replacing whatever
                // was stored there before, such as a file name string.
                cmbControlName.Tag = nStrPos;
                // The index from the library is applied as it is. A value of -1 leaves nothing
                // selected.
                cmbControlName.SelectedIndex = _fl.ovGetNationFilterIDToIndex(nNationFilter);
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: Failed to load the 'Nationality' drop down. Possibly  item tag is missing.");
            }
        }

        /// <summary>
        /// Loads and sets the player positions
        /// </summary>
        private void ovLoadPlayerPositions()
        {
            try
            {
                // Any exception here is replaced by a fixed message, and the loaders after this
                // one still run because the catch is local.
                txtPositions.ovSetPlayerPosition(_fl.UserPlayerPositions);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load the player positions.");
            }
        }

        /// <summary>
        /// Load the Positions Preferences Table into the 'player positions' section.
        /// </summary>
        private void ovLoadPositionPreferences()
        {
            try
            {
                // Each playing position with an lID above 1 adds one position entry and one
                // movement entry, both with value 0 and flag 0. Entries with lID 0, 1 or lower are
                // skipped.
                foreach (FootballClass _fcObj in _fl.PlayingPositions)
                {
                    if (_fcObj.lID > 1)
                    {
                        ovAddPositionToPlayerPreferredPositions(_fcObj.lID, _fcObj.rObject, 0, 0);
                        ovAddPositionToPlayerPreferredMovement(_fcObj.lID, _fcObj.rObject, 0, 0);
                    }
                }
            }
            catch (NullReferenceException nrfe)
            {
                MessageBox.Show("No Player movements could be loaded.");
            }
        }

        /// <summary>
        /// Loads the stored values into the general player filters.
        /// </summary>
        private void ovLoadFilter()
        {
            // A single try covers the whole method. The first failing assignment stops all later
            // ones: boxes set before it keep their new values, and the rest keep what they had.
            try
            {

                // Age bounds pass through Math.Ceiling and an int cast before reaching the boxes.
                // A whole stored value such as 17 stays 17, and multiplying by 1 leaves the value
                // unchanged.
                int nAgeRangeL = (int)Math.Ceiling(_fl._PlayerFilterSearch.rTEFilterSearch.Age.lMin * 1);
                int nAgeRangeH = (int)Math.Ceiling(_fl._PlayerFilterSearch.rTEFilterSearch.Age.lMax * 1);
                ushort nIntCapsL = _fl._PlayerFilterSearch.rTEFilterSearch.IntCaps.lMin;
                ushort nIntCapsH = _fl._PlayerFilterSearch.rTEFilterSearch.IntCaps.lMax;
                ushort nIntGoalsL = _fl._PlayerFilterSearch.rTEFilterSearch.InternationalGoals.lMin;
                ushort nIntGoalsH = _fl._PlayerFilterSearch.rTEFilterSearch.InternationalGoals.lMax;
                // Age, caps and goals boxes each get the bounds 0 and 127 together with the stored
                // value. Low boxes take lMin and high boxes take lMax.
                txtAgeLow.ovInitialiseValues(0, 127, nAgeRangeL);
                txtAgeHigh.ovInitialiseValues(0, 127, nAgeRangeH);
                txtIntCapsLow.ovInitialiseValues(0, 127, nIntCapsL);
                txtIntCapsHigh.ovInitialiseValues(0, 127, nIntCapsH);
                txtIntGoalsLow.ovInitialiseValues(0, 127, nIntGoalsL);
                txtIntGoalsHigh.ovInitialiseValues(0, 127, nIntGoalsH);

                // Reputation ranges are read into int locals and passed with the bounds 0 and 200.
                int nRepCurL = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentReputation.lMin;
                int nRepCurH = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentReputation.lMax;
                int nRepWorldL = _fl._PlayerFilterSearch.rTEFilterSearch.WorldReputation.lMin;
                int nRepWorldH = _fl._PlayerFilterSearch.rTEFilterSearch.WorldReputation.lMax;
                int nRepHomeL = _fl._PlayerFilterSearch.rTEFilterSearch.HomeReputation.lMin;
                int nRepHomeH = _fl._PlayerFilterSearch.rTEFilterSearch.HomeReputation.lMax;
                txtRepCurLow.ovInitialiseValues(0, 200, nRepCurL);
                txtRepCurHigh.ovInitialiseValues(0, 200, nRepCurH);
                txtRepWorldLow.ovInitialiseValues(0, 200, nRepWorldL);
                txtRepWorldHigh.ovInitialiseValues(0, 200, nRepWorldH);
                txtRepHomeLow.ovInitialiseValues(0, 200, nRepHomeL);
                txtRepHomeHigh.ovInitialiseValues(0, 200, nRepHomeH);

                int nPotentialL = _fl._PlayerFilterSearch.rTEFilterSearch.PotentialAbility.lMin;
                int nPotentialH = _fl._PlayerFilterSearch.rTEFilterSearch.PotentialAbility.lMax;
                int nCurrentL = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentAbility.lMin;
                int nCurrentH = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentAbility.lMax;
                // Convert.ToByte throws OverflowException for a value above 255 or below 0. That
                // ends the method through the catch at the bottom, so the rating, ability and all
                // later boxes are left unset.
                byte nPotDif = Convert.ToByte(_fl._PlayerFilterSearch.rTEFilterSearch.nPotDif);
                int nCARatL = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentAbilityRating.lMin;
                int nCARatH = _fl._PlayerFilterSearch.rTEFilterSearch.CurrentAbilityRating.lMax;
                int nPARatL = _fl._PlayerFilterSearch.rTEFilterSearch.PotentialAbilityRating.lMin;
                int nPARatH = _fl._PlayerFilterSearch.rTEFilterSearch.PotentialAbilityRating.lMax;
                // Ratings use the bounds 0 to 20, while current and potential ability use 1 to
                // 200.
                txtCurRatL.ovInitialiseValues(0, 20, nCARatL);
                txtCurRatH.ovInitialiseValues(0, 20, nCARatH);
                txtPotRatL.ovInitialiseValues(0, 20, nPARatL);
                txtPotRatH.ovInitialiseValues(0, 20, nPARatH);
                txtPALow.ovInitialiseValues(1, 200, nPotentialL);
                txtPAHigh.ovInitialiseValues(1, 200, nPotentialH);
                txtCALow.ovInitialiseValues(1, 200, nCurrentL);
                txtCAHigh.ovInitialiseValues(1, 200, nCurrentH);
                // Both difference boxes receive the single stored nPotDif value with the bounds 0
                // and 152, so low and high start out equal.
                txtDifLow.ovInitialiseValues(0, 152, nPotDif);
                txtDifHigh.ovInitialiseValues(0, 152, nPotDif);

                // Each attribute from here on maps one stored range to a low (L) box and a high
                // (H) box with the bounds 1 and 200. Adding an attribute needs both its box pair
                // here and its range in the filter object.
                txtCrossingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Crossing.lMin);
                txtCrossingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Crossing.lMax);
                txtDribblingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Dribbling.lMin);
                txtDribblingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Dribbling.lMax);
                txtFinishingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Finishing.lMin);
                txtFinishingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Finishing.lMax);
                txtHeadingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Heading.lMin);
                txtHeadingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Heading.lMax);
                txtLongShotsL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LongShots.lMin);
                txtLongShotsH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LongShots.lMax);
                txtMarkingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Marking.lMin);
                txtMarkingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Marking.lMax);
                txtPassingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Passing.lMin);
                txtPassingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Passing.lMax);
                txtTacklingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Tackling.lMin);
                txtTacklingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Tackling.lMax);

                // Technical and set-piece attributes follow the same 1 to 200 pattern, one lMin
                // and lMax pair per attribute.
                txtFirstTouchL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_FirstTouch.lMin);
                txtFirstTouchH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_FirstTouch.lMax);
                txtTechniqueL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Technique.lMin);
                txtTechniqueH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Technique.lMax);
                txtPenaltyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_PenaltyTaking.lMin);
                txtPenaltyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_PenaltyTaking.lMax);
                txtCornerL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Corners.lMin);
                txtCornerH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Corners.lMax);
                txtFreeKickL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Freekicks.lMin);
                txtFreeKickH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Freekicks.lMax);
                txtLongThrowsL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LongThrows.lMin);
                txtLongThrowsH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LongThrows.lMax);

                // Goalkeeping attributes use the same pattern; the punching boxes read the stored
                // Punching range.
                txtAerialAbL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_AerialAbility.lMin);
                txtAerialAbH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_AerialAbility.lMax);
                txtCommandOfAreaL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_CommandOfArea.lMin);
                txtCommandOfAreaH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_CommandOfArea.lMax);
                txtCommunicationL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Communication.lMin);
                txtCommunicationH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Communication.lMax);
                txtEccentricityL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Eccentricity.lMin);
                txtEccentricityH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Eccentricity.lMax);
                txtHandlingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Handling.lMin);
                txtHandlingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Handling.lMax);
                txtKickingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Kicking.lMin);
                txtKickingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Kicking.lMax);
                txtOneOnOnesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_OneOnOnes.lMin);
                txtOneOnOnesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_OneOnOnes.lMax);
                txtReflexesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Reflexes.lMin);
                txtReflexesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Reflexes.lMax);
                txtRushingOutL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_RushingOut.lMin);
                txtRushingOutH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_RushingOut.lMax);
                txtTendencyPunchL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Punching.lMin);
                txtTendencyPunchH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Punching.lMax);
                txtThrowingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Throwing.lMin);
                txtThrowingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Throwing.lMax);

                // Physical attributes follow, the stamina boxes named txtStamiaL and txtStamiaH
                // reading the Stamina range.
                txtAccelerationL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Acceleration.lMin);
                txtAccelerationH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Acceleration.lMax);
                txtAgilityL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Agility.lMin);
                txtAgilityH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Agility.lMax);
                txtBalanceL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Balance.lMin);
                txtBalanceH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Balance.lMax);
                txtJumpingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Jumping.lMin);
                txtJumpingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Jumping.lMax);
                txtNaturalFitnessL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_NaturalFitness.lMin);
                txtNaturalFitnessH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_NaturalFitness.lMax);
                txtPaceL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Pace.lMin);
                txtPaceH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Pace.lMax);
                txtStamiaL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Stamina.lMin);
                txtStamiaH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Stamina.lMax);
                txtStrengthL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Strength.lMin);
                txtStrengthH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Strength.lMax);
                txtInjuryPronL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_InjuryProne.lMin);
                txtInjuryPronH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_InjuryProne.lMax);

                // Hidden player attributes use the same bounds as the visible ones.
                txtConsistencyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Consistency.lMin);
                txtConsistencyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Consistency.lMax);
                txtDirtinessL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Dirtiness.lMin);
                txtDirtinessH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Dirtiness.lMax);
                txtImpMatchesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_ImportantMatches.lMin);
                txtImpMatchesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_ImportantMatches.lMax);
                txtVersatilityL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Versatility.lMin);
                txtVersatilityH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Versatility.lMax);

                // Foot strengths are ranges like the others, with the bounds 1 to 200.
                txtLeftFootL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LeftFoot.lMin);
                txtLeftFootH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_LeftFoot.lMax);
                txtRightFootL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_RightFoot.lMin);
                txtRightFootH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_RightFoot.lMax);

                // Personality ranges for players fill the boxes without the 2 suffix; the staff
                // section fills the suffixed copies.
                txtAdaptabilityL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Adaptability.lMin);
                txtAdaptabilityH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Adaptability.lMax);
                txtAmbitionL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Ambition.lMin);
                txtAmbitionH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Ambition.lMax);
                txtLoyaltyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Loyalty.lMin);
                txtLoyaltyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Loyalty.lMax);
                txtPressureL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Pressure.lMin);
                txtPressureH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Pressure.lMax);
                txtProfessionalL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Professional.lMin);
                txtProfessionalH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Professional.lMax);
                txtSportsmanshipL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Sportsmanship.lMin);
                txtSportsmanshipH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Sportsmanship.lMax);
                txtTemperamentL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Temperament.lMin);
                txtTemperamentH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Temperament.lMax);
                txtControversyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Controversy.lMin);
                txtControversyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Controversy.lMax);

                // These mental ranges are first read into long locals, so ovInitialiseValues
                // receives them as long values whatever their stored type.
                long lAggressionL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Aggression.lMin;
                long lAggressionH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Aggression.lMax;
                long lAnticipationL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Anticipation.lMin;
                long lAnticipationH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Anticipation.lMax;
                long lBraveryL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Bravery.lMin;
                long lBraveryH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Bravery.lMax;
                long lComposureL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Composure.lMin;
                long lComposureH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Composure.lMax;
                long lConcentrationL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Concentration.lMin;
                long lConcentrationH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Concentration.lMax;
                long lCreativityL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Creativity.lMin;
                long lCreativityH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Creativity.lMax;
                long lDecisionsL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Decisions.lMin;
                long lDecisionsH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Decisions.lMax;
                long lDeterminationL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Determination.lMin;
                long lDeterminationH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Determination.lMax;
                long lFlairL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Flair.lMin;
                long lFlairH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Flair.lMax;
                long lInfluenceL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Influence.lMin;
                long lInfluenceH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Influence.lMax;
                long lOffTheBallL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_OffTheBall.lMin;
                long lOffTheBallH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_OffTheBall.lMax;
                long lPositioningL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Positioning.lMin;
                long lPositioningH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_Positioning.lMax;
                long lTeamWorkL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_TeamWork.lMin;
                long lTeamWorkH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_TeamWork.lMax;
                long lWorkRateL = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_WorkRate.lMin;
                long lWorkRateH = _fl._PlayerFilterSearch.rTEFilterSearch.Player_Ability_WorkRate.lMax;

                txtAggressionL.ovInitialiseValues(1, 200, lAggressionL);
                txtAggressionH.ovInitialiseValues(1, 200, lAggressionH);
                txtAnticipationL.ovInitialiseValues(1, 200, lAnticipationL);
                txtAnticipationH.ovInitialiseValues(1, 200, lAnticipationH);
                txtBraveryL.ovInitialiseValues(1, 200, lBraveryL);
                txtBraveryH.ovInitialiseValues(1, 200, lBraveryH);
                txtComposureL.ovInitialiseValues(1, 200, lComposureL);
                txtComposureH.ovInitialiseValues(1, 200, lComposureH);
                txtConcentrationL.ovInitialiseValues(1, 200, lConcentrationL);
                txtConcentrationH.ovInitialiseValues(1, 200, lConcentrationH);
                txtCreativityL.ovInitialiseValues(1, 200, lCreativityL);
                txtCreativityH.ovInitialiseValues(1, 200, lCreativityH);
                txtDecisionsL.ovInitialiseValues(1, 200, lDecisionsL);
                txtDecisionsH.ovInitialiseValues(1, 200, lDecisionsH);
                txtDeterminationL.ovInitialiseValues(1, 200, lDeterminationL);
                txtDeterminationH.ovInitialiseValues(1, 200, lDeterminationH);
                txtFlairL.ovInitialiseValues(1, 200, lFlairL);
                txtFlairH.ovInitialiseValues(1, 200, lFlairH);
                txtInfluenceL.ovInitialiseValues(1, 200, lInfluenceL);
                txtInfluenceH.ovInitialiseValues(1, 200, lInfluenceH);
                txtOffTheBallL.ovInitialiseValues(1, 200, lOffTheBallL);
                txtOffTheBallH.ovInitialiseValues(1, 200, lOffTheBallH);
                txtPositioningL.ovInitialiseValues(1, 200, lPositioningL);
                txtPositioningH.ovInitialiseValues(1, 200, lPositioningH);
                txtTeamWorkL.ovInitialiseValues(1, 200, lTeamWorkL);
                txtTeamWorkH.ovInitialiseValues(1, 200, lTeamWorkH);
                txtWorkRateL.ovInitialiseValues(1, 200, lWorkRateL);
                txtWorkRateH.ovInitialiseValues(1, 200, lWorkRateH);

                // The name search text is copied into txtName as it is, with no trimming or
                // bounds.
                txtName.Text = _fl._PlayerFilterSearch.rTEFilterSearch.sNameSelect;
                // The nation selection goes through ovInitialiseNationalityComboBox, which turns
                // the stored nation ID into a list position.
                ovInitialiseNationalityComboBox(cmbNations, _fl._PlayerFilterSearch.rTEFilterSearch.NationId);
                // The EU, regen and wonder-kid values are cast to int and read as codes by the
                // helpers below, while the other-nationalities value is cast to bool.
                ovInitialiseEUNationComboBox((int)_fl._PlayerFilterSearch.rTEFilterSearch.lEUCheck);
                ovInitialiseIsRegenComboBox((int)_fl._PlayerFilterSearch.rTEFilterSearch.lIsRegenCheck);
                ovInitialiseIncludeOtherNatsComboBox((bool)_fl._PlayerFilterSearch.rTEFilterSearch.nIncludeOtherNats);

                // The whole mask is cast and compared as one value, so a stored 2 falls to the
                // default branch of the helper rather than being read bit by bit.
                ovInitialiseWonderKidComboBox((int)_fl._PlayerFilterSearch.rTEFilterSearch.nBitWonderKidMask);

                #region PlayerClauses
                //textboxes
                txtMinReleaseLow.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lMinimumReleaseLow.ToString();
                // Clause and contract values are written as plain ToString text into ordinary text
                // boxes, without the bounds used for the range boxes.
                txtMinReleaseHigh.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lMinimumReleaseHigh.ToString();
                txtNonPromotionLow.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lNonPromotionReleaseLow.ToString();
                txtNonPromotionHigh.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lNonPromotionReleaseHigh.ToString();
                txtRelegationReleaseLow.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lRelegationReleaseLow.ToString();
                txtRelegationReleaseHigh.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lRelegationReleaseHigh.ToString();
                txtYearlyWageRise.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lYearlyWageRise.ToString();
                txtWageDrop.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lWageDrop.ToString();
                txtWageRise.Text = _fl._PlayerFilterSearch.rTEFilterSearch.lWageRise.ToString();
                // The contract value is written high before low; the order has no effect because
                // each box is set on its own.
                txtContractValueH.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractValue.lMax.ToString();
                txtContractValueL.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractValue.lMin.ToString();
                txtContractAskValueL.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractAskValue.lMin.ToString();
                txtContractAskValueH.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractAskValue.lMax.ToString();

                // Written after ovUserControlLoaded removed the TextChanged handler, so this
                // assignment does not reload cmbNations.
                txtPlayerContractTeamName.Text = _fl._PlayerFilterSearch.rTEFilterSearch.TeamName;
                txtContractWagesL.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractWages.lMin.ToString();
                txtContractWagesH.Text = _fl._PlayerFilterSearch.rTEFilterSearch.asContractWages.lMax.ToString();

                //Combo Boxes
                ovInitialiseComboBox(cmbContractType, (int)_fl._PlayerFilterSearch.rTEFilterSearch.ContractTypeMask);
                // The contract type, set just above through ovInitialiseComboBox, uses its mask
                // value directly as the item index. The contract status is instead searched for
                // among the Nations entries.
                ovInitialiseComboBoxContract(cmbContract, (int)_fl._PlayerFilterSearch.rTEFilterSearch.anContractStatus);
                // Check Boxes
                ovInitialiseClausesCheckBoxes((int)_fl._PlayerFilterSearch.rTEFilterSearch.nPlayerReqReleaseClauseMask);
                #endregion

                #region Staff
                // Staff age, caps and goals reuse the 0 to 127 bounds of the player section.
                txtStaffAgeL.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffAge.lMin);
                txtStaffAgeH.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffAge.lMax);
                txtStaffIntCapsL.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffIntCaps.lMin);
                txtStaffIntCapsH.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffIntCaps.lMax);
                txtStaffIntGoalsL.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffInternationalGoals.lMin);
                txtStaffIntGoalsH.ovInitialiseValues(0, 127, _fl._PlayerFilterSearch.rTEFilterSearch.StaffInternationalGoals.lMax);

                // Staff reputation uses the 0 to 200 bounds, the same as player reputation.
                txtStaffCurrentRepL.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffCurrentReputation.lMin);
                txtStaffCurrentRepH.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffCurrentReputation.lMax);
                txtStaffWorldRepL.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffWorldReputation.lMin);
                txtStaffWorldRepH.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffWorldReputation.lMax);
                txtStaffHomeRepL.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffHomeReputation.lMin);
                txtStaffHomeRepH.ovInitialiseValues(0, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffHomeReputation.lMax);

                // Staff current and potential ability use 1 to 200.
                txtStaffPAL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffPotentialAbility.lMin);
                txtStaffPAH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffPotentialAbility.lMax);
                txtStaffCAL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffCurrentAbility.lMin);
                txtStaffCAH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.StaffCurrentAbility.lMax);

                // Read here as a byte without Convert.ToByte, unlike the player nPotDif above.
                // Both difference boxes again get the same value with the bounds 0 and 152.
                byte nStaffPotDif = _fl._PlayerFilterSearch.rTEFilterSearch.nStaffPotDif;
                txtStaffCAPADifL.ovInitialiseValues(0, 152, nStaffPotDif);
                txtStaffCAPADifH.ovInitialiseValues(0, 152, nStaffPotDif);

                // Several stored ranges fill two box pairs: Attacking, Defending, Goalkeeper and
                // Tactical appear both in these training boxes and in the boxes further down. Both
                // pairs therefore always start with the same range.
                txtStaffTrainingStrengthL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Strength.lMin);
                txtStaffTrainingStrengthH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Strength.lMax);
                // The aerobic boxes read the stored Stamina range, and the set-pieces boxes below
                // read the Corners range.
                txtStaffTrainingAerobicL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Stamina.lMin);
                txtStaffTrainingAerobicH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Stamina.lMax);
                txtStaffTrainingGkL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Goalkeeper.lMin);
                txtStaffTrainingGkH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Goalkeeper.lMax);
                txtStaffTrainingTacticsL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tactical.lMin);
                txtStaffTrainingTacticsH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tactical.lMax);
                txtStaffTrainingBallControlL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_BallControl.lMin);
                txtStaffTrainingBallControlH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_BallControl.lMax);
                txtStaffTrainingDefendingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Defending.lMin);
                txtStaffTrainingDefendingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Defending.lMax);
                txtStaffTrainingAttackingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Attacking.lMin);
                txtStaffTrainingAttackingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Attacking.lMax);
                txtStaffTrainingShootingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Shooting.lMin);
                txtStaffTrainingShootingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Shooting.lMax);
                txtStaffTrainingSetPiecesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Corners.lMin);
                txtStaffTrainingSetPiecesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Corners.lMax);

                // Coaching boxes: the first four of these share their ranges with the training
                // boxes above.
                txtStaffAttackingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Attacking.lMin);
                txtStaffAttackingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Attacking.lMax);
                txtStaffDefendingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Defending.lMin);
                txtStaffDefendingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Defending.lMax);
                txtStaffFitnessL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Fitness.lMin);
                txtStaffFitnessH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Fitness.lMax);
                txtStaffGoalKeepersL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Goalkeeper.lMin);
                txtStaffGoalKeepersH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Goalkeeper.lMax);
                txtStaffMentalL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Mental.lMin);
                txtStaffMentalH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Mental.lMax);
                txtStaffPlayerL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Player.lMin);
                txtStaffPlayerH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Player.lMax);
                txtStaffTacticalL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tactical.lMin);
                txtStaffTacticalH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tactical.lMax);
                txtStaffTechnicalL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Technical.lMin);
                txtStaffTechnicalH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Technical.lMax);
                txtStaffManManagementL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_ManManagement.lMin);
                txtStaffManManagementH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_ManManagement.lMax);
                txtStaffWorkYoungL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_WorkYoungPlayers.lMin);
                txtStaffWorkYoungH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_WorkYoungPlayers.lMax);

                // Mental and judging staff attributes use the 1 to 200 bounds.
                txtStaffDeterminationL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Determination.lMin);
                txtStaffDeterminationH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Determination.lMax);
                txtStaffJudgingCAL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_JudgeCurrentAbility.lMin);
                txtStaffJudgingCAH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_JudgeCurrentAbility.lMax);
                txtStaffJudgingPAL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_JudgePotential.lMin);
                txtStaffJudgingPAH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_JudgePotential.lMax);
                txtStaffLevelDiscipL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_LevelOfDiscipline.lMin);
                txtStaffLevelDiscipH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_LevelOfDiscipline.lMax);
                txtStaffMotivatingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Motivating.lMin);
                txtStaffMotivatingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Motivating.lMax);
                txtStaffPhysiotherapyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Physiotherapy.lMin);
                txtStaffPhysiotherapyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Physiotherapy.lMax);
                txtStaffTacticalKnowledgeL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_TacticalKnowledge.lMin);
                txtStaffTacticalKnowledgeH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_TacticalKnowledge.lMax);

                // Non-tactical staff attributes follow the same pattern.
                txtStaffNonTacBuyingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Buying.lMin);
                txtStaffNonTacBuyingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Buying.lMax);
                txtStaffNonTacHardnessTrainingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_HardnessOfTraining.lMin);
                txtStaffNonTacHardnessTrainingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_HardnessOfTraining.lMax);
                txtStaffNonTacMindGamesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_PlayMindGames.lMin);
                txtStaffNonTacMindGamesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_PlayMindGames.lMax);
                txtStaffNonTacSquadRotationL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_RotateSquad.lMin);
                txtStaffNonTacSquadRotationH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_RotateSquad.lMax);

                // Tactical preference boxes: the free roles pair reads FreedomOfInterpretation and
                // the use-playmaker pair reads Playmakers.
                txtStaffTacAttAttackingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_AttackingPlay.lMin);
                txtStaffTacAttAttackingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_AttackingPlay.lMax);
                txtStaffTacAttDepthL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_DepthOfPasses.lMin);
                txtStaffTacAttDepthH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_DepthOfPasses.lMax);
                txtStaffTacAttDirectnessL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Directness.lMin);
                txtStaffTacAttDirectnessH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Directness.lMax);
                txtStaffTacAttFlamboyancyL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Flamboyancy.lMin);
                txtStaffTacAttFlamboyancyH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Flamboyancy.lMax);
                txtStaffTacAttFlexibilityL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Flexibility.lMin);
                txtStaffTacAttFlexibilityH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Flexibility.lMax);
                txtStaffTacAttFreeRolesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_FreedomOfInterpretation.lMin);
                txtStaffTacAttFreeRolesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_FreedomOfInterpretation.lMax);
                txtStaffTacAttMarkingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Marking.lMin);
                txtStaffTacAttMarkingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Marking.lMax);
                txtStaffTacAttOffsideL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_OffsideTrap.lMin);
                txtStaffTacAttOffsideH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_OffsideTrap.lMax);
                txtStaffTacAttPressingL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Pressing.lMin);
                txtStaffTacAttPressingH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Pressing.lMax);
                txtStaffTacAttSittingBackL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_SittingBack.lMin);
                txtStaffTacAttSittingBackH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_SittingBack.lMax);
                txtStaffTacAttTempoL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tempo.lMin);
                txtStaffTacAttTempoH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Tempo.lMax);
                txtStaffTacAttUsePlaymakerL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Playmakers.lMin);
                txtStaffTacAttUsePlaymakerH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Playmakers.lMax);
                txtStaffTacAttUseSubsL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_UseSubs.lMin);
                txtStaffTacAttUseSubsH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_UseSubs.lMax);
                txtStaffTacAttWidthL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Width.lMin);
                txtStaffTacAttWidthH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Width.lMax);

                // The boxes suffixed 2 hold the staff copies of the personality ranges that the
                // player section fills into the same names without the suffix.
                txtAdaptabilityL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Adaptability.lMin);
                txtAdaptabilityH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Adaptability.lMax);
                txtAmbitionL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Ambition.lMin);
                txtAmbitionH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Ambition.lMax);
                txtLoyaltyL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Loyalty.lMin);
                txtLoyaltyH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Loyalty.lMax);
                txtPressureL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Pressure.lMin);
                txtPressureH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Pressure.lMax);
                txtProfessionalL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Professional.lMin);
                txtProfessionalH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Professional.lMax);
                txtSportsmanshipL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Sportsmanship.lMin);
                txtSportsmanshipH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Sportsmanship.lMax);
                txtTemperamentL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Temperament.lMin);
                txtTemperamentH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Temperament.lMax);
                txtControversyL2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Controversy.lMin);
                txtControversyH2.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Controversy.lMax);

                // Chairman attributes: business, interference, patience and resources.
                txtStaffChairManBusinessL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Business.lMin);
                txtStaffChairManBusinessH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Business.lMax);
                txtStaffChairManInterferenceL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Interference.lMin);
                txtStaffChairManInterferenceH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Interference.lMax);
                txtStaffChairManPatienceL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Patience.lMin);
                txtStaffChairManPatienceH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Patience.lMax);
                txtStaffChairManResourcesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Resources.lMin);
                txtStaffChairManResourcesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Resources.lMax);

                // Role ratings for staff, one range per role, each with the 1 to 200 bounds.
                txtStaffRolesAssMngL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_AsMngr.lMin);
                txtStaffRolesAssMngH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_AsMngr.lMax);
                txtStaffRolesCoachL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Coach.lMin);
                txtStaffRolesCoachH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Coach.lMax);
                txtStaffRolesFitCoachL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_FitnessCoach.lMin);
                txtStaffRolesFitCoachH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_FitnessCoach.lMax);
                txtStaffRolesGkCoachL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_GKCoach.lMin);
                txtStaffRolesGkCoachH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_GKCoach.lMax);
                txtStaffRolesMangL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Mngr.lMin);
                txtStaffRolesMangH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Mngr.lMax);
                txtStaffRolesPhysioL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_PhysioThera.lMin);
                txtStaffRolesPhysioH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_PhysioThera.lMax);
                txtStaffRolesScoutL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Scout.lMin);
                txtStaffRolesScoutH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch.Staff_Ability_Scout.lMax);
                #endregion

                #region Club

                // The stored club nation ID is used directly as an item index, with no
                // ovGetNationFilterIDToIndex step. An index outside the item list throws
                // ArgumentOutOfRangeException, the catch below reports it, and none of the later
                // club boxes is set.
                cmbClubsNation.SelectedItem = cmbClubsNation.Items[(int)_fl._PlayerFilterSearch.rTEFilterSearch._ClubNationID];

                txtClubName.Text = _fl._PlayerFilterSearch.rTEFilterSearch._sClubNameSelect;
                // Average age uses the bounds 1 to 60; reputation, facilities and morale use 1 to
                // 200.
                txtClubAgeAverageL.ovInitialiseValues(1, 60, _fl._PlayerFilterSearch.rTEFilterSearch._ClubPlayerAvgAge.lMin);
                txtClubAgeAverageH.ovInitialiseValues(1, 60, _fl._PlayerFilterSearch.rTEFilterSearch._ClubPlayerAvgAge.lMax);
                txtClubReputationL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubReputation.lMin);
                txtClubReputationH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubReputation.lMax);
                txtClubTrainingFacilitiesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubTrainingFacilities.lMin);
                txtClubTrainingFacilitiesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubTrainingFacilities.lMax);
                txtClubYouthFacilitiesL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubYouthFacilities.lMin);
                txtClubYouthFacilitiesH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubYouthFacilities.lMax);
                txtClubMoraleL.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMorale.lMin);
                txtClubMoraleH.ovInitialiseValues(1, 200, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMorale.lMax);
                chk_ClubYouthAcademy.IsChecked = _fl._PlayerFilterSearch.rTEFilterSearch._isClubYouth;
                // The stored club status is cast to int and used as the item index of
                // cmbClubStatus.
                cmbClubStatus.SelectedIndex = (int)_fl._PlayerFilterSearch.rTEFilterSearch._ClubStatus;

                // Attendance and capacity boxes take UInt32.MaxValue as their upper bound instead
                // of 200.
                txtClubAvgAttendanceL.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubAttendance.lMin);
                txtClubAvgAttendanceH.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubAttendance.lMax);
                txtClubMinAttendanceL.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMin.lMin);
                txtClubMinAttendanceH.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMin.lMax);
                txtClubMaxAttendanceL.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMax.lMin);
                txtClubMaxAttendanceH.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubMax.lMax);
                txtClubStadiumCapL.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubCapacity.lMin);
                txtClubStadiumCapH.ovInitialiseValues(1, UInt32.MaxValue, _fl._PlayerFilterSearch.rTEFilterSearch._ClubCapacity.lMax);

                // Balance and budget values go in as plain text, like the clause fields.
                txtClubBalanceL.Text = _fl._PlayerFilterSearch.rTEFilterSearch._BalanceLow.ToString();
                txtClubBalanceH.Text = _fl._PlayerFilterSearch.rTEFilterSearch._BalanceHigh.ToString();
                txtClubTransferSeasonL.Text = _fl._PlayerFilterSearch.rTEFilterSearch._TransferBudgetSeasonLow.ToString();
                txtClubTransferSeasonH.Text = _fl._PlayerFilterSearch.rTEFilterSearch._TransferBudgetSeasonHigh.ToString();
                txtClubTransferRemainingL.Text = _fl._PlayerFilterSearch.rTEFilterSearch._TransferBudgetRemainingLow.ToString();
                txtClubTransferRemainingH.Text = _fl._PlayerFilterSearch.rTEFilterSearch._TransferBudgetRemainingHigh.ToString();
                txtClubTransferWageBudgetL.Text = _fl._PlayerFilterSearch.rTEFilterSearch._WagePayRoolLow.ToString();
                txtClubTransferWageBudgetH.Text = _fl._PlayerFilterSearch.rTEFilterSearch._WagePayRoolHigh.ToString();

                #endregion

            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the fields after the failing line keep
                // their previous content.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Set by btnSelectPlayerDivision: the parsed field 0 of a '|' result, or 0 when the result
        /// has no '|'. Code that holds the window can read it after ShowDialog returns.
        /// </summary>
        public long DivisionID;
        /// <summary>
        /// Set by btnSelectClubDivision with the same rules as DivisionID.
        /// </summary>
        public long ClubDivisionID;
        /// <summary>
        /// Set by btnSelectStaffDivision only when the result contains '|'; otherwise it keeps its
        /// earlier value.
        /// </summary>
        public long StaffDivisionID;
        #endregion

        #region Buttons

        /// <summary>
        /// Handles the Cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return false. No filter value is written in this handler.
            this.DialogResult = false;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with true. No control value is copied into the filter in this
            // handler.
            this.DialogResult = true;
        }
        #endregion

        #region Enumerated for PPM inclusion
        /// <summary>
        /// Holds four settable string properties and no logic.
        /// </summary>
        public class PPMRecord
        {
            public string PPMItems_PlayerValue { get; set; }
            public string PPMItems_RelPlayerValue { get; set; }
            public string PPMItems_RelPointerValue { get; set; }
            public string PPMItems_PPM { get; set; }
        }
        #endregion

        private void ovInitialiseEUNationComboBox(int nEU)
        {
            // Code 23 ticks the box and 5 clears it. Any other code makes the box three-state and
            // sets it to the indeterminate state.
            switch (nEU)
            {
                case 23:
                    {
                        chk_EUNation.IsChecked = true;
                        break;
                    }
                case 5:
                    {
                        chk_EUNation.IsChecked = false;
                        break;
                    }
                default:
                    {
                        chk_EUNation.IsThreeState = true;
                        chk_EUNation.IsChecked = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Code 23 ticks the box and 5 clears it. Any other code only enables three-state mode and
        /// leaves IsChecked as it already was, unlike the EU helper, which also sets null.
        /// </summary>
        private void ovInitialiseIsRegenComboBox(int nEU)
        {
            switch (nEU)
            {
                case 23:
                    {
                        chk_PlayerIsRegen.IsChecked = true;
                        break;
                    }
                case 5:
                    {
                        chk_PlayerIsRegen.IsChecked = false;
                        break;
                    }
                default:
                    {
                        chk_PlayerIsRegen.IsThreeState = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the stored include-other-nationalities flag onto chk_IncludeOtherNats as ticked
        /// or cleared.
        /// </summary>
        private void ovInitialiseIncludeOtherNatsComboBox(bool nEU)
        {
            switch (nEU)
            {
                case true:
                    {
                        chk_IncludeOtherNats.IsChecked = true;
                        break;
                    }
                case false:
                    {
                        chk_IncludeOtherNats.IsChecked = false;
                        break;
                    }
                default:
                    {
                        chk_IncludeOtherNats.IsThreeState = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// A value of 1 ticks the box and 0 clears it. Any other value only turns on three-state
        /// mode and keeps the current IsChecked.
        /// </summary>
        private void ovInitialiseWonderKidComboBox(int nActive)
        {
            switch (nActive)
            {
                case 1:
                    {
                        chk_WonderKid.IsChecked = true;
                        break;
                    }
                case 0:
                    {
                        chk_WonderKid.IsChecked = false;
                        break;
                    }
                default:
                    {
                        chk_WonderKid.IsThreeState = true;
                        break;
                    }
            }
        }

        private void ovInitialiseNationalityComboBox(ComboBox cControl, long nNation)
        {
            // The library maps the stored nation ID to a list position, and that position becomes
            // the selection.
            cControl.SelectedIndex = _fl.ovGetNationFilterIDToIndex(nNation);

            // Default to WORLD or Default 
            if ((cControl == cmbClubsNation) && (cControl.SelectedIndex == -1))
                cControl.SelectedIndex = 0;
        }

        private void ovInitialiseClausesCheckBoxes(int nControlID)
        {
            // Only bits 16 to 21 of the mask are read, one bit a box. A box is ticked when its bit
            // is set. For example, 0x1 << 16 is 0x10000 (bit 16) and 0x4 << 19 is 0x200000 (bit
            // 21).
            chk_MinimumRelease.IsChecked = (nControlID & (0x1 << 16)) == (0x1 << 16);
            // For example, a mask of 0x90000 has bits 16 and 19 set, so only Minimum Release and
            // Yearly Wage Rise are ticked. Each box is assigned true or false, never null.
            chk_NonPromotionRelease.IsChecked = (nControlID & (0x2 << 16)) == (0x2 << 16);
            chk_RelegationRelease.IsChecked = (nControlID & (0x4 << 16)) == (0x4 << 16);
            chk_YearlyWageRise.IsChecked = (nControlID & (0x1 << 19)) == (0x1 << 19);
            chk_WageDrop.IsChecked = (nControlID & (0x2 << 19)) == (0x2 << 19);
            chk_WageRise.IsChecked = (nControlID & (0x4 << 19)) == (0x4 << 19);
        }

        #region ovComboBoxes Initalisation

        /// <summary>
        /// Selects the stored entry in the given combo box.
        /// </summary>
        /// <param name="lSelection"></param>
        private void ovInitialiseComboBox(ComboBox cControl, int lSelection)
        {
            // Both branches set the index to the value passed in. A stored 0 selects the first
            // item and a stored 3 selects the fourth.
            if (lSelection == 0)
            {
                cControl.SelectedIndex = 0;
            }
            else
            {
                cControl.SelectedIndex = lSelection;
            }
        }

        private void ovInitialiseComboBoxContract(ComboBox cControl, int lSelection)
        {
            // A status of 0 clears the selection; any other status is searched for among Nations
            // entries 20 to 29.
            if (lSelection == 0)
            {
                cControl.SelectedIndex = -1;
            }
            else
            {
                // Only indexes 20 to 29 are scanned, so _fl.Nations needs at least 30 entries
                // unless a match comes earlier, or the indexer throws. A found index is used as
                // the cmbContract item index, which lines up because that combo holds every
                // Nations entry in order. With no match, the selection stays as
                // ovLoadNationalityDropDown1 left it.
                for (int i = 20; i < 30; i++)
                {
                    if (((FootballClass)_fl.Nations[i]).ovValue.cNATCONTRACTSTATUS == lSelection)
                    {
                        cControl.SelectedIndex = i;
                        // The first matching entry wins when two entries share the same status
                        // value.
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a ComboBoxItem with the position name as Content and an anonymous Tag holding
        /// PositionID and nIntValue_Position. ovLoadPositionPreferences passes 0 for both the value
        /// and the flag.
        /// </summary>
        private void ovAddPositionToPlayerPreferredPositions(long nPositionID, string rPositionName, long lPositionValue, int nFlag)
        {
            try
            {
                ComboBoxItem cboPositionDetails = new ComboBoxItem();
                {
                    cboPositionDetails.Content = rPositionName;
                    cboPositionDetails.Tag = new
                    {
                        PositionID = nPositionID,
                        nIntValue_Position = lPositionValue

                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Failed to load the 'Player preferred Position'.");
            }
        }

        /// <summary>
        /// Same shape as ovAddPositionToPlayerPreferredPositions, with the Tag properties named
        /// MovementID and nIntValue_Movement.
        /// </summary>
        private void ovAddPositionToPlayerPreferredMovement(long nPositionID, string rPositionName, long lMovementValue, int nFlag)
        {
            try
            {
                ComboBoxItem cboMovementDetails = new ComboBoxItem();
                {
                    cboMovementDetails.Content = rPositionName;
                    cboMovementDetails.Tag = new
                    {
                        MovementID = nPositionID,
                        nIntValue_Movement = lMovementValue
                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: Failed to load the 'Player preferred Movement'.");
            }
        }

        private void btnPlayerSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            // The team selector is opened on the teams file at position 1, and its result string
            // is tested for '|'.
            string selector = PlayersDataBase.ovntfncSelectTeamDlgNew(
                    main: this, gs: _fl, aFileName: _fl.FILES_TEAMS,
                    aPosition: 1);
            // A '|' result needs at least five fields: field 4 becomes the shown name and field 0
            // is parsed as the team ID. A result such as '12|a|b|c|Name' therefore shows Name and
            // stores 12. There is no try here, so a shorter record or a non-numeric field 0 throws
            // out of the handler.
            if (selector.Contains("|"))
            {
                string[] sData = selector.Split(new char[] { '|' });
                txtPlayerContractTeamName.Text = sData[4];
                _fl._PlayerFilterSearch.rTEFilterSearch.uidTeamId = long.Parse(sData[0]);
            }
            else
            {
                // Without '|' the box shows NONE and the stored team ID becomes -1.
                txtPlayerContractTeamName.Text = "NONE";
                _fl._PlayerFilterSearch.rTEFilterSearch.uidTeamId = -1;
            }

        }

        private void btnPlayerPPMClear_Click(object sender, RoutedEventArgs e)
        {
            // Only the selection is cleared; the PPM list items stay.
            listPPM.SelectedItems.Clear();
        }

        private void btnPlayerPPMSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Selects every PPM list item in one call.
            listPPM.SelectAll();
        }

        private void txtPlayerContractTeamName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any change to the team name text reloads cmbNations through the database loader with
            // string position 29.
            ovLoadNationalityDropDown(cmbNations, 29);
        }

        #region Load Drop Downs
        /// <summary>
        /// Loads the nationalities from the database into the given drop down.
        /// </summary>
        /// <param name="cmbControlName"></param>
        /// <param name="lnStrPos"></param>
        private void ovLoadNationalityDropDown(ComboBox cmbControlName, int nStrPos)
        {
            // Reads rows from the file named in the control Tag through GetValuesFromDB. It adds
            // one item per row, with element 2 as Content and element 0 as nStringsID, then stores
            // nStrPos in Tag and selects the first item.
            try
            {

                // The Tag must hold the file name as a string on entry. Null shows a message and
                // returns before the list is cleared. A non-string Tag makes the cast throw, and
                // the catch below reports it.
                if ((String)cmbControlName.Tag == null)
                {
                    MessageBox.Show("Error: Count not find the TEXT File for the strings position");
                    return;
                }
                else
                {
                    cmbControlName.Items.Clear();
                    // Each row is itself an ArrayList and must have at least three elements, since
                    // element 2 is read.
                    ArrayList aNationalities = _fl.GetValuesFromDB(((String)cmbControlName.Tag).ToString(), nStrPos, 0);

                    foreach (ArrayList aNation in aNationalities)
                    {
                        ComboBoxItem cboi = new ComboBoxItem();
                        cboi.Content = aNation[2];
                        cboi.Tag = new
                        {
                            nStringsID = aNation[0]
                        };
                        // As in ovLoadNationalityDropDown1, the anonymous Tag text is never empty,
                        // so each row is added.
                        if (!string.IsNullOrEmpty(cboi.Tag.ToString()))
                        {
                            cmbControlName.Items.Add(cboi);
                        }
                    }

                    // The Tag is replaced by the int position after the rows are read. A later
                    // call on the same control therefore needs a file-name string stored in Tag
                    // first.
                    cmbControlName.Tag = nStrPos;
                    // The first row becomes the selection whatever the stored filter holds.
                    cmbControlName.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: Failed to load the 'Nationality' drop down. Possibly  item tag is missing.");
            }
        }

        #endregion

        private void btnSelectStaffDivision(object sender, RoutedEventArgs e)
        {
            // Opens the nation-division selector on the division file with position 0 and bit
            // check 0, the same arguments the player and club division handlers use.
            txtDivisionNameStaff.Text = PlayersDataBase.ovntfncSelectNationDlgNew(
                    main: this, gs: _fl, aFileName: _fl.FILES_NATIONDIVISION,
                    aPosition: 0, _BitCheck: 0);

            // The whole returned string, separators included, is placed in the text box here,
            // unlike in the player and club handlers. The split needs at least two fields, and
            // field 0 must parse as a long. A result without '|' leaves the tag and the ID as
            // they were.
            if (txtDivisionNameStaff.Text.Contains("|"))
            {
                string[] sData = txtDivisionNameStaff.Text.Split(new char[] { '|' });
                // Field 1 is stored in cmbStaffNation.Tag. string.Concat with one argument returns
                // that string, or an empty string for null.
                cmbStaffNation.Tag = string.Concat(sData[1]);
                StaffDivisionID = long.Parse(sData[0]);
            }
        }

        private void btnStaffSelectTeam_Click(object sender, RoutedEventArgs e)
        {
            // Same selector as the player team button, but only the name in field 4 is shown and
            // no team ID is stored in the filter.
            string selector = PlayersDataBase.ovntfncSelectTeamDlgNew(
                    main: this, gs: _fl, aFileName: _fl.FILES_TEAMS,
                    aPosition: 1);
            if (selector.Contains("|"))
            {
                string[] sData = selector.Split(new char[] { '|' });
                txtStaffContractTeamName.Text = sData[4];
            }
            else
            {
                // Without '|' the staff team box shows NONE.
                txtStaffContractTeamName.Text = "NONE";
            }
        }

        private void btnSelectPlayerDivision(object sender, RoutedEventArgs e)
        {

            string selector = PlayersDataBase.ovntfncSelectNationDlgNew(
                    main: this, gs: _fl, aFileName: _fl.FILES_NATIONDIVISION,
                    aPosition: 0, _BitCheck: 0);
            // A '|' result shows field 4 and parses field 0 into DivisionID. Otherwise the raw
            // result is shown and DivisionID becomes 0, not -1 as for the player team.
            if (selector.Contains("|"))
            {
                string[] sData = selector.Split(new char[] { '|' });
                txtDivisionName.Text = sData[4];
                DivisionID = (long.Parse(sData[0]));
            }
            else
            {
                txtDivisionName.Text = selector.ToString();
                DivisionID = 0;
            }
        }

        private void btnSelectClubDivision(object sender, RoutedEventArgs e)
        {
            string selector = PlayersDataBase.ovntfncSelectNationDlgNew(
                    main: this, gs: _fl, aFileName: _fl.FILES_NATIONDIVISION,
                    aPosition: 0, _BitCheck: 0);
            // Works like btnSelectPlayerDivision but writes txtClubDivisionName and
            // ClubDivisionID.
            if (selector.Contains("|"))
            {
                string[] sData = selector.Split(new char[] { '|' });

                txtClubDivisionName.Text = sData[4];
                ClubDivisionID = (long.Parse(sData[0]));
            }
            else
            {
                txtClubDivisionName.Text = selector.ToString();
                ClubDivisionID = 0;
            }
        }

        private void btnSaveFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // A new TE_Main_Filter built from _fl replaces the stored filter object before the
                // string call. The call therefore works on the new object, not on the one the
                // controls were loaded from.
                this._fl._PlayerFilterSearch = new TE_Main_Filter(this._fl);
                // The number 1012 is passed to ovGetPlayerFilterContentToString as it is.
                _fl._PlayerFilterSearch.ovGetPlayerFilterContentToString(1012);

            }
            catch (Exception ex)
            {
                // ToString of the exception shows its type, message and stack trace, unlike the
                // message-only catches elsewhere in this window.
                MessageBox.Show(ex.ToString());
            }

        }

    }
}
