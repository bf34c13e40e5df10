/*
 * Fills the pick lists of a WPF search window for players, staff and clubs, then restores saved
 * criteria into its controls. initializeSearchWindow does both. If massFilterType is above zero,
 * it either reads one row from each of three criteria tables over one connection, or reads a text
 * file under Game.Path whose marked flag lines come first and decide which value lines follow.
 * GameSystem.DefaultPlayerSearch, DefaultClubSearch and DefaultStaffSearch turn true after a full
 * read of their table and false when reading it fails. massFilterType must be set before the
 * method runs. Two click handlers clear or preset the trait radio buttons.
 */
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using WelnoRia.CustomControls;
using WelnoRia.UserControls;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelnoRia.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    public partial class wnd_serach : Window
    {
        /// <summary>
        /// Picks what initializeSearchWindow restores. A numeric value of zero or below restores
        /// nothing. MF_POSITION_USER_DEFAULT reads the three Default...Criteria tables.
        /// MF_CLUB_INITIAL, MF_POSITION_INITIAL and MF_STAFF_INITIAL each add their own file name
        /// to the MassFilters folder path. It has to be assigned before that method runs, because
        /// the method checks it to choose the source.
        /// </summary>
        public MassFilterType massFilterType;

        internal Image paper_top_left;
        internal Image paper_top_right;
        internal Image paper_top_middle;
        internal Image paper_middle_left;
        internal Image paper_middle_middle;
        internal Image papper_middle_right;
        internal Image paper_bottom_left;
        internal Image paper_bottom_middle;
        internal Image papper_bottom_right;
        internal Image papper_top_right_Icon;
        internal Label lblTitle;
        internal Button btnSearch;
        internal Button btnCancel;
        internal TabControl mainTabControl;
        internal TabItem tabPlayerrs;
        internal Grid gridPlayers;
        internal TabControl PlayersTabControl;
        internal TabItem tabPlayerGeneral;
        internal Grid gridPlayerGeneral;
        internal GroupBox grpPlayerPersonalDetails;
        internal Label lblNationality1;
        /// <summary>
        /// Bound to Game.res.Nation. The database path uses iNation directly as its SelectedIndex.
        /// The file path converts the first line of a ticked nation block into that index.
        /// </summary>
        internal ComboBox cmbNations;
        internal Label lblName;
        internal TextBox txtName;
        internal Label lblAge;
        internal Label lblSeparator;
        internal Label lblEUNational;
        /// <summary>
        /// Restored from bNationEUOnly, but only while bNationCriteria is true, in the database
        /// path. In the file path it takes the second line of the nation block, parsed with
        /// Convert.ToBoolean.
        /// </summary>
        internal CheckBox chk_EUNation;
        internal Label lblIntCaps;
        internal Label lblIntCaps_Copy;
        /// <summary>
        /// Together with txtAgeHigh, filled from iAgelow and iAgehigh when bCheckAge is set. In the
        /// file path it takes the pair of value lines after the two rating pairs, when the third
        /// playerFieldSearch1 tick is on.
        /// </summary>
        internal userNumericText txtAgeLow;
        internal userNumericText txtAgeHigh;
        internal Label lblSeparator_Copy;
        /// <summary>
        /// With txtIntCapsHigh, filled from iCapslow and iCapshigh when bCheckCaps is set. In the
        /// file path it takes the pair after the division line, when the third personal tick is on.
        /// </summary>
        internal userNumericText txtIntCapsLow;
        internal userNumericText txtIntCapsHigh;
        internal Label lblSeparator_Copy1;
        /// <summary>
        /// With txtIntGoalsHigh, filled from iGoalslow and iGoalshigh when bCheckGoals is set. In
        /// the file path it takes the pair after the caps pair, when the fourth personal tick is
        /// on.
        /// </summary>
        internal userNumericText txtIntGoalsLow;
        internal userNumericText txtIntGoalsHigh;
        internal Label lblEUNational_Copy;
        /// <summary>
        /// Restored only in the database path, from iHomegrown. The file path leaves it as it
        /// stands.
        /// </summary>
        internal CheckBox chk_PlayerIsRegen;
        internal Label lblNationality1_Copy;
        /// <summary>
        /// Restored from bNationSecond while bNationCriteria is true in the database path. In the
        /// file path it takes the third line of the nation block.
        /// </summary>
        internal CheckBox chk_IncludeOtherNats;
        internal Label lblNationality1_Copy1;
        /// <summary>
        /// initializeSearchWindow writes the division name into this grid's first child, cast to
        /// TextBox. That child has to stay a TextBox in the markup: another first child makes the
        /// cast yield null, and the Text assignment then throws.
        /// </summary>
        internal Grid divisionGrid;
        internal TextBox txtDivisionName;
        internal Button btnSelectDivision;
        internal Label lblEUNational_Copy1;
        internal CheckBox chk_WonderKid;
        internal GroupBox grpPlayerReputation;
        internal Label lblNationality2;
        internal Label lblAge1;
        internal Label lblSeparator1;
        internal Label lblEUNational1;
        /// <summary>
        /// With txtRepCurHigh, filled from iCurrRepLow and iCurrRepHigh under bCheckRepCur. In the
        /// file path it takes the first reputation pair.
        /// </summary>
        internal userNumericText txtRepCurLow;
        internal userNumericText txtRepCurHigh;
        internal Label lblSeparator_Copy2;
        /// <summary>
        /// With txtRepWorldHigh, filled from iWorldRepLow and iWorldRepHigh under bCheckRepWorld.
        /// In the file path it takes the second reputation pair.
        /// </summary>
        internal userNumericText txtRepWorldLow;
        internal userNumericText txtRepWorldHigh;
        internal Label lblSeparator_Copy3;
        /// <summary>
        /// With txtRepHomeHigh, filled from iHomeRepLow and iHomeRepHigh under bCheckRepHome. In
        /// the file path it takes the third reputation pair.
        /// </summary>
        internal userNumericText txtRepHomeLow;
        internal userNumericText txtRepHomeHigh;
        internal GroupBox grpAbility;
        internal Label lblNationality3;
        internal Label lblAge2;
        internal Label lblSeparator2;
        internal Label lblEUNational2;
        /// <summary>
        /// With txtPAHigh, filled from iPALow and iPAHigh under bCheckPA. It is the first of the
        /// three ability pairs in the file.
        /// </summary>
        internal userNumericText txtPALow;
        internal userNumericText txtPAHigh;
        internal Label lblSeparator_Copy4;
        /// <summary>
        /// With txtDifHigh, filled from iCAPADiffLow and iCAPADiffHigh under the bCHeckCAPADiff
        /// column. It is the third ability pair in the file.
        /// </summary>
        internal userNumericText txtDifLow;
        internal userNumericText txtDifHigh;
        internal Label lblSeparator_Copy5;
        /// <summary>
        /// With txtCAHigh, filled from iCALow and iCAHigh under bCheckCA. It is the second ability
        /// pair in the file.
        /// </summary>
        internal userNumericText txtCALow;
        internal userNumericText txtCAHigh;
        internal GroupBox grpPositions;
        internal userPlayerPositions txtPositions;
        /// <summary>
        /// Set straight from bAtLeastOneRate in the database path, apart from the positions tick.
        /// The file path leaves it untouched.
        /// </summary>
        internal CheckBox chk_AtLeastPlayerPos;
        internal GroupBox grpPlayerPositional;
        internal Label lblNationality4;
        internal Label lblAge3;
        internal Label lblSeparator3;
        /// <summary>
        /// With txtPotRatH, filled from iPotentialRatinglow and iPotentialRatinghigh under
        /// bCheckPotential. In the file path it takes the pair after the current-rating pair.
        /// </summary>
        internal userNumericText txtPotRatL;
        internal userNumericText txtPotRatH;
        internal Label lblSeparator_Copy7;
        /// <summary>
        /// With txtCurRatH, filled from iCurrentRatinglow and iCurrentRatinghigh under
        /// bCheckCurrent. In the file path it takes the first value pair, when the first
        /// playerFieldSearch1 tick is on.
        /// </summary>
        internal userNumericText txtCurRatL;
        internal userNumericText txtCurRatH;
        /// <summary>
        /// Items come from unsortedRatings. The database path sets its index from iPotential, while
        /// the file path puts it back to 0.
        /// </summary>
        internal ComboBox cmbPotRating;
        /// <summary>
        /// Holds the strings 1 to 5, so index 0 shows "1". The database path sets the index from
        /// iCurrent, and the file path resets it to 0.
        /// </summary>
        internal ComboBox cmbCurrentRating;
        internal TabItem tabPlayerContract;
        internal Canvas gridPlayerContract;
        internal GroupBox grpClausules;
        internal Label lblNationality6;
        internal Label lblAge5;
        internal Label lblEUNational4;
        internal Label lblEUNational4_Copy;
        internal Label lblEUNational4_Copy1;
        internal Label lblEUNational4_Copy2;
        internal Grid gridClausule;
        internal CheckBox chk_MinimumRelease;
        internal Label lblNationality5_Copy;
        internal Border gridCurrencyField_Copy2;
        internal Label lblContractValueSymb3;
        internal TextBox txtMinReleaseLow;
        internal Label lblContractValueSymb9;
        internal TextBox txtMinReleaseHigh;
        internal Label lblSeparator_Copy10;
        internal Grid gridClausule_Copy;
        internal CheckBox chk_NonPromotionRelease;
        internal Label lblNationality5_Copy1;
        internal Border gridCurrencyField_Copy3;
        internal Label lblContractValueSymb4;
        internal TextBox txtNonPromotionLow;
        internal Label lblContractValueSymb10;
        internal TextBox txtNonPromotionHigh;
        internal Label lblSeparator_Copy11;
        internal Grid gridClausule_Copy1;
        internal CheckBox chk_RelegationRelease;
        internal Label lblNationality5_Copy2;
        internal Border gridCurrencyField_Copy4;
        internal Label lblContractValueSymb5;
        internal TextBox txtRelegationReleaseLow;
        internal Label lblContractValueSymb11;
        internal TextBox txtRelegationReleaseHigh;
        internal Label lblSeparator_Copy12;
        internal Grid gridClausule_Copy2;
        internal CheckBox chk_YearlyWageRise;
        internal Label lblNationality5_Copy3;
        internal Border gridCurrencyField_Copy5;
        internal TextBox txtYearlyWageRise;
        internal Grid gridClausule_Copy3;
        internal CheckBox chk_WageDrop;
        internal Label lblNationality5_Copy4;
        internal Border gridCurrencyField_Copy6;
        internal TextBox txtWageDrop;
        internal Grid gridClausule_Copy4;
        internal CheckBox chk_WageRise;
        internal Label lblNationality5_Copy5;
        internal Border gridCurrencyField_Copy7;
        internal TextBox txtWageRise;
        internal GroupBox grpDetails;
        internal Label lblNationality5;
        /// <summary>
        /// Offers All, Professional, Youth and Non Contract, with All preselected. The same array
        /// also feeds cmbClubStatus.
        /// </summary>
        internal ComboBox cmbContractType;
        internal Label lblName1;
        internal Label lblEUNational3;
        internal Label lblIntCaps1;
        /// <summary>
        /// Seven contract-length options, with No Contract preselected at index 0.
        /// initializeSearchWindow restores no other index for it.
        /// </summary>
        internal ComboBox cmbContract;
        internal Label lblName1_Copy;
        internal Border gridCurrencyField;
        internal Label lblContractValueSymb;
        internal TextBox txtContractValueL;
        internal Label lblContractValueSymb6;
        internal TextBox txtContractValueH;
        internal Label lblSeparator_Copy6;
        internal Border gridCurrencyField_Copy;
        internal Label lblContractValueSymb1;
        internal TextBox txtContractAskValueL;
        internal Label lblContractValueSymb2;
        internal TextBox txtContractAskValueH;
        internal Label lblSeparator_Copy8;
        internal Border gridCurrencyField_Copy1;
        internal Label lblContractValueSymb7;
        internal TextBox txtContractWagesL;
        internal Label lblContractValueSymb8;
        internal TextBox txtContractWagesH;
        internal Label lblSeparator_Copy9;
        internal Label lblName1_Copy3;
        internal TextBox txtPlayerContractTeamName;
        internal Button btnPlayerSelectTeam;
        internal GroupBox grpStatus;
        internal Label lblNationality8;
        internal Label lblAge7;
        internal ComboBox cmbTeamStatus;
        internal ComboBox cmbTransferStatus;
        internal TabItem tabPlayerAttr1;
        internal Grid gridPlayerAttr1;
        internal GroupBox grpTechAttributes;
        internal userNumericText txtCrossingL;
        internal userNumericText txtCrossingH;
        internal userNumericText txtDribblingL;
        internal userNumericText txtDribblingH;
        internal userNumericText txtFinishingL;
        internal userNumericText txtFinishingH;
        internal userNumericText txtHeadingL;
        internal userNumericText txtHeadingH;
        internal userNumericText txtLongShotsL;
        internal userNumericText txtLongShotsH;
        internal userNumericText txtMarkingL;
        internal userNumericText txtMarkingH;
        internal userNumericText txtPassingL;
        internal userNumericText txtPassingH;
        internal userNumericText txtTacklingL;
        internal userNumericText txtTacklingH;
        internal userNumericText txtFirstTouchL;
        internal userNumericText txtFirstTouchH;
        internal userNumericText txtTechniqueL;
        internal userNumericText txtTechniqueH;
        internal userNumericText txtPenaltyL;
        internal userNumericText txtPenaltyH;
        internal userNumericText txtCornerL;
        internal userNumericText txtCornerH;
        internal userNumericText txtFreeKickL;
        internal userNumericText txtFreeKickH;
        internal userNumericText txtLongThrowsL;
        internal userNumericText txtLongThrowsH;
        internal Label lblSeparator_Copy13;
        internal Label lblSeparator_Copy14;
        internal Label lblSeparator_Copy15;
        internal Label lblSeparator_Copy16;
        internal Label lblSeparator_Copy17;
        internal Label lblSeparator_Copy18;
        internal Label lblSeparator_Copy19;
        internal Label lblSeparator_Copy20;
        internal Label lblSeparator_Copy21;
        internal Label lblSeparator_Copy22;
        internal Label lblSeparator_Copy23;
        internal Label lblSeparator_Copy24;
        internal Label lblSeparator_Copy25;
        internal Label lblSeparator_Copy26;
        internal GroupBox grpTechAttributes_Copy;
        internal userNumericText txtAerialAbL;
        internal userNumericText txtAerialAbH;
        internal userNumericText txtCommandOfAreaL;
        internal userNumericText txtCommandOfAreaH;
        internal userNumericText txtCommunicationL;
        internal userNumericText txtCommunicationH;
        internal userNumericText txtEccentricityL;
        internal userNumericText txtEccentricityH;
        internal userNumericText txtHandlingL;
        internal userNumericText txtHandlingH;
        internal userNumericText txtKickingL;
        internal userNumericText txtKickingH;
        internal userNumericText txtOneOnOnesL;
        internal userNumericText txtOneOnOnesH;
        internal userNumericText txtReflexesL;
        internal userNumericText txtReflexesH;
        internal userNumericText txtRushingOutL;
        internal userNumericText txtRushingOutH;
        internal userNumericText txtTendencyPunchL;
        internal userNumericText txtTendencyPunchH;
        internal userNumericText txtThrowingL;
        internal userNumericText txtThrowingH;
        internal Label lblSeparator_Copy27;
        internal Label lblSeparator_Copy28;
        internal Label lblSeparator_Copy29;
        internal Label lblSeparator_Copy30;
        internal Label lblSeparator_Copy31;
        internal Label lblSeparator_Copy32;
        internal Label lblSeparator_Copy33;
        internal Label lblSeparator_Copy34;
        internal Label lblSeparator_Copy35;
        internal Label lblSeparator_Copy36;
        internal Label lblSeparator_Copy37;
        internal TabItem tabPlayerAttr2;
        internal Grid gridPlayerAttr2;
        internal GroupBox grpTechAttributes1;
        internal userNumericText txtAggressionL;
        internal userNumericText txtAggressionH;
        internal userNumericText txtAnticipationL;
        internal userNumericText txtAnticipationH;
        internal userNumericText txtBraveryL;
        internal userNumericText txtBraveryH;
        internal userNumericText txtComposureL;
        internal userNumericText txtComposureH;
        internal userNumericText txtConcentrationL;
        internal userNumericText txtConcentrationH;
        internal userNumericText txtCreativityL;
        internal userNumericText txtCreativityH;
        internal userNumericText txtDecisionsL;
        internal userNumericText txtDecisionsH;
        internal userNumericText txtDeterminationL;
        internal userNumericText txtDeterminationH;
        internal userNumericText txtFlairL;
        internal userNumericText txtFlairH;
        internal userNumericText txtInfluenceL;
        internal userNumericText txtInfluenceH;
        internal userNumericText txtOffTheBallL;
        internal userNumericText txtOffTheBallH;
        internal userNumericText txtPositioningL;
        internal userNumericText txtPositioningH;
        internal userNumericText txtTeamWorkL;
        internal userNumericText txtTeamWorkH;
        internal userNumericText txtWorkRateL;
        internal userNumericText txtWorkRateH;
        internal Label lblSeparator_Copy38;
        internal Label lblSeparator_Copy39;
        internal Label lblSeparator_Copy40;
        internal Label lblSeparator_Copy41;
        internal Label lblSeparator_Copy42;
        internal Label lblSeparator_Copy43;
        internal Label lblSeparator_Copy44;
        internal Label lblSeparator_Copy45;
        internal Label lblSeparator_Copy46;
        internal Label lblSeparator_Copy47;
        internal Label lblSeparator_Copy48;
        internal Label lblSeparator_Copy49;
        internal Label lblSeparator_Copy50;
        internal Label lblSeparator_Copy51;
        internal GroupBox grpTechAttributes_Copy1;
        internal userNumericText txtAdaptabilityL;
        internal userNumericText txtAdaptabilityH;
        internal userNumericText txtAmbitionL;
        internal userNumericText txtAmbitionH;
        internal userNumericText txtLoyaltyL;
        internal userNumericText txtLoyaltyH;
        internal userNumericText txtPressureL;
        internal userNumericText txtPressureH;
        internal userNumericText txtProfessionalL;
        internal userNumericText txtProfessionalH;
        internal userNumericText txtSportsmanshipL;
        internal userNumericText txtSportsmanshipH;
        internal userNumericText txtTemperamentL;
        internal userNumericText txtTemperamentH;
        internal userNumericText txtControversyL;
        internal userNumericText txtControversyH;
        internal Label lblSeparator_Copy52;
        internal Label lblSeparator_Copy53;
        internal Label lblSeparator_Copy54;
        internal Label lblSeparator_Copy55;
        internal Label lblSeparator_Copy56;
        internal Label lblSeparator_Copy57;
        internal Label lblSeparator_Copy58;
        internal Label lblSeparator_Copy59;
        internal TabItem tabPlayerAttr3;
        internal Grid gridPlayerAttr3;
        internal GroupBox grpTechAttributes2;
        internal userNumericText txtAccelerationL;
        internal userNumericText txtAccelerationH;
        internal userNumericText txtAgilityL;
        internal userNumericText txtAgilityH;
        internal userNumericText txtBalanceL;
        internal userNumericText txtBalanceH;
        internal userNumericText txtJumpingL;
        internal userNumericText txtJumpingH;
        internal userNumericText txtNaturalFitnessL;
        internal userNumericText txtNaturalFitnessH;
        internal userNumericText txtPaceL;
        internal userNumericText txtPaceH;
        internal userNumericText txtStamiaL;
        internal userNumericText txtStamiaH;
        internal userNumericText txtStrengthL;
        internal userNumericText txtStrengthH;
        internal userNumericText txtInjuryPronL;
        internal userNumericText txtInjuryPronH;
        internal Label lblSeparator_Copy60;
        internal Label lblSeparator_Copy61;
        internal Label lblSeparator_Copy62;
        internal Label lblSeparator_Copy63;
        internal Label lblSeparator_Copy64;
        internal Label lblSeparator_Copy65;
        internal Label lblSeparator_Copy66;
        internal Label lblSeparator_Copy67;
        internal Label lblSeparator_Copy68;
        internal GroupBox grpTechAttributes_Copy2;
        internal userNumericText txtConsistencyL;
        internal userNumericText txtConsistencyH;
        internal userNumericText txtDirtinessL;
        internal userNumericText txtDirtinessH;
        internal userNumericText txtImpMatchesL;
        internal userNumericText txtImpMatchesH;
        internal userNumericText txtVersatilityL;
        internal userNumericText txtVersatilityH;
        internal Label lblSeparator_Copy74;
        internal Label lblSeparator_Copy75;
        internal Label lblSeparator_Copy76;
        internal Label lblSeparator_Copy77;
        internal GroupBox grpTechAttributes_Copy3;
        internal userNumericText txtLeftFootL;
        internal userNumericText txtLeftFootH;
        internal userNumericText txtRightFootL;
        internal userNumericText txtRightFootH;
        internal Label lblSeparator_Copy69;
        internal Label lblSeparator_Copy70;
        /// <summary>
        /// Both click handlers and the end of the file restore search it for RadioButton
        /// descendants. They pick buttons by caption text: "(add)", "(set)" and "not executed".
        /// </summary>
        internal TabItem tabPlayerPPM;
        internal Grid gridPlayerPPM;
        internal ListBox listPPM;
        /// <summary>
        /// Handled by btnClear_Click, which unchecks every radio button found under tabPlayerPPM.
        /// </summary>
        internal Button btnClear;
        /// <summary>
        /// Handled by btnSelectAll_Click, which presets the trait radio buttons by their caption
        /// text.
        /// </summary>
        internal Button btnSelectAll;
        internal TabItem tabStaff;
        internal TabControl PlayersTabControl1;
        internal Grid gridStaffGeneral;
        internal GroupBox grpStaffPersonal;
        internal userNumericText txtStaffAgeL;
        internal userNumericText txtStaffAgeH;
        internal userNumericText txtStaffIntCapsL;
        internal userNumericText txtStaffIntCapsH;
        internal userNumericText txtStaffIntGoalsL;
        internal userNumericText txtStaffIntGoalsH;
        internal Label lblNationality7;
        internal Label lblName2;
        internal Label lblAge4;
        internal Label lblEUNational5;
        internal Label lblIntCaps2;
        internal Label lblIntCaps_Copy1;
        /// <summary>
        /// Shares the ItemsSource object of cmbClubsNation, which is Game.res.Nation, but keeps its
        /// own selection. initializeSearchWindow sets it to 0 and restores no other index.
        /// </summary>
        internal ComboBox cmbStaffNation;
        internal TextBox txtStaffName;
        internal Label lblSeparator4;
        internal CheckBox chk_StaffEUNational;
        internal Label lblSeparator_Copy71;
        internal Label lblSeparator_Copy72;
        internal Label lblEUNational5_Copy;
        internal CheckBox chk_StaffIsRegen;
        internal Grid divisionGrid_Copy1;
        internal TextBox txtDivisionNameStaff;
        internal Button btnStaffSelectDivision;
        internal GroupBox grpStaffReputation;
        internal userNumericText txtStaffCurrentRepL;
        internal userNumericText txtStaffCurrentRepH;
        internal userNumericText txtStaffWorldRepL;
        internal userNumericText txtStaffWorldRepH;
        internal userNumericText txtStaffHomeRepL;
        internal userNumericText txtStaffHomeRepH;
        internal Label lblNationality9;
        internal Label lblAge6;
        internal Label lblEUNational6;
        internal Label lblSeparator5;
        internal Label lblSeparator_Copy73;
        internal Label lblSeparator_Copy78;
        internal GroupBox grpStaffAbility;
        /// <summary>
        /// With txtStaffPAH, filled from iPALow and iPAHigh of DefaultStaffCriteria when bCheckPA
        /// is set. In the file path it is the second staff ability pair.
        /// </summary>
        internal userNumericText txtStaffPAL;
        internal userNumericText txtStaffPAH;
        /// <summary>
        /// With txtStaffCAH, filled from iCALow and iCAHigh when bCheckCA is set. In the file path
        /// it is the first staff value pair.
        /// </summary>
        internal userNumericText txtStaffCAL;
        internal userNumericText txtStaffCAH;
        /// <summary>
        /// With txtStaffCAPADifH, filled from iCAPADiffLow and iCAPADiffHigh when bCheckCAPADiff is
        /// set. In the file path it is the third staff ability pair.
        /// </summary>
        internal userNumericText txtStaffCAPADifL;
        internal userNumericText txtStaffCAPADifH;
        internal Label lblNationality10;
        internal Label lblAge8;
        internal Label lblEUNational7;
        internal Label lblSeparator6;
        internal Label lblSeparator_Copy80;
        internal Label lblSeparator6_Copy;
        internal GroupBox grpStaffContract;
        internal Label lblIntCaps4;
        internal Label lblName1_Copy2;
        internal Label lblName4_Copy;
        internal Label lblName1_Copy1;
        internal ComboBox cmbStaffContract;
        internal Border gridCurrencyField_Copy17;
        internal Label lblContractValueSymb28;
        internal TextBox txtStaffContractWagesL;
        internal Label lblContractValueSymb29;
        internal TextBox txtStaffContractWagesH;
        internal Label lblSeparator_Copy151;
        internal ComboBox cmbStaffJobType;
        internal TextBox txtStaffContractTeamName;
        internal Button btnStaffSelectTeam;
        internal GroupBox grpStaffTrainingRating;
        /// <summary>
        /// The nine training pairs, Strength, Aerobic, Gk, Tactics, BallControl, Defending,
        /// Attacking, Shooting and SetPieces, are filled in that order from
        /// staffFieldSearch1TrainingRating slots 0 to 8. For example, bCheckAerobic fills the
        /// Aerobic pair from iAerobicLow and iAerobicHigh. The Gk pair sits behind the column named
        /// bCheckTraining.
        /// </summary>
        internal userNumericText txtStaffTrainingStrengthL;
        internal userNumericText txtStaffTrainingStrengthH;
        internal userNumericText txtStaffTrainingAerobicL;
        internal userNumericText txtStaffTrainingAerobicH;
        internal userNumericText txtStaffTrainingGkL;
        internal userNumericText txtStaffTrainingGkH;
        internal userNumericText txtStaffTrainingTacticsL;
        internal userNumericText txtStaffTrainingTacticsH;
        internal userNumericText txtStaffTrainingBallControlL;
        internal userNumericText txtStaffTrainingBallControlH;
        internal userNumericText txtStaffTrainingDefendingL;
        internal userNumericText txtStaffTrainingDefendingH;
        internal userNumericText txtStaffTrainingAttackingL;
        internal userNumericText txtStaffTrainingAttackingH;
        internal userNumericText txtStaffTrainingShootingL;
        internal userNumericText txtStaffTrainingShootingH;
        internal userNumericText txtStaffTrainingSetPiecesL;
        internal userNumericText txtStaffTrainingSetPiecesH;
        internal Label lblSeparator_Copy79;
        internal Label lblSeparator_Copy81;
        internal Label lblSeparator_Copy150;
        internal Label lblSeparator_Copy152;
        internal Label lblSeparator_Copy153;
        internal Label lblSeparator_Copy154;
        internal Label lblSeparator_Copy155;
        internal Label lblSeparator_Copy156;
        internal Label lblSeparator_Copy157;
        internal Grid gridStaffAttr1;
        internal GroupBox grpTechAttributes3;
        /// <summary>
        /// Attacking, Defending, Fitness, GoalKeepers and Mental come from
        /// staffFieldSearch1Technical slots 0 to 4. Tactical, Technical, ManManagement and
        /// WorkYoung come from slots 6 to 9. Each pair is filled from its own ...SkillsLow/High or
        /// named Low/High columns.
        /// </summary>
        internal userNumericText txtStaffAttackingL;
        internal userNumericText txtStaffAttackingH;
        internal userNumericText txtStaffDefendingL;
        internal userNumericText txtStaffDefendingH;
        internal userNumericText txtStaffFitnessL;
        internal userNumericText txtStaffFitnessH;
        internal userNumericText txtStaffGoalKeepersL;
        internal userNumericText txtStaffGoalKeepersH;
        internal userNumericText txtStaffMentalL;
        internal userNumericText txtStaffMentalH;
        internal userNumericText txtStaffPlayerL;
        internal userNumericText txtStaffPlayerH;
        internal userNumericText txtStaffTacticalL;
        internal userNumericText txtStaffTacticalH;
        internal userNumericText txtStaffTechnicalL;
        internal userNumericText txtStaffTechnicalH;
        internal userNumericText txtStaffManManagementL;
        internal userNumericText txtStaffManManagementH;
        internal userNumericText txtStaffWorkYoungL;
        internal userNumericText txtStaffWorkYoungH;
        internal Label lblSeparator_Copy88;
        internal Label lblSeparator_Copy89;
        internal Label lblSeparator_Copy90;
        internal Label lblSeparator_Copy91;
        internal Label lblSeparator_Copy92;
        internal Label lblSeparator_Copy93;
        internal Label lblSeparator_Copy94;
        internal Label lblSeparator_Copy95;
        internal Label lblSeparator_Copy96;
        internal Label lblSeparator_Copy97;
        internal GroupBox grpTechAttributes_Copy4;
        /// <summary>
        /// These pairs come from two tick arrays. Determination and the two Judging pairs use
        /// staffFieldSearch1Mental slots 2 and 3. LevelDiscip, Motivating, Physiotherapy and
        /// TacticalKnowledge use staffFieldSearch1Technical slots 11, 12, 5 and 10.
        /// </summary>
        internal userNumericText txtStaffDeterminationL;
        internal userNumericText txtStaffDeterminationH;
        /// <summary>
        /// One judging tick governs the CA and PA judging pairs together. It fills four boxes from
        /// four columns, or four lines in the file path.
        /// </summary>
        internal userNumericText txtStaffJudgingCAL;
        internal userNumericText txtStaffJudgingCAH;
        internal userNumericText txtStaffJudgingPAL;
        internal userNumericText txtStaffJudgingPAH;
        internal userNumericText txtStaffLevelDiscipL;
        internal userNumericText txtStaffLevelDiscipH;
        internal userNumericText txtStaffMotivatingL;
        internal userNumericText txtStaffMotivatingH;
        internal userNumericText txtStaffPhysiotherapyL;
        internal userNumericText txtStaffPhysiotherapyH;
        internal userNumericText txtStaffTacticalKnowledgeL;
        internal userNumericText txtStaffTacticalKnowledgeH;
        internal Label lblSeparator_Copy102;
        internal Label lblSeparator_Copy103;
        internal Label lblSeparator_Copy104;
        internal Label lblSeparator_Copy105;
        internal Label lblSeparator_Copy106;
        internal Label lblSeparator_Copy107;
        internal Label lblSeparator_Copy108;
        internal Grid gridStaffAttr2;
        internal GroupBox grpTechAttributes_Copy8;
        /// <summary>
        /// The four non-tactical pairs share one tick, bCheckNonTactical in slot 13 of
        /// staffFieldSearch1Technical. It fills eight boxes in the order Buying, HardnessTraining,
        /// MindGames, SquadRotation, and the file path reads eight lines in that order.
        /// </summary>
        internal userNumericText txtStaffNonTacBuyingL;
        internal userNumericText txtStaffNonTacBuyingH;
        internal userNumericText txtStaffNonTacHardnessTrainingL;
        internal userNumericText txtStaffNonTacHardnessTrainingH;
        internal userNumericText txtStaffNonTacMindGamesL;
        internal userNumericText txtStaffNonTacMindGamesH;
        internal userNumericText txtStaffNonTacSquadRotationL;
        internal userNumericText txtStaffNonTacSquadRotationH;
        internal Label lblSeparator_Copy82;
        internal Label lblSeparator_Copy83;
        internal Label lblSeparator_Copy84;
        internal Label lblSeparator_Copy85;
        internal GroupBox grpTechAttributes_Copy9;
        /// <summary>
        /// The fourteen tactical pairs map, in declaration order from Attacking to Width, onto
        /// staffFieldSearch1TacAttr slots 0 to 13. Each has its own bCheck column and
        /// iTac...Low/High columns.
        /// </summary>
        internal userNumericText txtStaffTacAttAttackingL;
        internal userNumericText txtStaffTacAttAttackingH;
        internal userNumericText txtStaffTacAttDepthL;
        internal userNumericText txtStaffTacAttDepthH;
        internal userNumericText txtStaffTacAttDirectnessL;
        internal userNumericText txtStaffTacAttDirectnessH;
        internal userNumericText txtStaffTacAttFlamboyancyL;
        internal userNumericText txtStaffTacAttFlamboyancyH;
        internal userNumericText txtStaffTacAttFlexibilityL;
        internal userNumericText txtStaffTacAttFlexibilityH;
        internal userNumericText txtStaffTacAttFreeRolesL;
        internal userNumericText txtStaffTacAttFreeRolesH;
        internal userNumericText txtStaffTacAttMarkingL;
        internal userNumericText txtStaffTacAttMarkingH;
        internal userNumericText txtStaffTacAttOffsideL;
        internal userNumericText txtStaffTacAttOffsideH;
        internal userNumericText txtStaffTacAttPressingL;
        internal userNumericText txtStaffTacAttPressingH;
        internal userNumericText txtStaffTacAttSittingBackL;
        internal userNumericText txtStaffTacAttSittingBackH;
        internal userNumericText txtStaffTacAttTempoL;
        internal userNumericText txtStaffTacAttTempoH;
        internal userNumericText txtStaffTacAttUsePlaymakerL;
        internal userNumericText txtStaffTacAttUsePlaymakerH;
        internal userNumericText txtStaffTacAttUseSubsL;
        internal userNumericText txtStaffTacAttUseSubsH;
        internal userNumericText txtStaffTacAttWidthL;
        internal userNumericText txtStaffTacAttWidthH;
        internal Label lblSeparator_Copy86;
        internal Label lblSeparator_Copy87;
        internal Label lblSeparator_Copy98;
        internal Label lblSeparator_Copy99;
        internal Label lblSeparator_Copy100;
        internal Label lblSeparator_Copy101;
        internal Label lblSeparator_Copy109;
        internal Label lblSeparator_Copy110;
        internal Label lblSeparator_Copy111;
        internal Label lblSeparator_Copy112;
        internal Label lblSeparator_Copy158;
        internal Label lblSeparator_Copy159;
        internal Label lblSeparator_Copy160;
        internal Label lblSeparator_Copy161;
        internal Grid gridStaffAttr3;
        internal GroupBox grpTechAttributes_Copy6;
        internal userNumericText txtAdaptabilityL2;
        internal userNumericText txtAdaptabilityH2;
        internal userNumericText txtAmbitionL2;
        internal userNumericText txtAmbitionH2;
        internal userNumericText txtLoyaltyL2;
        internal userNumericText txtLoyaltyH2;
        internal userNumericText txtPressureL2;
        internal userNumericText txtPressureH2;
        internal userNumericText txtProfessionalL2;
        internal userNumericText txtProfessionalH2;
        internal userNumericText txtSportsmanshipL2;
        internal userNumericText txtSportsmanshipH2;
        internal userNumericText txtTemperamentL2;
        internal userNumericText txtTemperamentH2;
        internal userNumericText txtControversyL2;
        internal userNumericText txtControversyH2;
        internal Label lblSeparator_Copy135;
        internal Label lblSeparator_Copy136;
        internal Label lblSeparator_Copy137;
        internal Label lblSeparator_Copy138;
        internal Label lblSeparator_Copy139;
        internal Label lblSeparator_Copy140;
        internal Label lblSeparator_Copy141;
        internal Label lblSeparator_Copy142;
        internal GroupBox grpTechAttributes_Copy7;
        /// <summary>
        /// Filled from staffFieldOtherAttributesPersonality slots in the order business 0,
        /// interference 1, resources 2, patience 3. This differs from the declaration order here,
        /// so the file lines for resources come before those for patience.
        /// </summary>
        internal userNumericText txtStaffChairManBusinessL;
        internal userNumericText txtStaffChairManBusinessH;
        internal userNumericText txtStaffChairManInterferenceL;
        internal userNumericText txtStaffChairManInterferenceH;
        internal userNumericText txtStaffChairManPatienceL;
        internal userNumericText txtStaffChairManPatienceH;
        internal userNumericText txtStaffChairManResourcesL;
        internal userNumericText txtStaffChairManResourcesH;
        internal Label lblSeparator_Copy143;
        internal Label lblSeparator_Copy144;
        internal Label lblSeparator_Copy145;
        internal Label lblSeparator_Copy146;
        internal GroupBox grpTechAttributes_Copy10;
        /// <summary>
        /// Each role pair is filled from its own bCheck column and Low/High columns in
        /// DefaultStaffCriteria. For example, the Coach pair uses iCoachingLow/High and the AssMng
        /// pair uses iAssManLow/High.
        /// </summary>
        internal userNumericText txtStaffRolesAssMngL;
        internal userNumericText txtStaffRolesAssMngH;
        internal userNumericText txtStaffRolesCoachL;
        internal userNumericText txtStaffRolesCoachH;
        internal userNumericText txtStaffRolesFitCoachL;
        internal userNumericText txtStaffRolesFitCoachH;
        internal userNumericText txtStaffRolesGkCoachL;
        internal userNumericText txtStaffRolesGkCoachH;
        internal userNumericText txtStaffRolesMangL;
        internal userNumericText txtStaffRolesMangH;
        internal userNumericText txtStaffRolesPhysioL;
        internal userNumericText txtStaffRolesPhysioH;
        internal userNumericText txtStaffRolesScoutL;
        internal userNumericText txtStaffRolesScoutH;
        internal Label lblSeparator_Copy147;
        internal Label lblSeparator_Copy148;
        internal Label lblSeparator_Copy149;
        internal Label lblSeparator_Copy162;
        internal Label lblSeparator_Copy163;
        internal Label lblSeparator_Copy164;
        internal Label lblSeparator_Copy165;
        internal TabItem tabClubs;
        internal Grid gridClubs;
        internal GroupBox grpPersonal2;
        internal Label lblNationality11;
        internal Label lblName3;
        internal Label lblAge9;
        internal Label lblEUNational8;
        internal Label lblIntCaps3;
        internal Label lblIntCaps_Copy2;
        internal Label lblIntCaps_Copy3;
        internal Label lblIntCaps_Copy4;
        internal Label lblIntCaps_Copy5;
        /// <summary>
        /// Bound to Game.res.Nation. It takes iNation from DefaultClubCriteria, or the first line
        /// of the club nation block in the file path.
        /// </summary>
        internal ComboBox cmbClubsNation;
        internal TextBox txtClubName;
        /// <summary>
        /// With txtClubAgeAverageH, set from iLowAgeAVG and iHighAgeAVG through the nullable's own
        /// ToString, not SafeIntToString. A null column therefore gives an empty box instead of an
        /// exception. A stored 24 shows as "24".
        /// </summary>
        internal userNumericText txtClubAgeAverageL;
        internal userNumericText txtClubAgeAverageH;
        /// <summary>
        /// With txtClubReputationH, filled from iReputationLow and iReputationHigh when clubSearch2
        /// slot 2 (bCheckReputation) is on.
        /// </summary>
        internal userNumericText txtClubReputationL;
        internal userNumericText txtClubReputationH;
        /// <summary>
        /// With txtClubTrainingFacilitiesH, filled from iTFLow and iTFHigh when clubSearch2 slot 12
        /// (bCheckTF) is on.
        /// </summary>
        internal userNumericText txtClubTrainingFacilitiesL;
        internal userNumericText txtClubTrainingFacilitiesH;
        /// <summary>
        /// Shares the contract-type array, so index 0 is All, 1 Professional, 2 Youth and 3 Non
        /// Contract. iStatus or a file line picks the entry.
        /// </summary>
        internal ComboBox cmbClubStatus;
        /// <summary>
        /// With txtClubYouthFacilitiesH, filled from iYFLow and iYFHigh when clubSearch2 slot 13
        /// (bCheckYF) is on.
        /// </summary>
        internal userNumericText txtClubYouthFacilitiesL;
        internal userNumericText txtClubYouthFacilitiesH;
        /// <summary>
        /// With txtClubMoraleH, filled from iMoraleLow and iMoraleHigh when clubSearch2 slot 14
        /// (bCheckMorale) is on.
        /// </summary>
        internal userNumericText txtClubMoraleL;
        internal userNumericText txtClubMoraleH;
        /// <summary>
        /// In the database path it is checked exactly when iYouthAcademy equals 1, whatever
        /// bCheckYouthAcademy holds. In the file path a ticked slot 15 reads one boolean line into
        /// it.
        /// </summary>
        internal CheckBox chk_ClubYouthAcademy;
        internal Label lblSeparator7;
        internal Label lblSeparator_Copy113;
        internal Label lblSeparator_Copy114;
        internal Label lblSeparator_Copy115;
        internal Label lblSeparator_Copy117;
        internal Label lblNationality1_Copy2;
        internal Grid divisionGrid_Copy;
        /// <summary>
        /// Receives the name of the division whose DivisionID1 equals iDivisionID in the database
        /// path. In the file path it receives a division whose DivisionName matches the stored line
        /// exactly.
        /// </summary>
        internal TextBox txtClubDivisionName;
        internal Button btnSelectDivisionClub;
        internal GroupBox grpPersonal2_Copy;
        internal Label lblIntCaps6;
        internal Label lblIntCaps_Copy6;
        internal Label lblIntCaps_Copy7;
        internal Label lblIntCaps_Copy8;
        internal Label lblSeparator8;
        /// <summary>
        /// The average, minimum and maximum attendance pairs use clubSearch1 slots 1, 2 and 3.
        /// Their columns are iAtt..., iMinAtt... and iMaxAtt..., Low and High.
        /// </summary>
        internal userNumericText txtClubAvgAttendanceL;
        internal userNumericText txtClubAvgAttendanceH;
        internal Label lblSeparator_Copy116;
        internal userNumericText txtClubMinAttendanceL;
        internal userNumericText txtClubMinAttendanceH;
        internal Label lblSeparator_Copy128;
        internal userNumericText txtClubMaxAttendanceL;
        internal userNumericText txtClubMaxAttendanceH;
        internal Label lblSeparator_Copy129;
        /// <summary>
        /// With txtClubStadiumCapH, filled from iStadiumCapacityLow and iStadiumCapacityHigh when
        /// clubSearch2 slot 3 is on.
        /// </summary>
        internal userNumericText txtClubStadiumCapL;
        internal userNumericText txtClubStadiumCapH;
        internal GroupBox grpPersonal2_Copy1;
        internal Label lblIntCaps7;
        internal Label lblIntCaps_Copy9;
        internal Label lblIntCaps_Copy10;
        internal Label lblIntCaps_Copy11;
        internal Label lblIntCaps_Copy12;
        internal Border gridCurrencyField_Copy9;
        internal Label lblContractValueSymb14;
        /// <summary>
        /// With txtClubBalanceH, filled from iBalanceLow and iBalanceHigh when clubSearch2 slot 8
        /// (bCheckBalance) is on.
        /// </summary>
        internal TextBox txtClubBalanceL;
        internal Label lblContractValueSymb15;
        internal TextBox txtClubBalanceH;
        internal Label lblSeparator_Copy119;
        internal Border gridCurrencyField_Copy10;
        internal Label lblContractValueSymb16;
        /// <summary>
        /// With txtClubTransferSeasonH, filled from iTransferLow and iTransferHigh when clubSearch2
        /// slot 9 (bCheckTransfer) is on.
        /// </summary>
        internal TextBox txtClubTransferSeasonL;
        internal Label lblContractValueSymb17;
        internal TextBox txtClubTransferSeasonH;
        internal Label lblSeparator_Copy120;
        internal Border gridCurrencyField_Copy11;
        internal Label lblContractValueSymb18;
        /// <summary>
        /// With txtClubTransferRemainingH, filled from iTransferRemainingLow and
        /// iTransferRemainingHigh when clubSearch2 slot 10 is on.
        /// </summary>
        internal TextBox txtClubTransferRemainingL;
        internal Label lblContractValueSymb19;
        internal TextBox txtClubTransferRemainingH;
        internal Label lblSeparator_Copy121;
        internal Border gridCurrencyField_Copy12;
        internal Label lblContractValueSymb20;
        /// <summary>
        /// With txtClubTransferWageBudgetH, filled from iWageBudgetLow and iWageBudgetHigh when
        /// clubSearch2 slot 11 (bCheckWageBudget) is on.
        /// </summary>
        internal TextBox txtClubTransferWageBudgetL;
        internal Label lblContractValueSymb21;
        internal TextBox txtClubTransferWageBudgetH;
        internal Label lblSeparator_Copy122;
        internal ComboBox cmbSugarDaddy;
        internal Button btnSaveFilter;

        /// <summary>
        /// Turned true as the last step of initializeSearchWindow. The early return on an
        /// unopenable filter file leaves it false, and so does any exception that escapes the
        /// method.
        /// </summary>
        bool _initalized = false;

        #region PLAYERS
        #region load
        /// <summary>
        /// Fills the pick lists, then restores criteria according to massFilterType. It reads
        /// Game.res.Nation and Game.res.DivisionData, so those must be loaded first. The database
        /// path reads three tables in turn, player, club and staff. The file path reads every flag
        /// line before any value line, because the flags decide which value lines exist.
        /// </summary>
        private void initializeSearchWindow()
        {
            #region load nations
            // initlaize nations combos
            cmbNations.ItemsSource = Game.res.Nation;
            // Index 0 selects the first nation. A window opened without a restore therefore starts
            // on that entry instead of an empty selection.
            cmbNations.SelectedIndex = 0;
            cmbClubsNation.ItemsSource = Game.res.Nation;
            cmbClubsNation.SelectedIndex = 0;
            // Reusing cmbClubsNation.ItemsSource binds the staff combo to the same Game.res.Nation
            // object. Each ComboBox still keeps its own SelectedIndex.
            cmbStaffNation.ItemsSource = cmbClubsNation.ItemsSource;
            cmbStaffNation.SelectedIndex = 0;


            // Ratings are shown as the strings 1 to 5 and selected by position. SelectedIndex 0
            // shows "1", so an index restored from the database is one below the rating it
            // displays: iCurrent 2 shows "3".
            cmbCurrentRating.ItemsSource = new string[] { "1", "2", "3", "4", "5" };
            cmbCurrentRating.SelectedIndex = 0;
            // The order of unsortedRatings decides which entry a restored iPotential index lands
            // on.
            cmbPotRating.ItemsSource = unsortedRatings;
            cmbPotRating.SelectedIndex = 0;

            // The seven contract options are chosen by position too, starting on No Contract.
            cmbContract.ItemsSource = new string[]{"No Contract", "Less Than 3 months Left", "Less Than 6 months Left", "Less Than 12 months Left",
            "Less Than 18 months Left", "Additional Year's option Only", "Additional 2 Year's option Only"};
            cmbContract.SelectedIndex = 0;
            cmbContractType.ItemsSource = new string[] { "All", "Professional", "Youth", "Non Contract" };
            cmbContractType.SelectedIndex = 0;
            // cmbClubStatus shares this array, so a stored club status index refers to the same
            // four entries, All through Non Contract.
            cmbClubStatus.ItemsSource = cmbContractType.ItemsSource;
            cmbClubStatus.SelectedIndex = 0;
            #endregion

            #region Load player filters
            // The enum is compared by its numeric value. Any type at zero or below skips the whole
            // restore block and keeps the defaults set above, and _initalized still turns true.
            if ((int)massFilterType > 0)
            {
                // The tick arrays are locals. They exist only during this call and only decide
                // which boxes get values. Their sizes fix how many flag lines each loop in the
                // file path consumes.
                bool[] playerFieldSearch1 = new bool[3];//whether the tick is set in the playerFieldSearch1
                bool[] playerClauses = new bool[6];
                bool[] playerStatusSearch = new bool[2];
                bool[] playerPersonalSearch1 = new bool[4];
                bool[] playerReputationSearch = new bool[3];
                bool[] playerAbilitySearch = new bool[3];
                bool[] playerPositionsSearch = new bool[1];

                // In the file path these arrays take 25, 25, 2, 17, 19, 14, 8, 2 and 14 flag
                // lines, in the order the loops below read them. The 32 slots of playerPPM are
                // matched to the trait radio buttons at the end.
                bool[] playerTechAttributes1 = new bool[25];
                bool[] playerTechAttributes2 = new bool[25];
                bool[] playerTechAttributesPositions = new bool[2];
                bool[] playerTechAttributes3 = new bool[17];
                bool[] playerTechAttributesBallControl = new bool[2];
                bool[] playerMentAttributes1 = new bool[19];
                bool[] playerMentAttributes2 = new bool[14];
                bool[] playerMentAttributes3 = new bool[8];
                bool[] playerMentAttributesGK = new bool[14];
                bool[] playerPPM = new bool[32];

                // New bool arrays start with every slot false. Only the database path below
                // assigns the staff ticks.
                bool[] staffFieldSearch1 = new bool[3];
                bool[] staffFieldSearch1CoachingAbilities = new bool[4];
                bool[] staffFieldSearch1Directorial = new bool[2];
                bool[] staffFieldSearch1TrainingRating = new bool[12];
                bool[] staffFieldSearch1TacAttr = new bool[24];
                bool[] staffFieldSearch1Mental = new bool[16];
                bool[] staffFieldSearch1Technical = new bool[16];

                bool[] staffFieldOtherAttributes1 = new bool[12];
                bool[] staffFieldOtherAttributesPersonality = new bool[16];
                bool[] staffFieldOtherAttributesStrengths = new bool[8];

                // clubSearch1 holds the nation tick and the three attendance ticks in slots 0 to
                // 3. clubSearch2 holds division, rank, reputation and capacity in slots 0 to 3,
                // then status and later club ticks from slot 6. Only the database path assigns
                // them.
                bool[] clubSearch1 = new bool[18];
                bool[] clubSearch2 = new bool[18];

                // One connection serves the three table reads one after another. Each block opens
                // it and closes it in its finally, so the next block can open it again.
                var connection = new SqlConnection(Program.connectionString);
                // Only this type restores from the database. Every other positive type goes to the
                // file branch below.
                if (massFilterType == MassFilterType.MF_POSITION_USER_DEFAULT)
                {
                    // Takes every column of the returned row. Columns are then fetched by name, so
                    // their order in the table does not matter.
                    var command = new SqlCommand("SELECT * FROM [DefaultPlayerCriteria]", connection);

                    try
                    {
                        // An exception from Open or ExecuteReader falls to the empty outer catch.
                        // GameSystem.DefaultPlayerSearch then keeps its earlier value and the
                        // controls keep their defaults.
                        connection.Open();
                        SqlDataReader sdr = command.ExecuteReader();
                        try
                        {
                            // The bool returned by Read is not checked. An empty table is noticed
                            // only if a later column fetch throws, which sends control to the
                            // inner catch.
                            sdr.Read();
                            // Reading .Value on a nullable that holds no value throws
                            // InvalidOperationException. A null flag or number therefore stops
                            // this pass at that point. Controls already assigned keep their new
                            // values, and the inner catch records the failure.
                            playerFieldSearch1[0] = sdr.GetNullableBoolean("bCheckCurrent").Value;
                            // iCurrent is used as a list position, not as the shown rating. For
                            // example, a stored 0 selects "1".
                            cmbCurrentRating.SelectedIndex = sdr.GetNullableInt32("iCurrent").Value;
                            // A range pair is filled only when its tick is on. With the tick off,
                            // the Low/High columns are never fetched, so a null value behind a
                            // cleared tick causes no exception.
                            if (playerFieldSearch1[0])
                            {
                                txtCurRatL.Text = SafeIntToString(sdr.GetNullableInt32("iCurrentRatinglow").Value);
                                txtCurRatH.Text = SafeIntToString(sdr.GetNullableInt32("iCurrentRatinghigh").Value);
                            }
                            // The potential tick and its index follow the same scheme as the
                            // current rating, with iPotential indexing into unsortedRatings.
                            playerFieldSearch1[1] = sdr.GetNullableBoolean("bCheckPotential").Value;
                            cmbPotRating.SelectedIndex = sdr.GetNullableInt32("iPotential").Value;
                            if (playerFieldSearch1[1])
                            {
                                txtPotRatL.Text = SafeIntToString(sdr.GetNullableInt32("iPotentialRatinglow").Value);
                                txtPotRatH.Text = SafeIntToString(sdr.GetNullableInt32("iPotentialRatinghigh").Value);
                            }
                            playerFieldSearch1[2] = sdr.GetNullableBoolean("bCheckAge").Value;
                            if (playerFieldSearch1[2])
                            {
                                txtAgeLow.Text = SafeIntToString(sdr.GetNullableInt32("iAgelow").Value);
                                txtAgeHigh.Text = SafeIntToString(sdr.GetNullableInt32("iAgehigh").Value);
                            }
                            // The homegrown tick and the regen box are independent. The box
                            // follows iHomegrown whether or not bCheckHomegrown is set, and only
                            // the value 1 checks it: 0 or 2 leave it unchecked.
                            playerStatusSearch[0] = sdr.GetNullableBoolean("bCheckHomegrown").Value;
                            chk_PlayerIsRegen.IsChecked = sdr.GetNullableInt32("iHomegrown").Value == 1;

                            // iNation is applied as a position in Game.res.Nation. If that list
                            // changes order between saving and loading, the restored selection
                            // points at a different nation.
                            playerPersonalSearch1[0] = sdr.GetNullableBoolean("bCheckNation").Value;
                            cmbNations.SelectedIndex = sdr.GetNullableInt32("iNation").Value;
                            // bNationCriteria gates both nationality check boxes. When it is
                            // false, they keep their current state even if bNationEUOnly or
                            // bNationSecond are set.
                            if (sdr.GetNullableBoolean("bNationCriteria").Value)
                            {
                                chk_EUNation.IsChecked = sdr.GetNullableBoolean("bNationEUOnly").Value == true;
                                chk_IncludeOtherNats.IsChecked = sdr.GetNullableBoolean("bNationSecond").Value == true;
                            }
                            // The division tick is stored, but the name lookup below runs whether
                            // or not the tick is on.
                            playerPersonalSearch1[1] = sdr.GetNullableBoolean("bCheckDivision").Value;
                            // The lambda fetches iDivisionID again for each division it tests and
                            // stops at the first match. For example, with division ids 5, 9 and 12
                            // and a stored 9, it does two fetches and takes the second division.
                            Division tmpDiv = Game.res.DivisionData.Where(d => d.DivisionID1 == sdr.GetNullableInt32("iDivisionID").Value).FirstOrDefault();
                            // The blank line does not end the if, which guards the following
                            // statement. With no matching division the box text stays unchanged.
                            if (tmpDiv != null)

                                (divisionGrid.Children[0] as TextBox).Text = tmpDiv.DivisionName;
                            // Slots 2 and 3 of playerPersonalSearch1 are the caps and goals ticks.
                            // Each fills its Low/High pair only when on.
                            playerPersonalSearch1[2] = sdr.GetNullableBoolean("bCheckCaps").Value;
                            if (playerPersonalSearch1[2])
                            {
                                txtIntCapsLow.Text = SafeIntToString(sdr.GetNullableInt32("iCapslow").Value);
                                txtIntCapsHigh.Text = SafeIntToString(sdr.GetNullableInt32("iCapshigh").Value);
                            }
                            playerPersonalSearch1[3] = sdr.GetNullableBoolean("bCheckGoals").Value;
                            if (playerPersonalSearch1[3])
                            {
                                txtIntGoalsLow.Text = SafeIntToString(sdr.GetNullableInt32("iGoalslow").Value);
                                txtIntGoalsHigh.Text = SafeIntToString(sdr.GetNullableInt32("iGoalshigh").Value);
                            }
                            // The three reputation ticks fill slots 0 to 2 in the order current,
                            // world, home, each gating its own pair.
                            playerReputationSearch[0] = sdr.GetNullableBoolean("bCheckRepCur").Value;
                            if (playerReputationSearch[0])
                            {
                                txtRepCurLow.Text = SafeIntToString(sdr.GetNullableInt32("iCurrRepLow").Value);
                                txtRepCurHigh.Text = SafeIntToString(sdr.GetNullableInt32("iCurrRepHigh").Value);
                            }
                            playerReputationSearch[1] = sdr.GetNullableBoolean("bCheckRepWorld").Value;
                            if (playerReputationSearch[1])
                            {
                                txtRepWorldLow.Text = SafeIntToString(sdr.GetNullableInt32("iWorldRepLow").Value);
                                txtRepWorldHigh.Text = SafeIntToString(sdr.GetNullableInt32("iWorldRepHigh").Value);
                            }
                            playerReputationSearch[2] = sdr.GetNullableBoolean("bCheckRepHome").Value;
                            if (playerReputationSearch[2])
                            {
                                txtRepHomeLow.Text = SafeIntToString(sdr.GetNullableInt32("iHomeRepLow").Value);
                                txtRepHomeHigh.Text = SafeIntToString(sdr.GetNullableInt32("iHomeRepHigh").Value);
                            }
                            // The ability ticks fill slots 0 to 2 in the order PA, CA, CA/PA
                            // difference. The file value section keeps that order.
                            playerAbilitySearch[0] = sdr.GetNullableBoolean("bCheckPA").Value;
                            if (playerAbilitySearch[0])
                            {
                                txtPALow.Text = SafeIntToString(sdr.GetNullableInt32("iPALow").Value);
                                txtPAHigh.Text = SafeIntToString(sdr.GetNullableInt32("iPAHigh").Value);
                            }
                            playerAbilitySearch[1] = sdr.GetNullableBoolean("bCheckCA").Value;
                            if (playerAbilitySearch[1])
                            {
                                txtCALow.Text = SafeIntToString(sdr.GetNullableInt32("iCALow").Value);
                                txtCAHigh.Text = SafeIntToString(sdr.GetNullableInt32("iCAHigh").Value);
                            }
                            playerAbilitySearch[2] = sdr.GetNullableBoolean("bCHeckCAPADiff").Value;
                            if (playerAbilitySearch[2])
                            {
                                txtDifLow.Text = SafeIntToString(sdr.GetNullableInt32("iCAPADiffLow").Value);
                                txtDifHigh.Text = SafeIntToString(sdr.GetNullableInt32("iCAPADiffHigh").Value);
                            }
                            // Slot 0 of playerPositionsSearch takes the positions tick. The
                            // at-least-one box is restored alongside it, not under it.
                            playerPositionsSearch[0] = sdr.GetNullableBoolean("bCheckPositions").Value;
                            chk_AtLeastPlayerPos.IsChecked = sdr.GetNullableBoolean("bAtLeastOneRate").Value;

                            // Reached only after every player fetch above has succeeded, so true
                            // means the whole player row was applied.
                            GameSystem.DefaultPlayerSearch = true;
                        }
                        catch
                        {
                            // Any exception in the reading pass lands here. False means at least
                            // one fetch failed, while boxes assigned before the failure keep what
                            // they got.
                            GameSystem.DefaultPlayerSearch = false;
                        }

                    }
                    catch { }
                    finally { connection.Close(); }





                    #region clubs
                    // The club block follows the same pattern on the same connection. The outer
                    // catch absorbs open or execute errors, and the inner catch sets
                    // GameSystem.DefaultClubSearch to false.
                    command = new SqlCommand("SELECT * FROM [DefaultClubCriteria]", connection);
                    try
                    {
                        connection.Open();
                        SqlDataReader sdr = command.ExecuteReader();
                        try
                        {
                            // As for players, the result of Read is not checked, so an empty club
                            // table shows up only through a failing fetch.
                            sdr.Read();
                            // clubSearch1 slot 0 is the club nation tick. iNation is applied to
                            // cmbClubsNation as a position whether or not the tick is on.
                            clubSearch1[0] = sdr.GetNullableBoolean("bCheckNation").Value;
                            cmbClubsNation.SelectedIndex = sdr.GetNullableInt32("iNation").Value;
                            // For clubs, bNationCriteria gates only the nationality exception box,
                            // which takes its value from bNationEUOnly.
                            if (sdr.GetNullableBoolean("bNationCriteria").Value)
                            {
                                chk_NationalityExceptionNats.IsChecked = sdr.GetNullableBoolean("bNationEUOnly").Value == true;

                            }
                            // clubSearch2 slot 0 is the division tick. As for players, the
                            // division name is looked up by DivisionID1 even when the tick is off.
                            clubSearch2[0] = sdr.GetNullableBoolean("bCheckDivision").Value;
                            Division tmpDiv = Game.res.DivisionData.Where(d => d.DivisionID1 == sdr.GetNullableInt32("iDivisionID").Value).FirstOrDefault();
                            if (tmpDiv != null)

                                txtClubDivisionName.Text = tmpDiv.DivisionName;
                            // Fetching iDivisionRank with .Value means a null rank throws here and
                            // ends the club pass, leaving later club boxes untouched.
                            clubSearch2[1] = sdr.GetNullableBoolean("bCheckDivisionRank").Value;
                            int divisionRank = sdr.GetNullableInt32("iDivisionRank").Value;

                            clubSearch2[2] = sdr.GetNullableBoolean("bCheckReputation").Value;
                            if (clubSearch2[2])
                            {
                                txtClubReputationL.Text = SafeIntToString(sdr.GetNullableInt32("iReputationLow").Value);
                                txtClubReputationH.Text = SafeIntToString(sdr.GetNullableInt32("iReputationHigh").Value);
                            }
                            // This flag column is named CheckStadiumCapacity, without the b prefix
                            // the other columns use, and it is fetched by that exact name.
                            clubSearch2[3] = sdr.GetNullableBoolean("CheckStadiumCapacity").Value;
                            if (clubSearch2[3])
                            {
                                txtClubStadiumCapL.Text = SafeIntToString(sdr.GetNullableInt32("iStadiumCapacityLow").Value);
                                txtClubStadiumCapH.Text = SafeIntToString(sdr.GetNullableInt32("iStadiumCapacityHigh").Value);
                            }

                            // clubSearch2 slot 6 holds the status tick. iStatus is applied to
                            // cmbClubStatus regardless of it: a stored 3 selects Non Contract.
                            clubSearch2[6] = sdr.GetNullableBoolean("bCheckStatus").Value;
                            cmbClubStatus.SelectedIndex = sdr.GetNullableInt32("iStatus").Value;
                            // Slot 7 is the age-average tick. Unlike the other pairs, these two
                            // values are turned to text with the nullable's ToString, which gives
                            // an empty string for null instead of throwing.
                            clubSearch2[7] = sdr.GetNullableBoolean("bCheckAge").Value;
                            if (clubSearch2[7])
                            {
                                txtClubAgeAverageL.Text = sdr.GetNullableInt32("iLowAgeAVG").ToString();
                                txtClubAgeAverageH.Text = sdr.GetNullableInt32("iHighAgeAVG").ToString();
                            }
                            clubSearch2[8] = sdr.GetNullableBoolean("bCheckBalance").Value;
                            if (clubSearch2[8])
                            {
                                txtClubBalanceL.Text = SafeIntToString(sdr.GetNullableInt32("iBalanceLow").Value);
                                txtClubBalanceH.Text = SafeIntToString(sdr.GetNullableInt32("iBalanceHigh").Value);
                            }
                            clubSearch2[9] = sdr.GetNullableBoolean("bCheckTransfer").Value;
                            if (clubSearch2[9])
                            {
                                txtClubTransferSeasonL.Text = SafeIntToString(sdr.GetNullableInt32("iTransferLow").Value);
                                txtClubTransferSeasonH.Text = SafeIntToString(sdr.GetNullableInt32("iTransferHigh").Value);
                            }
                            clubSearch2[10] = sdr.GetNullableBoolean("bCheckTransferRemaining").Value;
                            if (clubSearch2[10])
                            {
                                txtClubTransferRemainingL.Text = SafeIntToString(sdr.GetNullableInt32("iTransferRemainingLow").Value);
                                txtClubTransferRemainingH.Text = SafeIntToString(sdr.GetNullableInt32("iTransferRemainingHigh").Value);
                            }
                            clubSearch2[11] = sdr.GetNullableBoolean("bCheckWageBudget").Value;
                            if (clubSearch2[11])
                            {
                                txtClubTransferWageBudgetL.Text = SafeIntToString(sdr.GetNullableInt32("iWageBudgetLow").Value);
                                txtClubTransferWageBudgetH.Text = SafeIntToString(sdr.GetNullableInt32("iWageBudgetHigh").Value);
                            }
                            clubSearch2[12] = sdr.GetNullableBoolean("bCheckTF").Value;
                            if (clubSearch2[12])
                            {
                                txtClubTrainingFacilitiesL.Text = SafeIntToString(sdr.GetNullableInt32("iTFLow").Value);
                                txtClubTrainingFacilitiesH.Text = SafeIntToString(sdr.GetNullableInt32("iTFHigh").Value);
                            }
                            clubSearch2[13] = sdr.GetNullableBoolean("bCheckYF").Value;
                            if (clubSearch2[13])
                            {
                                txtClubYouthFacilitiesL.Text = SafeIntToString(sdr.GetNullableInt32("iYFLow").Value);
                                txtClubYouthFacilitiesH.Text = SafeIntToString(sdr.GetNullableInt32("iYFHigh").Value);
                            }
                            clubSearch2[14] = sdr.GetNullableBoolean("bCheckMorale").Value;
                            if (clubSearch2[14])
                            {
                                txtClubMoraleL.Text = SafeIntToString(sdr.GetNullableInt32("iMoraleLow").Value);
                                txtClubMoraleH.Text = SafeIntToString(sdr.GetNullableInt32("iMoraleHigh").Value);
                            }
                            // Slot 15 stores the youth academy tick. The check box itself is set
                            // from iYouthAcademy either way, checked only for 1.
                            clubSearch2[15] = sdr.GetNullableBoolean("bCheckYouthAcademy").Value;
                            chk_ClubYouthAcademy.IsChecked = sdr.GetNullableInt32("iYouthAcademy").Value == 1;
                            // The attendance ticks go into clubSearch1 slots 1 to 3, next to the
                            // nation tick in slot 0, not into clubSearch2.
                            clubSearch1[1] = sdr.GetNullableBoolean("bCheckAtt").Value;
                            if (clubSearch1[1])
                            {
                                txtClubAvgAttendanceL.Text = SafeIntToString(sdr.GetNullableInt32("iAttLow").Value);
                                txtClubAvgAttendanceH.Text = SafeIntToString(sdr.GetNullableInt32("iAttHigh").Value);
                            }
                            clubSearch1[2] = sdr.GetNullableBoolean("bCheckMinAtt").Value;
                            if (clubSearch1[2])
                            {
                                txtClubMinAttendanceL.Text = SafeIntToString(sdr.GetNullableInt32("iMinAttLow").Value);
                                txtClubMinAttendanceH.Text = SafeIntToString(sdr.GetNullableInt32("iMinAttHigh").Value);
                            }
                            clubSearch1[3] = sdr.GetNullableBoolean("bCheckMaxAtt").Value;
                            if (clubSearch1[3])
                            {
                                txtClubMaxAttendanceL.Text = SafeIntToString(sdr.GetNullableInt32("iMaxAttLow").Value);
                                txtClubMaxAttendanceH.Text = SafeIntToString(sdr.GetNullableInt32("iMaxAttHigh").Value);
                            }
                            // Reached only when every club fetch succeeded, marking the club row
                            // as fully applied.
                            GameSystem.DefaultClubSearch = true;
                        }
                        catch
                        {
                            GameSystem.DefaultClubSearch = false;
                        }


                    }
                    catch { }
                    finally { connection.Close(); }
                    #endregion

                    #region staff
                    // The staff block reuses the connection with the same two-level try. Its inner
                    // catch sets GameSystem.DefaultStaffSearch to false.
                    command = new SqlCommand("SELECT * FROM [DefaultStaffCriteria]", connection);
                    try
                    {
                        connection.Open();
                        SqlDataReader sdr = command.ExecuteReader();
                        try
                        {
                            // Staff columns are read group by group: ability, mental, technical,
                            // non-tactical, tactical, training, other attributes, chairman, then
                            // roles. A failed fetch stops at that point, and all later groups stay
                            // as they were.
                            sdr.Read();
                            // staffFieldSearch1 slots 0 to 2 take the CA, PA and CA/PA difference
                            // ticks, in that order, unlike the PA-first order on the player side.
                            staffFieldSearch1[0] = sdr.GetNullableBoolean("bCheckCA").Value;
                            if (staffFieldSearch1[0])
                            {
                                txtStaffCAL.Text = SafeIntToString(sdr.GetNullableInt32("iCALow").Value);
                                txtStaffCAH.Text = SafeIntToString(sdr.GetNullableInt32("iCAHigh").Value);
                            }
                            staffFieldSearch1[1] = sdr.GetNullableBoolean("bCheckPA").Value;
                            if (staffFieldSearch1[1])
                            {
                                txtStaffPAL.Text = SafeIntToString(sdr.GetNullableInt32("iPALow").Value);
                                txtStaffPAH.Text = SafeIntToString(sdr.GetNullableInt32("iPAHigh").Value);
                            }
                            staffFieldSearch1[2] = sdr.GetNullableBoolean("bCheckCAPADiff").Value;
                            if (staffFieldSearch1[2])
                            {
                                txtStaffCAPADifL.Text = SafeIntToString(sdr.GetNullableInt32("iCAPADiffLow").Value);
                                txtStaffCAPADifH.Text = SafeIntToString(sdr.GetNullableInt32("iCAPADiffHigh").Value);
                            }

                            // staffFieldSearch1Mental slots 0 to 9 hold, in order: adaptability,
                            // ambition, determination, judging, loyalty, pressure,
                            // professionalism, sportsmanship, temperament and controversy.
                            staffFieldSearch1Mental[0] = sdr.GetNullableBoolean("bCheckAdaptive").Value;
                            if (staffFieldSearch1Mental[0])
                            {
                                txtStaffAdaptabilityL.Text = SafeIntToString(sdr.GetNullableInt32("iAdaptiveLow").Value);
                                txtStaffAdaptabilityH.Text = SafeIntToString(sdr.GetNullableInt32("iAdaptiveHigh").Value);

                            }
                            staffFieldSearch1Mental[1] = sdr.GetNullableBoolean("bCheckAmbition").Value;
                            if (staffFieldSearch1Mental[1])
                            {
                                txtStaffAmbitionL.Text = SafeIntToString(sdr.GetNullableInt32("iAmbitionLow").Value);
                                txtStaffAmbitionH.Text = SafeIntToString(sdr.GetNullableInt32("iAmbitionHigh").Value);

                            }
                            staffFieldSearch1Mental[2] = sdr.GetNullableBoolean("bCheckDetermination").Value;
                            if (staffFieldSearch1Mental[2])
                            {
                                txtStaffDeterminationL.Text = SafeIntToString(sdr.GetNullableInt32("iDeterminationLow").Value);
                                txtStaffDeterminationH.Text = SafeIntToString(sdr.GetNullableInt32("iDeterminationHigh").Value);

                            }
                            // One judging tick fills both the CA and PA judging pairs, four boxes
                            // from four columns.
                            staffFieldSearch1Mental[3] = sdr.GetNullableBoolean("bCheckJudgingAbility").Value;
                            if (staffFieldSearch1Mental[3])
                            {
                                txtStaffJudgingCAL.Text = SafeIntToString(sdr.GetNullableInt32("iJudgingCALow").Value);
                                txtStaffJudgingCAH.Text = SafeIntToString(sdr.GetNullableInt32("iJudgingCAHigh").Value);
                                txtStaffJudgingPAL.Text = SafeIntToString(sdr.GetNullableInt32("iJudgingPALow").Value);
                                txtStaffJudgingPAH.Text = SafeIntToString(sdr.GetNullableInt32("iJudgingPAHigh").Value);
                            }
                            staffFieldSearch1Mental[4] = sdr.GetNullableBoolean("bCheckLoyalty").Value;
                            if (staffFieldSearch1Mental[4])
                            {
                                txtStaffLoyaltyL.Text = SafeIntToString(sdr.GetNullableInt32("iLoyaltyLow").Value);
                                txtStaffLoyaltyH.Text = SafeIntToString(sdr.GetNullableInt32("iLoyaltyHigh").Value);

                            }
                            staffFieldSearch1Mental[5] = sdr.GetNullableBoolean("bCheckPressure").Value;
                            if (staffFieldSearch1Mental[5])
                            {
                                txtStaffPressureL.Text = SafeIntToString(sdr.GetNullableInt32("iPressureLow").Value);
                                txtStaffPressureH.Text = SafeIntToString(sdr.GetNullableInt32("iPressureHigh").Value);

                            }
                            staffFieldSearch1Mental[6] = sdr.GetNullableBoolean("bCheckProfessionalism").Value;
                            if (staffFieldSearch1Mental[6])
                            {
                                txtStaffProfessionalL.Text = SafeIntToString(sdr.GetNullableInt32("iProfessionalLow").Value);
                                txtStaffProfessionalH.Text = SafeIntToString(sdr.GetNullableInt32("iProfessionalHigh").Value);

                            }
                            staffFieldSearch1Mental[7] = sdr.GetNullableBoolean("bCheckSportsmanship").Value;
                            if (staffFieldSearch1Mental[7])
                            {
                                txtStaffSportsmanshipL.Text = SafeIntToString(sdr.GetNullableInt32("iSportsmanshipLow").Value);
                                txtStaffSportsmanshipH.Text = SafeIntToString(sdr.GetNullableInt32("iSportsmanshipHigh").Value);

                            }
                            staffFieldSearch1Mental[8] = sdr.GetNullableBoolean("bCheckTemperament").Value;
                            if (staffFieldSearch1Mental[8])
                            {
                                txtStaffTemperamentL.Text = SafeIntToString(sdr.GetNullableInt32("iTemperamentLow").Value);
                                txtStaffTemperamentH.Text = SafeIntToString(sdr.GetNullableInt32("iTemperamentHigh").Value);

                            }
                            staffFieldSearch1Mental[9] = sdr.GetNullableBoolean("bCheckControversyLevel").Value;
                            if (staffFieldSearch1Mental[9])
                            {
                                txtStaffControversyL.Text = SafeIntToString(sdr.GetNullableInt32("iControversyLevelLow").Value);
                                txtStaffControversyH.Text = SafeIntToString(sdr.GetNullableInt32("iControversyLevelHigh").Value);

                            }
                            // This technical tick column is spelled bCheckAttaching while its
                            // values come from iAttackingSkillsLow/High. Both names have to match
                            // the table exactly as written.
                            staffFieldSearch1Technical[0] = sdr.GetNullableBoolean("bCheckAttaching").Value;
                            if (staffFieldSearch1Technical[0])
                            {
                                txtStaffAttackingL.Text = SafeIntToString(sdr.GetNullableInt32("iAttackingSkillsLow").Value);
                                txtStaffAttackingH.Text = SafeIntToString(sdr.GetNullableInt32("iAttackingSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[1] = sdr.GetNullableBoolean("bCheckDefending").Value;
                            if (staffFieldSearch1Technical[1])
                            {
                                txtStaffDefendingL.Text = SafeIntToString(sdr.GetNullableInt32("iDefendingSkillsLow").Value);
                                txtStaffDefendingH.Text = SafeIntToString(sdr.GetNullableInt32("iDefendingSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[2] = sdr.GetNullableBoolean("bCheckFitness").Value;
                            if (staffFieldSearch1Technical[2])
                            {
                                txtStaffFitnessL.Text = SafeIntToString(sdr.GetNullableInt32("iFitnessSkillsLow").Value);
                                txtStaffFitnessH.Text = SafeIntToString(sdr.GetNullableInt32("iFitnessSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[3] = sdr.GetNullableBoolean("bCheckGoalKeeping").Value;
                            if (staffFieldSearch1Technical[3])
                            {
                                txtStaffGoalKeepersL.Text = SafeIntToString(sdr.GetNullableInt32("iGoalKeepingSkillsLow").Value);
                                txtStaffGoalKeepersH.Text = SafeIntToString(sdr.GetNullableInt32("iGoalKeepingSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[4] = sdr.GetNullableBoolean("bCheckMental").Value;
                            if (staffFieldSearch1Technical[4])
                            {
                                txtStaffMentalL.Text = SafeIntToString(sdr.GetNullableInt32("iMentalSkillsLow").Value);
                                txtStaffMentalH.Text = SafeIntToString(sdr.GetNullableInt32("iMentalSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[5] = sdr.GetNullableBoolean("bCheckPhysiotherapy").Value;
                            if (staffFieldSearch1Technical[5])
                            {
                                txtStaffPhysiotherapyL.Text = SafeIntToString(sdr.GetNullableInt32("iPhysiotherapyLow").Value);
                                txtStaffPhysiotherapyH.Text = SafeIntToString(sdr.GetNullableInt32("iPhysiotherapyHigh").Value);

                            }
                            staffFieldSearch1Technical[6] = sdr.GetNullableBoolean("bCheckTactical").Value;
                            if (staffFieldSearch1Technical[6])
                            {
                                txtStaffTacticalL.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalSkillsLow").Value);
                                txtStaffTacticalH.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[7] = sdr.GetNullableBoolean("bCheckTechnical").Value;
                            if (staffFieldSearch1Technical[7])
                            {
                                txtStaffTechnicalL.Text = SafeIntToString(sdr.GetNullableInt32("iTechnicalSkillsLow").Value);
                                txtStaffTechnicalH.Text = SafeIntToString(sdr.GetNullableInt32("iTechnicalSkillsHigh").Value);

                            }
                            staffFieldSearch1Technical[8] = sdr.GetNullableBoolean("bCheckManManagement").Value;
                            if (staffFieldSearch1Technical[8])
                            {
                                txtStaffManManagementL.Text = SafeIntToString(sdr.GetNullableInt32("iManManagementLow").Value);
                                txtStaffManManagementH.Text = SafeIntToString(sdr.GetNullableInt32("iManManagementHigh").Value);

                            }
                            staffFieldSearch1Technical[9] = sdr.GetNullableBoolean("bCheckWorkingWithYoungsters").Value;
                            if (staffFieldSearch1Technical[9])
                            {
                                txtStaffWorkYoungL.Text = SafeIntToString(sdr.GetNullableInt32("iWorkYoungLow").Value);
                                txtStaffWorkYoungH.Text = SafeIntToString(sdr.GetNullableInt32("iWorkYoungHigh").Value);

                            }
                            // Slots 10 to 13 of staffFieldSearch1Technical hold the knowledge,
                            // discipline, motivating and non-tactical ticks. The knowledge tick
                            // uses the column bCheckKnowledge.
                            staffFieldSearch1Technical[10] = sdr.GetNullableBoolean("bCheckKnowledge").Value;
                            if (staffFieldSearch1Technical[10])
                            {
                                txtStaffTacticalKnowledgeL.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalKnowLow").Value);
                                txtStaffTacticalKnowledgeH.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalKnowHigh").Value);

                            }
                            staffFieldSearch1Technical[11] = sdr.GetNullableBoolean("bCheckLevelOfDiscipline").Value;
                            if (staffFieldSearch1Technical[11])
                            {
                                txtStaffLevelDiscipL.Text = SafeIntToString(sdr.GetNullableInt32("iLevelDisciplineLow").Value);
                                txtStaffLevelDiscipH.Text = SafeIntToString(sdr.GetNullableInt32("iLevelDisciplineHigh").Value);

                            }
                            staffFieldSearch1Technical[12] = sdr.GetNullableBoolean("bCheckMotivating").Value;
                            if (staffFieldSearch1Technical[12])
                            {
                                txtStaffMotivatingL.Text = SafeIntToString(sdr.GetNullableInt32("iMotivatingLow").Value);
                                txtStaffMotivatingH.Text = SafeIntToString(sdr.GetNullableInt32("iMotivatingHigh").Value);

                            }
                            // A single non-tactical tick fills all eight non-tactical boxes from
                            // eight separate columns, HT, MG and SR suffixes included.
                            staffFieldSearch1Technical[13] = sdr.GetNullableBoolean("bCheckNonTactical").Value;
                            if (staffFieldSearch1Technical[13])
                            {
                                txtStaffNonTacBuyingL.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalLow").Value);
                                txtStaffNonTacBuyingH.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalHigh").Value);
                                txtStaffNonTacHardnessTrainingL.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalHTLow").Value);
                                txtStaffNonTacHardnessTrainingH.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalHTHigh").Value);
                                txtStaffNonTacMindGamesL.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalMGLow").Value);
                                txtStaffNonTacMindGamesH.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalMGHigh").Value);
                                txtStaffNonTacSquadRotationL.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalSRLow").Value);
                                txtStaffNonTacSquadRotationH.Text = SafeIntToString(sdr.GetNullableInt32("iNonTacticalSRHigh").Value);

                            }
                            // staffFieldSearch1TacAttr slots 0 to 13 follow the tactical pairs
                            // from Attacking to Width. Each gates its own iTac...Low/High columns.
                            staffFieldSearch1TacAttr[0] = sdr.GetNullableBoolean("bCheckAttacking").Value;
                            if (staffFieldSearch1TacAttr[0])
                            {
                                txtStaffTacAttAttackingL.Text = SafeIntToString(sdr.GetNullableInt32("iTacAttackingLow").Value);
                                txtStaffTacAttAttackingH.Text = SafeIntToString(sdr.GetNullableInt32("iTacAttackingHigh").Value);

                            }
                            staffFieldSearch1TacAttr[1] = sdr.GetNullableBoolean("bCheckDepth").Value;
                            if (staffFieldSearch1TacAttr[1])
                            {
                                txtStaffTacAttDepthL.Text = SafeIntToString(sdr.GetNullableInt32("iTacDepthLow").Value);
                                txtStaffTacAttDepthH.Text = SafeIntToString(sdr.GetNullableInt32("iTacDepthHigh").Value);

                            }
                            staffFieldSearch1TacAttr[2] = sdr.GetNullableBoolean("bCheckDirectness").Value;
                            if (staffFieldSearch1TacAttr[2])
                            {
                                txtStaffTacAttDirectnessL.Text = SafeIntToString(sdr.GetNullableInt32("iTacDirectnessLow").Value);
                                txtStaffTacAttDirectnessH.Text = SafeIntToString(sdr.GetNullableInt32("iTacDirectnessHigh").Value);

                            }
                            staffFieldSearch1TacAttr[3] = sdr.GetNullableBoolean("bCheckFlamboyancy").Value;
                            if (staffFieldSearch1TacAttr[3])
                            {
                                txtStaffTacAttFlamboyancyL.Text = SafeIntToString(sdr.GetNullableInt32("iTacFlamboyancyLow").Value);
                                txtStaffTacAttFlamboyancyH.Text = SafeIntToString(sdr.GetNullableInt32("iTacFlamboyancyHigh").Value);

                            }
                            staffFieldSearch1TacAttr[4] = sdr.GetNullableBoolean("bCheckFlexibility").Value;
                            if (staffFieldSearch1TacAttr[4])
                            {
                                txtStaffTacAttFlexibilityL.Text = SafeIntToString(sdr.GetNullableInt32("iTacFlexibilityLow").Value);
                                txtStaffTacAttFlexibilityH.Text = SafeIntToString(sdr.GetNullableInt32("iTacFlexibilityHigh").Value);

                            }
                            staffFieldSearch1TacAttr[5] = sdr.GetNullableBoolean("bCheckFreeRoles").Value;
                            if (staffFieldSearch1TacAttr[5])
                            {
                                txtStaffTacAttFreeRolesL.Text = SafeIntToString(sdr.GetNullableInt32("iTacFreeRolesLow").Value);
                                txtStaffTacAttFreeRolesH.Text = SafeIntToString(sdr.GetNullableInt32("iTacFreeRolesHigh").Value);

                            }
                            staffFieldSearch1TacAttr[6] = sdr.GetNullableBoolean("bCheckMarking").Value;
                            if (staffFieldSearch1TacAttr[6])
                            {
                                txtStaffTacAttMarkingL.Text = SafeIntToString(sdr.GetNullableInt32("iTacMarkingLow").Value);
                                txtStaffTacAttMarkingH.Text = SafeIntToString(sdr.GetNullableInt32("iTacMarkingHigh").Value);

                            }
                            staffFieldSearch1TacAttr[7] = sdr.GetNullableBoolean("bCheckOffside").Value;
                            if (staffFieldSearch1TacAttr[7])
                            {
                                txtStaffTacAttOffsideL.Text = SafeIntToString(sdr.GetNullableInt32("iTacOffSideLow").Value);
                                txtStaffTacAttOffsideH.Text = SafeIntToString(sdr.GetNullableInt32("iTacOffSideHigh").Value);

                            }
                            staffFieldSearch1TacAttr[8] = sdr.GetNullableBoolean("bCheckPressing").Value;
                            if (staffFieldSearch1TacAttr[8])
                            {
                                txtStaffTacAttPressingL.Text = SafeIntToString(sdr.GetNullableInt32("iTacPressingLow").Value);
                                txtStaffTacAttPressingH.Text = SafeIntToString(sdr.GetNullableInt32("iTacPressingHigh").Value);

                            }
                            staffFieldSearch1TacAttr[9] = sdr.GetNullableBoolean("bCheckSettingBack").Value;
                            if (staffFieldSearch1TacAttr[9])
                            {
                                txtStaffTacAttSittingBackL.Text = SafeIntToString(sdr.GetNullableInt32("iTacSittingBackLow").Value);
                                txtStaffTacAttSittingBackH.Text = SafeIntToString(sdr.GetNullableInt32("iTacSittingBackHigh").Value);

                            }
                            staffFieldSearch1TacAttr[10] = sdr.GetNullableBoolean("bCheckTempo").Value;
                            if (staffFieldSearch1TacAttr[10])
                            {
                                txtStaffTacAttTempoL.Text = SafeIntToString(sdr.GetNullableInt32("iTacAttTempoLow").Value);
                                txtStaffTacAttTempoH.Text = SafeIntToString(sdr.GetNullableInt32("iTacAttTempoHigh").Value);

                            }
                            staffFieldSearch1TacAttr[11] = sdr.GetNullableBoolean("bCheckUsePlaymaker").Value;
                            if (staffFieldSearch1TacAttr[11])
                            {
                                txtStaffTacAttUsePlaymakerL.Text = SafeIntToString(sdr.GetNullableInt32("iTacUsePlaymakerLow").Value);
                                txtStaffTacAttUsePlaymakerH.Text = SafeIntToString(sdr.GetNullableInt32("iTacUsePlaymakerHigh").Value);

                            }
                            staffFieldSearch1TacAttr[12] = sdr.GetNullableBoolean("bCheckUseSubstitutes").Value;
                            if (staffFieldSearch1TacAttr[12])
                            {
                                txtStaffTacAttUseSubsL.Text = SafeIntToString(sdr.GetNullableInt32("iTacUseSubsLow").Value);
                                txtStaffTacAttUseSubsH.Text = SafeIntToString(sdr.GetNullableInt32("iTacUseSubsHigh").Value);

                            }
                            staffFieldSearch1TacAttr[13] = sdr.GetNullableBoolean("bCheckWidth").Value;
                            if (staffFieldSearch1TacAttr[13])
                            {
                                txtStaffTacAttWidthL.Text = SafeIntToString(sdr.GetNullableInt32("iTacWidthLow").Value);
                                txtStaffTacAttWidthH.Text = SafeIntToString(sdr.GetNullableInt32("iTacWidthHigh").Value);

                            }
                            // staffFieldSearch1TrainingRating slots 0 to 8 cover strength,
                            // aerobic, goalkeeping, tactics, ball control, defending, attacking,
                            // shooting and set pieces.
                            staffFieldSearch1TrainingRating[0] = sdr.GetNullableBoolean("bCheckStrength").Value;
                            if (staffFieldSearch1TrainingRating[0])
                            {
                                txtStaffTrainingStrengthL.Text = SafeIntToString(sdr.GetNullableInt32("iStrengthLow").Value);
                                txtStaffTrainingStrengthH.Text = SafeIntToString(sdr.GetNullableInt32("iStrengthHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[1] = sdr.GetNullableBoolean("bCheckAerobic").Value;
                            if (staffFieldSearch1TrainingRating[1])
                            {
                                txtStaffTrainingAerobicL.Text = SafeIntToString(sdr.GetNullableInt32("iAerobicLow").Value);
                                txtStaffTrainingAerobicH.Text = SafeIntToString(sdr.GetNullableInt32("iAerobicHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[2] = sdr.GetNullableBoolean("bCheckTraining").Value;
                            if (staffFieldSearch1TrainingRating[2])
                            {
                                txtStaffTrainingGkL.Text = SafeIntToString(sdr.GetNullableInt32("iGKRatingLow").Value);
                                txtStaffTrainingGkH.Text = SafeIntToString(sdr.GetNullableInt32("iGKRatingHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[3] = sdr.GetNullableBoolean("bCheckTactical").Value;
                            if (staffFieldSearch1TrainingRating[3])
                            {
                                txtStaffTrainingTacticsL.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalRatingLow").Value);
                                txtStaffTrainingTacticsH.Text = SafeIntToString(sdr.GetNullableInt32("iTacticalRatingHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[4] = sdr.GetNullableBoolean("bCheckBallControl").Value;
                            if (staffFieldSearch1TrainingRating[4])
                            {
                                txtStaffTrainingBallControlL.Text = SafeIntToString(sdr.GetNullableInt32("iBallControlLow").Value);
                                txtStaffTrainingBallControlH.Text = SafeIntToString(sdr.GetNullableInt32("iBallControlHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[5] = sdr.GetNullableBoolean("bCheckDefending").Value;
                            if (staffFieldSearch1TrainingRating[5])
                            {
                                txtStaffTrainingDefendingL.Text = SafeIntToString(sdr.GetNullableInt32("iDefendingLow").Value);
                                txtStaffTrainingDefendingH.Text = SafeIntToString(sdr.GetNullableInt32("iDefendingHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[6] = sdr.GetNullableBoolean("bCheckAttacking").Value;
                            if (staffFieldSearch1TrainingRating[6])
                            {
                                txtStaffTrainingAttackingL.Text = SafeIntToString(sdr.GetNullableInt32("iAttackingLow").Value);
                                txtStaffTrainingAttackingH.Text = SafeIntToString(sdr.GetNullableInt32("iAttackingHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[7] = sdr.GetNullableBoolean("bCheckShooting").Value;
                            if (staffFieldSearch1TrainingRating[7])
                            {
                                txtStaffTrainingShootingL.Text = SafeIntToString(sdr.GetNullableInt32("iShootingLow").Value);
                                txtStaffTrainingShootingH.Text = SafeIntToString(sdr.GetNullableInt32("iShootingHigh").Value);

                            }
                            staffFieldSearch1TrainingRating[8] = sdr.GetNullableBoolean("bCheckSetPieces").Value;
                            if (staffFieldSearch1TrainingRating[8])
                            {
                                txtStaffTrainingSetPiecesL.Text = SafeIntToString(sdr.GetNullableInt32("iSetPiecesLow").Value);
                                txtStaffTrainingSetPiecesH.Text = SafeIntToString(sdr.GetNullableInt32("iSetPiecesHigh").Value);

                            }
                            // staffFieldOtherAttributes1 slots 0 to 10 cover handling,
                            // one-on-ones, reflexes, rushing out, tendency to punch, throwing,
                            // aerial ability, communication, command of area, working with balls
                            // and individual transfer.
                            staffFieldOtherAttributes1[0] = sdr.GetNullableBoolean("bCheckHandling").Value;
                            if (staffFieldOtherAttributes1[0])
                            {
                                txtStaffHandlingL.Text = SafeIntToString(sdr.GetNullableInt32("iHandlingLow").Value);
                                txtStaffHandlingH.Text = SafeIntToString(sdr.GetNullableInt32("iHandlingHigh").Value);

                            }
                            staffFieldOtherAttributes1[1] = sdr.GetNullableBoolean("bCheckOneOnOnes").Value;
                            if (staffFieldOtherAttributes1[1])
                            {
                                txtStaffOneOnOnesL.Text = SafeIntToString(sdr.GetNullableInt32("iOneOnOnesLow").Value);
                                txtStaffOneOnOnesH.Text = SafeIntToString(sdr.GetNullableInt32("iOneOnOnesHigh").Value);

                            }
                            staffFieldOtherAttributes1[2] = sdr.GetNullableBoolean("bCheckReflexes").Value;
                            if (staffFieldOtherAttributes1[2])
                            {
                                txtStaffReflexesL.Text = SafeIntToString(sdr.GetNullableInt32("iReflexesLow").Value);
                                txtStaffReflexesH.Text = SafeIntToString(sdr.GetNullableInt32("iReflexesHigh").Value);

                            }
                            staffFieldOtherAttributes1[3] = sdr.GetNullableBoolean("bCheckRushingOut").Value;
                            if (staffFieldOtherAttributes1[3])
                            {
                                txtStaffRushingOutL.Text = SafeIntToString(sdr.GetNullableInt32("iRushingOutLow").Value);
                                txtStaffRushingOutH.Text = SafeIntToString(sdr.GetNullableInt32("iRushingOutHigh").Value);

                            }
                            staffFieldOtherAttributes1[4] = sdr.GetNullableBoolean("bCheckTendencyToPunch").Value;
                            if (staffFieldOtherAttributes1[4])
                            {
                                txtStaffTendencyPunchL.Text = SafeIntToString(sdr.GetNullableInt32("iTendencyPunchLow").Value);
                                txtStaffTendencyPunchH.Text = SafeIntToString(sdr.GetNullableInt32("iTendencyPunchHigh").Value);

                            }
                            staffFieldOtherAttributes1[5] = sdr.GetNullableBoolean("bCheckThrowing").Value;
                            if (staffFieldOtherAttributes1[5])
                            {
                                txtStaffThrowingL.Text = SafeIntToString(sdr.GetNullableInt32("iThrowingLow").Value);
                                txtStaffThrowingH.Text = SafeIntToString(sdr.GetNullableInt32("iThrowingHigh").Value);

                            }
                            staffFieldOtherAttributes1[6] = sdr.GetNullableBoolean("bCheckAerialAbility").Value;
                            if (staffFieldOtherAttributes1[6])
                            {
                                txtStaffAerialAbL.Text = SafeIntToString(sdr.GetNullableInt32("iAerialAbilityLow").Value);
                                txtStaffAerialAbH.Text = SafeIntToString(sdr.GetNullableInt32("iAerialAbilityHigh").Value);

                            }
                            staffFieldOtherAttributes1[7] = sdr.GetNullableBoolean("bCheckCommunication").Value;
                            if (staffFieldOtherAttributes1[7])
                            {
                                txtStaffCommunicationL.Text = SafeIntToString(sdr.GetNullableInt32("iCommunicationLow").Value);
                                txtStaffCommunicationH.Text = SafeIntToString(sdr.GetNullableInt32("iCommunicationHigh").Value);

                            }
                            staffFieldOtherAttributes1[8] = sdr.GetNullableBoolean("bCheckCommandOfArea").Value;
                            if (staffFieldOtherAttributes1[8])
                            {
                                txtStaffCommandOfAreaL.Text = SafeIntToString(sdr.GetNullableInt32("iCommandOfAreaLow").Value);
                                txtStaffCommandOfAreaH.Text = SafeIntToString(sdr.GetNullableInt32("iCommandOfAreaHigh").Value);

                            }
                            staffFieldOtherAttributes1[9] = sdr.GetNullableBoolean("bCheckWorkingWithBalls").Value;
                            if (staffFieldOtherAttributes1[9])
                            {
                                txtStaffWorkingWorkingBallsL.Text = SafeIntToString(sdr.GetNullableInt32("iWorkingWithBallsLow").Value);
                                txtStaffWorkingWorkingBallsH.Text = SafeIntToString(sdr.GetNullableInt32("iWorkingWithBallsHigh").Value);

                            }
                            staffFieldOtherAttributes1[10] = sdr.GetNullableBoolean("bCheckTransferMft").Value;
                            if (staffFieldOtherAttributes1[10])
                            {
                                txtStaffItransfMatchL.Text = SafeIntToString(sdr.GetNullableInt32("iIndividualTransferLow").Value);
                                txtStaffItransfMatchH.Text = SafeIntToString(sdr.GetNullableInt32("iIndividualTransferHigh").Value);

                            }
                            staffFieldOtherAttributes1[11] = sdr.GetNullableBoolean("bCheckMaterialWage").Value;
                            // staffFieldOtherAttributesPersonality slots 0 to 3 cover business,
                            // interference, resources and patience. Each gates its own
                            // iChair...Low/High pair.
                            staffFieldOtherAttributesPersonality[0] = sdr.GetNullableBoolean("bCheckChamBuis").Value;
                            if (staffFieldOtherAttributesPersonality[0])
                            {
                                txtStaffChairManBusinessL.Text = SafeIntToString(sdr.GetNullableInt32("iChairBusinessModelLow").Value);
                                txtStaffChairManBusinessH.Text = SafeIntToString(sdr.GetNullableInt32("iChairBusinessModelHigh").Value);

                            }
                            staffFieldOtherAttributesPersonality[1] = sdr.GetNullableBoolean("bCheckChamInterference").Value;
                            if (staffFieldOtherAttributesPersonality[1])
                            {
                                txtStaffChairManInterferenceL.Text = SafeIntToString(sdr.GetNullableInt32("iChairInterferenceLow").Value);
                                txtStaffChairManInterferenceH.Text = SafeIntToString(sdr.GetNullableInt32("iChairInterferenceHigh").Value);

                            }
                            staffFieldOtherAttributesPersonality[2] = sdr.GetNullableBoolean("bCheckChamResources").Value;
                            if (staffFieldOtherAttributesPersonality[2])
                            {
                                txtStaffChairManResourcesL.Text = SafeIntToString(sdr.GetNullableInt32("iChairResourcesLow").Value);
                                txtStaffChairManResourcesH.Text = SafeIntToString(sdr.GetNullableInt32("iChairResourcesHigh").Value);

                            }
                            staffFieldOtherAttributesPersonality[3] = sdr.GetNullableBoolean("bCheckChamPatience").Value;
                            if (staffFieldOtherAttributesPersonality[3])
                            {
                                txtStaffChairManPatienceL.Text = SafeIntToString(sdr.GetNullableInt32("iChairPatienceLow").Value);
                                txtStaffChairManPatienceH.Text = SafeIntToString(sdr.GetNullableInt32("iChairPatienceHigh").Value);

                            }
                            // Each strengths block fetches its own bCheck column, stores it and
                            // tests what it just stored before fetching that block's Low/High
                            // pair.
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckCoaching").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesCoachL.Text = SafeIntToString(sdr.GetNullableInt32("iCoachingLow").Value);
                                txtStaffRolesCoachH.Text = SafeIntToString(sdr.GetNullableInt32("iCoachingHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckScouting").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesScoutL.Text = SafeIntToString(sdr.GetNullableInt32("iScoutingLow").Value);
                                txtStaffRolesScoutH.Text = SafeIntToString(sdr.GetNullableInt32("iScoutingHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckPsychology").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesMangL.Text = SafeIntToString(sdr.GetNullableInt32("iPsychologyLow").Value);
                                txtStaffRolesMangH.Text = SafeIntToString(sdr.GetNullableInt32("iPsychologyHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckPhysiotherapy").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesPhysioL.Text = SafeIntToString(sdr.GetNullableInt32("iPhysioLow").Value);
                                txtStaffRolesPhysioH.Text = SafeIntToString(sdr.GetNullableInt32("iPhysioHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckGKCoaching").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesGkCoachL.Text = SafeIntToString(sdr.GetNullableInt32("iGKCoachingLow").Value);
                                txtStaffRolesGkCoachH.Text = SafeIntToString(sdr.GetNullableInt32("iGKCoachingHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckFitnessCoach").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesFitCoachL.Text = SafeIntToString(sdr.GetNullableInt32("iFitnessCoachingLow").Value);
                                txtStaffRolesFitCoachH.Text = SafeIntToString(sdr.GetNullableInt32("iFitnessCoachingHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckMentalCoach").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesMangL.Text = SafeIntToString(sdr.GetNullableInt32("iProfManLow").Value);
                                txtStaffRolesMangH.Text = SafeIntToString(sdr.GetNullableInt32("iProfManHigh").Value);

                            }
                            staffFieldOtherAttributesStrengths[0] = sdr.GetNullableBoolean("bCheckMAssistantOrCheif").Value;
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesAssMngL.Text = SafeIntToString(sdr.GetNullableInt32("iAssManLow").Value);
                                txtStaffRolesAssMngH.Text = SafeIntToString(sdr.GetNullableInt32("iAssManHigh").Value);

                            }

                            // Reached only when every staff fetch above succeeded.
                            GameSystem.DefaultStaffSearch = true;
                        }
                        catch { GameSystem.DefaultStaffSearch = false; }
                    }
                    catch { }
                    finally { connection.Close(); }
                    #endregion
                }
                else//load from file
                {
                    // Filter files sit under Game.Path in Game\MassFilters. The switch below adds
                    // a file name with no extension.
                    string savePath = Game.Path + "\\Game\\MassFilters";
                    StreamReader sr;
                    string[] tokens;
                    // Only the three INITIAL types add a file name. For another positive type
                    // savePath stays the folder itself, File.OpenText cannot open a folder as a
                    // file, and the catch below returns.
                    switch (massFilterType)
                    {
                        case MassFilterType.MF_CLUB_INITIAL:
                            savePath += "\\Clubs_INITIAL";
                            break;
                        case MassFilterType.MF_POSITION_INITIAL:
                            savePath += "\\Players_MF_INITIAL";
                            break;
                        case MassFilterType.MF_STAFF_INITIAL:
                            savePath += "\\Staff_INITIAL";
                            break;
                    }
                    // A missing or unreadable file makes the method return here, before
                    // _initalized is set. The controls keep the pick-list defaults filled above.
                    try
                    {
                        sr = File.OpenText(savePath);
                    }
                    catch { return; }

                    if (File.Exists(savePath))
                    {

                        // This try has no catch. The finally closes the reader, while any
                        // exception, such as a bad number or boolean line, leaves
                        // initializeSearchWindow.
                        try
                        {

                            string lineCounter;
                            //PLayers
                            int filter1line = 0;
                            // filter1line and filter2line count only the marked lines. The k-th
                            // marked line goes to slot k-1 of the array, even when unmarked lines
                            // come in between.
                            int filter2line = 0;
                            // Each loop reads exactly as many lines as its array has slots, marked
                            // or not, so the array sizes fix the file layout. Example: lines
                            // "¬True", "x", "¬False" give slot 0 true, slot 1 false, and slot 2
                            // stays false.
                            for (int i = 0; i < playerFieldSearch1.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                // At end of file ReadLine returns null. StartsWith then throws
                                // NullReferenceException, which leaves the method through the
                                // finally.
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter1line++;
                                    // Splitting "¬True" on the marker gives an empty first token
                                    // and "True" as the second. Text after a further marker is
                                    // ignored.
                                    tokens = lineCounter.Split('¬');
                                    // Convert.ToBoolean accepts True or False in any letter case,
                                    // with surrounding spaces, and throws FormatException on any
                                    // other text.
                                    playerFieldSearch1[filter1line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            // filter2line starts from 0 here because this is its first use. The
                            // resets before each later loop give every following array a fresh
                            // count.
                            for (int i = 0; i < playerClauses.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerClauses[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            filter2line = 0;
                            for (int i = 0; i < playerStatusSearch.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerStatusSearch[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            filter2line = 0;
                            for (int i = 0; i < playerPersonalSearch1.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerPersonalSearch1[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            filter2line = 0;
                            for (int i = 0; i < playerReputationSearch.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerReputationSearch[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            filter2line = 0;
                            for (int i = 0; i < playerAbilitySearch.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerAbilitySearch[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            filter2line = 0;
                            // The positions array has one slot, so this loop reads a single line.
                            for (int i = 0; i < playerPositionsSearch.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    filter2line++;
                                    tokens = lineCounter.Split('¬');
                                    playerPositionsSearch[filter2line - 1] = Convert.ToBoolean(tokens[1]);
                                }
                            }



                            // From here the loops store by loop index, not by marked count. An
                            // unmarked line leaves its own slot false instead of shifting later
                            // flags up.
                            for (int i = 0; i < playerTechAttributes1.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerTechAttributes1[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerTechAttributes2.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerTechAttributes2[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerTechAttributesPositions.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerTechAttributesPositions[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerTechAttributes3.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerTechAttributes3[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerMentAttributes1.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerMentAttributes1[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerMentAttributes2.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerMentAttributes2[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            for (int i = 0; i < playerMentAttributes3.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerMentAttributes3[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            // The ball-control pair is read after the third mental block, not
                            // after the third technical block, so a file must keep this order.
                            for (int i = 0; i < playerTechAttributesBallControl.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerTechAttributesBallControl[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            // The goalkeeper block takes 14 lines, the last attribute block before
                            // the second positions line.
                            for (int i = 0; i < playerMentAttributesGK.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerMentAttributesGK[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            // playerPositionsSearch is read a second time from a further line. A
                            // marked line here replaces the slot set by the earlier loop.
                            for (int i = 0; i < playerPositionsSearch.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerPositionsSearch[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }
                            // The last 32 flag lines are the trait ticks. In all, the flag section
                            // is 181 lines: 22 for the criteria ticks (3+6+2+4+3+3+1), 127 for
                            // attributes and positions, and these 32.
                            for (int i = 0; i < playerPPM.Length; i++)
                            {
                                lineCounter = sr.ReadLine();
                                if (lineCounter.StartsWith("¬"))
                                {
                                    tokens = lineCounter.Split('¬');
                                    playerPPM[i] = Convert.ToBoolean(tokens[1]);
                                }
                            }







                            // The file holds no rating-band index, so both rating combos go back
                            // to their first entry.
                            cmbCurrentRating.SelectedIndex = 0;
                            cmbPotRating.SelectedIndex = 0;





                            // Value lines follow the flag lines in a fixed order, and only ticked
                            // items consume them: two lines per range, low then high, copied as
                            // raw text. Example: ticks {true, false, true} read current low,
                            // current high, age low and age high.
                            if (playerFieldSearch1[0])
                            {
                                txtCurRatL.Text = sr.ReadLine();
                                txtCurRatH.Text = sr.ReadLine();
                            }

                            if (playerFieldSearch1[1])
                            {
                                txtPotRatL.Text = sr.ReadLine();
                                txtPotRatH.Text = sr.ReadLine();
                            }
                            if (playerFieldSearch1[2])
                            {
                                txtAgeLow.Text = sr.ReadLine();
                                txtAgeHigh.Text = sr.ReadLine();
                            }



                            // A ticked nation uses three lines: the list position, then booleans
                            // for the EU-only and other-nationalities boxes. Convert.ToInt32 turns
                            // a null line into 0, and Convert.ToBoolean turns it into false.
                            if (playerPersonalSearch1[0])
                            {
                                cmbNations.SelectedIndex = Convert.ToInt32(sr.ReadLine());
                                chk_EUNation.IsChecked = Convert.ToBoolean(sr.ReadLine());
                                chk_IncludeOtherNats.IsChecked = Convert.ToBoolean(sr.ReadLine());
                            }
                            // A ticked division uses one line holding its name, compared with
                            // DivisionName by ordinal string equality. With no match the box stays
                            // as it was.
                            if (playerPersonalSearch1[1])
                            {
                                string divisionName = sr.ReadLine();
                                Division tmpDiv = Game.res.DivisionData.Where(d => d.DivisionName == divisionName).FirstOrDefault();
                                if (tmpDiv != null)

                                    (divisionGrid.Children[0] as TextBox).Text = tmpDiv.DivisionName;
                            }
                            // Caps and goals pairs follow the division line, two lines each when
                            // ticked.
                            if (playerPersonalSearch1[2])
                            {
                                txtIntCapsLow.Text = sr.ReadLine();
                                txtIntCapsHigh.Text = sr.ReadLine();
                            }
                            if (playerPersonalSearch1[3])
                            {
                                txtIntGoalsLow.Text = sr.ReadLine();
                                txtIntGoalsHigh.Text = sr.ReadLine();
                            }
                            // The reputation pairs come in the order current, world, home,
                            // matching slots 0 to 2.
                            if (playerReputationSearch[0])
                            {
                                txtRepCurLow.Text = sr.ReadLine();
                                txtRepCurHigh.Text = sr.ReadLine();
                            }
                            if (playerReputationSearch[1])
                            {
                                txtRepWorldLow.Text = sr.ReadLine();
                                txtRepWorldHigh.Text = sr.ReadLine();
                            }
                            if (playerReputationSearch[2])
                            {
                                txtRepHomeLow.Text = sr.ReadLine();
                                txtRepHomeHigh.Text = sr.ReadLine();
                            }
                            // The ability pairs come in the order PA, CA, difference, matching
                            // slots 0 to 2.
                            if (playerAbilitySearch[0])
                            {
                                txtPALow.Text = sr.ReadLine();
                                txtPAHigh.Text = sr.ReadLine();
                            }
                            if (playerAbilitySearch[1])
                            {
                                txtCALow.Text = sr.ReadLine();
                                txtCAHigh.Text = sr.ReadLine();
                            }
                            if (playerAbilitySearch[2])
                            {
                                txtDifLow.Text = sr.ReadLine();
                                txtDifHigh.Text = sr.ReadLine();
                            }

                            #region club



                            // Club values follow the player values. A ticked club nation uses two
                            // lines: the list position, then the exception box's boolean.
                            if (clubSearch1[0])
                            {
                                cmbClubsNation.SelectedIndex = Convert.ToInt32(sr.ReadLine());
                                chk_NationalityExceptionNats.IsChecked = Convert.ToBoolean(sr.ReadLine());
                            }
                            // A ticked club division uses one line with the division name, matched
                            // the same way as for players.
                            if (clubSearch2[0])
                            {
                                string divisionName = sr.ReadLine();
                                Division tmpDiv = Game.res.DivisionData.Where(d => d.DivisionName == divisionName).FirstOrDefault();
                                if (tmpDiv != null)

                                    txtClubDivisionName.Text = tmpDiv.DivisionName;

                            }
                            // A ticked division rank uses one line that is read and dropped, which
                            // keeps the later club lines aligned.
                            if (clubSearch2[1])
                            {
                                sr.ReadLine();


                            }


                            if (clubSearch2[2])
                            {
                                txtClubReputationL.Text = sr.ReadLine();
                                txtClubReputationH.Text = sr.ReadLine();
                            }

                            if (clubSearch2[3])
                            {
                                txtClubStadiumCapL.Text = sr.ReadLine();
                                txtClubStadiumCapH.Text = sr.ReadLine();
                            }



                            // A ticked club status uses one line, converted to the position in
                            // cmbClubStatus: "2" selects Youth.
                            if (clubSearch2[6])
                            {
                                cmbClubStatus.SelectedIndex = Convert.ToInt32(sr.ReadLine());
                            }


                            if (clubSearch2[7])
                            {
                                txtClubAgeAverageL.Text = sr.ReadLine();
                                txtClubAgeAverageH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[8])
                            {
                                txtClubBalanceL.Text = sr.ReadLine();
                                txtClubBalanceH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[9])
                            {
                                txtClubTransferSeasonL.Text = sr.ReadLine();
                                txtClubTransferSeasonH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[10])
                            {
                                txtClubTransferRemainingL.Text = sr.ReadLine();
                                txtClubTransferRemainingH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[11])
                            {
                                txtClubTransferWageBudgetL.Text = sr.ReadLine();
                                txtClubTransferWageBudgetH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[12])
                            {
                                txtClubTrainingFacilitiesL.Text = sr.ReadLine();
                                txtClubTrainingFacilitiesH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[13])
                            {
                                txtClubYouthFacilitiesL.Text = sr.ReadLine();
                                txtClubYouthFacilitiesH.Text = sr.ReadLine();
                            }
                            if (clubSearch2[14])
                            {
                                txtClubMoraleL.Text = sr.ReadLine();
                                txtClubMoraleH.Text = sr.ReadLine();
                            }
                            // A ticked youth academy uses one line parsed as a boolean.
                            if (clubSearch2[15])
                            {
                                chk_ClubYouthAcademy.IsChecked = Convert.ToBoolean(sr.ReadLine());
                            }
                            // The attendance pairs come after all clubSearch2 items, even though
                            // their ticks sit in clubSearch1.
                            if (clubSearch1[1])
                            {
                                txtClubAvgAttendanceL.Text = sr.ReadLine();
                                txtClubAvgAttendanceH.Text = sr.ReadLine();
                            }
                            if (clubSearch1[2])
                            {
                                txtClubMinAttendanceL.Text = sr.ReadLine();
                                txtClubMinAttendanceH.Text = sr.ReadLine();
                            }
                            if (clubSearch1[3])
                            {
                                txtClubMaxAttendanceL.Text = sr.ReadLine();
                                txtClubMaxAttendanceH.Text = sr.ReadLine();
                            }





                            #endregion

                            #region staff
                            // Staff values come last, two lines per ticked range, in the same
                            // group order as the database read.
                            if (staffFieldSearch1[0])
                            {
                                txtStaffCAL.Text = sr.ReadLine();
                                txtStaffCAH.Text = sr.ReadLine();
                            }
                            if (staffFieldSearch1[1])
                            {
                                txtStaffPAL.Text = sr.ReadLine();
                                txtStaffPAH.Text = sr.ReadLine();
                            }
                            if (staffFieldSearch1[2])
                            {
                                txtStaffCAPADifL.Text = sr.ReadLine();
                                txtStaffCAPADifH.Text = sr.ReadLine();
                            }
                            if (staffFieldSearch1Mental[0])
                            {
                                txtStaffAdaptabilityL.Text = sr.ReadLine();
                                txtStaffAdaptabilityH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[1])
                            {
                                txtStaffAmbitionL.Text = sr.ReadLine();
                                txtStaffAmbitionH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[2])
                            {
                                txtStaffDeterminationL.Text = sr.ReadLine();
                                txtStaffDeterminationH.Text = sr.ReadLine();

                            }
                            // The judging tick uses four lines: CA low, CA high, PA low, PA high.
                            if (staffFieldSearch1Mental[3])
                            {
                                txtStaffJudgingCAL.Text = sr.ReadLine();
                                txtStaffJudgingCAH.Text = sr.ReadLine();
                                txtStaffJudgingPAL.Text = sr.ReadLine();
                                txtStaffJudgingPAH.Text = sr.ReadLine();
                            }
                            if (staffFieldSearch1Mental[4])
                            {
                                txtStaffLoyaltyL.Text = sr.ReadLine();
                                txtStaffLoyaltyH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[5])
                            {
                                txtStaffPressureL.Text = sr.ReadLine();
                                txtStaffPressureH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[6])
                            {
                                txtStaffProfessionalL.Text = sr.ReadLine();
                                txtStaffProfessionalH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[7])
                            {
                                txtStaffSportsmanshipL.Text = sr.ReadLine();
                                txtStaffSportsmanshipH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[8])
                            {
                                txtStaffTemperamentL.Text = sr.ReadLine();
                                txtStaffTemperamentH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Mental[9])
                            {
                                txtStaffControversyL.Text = sr.ReadLine();
                                txtStaffControversyH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[0])
                            {
                                txtStaffAttackingL.Text = sr.ReadLine();
                                txtStaffAttackingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[1])
                            {
                                txtStaffDefendingL.Text = sr.ReadLine();
                                txtStaffDefendingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[2])
                            {
                                txtStaffFitnessL.Text = sr.ReadLine();
                                txtStaffFitnessH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[3])
                            {
                                txtStaffGoalKeepersL.Text = sr.ReadLine();
                                txtStaffGoalKeepersH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[4])
                            {
                                txtStaffMentalL.Text = sr.ReadLine();
                                txtStaffMentalH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[5])
                            {
                                txtStaffPhysiotherapyL.Text = sr.ReadLine();
                                txtStaffPhysiotherapyH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[6])
                            {
                                txtStaffTacticalL.Text = sr.ReadLine();
                                txtStaffTacticalH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[7])
                            {
                                txtStaffTechnicalL.Text = sr.ReadLine();
                                txtStaffTechnicalH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[8])
                            {
                                txtStaffManManagementL.Text = sr.ReadLine();
                                txtStaffManManagementH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[9])
                            {
                                txtStaffWorkYoungL.Text = sr.ReadLine();
                                txtStaffWorkYoungH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[10])
                            {
                                txtStaffTacticalKnowledgeL.Text = sr.ReadLine();
                                txtStaffTacticalKnowledgeH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[11])
                            {
                                txtStaffLevelDiscipL.Text = sr.ReadLine();
                                txtStaffLevelDiscipH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1Technical[12])
                            {
                                txtStaffMotivatingL.Text = sr.ReadLine();
                                txtStaffMotivatingH.Text = sr.ReadLine();

                            }
                            // The non-tactical tick uses eight lines in the order Buying,
                            // HardnessTraining, MindGames, SquadRotation, low then high each.
                            if (staffFieldSearch1Technical[13])
                            {
                                txtStaffNonTacBuyingL.Text = sr.ReadLine();
                                txtStaffNonTacBuyingH.Text = sr.ReadLine();
                                txtStaffNonTacHardnessTrainingL.Text = sr.ReadLine();
                                txtStaffNonTacHardnessTrainingH.Text = sr.ReadLine();
                                txtStaffNonTacMindGamesL.Text = sr.ReadLine();
                                txtStaffNonTacMindGamesH.Text = sr.ReadLine();
                                txtStaffNonTacSquadRotationL.Text = sr.ReadLine();
                                txtStaffNonTacSquadRotationH.Text = sr.ReadLine();

                            }
                            // Tactical pairs follow in slot order 0 to 13, Attacking through
                            // Width.
                            if (staffFieldSearch1TacAttr[0])
                            {
                                txtStaffTacAttAttackingL.Text = sr.ReadLine();
                                txtStaffTacAttAttackingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[1])
                            {
                                txtStaffTacAttDepthL.Text = sr.ReadLine();
                                txtStaffTacAttDepthH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[2])
                            {
                                txtStaffTacAttDirectnessL.Text = sr.ReadLine();
                                txtStaffTacAttDirectnessH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[3])
                            {
                                txtStaffTacAttFlamboyancyL.Text = sr.ReadLine();
                                txtStaffTacAttFlamboyancyH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[4])
                            {
                                txtStaffTacAttFlexibilityL.Text = sr.ReadLine();
                                txtStaffTacAttFlexibilityH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[5])
                            {
                                txtStaffTacAttFreeRolesL.Text = sr.ReadLine();
                                txtStaffTacAttFreeRolesH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[6])
                            {
                                txtStaffTacAttMarkingL.Text = sr.ReadLine();
                                txtStaffTacAttMarkingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[7])
                            {
                                txtStaffTacAttOffsideL.Text = sr.ReadLine();
                                txtStaffTacAttOffsideH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[8])
                            {
                                txtStaffTacAttPressingL.Text = sr.ReadLine();
                                txtStaffTacAttPressingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[9])
                            {
                                txtStaffTacAttSittingBackL.Text = sr.ReadLine();
                                txtStaffTacAttSittingBackH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[10])
                            {
                                txtStaffTacAttTempoL.Text = sr.ReadLine();
                                txtStaffTacAttTempoH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[11])
                            {
                                txtStaffTacAttUsePlaymakerL.Text = sr.ReadLine();
                                txtStaffTacAttUsePlaymakerH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[12])
                            {
                                txtStaffTacAttUseSubsL.Text = sr.ReadLine();
                                txtStaffTacAttUseSubsH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TacAttr[13])
                            {
                                txtStaffTacAttWidthL.Text = sr.ReadLine();
                                txtStaffTacAttWidthH.Text = sr.ReadLine();

                            }
                            // Training pairs follow in slot order 0 to 8, Strength through
                            // SetPieces.
                            if (staffFieldSearch1TrainingRating[0])
                            {
                                txtStaffTrainingStrengthL.Text = sr.ReadLine();
                                txtStaffTrainingStrengthH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[1])
                            {
                                txtStaffTrainingAerobicL.Text = sr.ReadLine();
                                txtStaffTrainingAerobicH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[2])
                            {
                                txtStaffTrainingGkL.Text = sr.ReadLine();
                                txtStaffTrainingGkH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[3])
                            {
                                txtStaffTrainingTacticsL.Text = sr.ReadLine();
                                txtStaffTrainingTacticsH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[4])
                            {
                                txtStaffTrainingBallControlL.Text = sr.ReadLine();
                                txtStaffTrainingBallControlH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[5])
                            {
                                txtStaffTrainingDefendingL.Text = sr.ReadLine();
                                txtStaffTrainingDefendingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[6])
                            {
                                txtStaffTrainingAttackingL.Text = sr.ReadLine();
                                txtStaffTrainingAttackingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[7])
                            {
                                txtStaffTrainingShootingL.Text = sr.ReadLine();
                                txtStaffTrainingShootingH.Text = sr.ReadLine();

                            }
                            if (staffFieldSearch1TrainingRating[8])
                            {
                                txtStaffTrainingSetPiecesL.Text = sr.ReadLine();
                                txtStaffTrainingSetPiecesH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[0])
                            {
                                txtStaffHandlingL.Text = sr.ReadLine();
                                txtStaffHandlingH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[1])
                            {
                                txtStaffOneOnOnesL.Text = sr.ReadLine();
                                txtStaffOneOnOnesH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[2])
                            {
                                txtStaffReflexesL.Text = sr.ReadLine();
                                txtStaffReflexesH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[3])
                            {
                                txtStaffRushingOutL.Text = sr.ReadLine();
                                txtStaffRushingOutH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[4])
                            {
                                txtStaffTendencyPunchL.Text = sr.ReadLine();
                                txtStaffTendencyPunchH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[5])
                            {
                                txtStaffThrowingL.Text = sr.ReadLine();
                                txtStaffThrowingH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[6])
                            {
                                txtStaffAerialAbL.Text = sr.ReadLine();
                                txtStaffAerialAbH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[7])
                            {
                                txtStaffCommunicationL.Text = sr.ReadLine();
                                txtStaffCommunicationH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[8])
                            {
                                txtStaffCommandOfAreaL.Text = sr.ReadLine();
                                txtStaffCommandOfAreaH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributes1[10])
                            {
                                txtStaffItransfMatchL.Text = sr.ReadLine();
                                txtStaffItransfMatchH.Text = sr.ReadLine();

                            }
                            // Chairman pairs follow in the order business, interference,
                            // resources, patience, matching slots 0 to 3.
                            if (staffFieldOtherAttributesPersonality[0])
                            {
                                txtStaffChairManBusinessL.Text = sr.ReadLine();
                                txtStaffChairManBusinessH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesPersonality[1])
                            {
                                txtStaffChairManInterferenceL.Text = sr.ReadLine();
                                txtStaffChairManInterferenceH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesPersonality[2])
                            {
                                txtStaffChairManResourcesL.Text = sr.ReadLine();
                                txtStaffChairManResourcesH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesPersonality[3])
                            {
                                txtStaffChairManPatienceL.Text = sr.ReadLine();
                                txtStaffChairManPatienceH.Text = sr.ReadLine();

                            }
                            // Role pairs follow in the order coach, scout, the Mang pair, physio,
                            // GK coach, fitness coach, the Mang pair again, and assistant manager.
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesCoachL.Text = sr.ReadLine();
                                txtStaffRolesCoachH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesScoutL.Text = sr.ReadLine();
                                txtStaffRolesScoutH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesMangL.Text = sr.ReadLine();
                                txtStaffRolesMangH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesPhysioL.Text = sr.ReadLine();
                                txtStaffRolesPhysioH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesGkCoachL.Text = sr.ReadLine();
                                txtStaffRolesGkCoachH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesFitCoachL.Text = sr.ReadLine();
                                txtStaffRolesFitCoachH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesMangL.Text = sr.ReadLine();
                                txtStaffRolesMangH.Text = sr.ReadLine();

                            }
                            if (staffFieldOtherAttributesStrengths[0])
                            {
                                txtStaffRolesAssMngL.Text = sr.ReadLine();
                                txtStaffRolesAssMngH.Text = sr.ReadLine();

                            }
                            #endregion



                            // After a file load, the trait radio buttons whose caption contains
                            // "(add)", in any letter case, take the trait ticks in their order: the
                            // k-th such button is checked when the k-th tick is set. Checking a
                            // RadioButton unchecks the others in its group.
                            int ppmIndex = 0;
                            // The tab must hold at most 32 buttons whose caption has "(add)",
                            // since a 33rd would index past the last slot of playerPPM.
                            foreach (RadioButton cRdo in tabPlayerPPM.FindVisualChildren<RadioButton>())
                            {
                                if (cRdo != null)
                                {

                                    if (cRdo.Content.ToString().ToLower().Contains("(add)") && playerPPM[ppmIndex++])
                                        cRdo.IsChecked = true;
                                }

                            }

                            // The finally closes the reader again. A second Close on a
                            // StreamReader has no further effect.
                            sr.Close();



                        }
                        finally { sr.Close(); }
                    }else
                        MessageBox.Show("found");
                }
            }
            #endregion
            // Reached after the pick lists are filled and any restore has finished.
            _initalized = true;
        }
        #endregion


        /// <summary>
        /// Unchecks every RadioButton found under the traits tab, whatever its caption or group. No
        /// trait button is left checked afterwards.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            foreach (RadioButton cRdo in tabPlayerPPM.FindVisualChildren<RadioButton>())
            {
                if (cRdo != null)
                {
                    cRdo.IsChecked = false;
                }

            }
        }

        /// <summary>
        /// Goes once over the trait buttons. Any whose caption lacks "not executed" is unchecked,
        /// then any whose caption has "(set)" is checked. Example: "A (set)" ends checked, "A
        /// (add)" unchecked, and "Not executed" keeps its state unless a "(set)" button in its
        /// group gets checked, which clears it.
        /// </summary>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (RadioButton cRdo in tabPlayerPPM.FindVisualChildren<RadioButton>())
            {
                // Captions are lower-cased before matching, so "Not Executed" and "NOT EXECUTED"
                // are both recognised.
                if (!cRdo.Content.ToString().ToLower().Contains("not executed"))
                    cRdo.IsChecked = false;
                // A "(set)" button lacks "not executed", so it is unchecked first and checked
                // straight after, and it ends checked.
                if (cRdo.Content.ToString().ToLower().Contains("(set)"))
                    cRdo.IsChecked = true;

            }
        }
        #endregion
    }
}
