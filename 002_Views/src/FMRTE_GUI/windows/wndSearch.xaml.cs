/*
 * Builds the search window's whole control tree in code and stores each control in an internal
 * field so the rest of the partial class can read the filter inputs. InitializeComponent creates
 * every control inline inside argument lists, so creating an element and assigning its field
 * happen in one expression. The three static helpers attach what it creates: addLayoutChildren
 * fills a panel, addLayoutGroup puts a fresh Grid inside a GroupBox, and addLayoutTab makes an
 * element a tab's page. The tree is a root Grid holding images, a title, Search and Cancel
 * buttons, a main TabControl with player, staff and club tabs, and a save-filter button. Every
 * field is null until InitializeComponent has run.
 */
using FMRTE_GUI.CustomControls;
using FMRTE_GUI.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.windows
{
    internal partial class wnd_serach : Window
    {
        #region layout fields
        /// <summary>
        /// Ten decorative images passed first to the root Grid, so anything added to root later is
        /// drawn above them wherever the two overlap.
        /// </summary>
        internal Image paper_top_left, paper_top_right, paper_top_middle, paper_middle_left, paper_middle_middle,
            papper_middle_right, paper_bottom_left, paper_bottom_middle, papper_bottom_right, papper_top_right_Icon;

        /// <summary>
        /// Action buttons whose Click handlers are attached inside InitializeComponent.
        /// btnSaveFilter is the last child added to the root Grid.
        /// </summary>
        internal Button btnSearch, btnCancel, btnSelectDivision, btnPlayerSelectTeam, btnClear, btnSelectAll,
            btnStaffSelectDivision, btnStaffSelectTeam, btnSelectDivisionClub, btnSaveFilter;

        /// <summary>
        /// mainTabControl holds the player, staff and club tabs. PlayersTabControl is the nested
        /// control on the player tab. PlayersTabControl1 is the nested control used directly as the
        /// staff tab's page.
        /// </summary>
        internal TabControl mainTabControl, PlayersTabControl, PlayersTabControl1;

        /// <summary>
        /// Only these tab headers are kept in fields. The four staff sub-tabs are created without
        /// fields and can be reached only through PlayersTabControl1.Items.
        /// </summary>
        internal TabItem tabPlayerrs, tabPlayerGeneral, tabPlayerContract, tabPlayerAttr1, tabPlayerAttr2,
            tabPlayerAttr3, tabPlayerPPM, tabStaff, tabClubs;

        /// <summary>
        /// Panels that hold the contents of a tab or a group. The gridClausule grids each hold one
        /// clause row of checkbox, label, border and value boxes. The three division grids each
        /// pair a name TextBox with a select button.
        /// </summary>
        internal Grid gridPlayers, gridPlayerGeneral, divisionGrid, gridClausule, gridClausule_Copy, gridClausule_Copy1,
            gridClausule_Copy2, gridClausule_Copy3, gridClausule_Copy4, gridPlayerAttr1, gridPlayerAttr2, gridPlayerAttr3,
            gridPlayerPPM, gridStaffGeneral, divisionGrid_Copy1, gridStaffAttr1, gridStaffAttr2, gridStaffAttr3,
            gridClubs, divisionGrid_Copy;

        /// <summary>
        /// Despite its name this is a Canvas, so the three groups added to it are placed by Canvas
        /// attached properties, not by grid rows or columns.
        /// </summary>
        internal Canvas gridPlayerContract;

        /// <summary>
        /// Each GroupBox's Content is the Grid that addLayoutGroup creates, so its visible controls
        /// live in that inner Grid, not in the GroupBox itself.
        /// </summary>
        internal GroupBox grpPlayerPersonalDetails, grpPlayerReputation, grpAbility, grpPositions, grpPlayerPositional,
            grpClausules, grpDetails, grpStatus, grpTechAttributes, grpTechAttributes_Copy, grpTechAttributes1,
            grpTechAttributes_Copy1, grpTechAttributes2, grpTechAttributes_Copy2, grpTechAttributes_Copy3,
            grpStaffPersonal, grpStaffReputation, grpStaffAbility, grpStaffContract, grpStaffTrainingRating,
            grpTechAttributes3, grpTechAttributes_Copy4, grpTechAttributes_Copy8, grpTechAttributes_Copy9,
            grpTechAttributes_Copy6, grpTechAttributes_Copy7, grpTechAttributes_Copy10, grpPersonal2,
            grpPersonal2_Copy, grpPersonal2_Copy1;

        internal ComboBox cmbNations, cmbPotRating, cmbCurrentRating, cmbContractType, cmbContract, cmbTeamStatus,
            cmbTransferStatus, cmbStaffNation, cmbStaffContract, cmbStaffJobType, cmbClubsNation, cmbClubStatus,
            cmbSugarDaddy;

        /// <summary>
        /// Toggles placed beside the fields they relate to. The six chk_ contract clause boxes each
        /// head one gridClausule row.
        /// </summary>
        internal CheckBox chk_EUNation, chk_PlayerIsRegen, chk_IncludeOtherNats, chk_WonderKid, chk_AtLeastPlayerPos,
            chk_MinimumRelease, chk_NonPromotionRelease, chk_RelegationRelease, chk_YearlyWageRise, chk_WageDrop,
            chk_WageRise, chk_StaffEUNational, chk_StaffIsRegen;

        /// <summary>
        /// Free-text inputs: names, division and team names, and the money ranges (release clauses,
        /// contract value, wages, club balance and budgets). These use plain TextBox while the
        /// other numeric ranges use userNumericText.
        /// </summary>
        internal TextBox txtName, txtDivisionName, txtMinReleaseLow, txtMinReleaseHigh, txtNonPromotionLow,
            txtNonPromotionHigh, txtRelegationReleaseLow, txtRelegationReleaseHigh, txtYearlyWageRise, txtWageDrop,
            txtWageRise, txtContractValueL, txtContractValueH, txtContractAskValueL, txtContractAskValueH,
            txtContractWagesL, txtContractWagesH, txtPlayerContractTeamName, txtStaffName, txtDivisionNameStaff,
            txtStaffContractWagesL, txtStaffContractWagesH, txtStaffContractTeamName, txtClubName, txtClubDivisionName,
            txtClubBalanceL, txtClubBalanceH, txtClubTransferSeasonL, txtClubTransferSeasonH,
            txtClubTransferRemainingL, txtClubTransferRemainingH, txtClubTransferWageBudgetL, txtClubTransferWageBudgetH;

        /// <summary>
        /// Each Border sits in the same panel as a money TextBox pair or a single clause value box;
        /// one is created per money row.
        /// </summary>
        internal Border gridCurrencyField_Copy2, gridCurrencyField_Copy3, gridCurrencyField_Copy4, gridCurrencyField_Copy5,
            gridCurrencyField_Copy6, gridCurrencyField_Copy7, gridCurrencyField, gridCurrencyField_Copy,
            gridCurrencyField_Copy1, gridCurrencyField_Copy17, gridCurrencyField_Copy9, gridCurrencyField_Copy10,
            gridCurrencyField_Copy11, gridCurrencyField_Copy12;

        internal ListBox listPPM;

        /// <summary>
        /// Single position picker on the player general tab, added next to chk_AtLeastPlayerPos.
        /// </summary>
        internal userPlayerPositions txtPositions;

        /// <summary>
        /// Range inputs created in L/H or Low/High pairs, always adjacent in the same group. Staff
        /// personality fields reuse the player names with a 2 suffix (txtAdaptabilityL2) so the two
        /// sets stay separate fields.
        /// </summary>
        internal userNumericText txtAgeLow, txtAgeHigh, txtIntCapsLow, txtIntCapsHigh, txtIntGoalsLow, txtIntGoalsHigh,
            txtRepCurLow, txtRepCurHigh, txtRepWorldLow, txtRepWorldHigh, txtRepHomeLow, txtRepHomeHigh,
            txtPALow, txtPAHigh, txtDifLow, txtDifHigh, txtCALow, txtCAHigh,
            txtPotRatL, txtPotRatH, txtCurRatL, txtCurRatH,
            txtCrossingL, txtCrossingH, txtDribblingL, txtDribblingH, txtFinishingL, txtFinishingH,
            txtHeadingL, txtHeadingH, txtLongShotsL, txtLongShotsH, txtMarkingL, txtMarkingH,
            txtPassingL, txtPassingH, txtTacklingL, txtTacklingH, txtFirstTouchL, txtFirstTouchH,
            txtTechniqueL, txtTechniqueH, txtPenaltyL, txtPenaltyH, txtCornerL, txtCornerH,
            txtFreeKickL, txtFreeKickH, txtLongThrowsL, txtLongThrowsH,
            txtAerialAbL, txtAerialAbH, txtCommandOfAreaL, txtCommandOfAreaH, txtCommunicationL, txtCommunicationH,
            txtEccentricityL, txtEccentricityH, txtHandlingL, txtHandlingH, txtKickingL, txtKickingH,
            txtOneOnOnesL, txtOneOnOnesH, txtReflexesL, txtReflexesH, txtRushingOutL, txtRushingOutH,
            txtTendencyPunchL, txtTendencyPunchH, txtThrowingL, txtThrowingH,
            txtAggressionL, txtAggressionH, txtAnticipationL, txtAnticipationH, txtBraveryL, txtBraveryH,
            txtComposureL, txtComposureH, txtConcentrationL, txtConcentrationH, txtCreativityL, txtCreativityH,
            txtDecisionsL, txtDecisionsH, txtDeterminationL, txtDeterminationH, txtFlairL, txtFlairH,
            txtInfluenceL, txtInfluenceH, txtOffTheBallL, txtOffTheBallH, txtPositioningL, txtPositioningH,
            txtTeamWorkL, txtTeamWorkH, txtWorkRateL, txtWorkRateH,
            txtAdaptabilityL, txtAdaptabilityH, txtAmbitionL, txtAmbitionH, txtLoyaltyL, txtLoyaltyH,
            txtPressureL, txtPressureH, txtProfessionalL, txtProfessionalH, txtSportsmanshipL, txtSportsmanshipH,
            txtTemperamentL, txtTemperamentH, txtControversyL, txtControversyH,
            txtAccelerationL, txtAccelerationH, txtAgilityL, txtAgilityH, txtBalanceL, txtBalanceH,
            txtJumpingL, txtJumpingH, txtNaturalFitnessL, txtNaturalFitnessH, txtPaceL, txtPaceH,
            txtStamiaL, txtStamiaH, txtStrengthL, txtStrengthH, txtInjuryPronL, txtInjuryPronH,
            txtConsistencyL, txtConsistencyH, txtDirtinessL, txtDirtinessH, txtImpMatchesL, txtImpMatchesH,
            txtVersatilityL, txtVersatilityH,
            txtLeftFootL, txtLeftFootH, txtRightFootL, txtRightFootH,
            txtStaffAgeL, txtStaffAgeH, txtStaffIntCapsL, txtStaffIntCapsH, txtStaffIntGoalsL, txtStaffIntGoalsH,
            txtStaffCurrentRepL, txtStaffCurrentRepH, txtStaffWorldRepL, txtStaffWorldRepH, txtStaffHomeRepL, txtStaffHomeRepH,
            txtStaffPAL, txtStaffPAH, txtStaffCAL, txtStaffCAH, txtStaffCAPADifL, txtStaffCAPADifH,
            txtStaffTrainingStrengthL, txtStaffTrainingStrengthH, txtStaffTrainingAerobicL, txtStaffTrainingAerobicH,
            txtStaffTrainingGkL, txtStaffTrainingGkH, txtStaffTrainingTacticsL, txtStaffTrainingTacticsH,
            txtStaffTrainingBallControlL, txtStaffTrainingBallControlH, txtStaffTrainingDefendingL, txtStaffTrainingDefendingH,
            txtStaffTrainingAttackingL, txtStaffTrainingAttackingH, txtStaffTrainingShootingL, txtStaffTrainingShootingH,
            txtStaffTrainingSetPiecesL, txtStaffTrainingSetPiecesH,
            txtStaffAttackingL, txtStaffAttackingH, txtStaffDefendingL, txtStaffDefendingH, txtStaffFitnessL, txtStaffFitnessH,
            txtStaffGoalKeepersL, txtStaffGoalKeepersH, txtStaffMentalL, txtStaffMentalH, txtStaffPlayerL, txtStaffPlayerH,
            txtStaffTacticalL, txtStaffTacticalH, txtStaffTechnicalL, txtStaffTechnicalH,
            txtStaffManManagementL, txtStaffManManagementH, txtStaffWorkYoungL, txtStaffWorkYoungH,
            txtStaffDeterminationL, txtStaffDeterminationH, txtStaffJudgingCAL, txtStaffJudgingCAH,
            txtStaffJudgingPAL, txtStaffJudgingPAH, txtStaffLevelDiscipL, txtStaffLevelDiscipH,
            txtStaffMotivatingL, txtStaffMotivatingH, txtStaffPhysiotherapyL, txtStaffPhysiotherapyH,
            txtStaffTacticalKnowledgeL, txtStaffTacticalKnowledgeH,
            txtStaffNonTacBuyingL, txtStaffNonTacBuyingH, txtStaffNonTacHardnessTrainingL, txtStaffNonTacHardnessTrainingH,
            txtStaffNonTacMindGamesL, txtStaffNonTacMindGamesH, txtStaffNonTacSquadRotationL, txtStaffNonTacSquadRotationH,
            txtStaffTacAttAttackingL, txtStaffTacAttAttackingH, txtStaffTacAttDepthL, txtStaffTacAttDepthH,
            txtStaffTacAttDirectnessL, txtStaffTacAttDirectnessH, txtStaffTacAttFlamboyancyL, txtStaffTacAttFlamboyancyH,
            txtStaffTacAttFlexibilityL, txtStaffTacAttFlexibilityH, txtStaffTacAttFreeRolesL, txtStaffTacAttFreeRolesH,
            txtStaffTacAttMarkingL, txtStaffTacAttMarkingH, txtStaffTacAttOffsideL, txtStaffTacAttOffsideH,
            txtStaffTacAttPressingL, txtStaffTacAttPressingH, txtStaffTacAttSittingBackL, txtStaffTacAttSittingBackH,
            txtStaffTacAttTempoL, txtStaffTacAttTempoH, txtStaffTacAttUsePlaymakerL, txtStaffTacAttUsePlaymakerH,
            txtStaffTacAttUseSubsL, txtStaffTacAttUseSubsH, txtStaffTacAttWidthL, txtStaffTacAttWidthH,
            txtAdaptabilityL2, txtAdaptabilityH2, txtAmbitionL2, txtAmbitionH2, txtLoyaltyL2, txtLoyaltyH2,
            txtPressureL2, txtPressureH2, txtProfessionalL2, txtProfessionalH2, txtSportsmanshipL2, txtSportsmanshipH2,
            txtTemperamentL2, txtTemperamentH2, txtControversyL2, txtControversyH2,
            txtStaffChairManBusinessL, txtStaffChairManBusinessH, txtStaffChairManInterferenceL, txtStaffChairManInterferenceH,
            txtStaffChairManPatienceL, txtStaffChairManPatienceH, txtStaffChairManResourcesL, txtStaffChairManResourcesH,
            txtStaffRolesAssMngL, txtStaffRolesAssMngH, txtStaffRolesCoachL, txtStaffRolesCoachH,
            txtStaffRolesFitCoachL, txtStaffRolesFitCoachH, txtStaffRolesGkCoachL, txtStaffRolesGkCoachH,
            txtStaffRolesMangL, txtStaffRolesMangH, txtStaffRolesPhysioL, txtStaffRolesPhysioH,
            txtStaffRolesScoutL, txtStaffRolesScoutH,
            txtClubAgeAverageL, txtClubAgeAverageH, txtClubReputationH, txtClubTrainingFacilitiesH,
            txtClubYouthFacilitiesH, txtClubMoraleH, txtClubYouthAcademyH, txtClubYouthRecruitmentH,
            txtClubCorpFacilitiesH, txtClubReputationL, txtClubTrainingFacilitiesL, txtClubYouthFacilitiesL,
            txtClubMoraleL, txtClubYouthAcademyL, txtClubYouthRecruitmentL, txtClubCorpFacilitiesL,
            txtClubAvgAttendanceL, txtClubAvgAttendanceH, txtClubMinAttendanceL, txtClubMinAttendanceH,
            txtClubMaxAttendanceL, txtClubMaxAttendanceH, txtClubStadiumCapL, txtClubStadiumCapH;

        /// <summary>
        /// Static captions and separators. Each is added to exactly one group, mostly alongside the
        /// inputs it sits next to.
        /// </summary>
        internal Label lblTitle,
            lblNationality1, lblName, lblAge, lblSeparator, lblEUNational, lblIntCaps, lblIntCaps_Copy,
            lblSeparator_Copy, lblSeparator_Copy1, lblEUNational_Copy, lblNationality1_Copy, lblNationality1_Copy1,
            lblEUNational_Copy1,
            lblNationality2, lblAge1, lblSeparator1, lblEUNational1, lblSeparator_Copy2, lblSeparator_Copy3,
            lblNationality3, lblAge2, lblSeparator2, lblEUNational2, lblSeparator_Copy4, lblSeparator_Copy5,
            lblNationality4, lblAge3, lblSeparator3, lblSeparator_Copy7,
            lblNationality6, lblAge5, lblEUNational4, lblEUNational4_Copy, lblEUNational4_Copy1, lblEUNational4_Copy2,
            lblNationality5_Copy, lblContractValueSymb3, lblContractValueSymb9, lblSeparator_Copy10,
            lblNationality5_Copy1, lblContractValueSymb4, lblContractValueSymb10, lblSeparator_Copy11,
            lblNationality5_Copy2, lblContractValueSymb5, lblContractValueSymb11, lblSeparator_Copy12,
            lblNationality5_Copy3, lblNationality5_Copy4, lblNationality5_Copy5,
            lblNationality5, lblName1, lblEUNational3, lblIntCaps1, lblName1_Copy,
            lblContractValueSymb, lblContractValueSymb6, lblSeparator_Copy6,
            lblContractValueSymb1, lblContractValueSymb2, lblSeparator_Copy8,
            lblContractValueSymb7, lblContractValueSymb8, lblSeparator_Copy9, lblName1_Copy3,
            lblNationality8, lblAge7,
            lblSeparator_Copy13, lblSeparator_Copy14, lblSeparator_Copy15, lblSeparator_Copy16, lblSeparator_Copy17,
            lblSeparator_Copy18, lblSeparator_Copy19, lblSeparator_Copy20, lblSeparator_Copy21, lblSeparator_Copy22,
            lblSeparator_Copy23, lblSeparator_Copy24, lblSeparator_Copy25, lblSeparator_Copy26,
            lblSeparator_Copy27, lblSeparator_Copy28, lblSeparator_Copy29, lblSeparator_Copy30, lblSeparator_Copy31,
            lblSeparator_Copy32, lblSeparator_Copy33, lblSeparator_Copy34, lblSeparator_Copy35, lblSeparator_Copy36,
            lblSeparator_Copy37,
            lblSeparator_Copy38, lblSeparator_Copy39, lblSeparator_Copy40, lblSeparator_Copy41, lblSeparator_Copy42,
            lblSeparator_Copy43, lblSeparator_Copy44, lblSeparator_Copy45, lblSeparator_Copy46, lblSeparator_Copy47,
            lblSeparator_Copy48, lblSeparator_Copy49, lblSeparator_Copy50, lblSeparator_Copy51,
            lblSeparator_Copy52, lblSeparator_Copy53, lblSeparator_Copy54, lblSeparator_Copy55, lblSeparator_Copy56,
            lblSeparator_Copy57, lblSeparator_Copy58, lblSeparator_Copy59,
            lblSeparator_Copy60, lblSeparator_Copy61, lblSeparator_Copy62, lblSeparator_Copy63, lblSeparator_Copy64,
            lblSeparator_Copy65, lblSeparator_Copy66, lblSeparator_Copy67, lblSeparator_Copy68,
            lblSeparator_Copy74, lblSeparator_Copy75, lblSeparator_Copy76, lblSeparator_Copy77,
            lblSeparator_Copy69, lblSeparator_Copy70,
            lblNationality7, lblName2, lblAge4, lblEUNational5, lblIntCaps2, lblIntCaps_Copy1, lblSeparator4,
            lblSeparator_Copy71, lblSeparator_Copy72, lblEUNational5_Copy,
            lblNationality9, lblAge6, lblEUNational6, lblSeparator5, lblSeparator_Copy73, lblSeparator_Copy78,
            lblNationality10, lblAge8, lblEUNational7, lblSeparator6, lblSeparator_Copy80, lblSeparator6_Copy,
            lblIntCaps4, lblName1_Copy2, lblName4_Copy, lblName1_Copy1, lblContractValueSymb28, lblContractValueSymb29,
            lblSeparator_Copy151,
            lblSeparator_Copy79, lblSeparator_Copy81, lblSeparator_Copy150, lblSeparator_Copy152, lblSeparator_Copy153,
            lblSeparator_Copy154, lblSeparator_Copy155, lblSeparator_Copy156, lblSeparator_Copy157,
            lblSeparator_Copy88, lblSeparator_Copy89, lblSeparator_Copy90, lblSeparator_Copy91, lblSeparator_Copy92,
            lblSeparator_Copy93, lblSeparator_Copy94, lblSeparator_Copy95, lblSeparator_Copy96, lblSeparator_Copy97,
            lblSeparator_Copy102, lblSeparator_Copy103, lblSeparator_Copy104, lblSeparator_Copy105,
            lblSeparator_Copy106, lblSeparator_Copy107, lblSeparator_Copy108,
            lblSeparator_Copy82, lblSeparator_Copy83, lblSeparator_Copy84, lblSeparator_Copy85,
            lblSeparator_Copy86, lblSeparator_Copy87, lblSeparator_Copy98, lblSeparator_Copy99, lblSeparator_Copy100,
            lblSeparator_Copy101, lblSeparator_Copy109, lblSeparator_Copy110, lblSeparator_Copy111,
            lblSeparator_Copy112, lblSeparator_Copy158, lblSeparator_Copy159, lblSeparator_Copy160,
            lblSeparator_Copy161,
            lblSeparator_Copy135, lblSeparator_Copy136, lblSeparator_Copy137, lblSeparator_Copy138,
            lblSeparator_Copy139, lblSeparator_Copy140, lblSeparator_Copy141, lblSeparator_Copy142,
            lblSeparator_Copy143, lblSeparator_Copy144, lblSeparator_Copy145, lblSeparator_Copy146,
            lblSeparator_Copy147, lblSeparator_Copy148, lblSeparator_Copy149, lblSeparator_Copy162,
            lblSeparator_Copy163, lblSeparator_Copy164, lblSeparator_Copy165,
            lblNationality11, lblName3, lblAge9, lblEUNational8, lblIntCaps3, lblIntCaps_Copy2, lblIntCaps_Copy3,
            lblIntCaps_Copy4, lblIntCaps_Copy5, lblSeparator7, lblSeparator_Copy113, lblSeparator_Copy114,
            lblSeparator_Copy115, lblSeparator_Copy117, lblNationality1_Copy2, lblSeparator_Copy118,
            lblIntCaps_Copy13, lblSeparator_Copy123, lblSeparator_Copy124, lblIntCaps_Copy14,
            lblIntCaps6, lblIntCaps_Copy6, lblIntCaps_Copy7, lblIntCaps_Copy8, lblSeparator8,
            lblSeparator_Copy116, lblSeparator_Copy128, lblSeparator_Copy129,
            lblIntCaps7, lblIntCaps_Copy9, lblIntCaps_Copy10, lblIntCaps_Copy11, lblIntCaps_Copy12,
            lblContractValueSymb14, lblContractValueSymb15, lblSeparator_Copy119,
            lblContractValueSymb16, lblContractValueSymb17, lblSeparator_Copy120,
            lblContractValueSymb18, lblContractValueSymb19, lblSeparator_Copy121,
            lblContractValueSymb20, lblContractValueSymb21, lblSeparator_Copy122;
        #endregion

        #region layout
        /// <summary>
        /// Appends the children to the panel in argument order, which is also the default draw
        /// order when elements overlap. With no children it adds nothing.
        /// </summary>
        static void addLayoutChildren(Panel parent, params UIElement[] children)
        {
            foreach (UIElement child in children)
            {
                // WPF allows one logical parent per element, so passing an element that already
                // belongs to a panel makes this Add throw. InitializeComponent avoids that by
                // creating each child with new at the call site.
                parent.Children.Add(child);
            }
        }

        /// <summary>
        /// A GroupBox takes only one Content, so this wraps a new Grid that can hold many children.
        /// It returns that Grid for the caller to fill.
        /// </summary>
        static Grid addLayoutGroup(Panel parent, GroupBox group)
        {
            Grid content = new Grid();
            group.Content = content;
            // The group is attached to the parent panel here, while the returned Grid is still
            // empty. Callers fill it afterwards through the returned reference.
            parent.Children.Add(group);
            return content;
        }

        /// <summary>
        /// Makes content the page of the tab and appends the tab, so tab order follows call order.
        /// For example, the player sub-tabs appear as general, contract, three attribute tabs, then
        /// PPM.
        /// </summary>
        static void addLayoutTab(TabControl parent, TabItem tab, UIElement content)
        {
            tab.Content = content;
            // Adding through Items works only while the TabControl has no ItemsSource set. WPF
            // throws InvalidOperationException for Items.Add otherwise.
            parent.Items.Add(tab);
        }

        /// <summary>
        /// Builds the tree top-down: root Grid, then the player tab with its sub-tabs, the staff
        /// tab, the club tab, and finally btnSaveFilter on root. Along the way it subscribes
        /// Window_Closing and the Click handlers. The local variable group is reassigned by each
        /// addLayoutGroup call and used only for the group just created. The staff tab takes
        /// PlayersTabControl1 directly as its page, while the player tab wraps its nested
        /// TabControl in gridPlayers. In the first club group, several H range boxes are passed
        /// before their L partners, so they come earlier in that Grid's Children. No sizes, texts
        /// or positions are set here, only the hierarchy and event wiring.
        /// </summary>
        private void InitializeComponent()
        {
            Grid root = new Grid();
            this.Content = root;
            this.Closing += Window_Closing;

            addLayoutChildren(root,
                paper_top_left = new Image(), paper_top_right = new Image(), paper_top_middle = new Image(),
                paper_middle_left = new Image(), paper_middle_middle = new Image(), papper_middle_right = new Image(),
                paper_bottom_left = new Image(), paper_bottom_middle = new Image(), papper_bottom_right = new Image(),
                papper_top_right_Icon = new Image(),
                lblTitle = new Label(),
                btnSearch = new Button(),
                btnCancel = new Button(),
                mainTabControl = new TabControl());
            btnSearch.Click += btnSearch_Click;
            btnCancel.Click += btnCancel_Click;

            Grid group;

            #region players
            addLayoutTab(mainTabControl, tabPlayerrs = new TabItem(), gridPlayers = new Grid());
            addLayoutChildren(gridPlayers, PlayersTabControl = new TabControl());

            #region player general
            addLayoutTab(PlayersTabControl, tabPlayerGeneral = new TabItem(), gridPlayerGeneral = new Grid());

            group = addLayoutGroup(gridPlayerGeneral, grpPlayerPersonalDetails = new GroupBox());
            addLayoutChildren(group,
                lblNationality1 = new Label(), cmbNations = new ComboBox(), lblName = new Label(), txtName = new TextBox(),
                lblAge = new Label(), lblSeparator = new Label(), lblEUNational = new Label(), chk_EUNation = new CheckBox(),
                lblIntCaps = new Label(), lblIntCaps_Copy = new Label(),
                txtAgeLow = new userNumericText(), txtAgeHigh = new userNumericText(), lblSeparator_Copy = new Label(),
                txtIntCapsLow = new userNumericText(), txtIntCapsHigh = new userNumericText(), lblSeparator_Copy1 = new Label(),
                txtIntGoalsLow = new userNumericText(), txtIntGoalsHigh = new userNumericText(),
                lblEUNational_Copy = new Label(), chk_PlayerIsRegen = new CheckBox(),
                lblNationality1_Copy = new Label(), chk_IncludeOtherNats = new CheckBox(),
                lblNationality1_Copy1 = new Label(), divisionGrid = new Grid(),
                lblEUNational_Copy1 = new Label(), chk_WonderKid = new CheckBox());
            addLayoutChildren(divisionGrid, txtDivisionName = new TextBox(), btnSelectDivision = new Button());
            btnSelectDivision.Click += btnSelectPlayerDivision;

            group = addLayoutGroup(gridPlayerGeneral, grpPlayerReputation = new GroupBox());
            addLayoutChildren(group,
                lblNationality2 = new Label(), lblAge1 = new Label(), lblSeparator1 = new Label(), lblEUNational1 = new Label(),
                txtRepCurLow = new userNumericText(), txtRepCurHigh = new userNumericText(), lblSeparator_Copy2 = new Label(),
                txtRepWorldLow = new userNumericText(), txtRepWorldHigh = new userNumericText(), lblSeparator_Copy3 = new Label(),
                txtRepHomeLow = new userNumericText(), txtRepHomeHigh = new userNumericText());

            group = addLayoutGroup(gridPlayerGeneral, grpAbility = new GroupBox());
            addLayoutChildren(group,
                lblNationality3 = new Label(), lblAge2 = new Label(), lblSeparator2 = new Label(), lblEUNational2 = new Label(),
                txtPALow = new userNumericText(), txtPAHigh = new userNumericText(), lblSeparator_Copy4 = new Label(),
                txtDifLow = new userNumericText(), txtDifHigh = new userNumericText(), lblSeparator_Copy5 = new Label(),
                txtCALow = new userNumericText(), txtCAHigh = new userNumericText());

            group = addLayoutGroup(gridPlayerGeneral, grpPositions = new GroupBox());
            addLayoutChildren(group, txtPositions = new userPlayerPositions(), chk_AtLeastPlayerPos = new CheckBox());

            group = addLayoutGroup(gridPlayerGeneral, grpPlayerPositional = new GroupBox());
            addLayoutChildren(group,
                lblNationality4 = new Label(), lblAge3 = new Label(), lblSeparator3 = new Label(),
                txtPotRatL = new userNumericText(), txtPotRatH = new userNumericText(), lblSeparator_Copy7 = new Label(),
                txtCurRatL = new userNumericText(), txtCurRatH = new userNumericText(),
                cmbPotRating = new ComboBox(), cmbCurrentRating = new ComboBox());
            #endregion

            #region player contract
            addLayoutTab(PlayersTabControl, tabPlayerContract = new TabItem(), gridPlayerContract = new Canvas());

            group = addLayoutGroup(gridPlayerContract, grpClausules = new GroupBox());
            addLayoutChildren(group,
                lblNationality6 = new Label(), lblAge5 = new Label(), lblEUNational4 = new Label(),
                lblEUNational4_Copy = new Label(), lblEUNational4_Copy1 = new Label(), lblEUNational4_Copy2 = new Label(),
                gridClausule = new Grid(), gridClausule_Copy = new Grid(), gridClausule_Copy1 = new Grid(),
                gridClausule_Copy2 = new Grid(), gridClausule_Copy3 = new Grid(), gridClausule_Copy4 = new Grid());
            addLayoutChildren(gridClausule,
                chk_MinimumRelease = new CheckBox(), lblNationality5_Copy = new Label(), gridCurrencyField_Copy2 = new Border(),
                lblContractValueSymb3 = new Label(), txtMinReleaseLow = new TextBox(),
                lblContractValueSymb9 = new Label(), txtMinReleaseHigh = new TextBox(), lblSeparator_Copy10 = new Label());
            addLayoutChildren(gridClausule_Copy,
                chk_NonPromotionRelease = new CheckBox(), lblNationality5_Copy1 = new Label(), gridCurrencyField_Copy3 = new Border(),
                lblContractValueSymb4 = new Label(), txtNonPromotionLow = new TextBox(),
                lblContractValueSymb10 = new Label(), txtNonPromotionHigh = new TextBox(), lblSeparator_Copy11 = new Label());
            addLayoutChildren(gridClausule_Copy1,
                chk_RelegationRelease = new CheckBox(), lblNationality5_Copy2 = new Label(), gridCurrencyField_Copy4 = new Border(),
                lblContractValueSymb5 = new Label(), txtRelegationReleaseLow = new TextBox(),
                lblContractValueSymb11 = new Label(), txtRelegationReleaseHigh = new TextBox(), lblSeparator_Copy12 = new Label());
            addLayoutChildren(gridClausule_Copy2,
                chk_YearlyWageRise = new CheckBox(), lblNationality5_Copy3 = new Label(), gridCurrencyField_Copy5 = new Border(),
                txtYearlyWageRise = new TextBox());
            addLayoutChildren(gridClausule_Copy3,
                chk_WageDrop = new CheckBox(), lblNationality5_Copy4 = new Label(), gridCurrencyField_Copy6 = new Border(),
                txtWageDrop = new TextBox());
            addLayoutChildren(gridClausule_Copy4,
                chk_WageRise = new CheckBox(), lblNationality5_Copy5 = new Label(), gridCurrencyField_Copy7 = new Border(),
                txtWageRise = new TextBox());

            group = addLayoutGroup(gridPlayerContract, grpDetails = new GroupBox());
            addLayoutChildren(group,
                lblNationality5 = new Label(), cmbContractType = new ComboBox(), lblName1 = new Label(),
                lblEUNational3 = new Label(), lblIntCaps1 = new Label(), cmbContract = new ComboBox(), lblName1_Copy = new Label(),
                gridCurrencyField = new Border(), lblContractValueSymb = new Label(), txtContractValueL = new TextBox(),
                lblContractValueSymb6 = new Label(), txtContractValueH = new TextBox(), lblSeparator_Copy6 = new Label(),
                gridCurrencyField_Copy = new Border(), lblContractValueSymb1 = new Label(), txtContractAskValueL = new TextBox(),
                lblContractValueSymb2 = new Label(), txtContractAskValueH = new TextBox(), lblSeparator_Copy8 = new Label(),
                gridCurrencyField_Copy1 = new Border(), lblContractValueSymb7 = new Label(), txtContractWagesL = new TextBox(),
                lblContractValueSymb8 = new Label(), txtContractWagesH = new TextBox(), lblSeparator_Copy9 = new Label(),
                lblName1_Copy3 = new Label(), txtPlayerContractTeamName = new TextBox(), btnPlayerSelectTeam = new Button());
            btnPlayerSelectTeam.Click += btnPlayerSelectTeam_Click;

            group = addLayoutGroup(gridPlayerContract, grpStatus = new GroupBox());
            addLayoutChildren(group,
                lblNationality8 = new Label(), lblAge7 = new Label(), cmbTeamStatus = new ComboBox(), cmbTransferStatus = new ComboBox());
            #endregion

            #region player attributes
            addLayoutTab(PlayersTabControl, tabPlayerAttr1 = new TabItem(), gridPlayerAttr1 = new Grid());

            group = addLayoutGroup(gridPlayerAttr1, grpTechAttributes = new GroupBox());
            addLayoutChildren(group,
                txtCrossingL = new userNumericText(), txtCrossingH = new userNumericText(),
                txtDribblingL = new userNumericText(), txtDribblingH = new userNumericText(),
                txtFinishingL = new userNumericText(), txtFinishingH = new userNumericText(),
                txtHeadingL = new userNumericText(), txtHeadingH = new userNumericText(),
                txtLongShotsL = new userNumericText(), txtLongShotsH = new userNumericText(),
                txtMarkingL = new userNumericText(), txtMarkingH = new userNumericText(),
                txtPassingL = new userNumericText(), txtPassingH = new userNumericText(),
                txtTacklingL = new userNumericText(), txtTacklingH = new userNumericText(),
                txtFirstTouchL = new userNumericText(), txtFirstTouchH = new userNumericText(),
                txtTechniqueL = new userNumericText(), txtTechniqueH = new userNumericText(),
                txtPenaltyL = new userNumericText(), txtPenaltyH = new userNumericText(),
                txtCornerL = new userNumericText(), txtCornerH = new userNumericText(),
                txtFreeKickL = new userNumericText(), txtFreeKickH = new userNumericText(),
                txtLongThrowsL = new userNumericText(), txtLongThrowsH = new userNumericText(),
                lblSeparator_Copy13 = new Label(), lblSeparator_Copy14 = new Label(), lblSeparator_Copy15 = new Label(),
                lblSeparator_Copy16 = new Label(), lblSeparator_Copy17 = new Label(), lblSeparator_Copy18 = new Label(),
                lblSeparator_Copy19 = new Label(), lblSeparator_Copy20 = new Label(), lblSeparator_Copy21 = new Label(),
                lblSeparator_Copy22 = new Label(), lblSeparator_Copy23 = new Label(), lblSeparator_Copy24 = new Label(),
                lblSeparator_Copy25 = new Label(), lblSeparator_Copy26 = new Label());

            group = addLayoutGroup(gridPlayerAttr1, grpTechAttributes_Copy = new GroupBox());
            addLayoutChildren(group,
                txtAerialAbL = new userNumericText(), txtAerialAbH = new userNumericText(),
                txtCommandOfAreaL = new userNumericText(), txtCommandOfAreaH = new userNumericText(),
                txtCommunicationL = new userNumericText(), txtCommunicationH = new userNumericText(),
                txtEccentricityL = new userNumericText(), txtEccentricityH = new userNumericText(),
                txtHandlingL = new userNumericText(), txtHandlingH = new userNumericText(),
                txtKickingL = new userNumericText(), txtKickingH = new userNumericText(),
                txtOneOnOnesL = new userNumericText(), txtOneOnOnesH = new userNumericText(),
                txtReflexesL = new userNumericText(), txtReflexesH = new userNumericText(),
                txtRushingOutL = new userNumericText(), txtRushingOutH = new userNumericText(),
                txtTendencyPunchL = new userNumericText(), txtTendencyPunchH = new userNumericText(),
                txtThrowingL = new userNumericText(), txtThrowingH = new userNumericText(),
                lblSeparator_Copy27 = new Label(), lblSeparator_Copy28 = new Label(), lblSeparator_Copy29 = new Label(),
                lblSeparator_Copy30 = new Label(), lblSeparator_Copy31 = new Label(), lblSeparator_Copy32 = new Label(),
                lblSeparator_Copy33 = new Label(), lblSeparator_Copy34 = new Label(), lblSeparator_Copy35 = new Label(),
                lblSeparator_Copy36 = new Label(), lblSeparator_Copy37 = new Label());

            addLayoutTab(PlayersTabControl, tabPlayerAttr2 = new TabItem(), gridPlayerAttr2 = new Grid());

            group = addLayoutGroup(gridPlayerAttr2, grpTechAttributes1 = new GroupBox());
            addLayoutChildren(group,
                txtAggressionL = new userNumericText(), txtAggressionH = new userNumericText(),
                txtAnticipationL = new userNumericText(), txtAnticipationH = new userNumericText(),
                txtBraveryL = new userNumericText(), txtBraveryH = new userNumericText(),
                txtComposureL = new userNumericText(), txtComposureH = new userNumericText(),
                txtConcentrationL = new userNumericText(), txtConcentrationH = new userNumericText(),
                txtCreativityL = new userNumericText(), txtCreativityH = new userNumericText(),
                txtDecisionsL = new userNumericText(), txtDecisionsH = new userNumericText(),
                txtDeterminationL = new userNumericText(), txtDeterminationH = new userNumericText(),
                txtFlairL = new userNumericText(), txtFlairH = new userNumericText(),
                txtInfluenceL = new userNumericText(), txtInfluenceH = new userNumericText(),
                txtOffTheBallL = new userNumericText(), txtOffTheBallH = new userNumericText(),
                txtPositioningL = new userNumericText(), txtPositioningH = new userNumericText(),
                txtTeamWorkL = new userNumericText(), txtTeamWorkH = new userNumericText(),
                txtWorkRateL = new userNumericText(), txtWorkRateH = new userNumericText(),
                lblSeparator_Copy38 = new Label(), lblSeparator_Copy39 = new Label(), lblSeparator_Copy40 = new Label(),
                lblSeparator_Copy41 = new Label(), lblSeparator_Copy42 = new Label(), lblSeparator_Copy43 = new Label(),
                lblSeparator_Copy44 = new Label(), lblSeparator_Copy45 = new Label(), lblSeparator_Copy46 = new Label(),
                lblSeparator_Copy47 = new Label(), lblSeparator_Copy48 = new Label(), lblSeparator_Copy49 = new Label(),
                lblSeparator_Copy50 = new Label(), lblSeparator_Copy51 = new Label());

            group = addLayoutGroup(gridPlayerAttr2, grpTechAttributes_Copy1 = new GroupBox());
            addLayoutChildren(group,
                txtAdaptabilityL = new userNumericText(), txtAdaptabilityH = new userNumericText(),
                txtAmbitionL = new userNumericText(), txtAmbitionH = new userNumericText(),
                txtLoyaltyL = new userNumericText(), txtLoyaltyH = new userNumericText(),
                txtPressureL = new userNumericText(), txtPressureH = new userNumericText(),
                txtProfessionalL = new userNumericText(), txtProfessionalH = new userNumericText(),
                txtSportsmanshipL = new userNumericText(), txtSportsmanshipH = new userNumericText(),
                txtTemperamentL = new userNumericText(), txtTemperamentH = new userNumericText(),
                txtControversyL = new userNumericText(), txtControversyH = new userNumericText(),
                lblSeparator_Copy52 = new Label(), lblSeparator_Copy53 = new Label(), lblSeparator_Copy54 = new Label(),
                lblSeparator_Copy55 = new Label(), lblSeparator_Copy56 = new Label(), lblSeparator_Copy57 = new Label(),
                lblSeparator_Copy58 = new Label(), lblSeparator_Copy59 = new Label());

            addLayoutTab(PlayersTabControl, tabPlayerAttr3 = new TabItem(), gridPlayerAttr3 = new Grid());

            group = addLayoutGroup(gridPlayerAttr3, grpTechAttributes2 = new GroupBox());
            addLayoutChildren(group,
                txtAccelerationL = new userNumericText(), txtAccelerationH = new userNumericText(),
                txtAgilityL = new userNumericText(), txtAgilityH = new userNumericText(),
                txtBalanceL = new userNumericText(), txtBalanceH = new userNumericText(),
                txtJumpingL = new userNumericText(), txtJumpingH = new userNumericText(),
                txtNaturalFitnessL = new userNumericText(), txtNaturalFitnessH = new userNumericText(),
                txtPaceL = new userNumericText(), txtPaceH = new userNumericText(),
                txtStamiaL = new userNumericText(), txtStamiaH = new userNumericText(),
                txtStrengthL = new userNumericText(), txtStrengthH = new userNumericText(),
                txtInjuryPronL = new userNumericText(), txtInjuryPronH = new userNumericText(),
                lblSeparator_Copy60 = new Label(), lblSeparator_Copy61 = new Label(), lblSeparator_Copy62 = new Label(),
                lblSeparator_Copy63 = new Label(), lblSeparator_Copy64 = new Label(), lblSeparator_Copy65 = new Label(),
                lblSeparator_Copy66 = new Label(), lblSeparator_Copy67 = new Label(), lblSeparator_Copy68 = new Label());

            group = addLayoutGroup(gridPlayerAttr3, grpTechAttributes_Copy2 = new GroupBox());
            addLayoutChildren(group,
                txtConsistencyL = new userNumericText(), txtConsistencyH = new userNumericText(),
                txtDirtinessL = new userNumericText(), txtDirtinessH = new userNumericText(),
                txtImpMatchesL = new userNumericText(), txtImpMatchesH = new userNumericText(),
                txtVersatilityL = new userNumericText(), txtVersatilityH = new userNumericText(),
                lblSeparator_Copy74 = new Label(), lblSeparator_Copy75 = new Label(),
                lblSeparator_Copy76 = new Label(), lblSeparator_Copy77 = new Label());

            group = addLayoutGroup(gridPlayerAttr3, grpTechAttributes_Copy3 = new GroupBox());
            addLayoutChildren(group,
                txtLeftFootL = new userNumericText(), txtLeftFootH = new userNumericText(),
                txtRightFootL = new userNumericText(), txtRightFootH = new userNumericText(),
                lblSeparator_Copy69 = new Label(), lblSeparator_Copy70 = new Label());
            #endregion

            #region player PPM
            addLayoutTab(PlayersTabControl, tabPlayerPPM = new TabItem(), gridPlayerPPM = new Grid());
            addLayoutChildren(gridPlayerPPM, listPPM = new ListBox(), btnClear = new Button(), btnSelectAll = new Button());
            btnClear.Click += btnPlayerPPMClear_Click;
            btnSelectAll.Click += btnPlayerPPMSelectAll_Click;
            #endregion
            #endregion

            #region staff
            addLayoutTab(mainTabControl, tabStaff = new TabItem(), PlayersTabControl1 = new TabControl());

            #region staff general
            addLayoutTab(PlayersTabControl1, new TabItem(), gridStaffGeneral = new Grid());

            group = addLayoutGroup(gridStaffGeneral, grpStaffPersonal = new GroupBox());
            addLayoutChildren(group,
                txtStaffAgeL = new userNumericText(), txtStaffAgeH = new userNumericText(),
                txtStaffIntCapsL = new userNumericText(), txtStaffIntCapsH = new userNumericText(),
                txtStaffIntGoalsL = new userNumericText(), txtStaffIntGoalsH = new userNumericText(),
                lblNationality7 = new Label(), lblName2 = new Label(), lblAge4 = new Label(), lblEUNational5 = new Label(),
                lblIntCaps2 = new Label(), lblIntCaps_Copy1 = new Label(), cmbStaffNation = new ComboBox(),
                txtStaffName = new TextBox(), lblSeparator4 = new Label(), chk_StaffEUNational = new CheckBox(),
                lblSeparator_Copy71 = new Label(), lblSeparator_Copy72 = new Label(), lblEUNational5_Copy = new Label(),
                chk_StaffIsRegen = new CheckBox(), divisionGrid_Copy1 = new Grid());
            addLayoutChildren(divisionGrid_Copy1, txtDivisionNameStaff = new TextBox(), btnStaffSelectDivision = new Button());
            btnStaffSelectDivision.Click += btnSelectStaffDivision;

            group = addLayoutGroup(gridStaffGeneral, grpStaffReputation = new GroupBox());
            addLayoutChildren(group,
                txtStaffCurrentRepL = new userNumericText(), txtStaffCurrentRepH = new userNumericText(),
                txtStaffWorldRepL = new userNumericText(), txtStaffWorldRepH = new userNumericText(),
                txtStaffHomeRepL = new userNumericText(), txtStaffHomeRepH = new userNumericText(),
                lblNationality9 = new Label(), lblAge6 = new Label(), lblEUNational6 = new Label(),
                lblSeparator5 = new Label(), lblSeparator_Copy73 = new Label(), lblSeparator_Copy78 = new Label());

            group = addLayoutGroup(gridStaffGeneral, grpStaffAbility = new GroupBox());
            addLayoutChildren(group,
                txtStaffPAL = new userNumericText(), txtStaffPAH = new userNumericText(),
                txtStaffCAL = new userNumericText(), txtStaffCAH = new userNumericText(),
                txtStaffCAPADifL = new userNumericText(), txtStaffCAPADifH = new userNumericText(),
                lblNationality10 = new Label(), lblAge8 = new Label(), lblEUNational7 = new Label(),
                lblSeparator6 = new Label(), lblSeparator_Copy80 = new Label(), lblSeparator6_Copy = new Label());

            group = addLayoutGroup(gridStaffGeneral, grpStaffContract = new GroupBox());
            addLayoutChildren(group,
                lblIntCaps4 = new Label(), lblName1_Copy2 = new Label(), lblName4_Copy = new Label(), lblName1_Copy1 = new Label(),
                cmbStaffContract = new ComboBox(), gridCurrencyField_Copy17 = new Border(),
                lblContractValueSymb28 = new Label(), txtStaffContractWagesL = new TextBox(),
                lblContractValueSymb29 = new Label(), txtStaffContractWagesH = new TextBox(),
                lblSeparator_Copy151 = new Label(), cmbStaffJobType = new ComboBox(),
                txtStaffContractTeamName = new TextBox(), btnStaffSelectTeam = new Button());
            btnStaffSelectTeam.Click += btnStaffSelectTeam_Click;

            group = addLayoutGroup(gridStaffGeneral, grpStaffTrainingRating = new GroupBox());
            addLayoutChildren(group,
                txtStaffTrainingStrengthL = new userNumericText(), txtStaffTrainingStrengthH = new userNumericText(),
                txtStaffTrainingAerobicL = new userNumericText(), txtStaffTrainingAerobicH = new userNumericText(),
                txtStaffTrainingGkL = new userNumericText(), txtStaffTrainingGkH = new userNumericText(),
                txtStaffTrainingTacticsL = new userNumericText(), txtStaffTrainingTacticsH = new userNumericText(),
                txtStaffTrainingBallControlL = new userNumericText(), txtStaffTrainingBallControlH = new userNumericText(),
                txtStaffTrainingDefendingL = new userNumericText(), txtStaffTrainingDefendingH = new userNumericText(),
                txtStaffTrainingAttackingL = new userNumericText(), txtStaffTrainingAttackingH = new userNumericText(),
                txtStaffTrainingShootingL = new userNumericText(), txtStaffTrainingShootingH = new userNumericText(),
                txtStaffTrainingSetPiecesL = new userNumericText(), txtStaffTrainingSetPiecesH = new userNumericText(),
                lblSeparator_Copy79 = new Label(), lblSeparator_Copy81 = new Label(), lblSeparator_Copy150 = new Label(),
                lblSeparator_Copy152 = new Label(), lblSeparator_Copy153 = new Label(), lblSeparator_Copy154 = new Label(),
                lblSeparator_Copy155 = new Label(), lblSeparator_Copy156 = new Label(), lblSeparator_Copy157 = new Label());
            #endregion

            #region staff attributes
            addLayoutTab(PlayersTabControl1, new TabItem(), gridStaffAttr1 = new Grid());

            group = addLayoutGroup(gridStaffAttr1, grpTechAttributes3 = new GroupBox());
            addLayoutChildren(group,
                txtStaffAttackingL = new userNumericText(), txtStaffAttackingH = new userNumericText(),
                txtStaffDefendingL = new userNumericText(), txtStaffDefendingH = new userNumericText(),
                txtStaffFitnessL = new userNumericText(), txtStaffFitnessH = new userNumericText(),
                txtStaffGoalKeepersL = new userNumericText(), txtStaffGoalKeepersH = new userNumericText(),
                txtStaffMentalL = new userNumericText(), txtStaffMentalH = new userNumericText(),
                txtStaffPlayerL = new userNumericText(), txtStaffPlayerH = new userNumericText(),
                txtStaffTacticalL = new userNumericText(), txtStaffTacticalH = new userNumericText(),
                txtStaffTechnicalL = new userNumericText(), txtStaffTechnicalH = new userNumericText(),
                txtStaffManManagementL = new userNumericText(), txtStaffManManagementH = new userNumericText(),
                txtStaffWorkYoungL = new userNumericText(), txtStaffWorkYoungH = new userNumericText(),
                lblSeparator_Copy88 = new Label(), lblSeparator_Copy89 = new Label(), lblSeparator_Copy90 = new Label(),
                lblSeparator_Copy91 = new Label(), lblSeparator_Copy92 = new Label(), lblSeparator_Copy93 = new Label(),
                lblSeparator_Copy94 = new Label(), lblSeparator_Copy95 = new Label(), lblSeparator_Copy96 = new Label(),
                lblSeparator_Copy97 = new Label());

            group = addLayoutGroup(gridStaffAttr1, grpTechAttributes_Copy4 = new GroupBox());
            addLayoutChildren(group,
                txtStaffDeterminationL = new userNumericText(), txtStaffDeterminationH = new userNumericText(),
                txtStaffJudgingCAL = new userNumericText(), txtStaffJudgingCAH = new userNumericText(),
                txtStaffJudgingPAL = new userNumericText(), txtStaffJudgingPAH = new userNumericText(),
                txtStaffLevelDiscipL = new userNumericText(), txtStaffLevelDiscipH = new userNumericText(),
                txtStaffMotivatingL = new userNumericText(), txtStaffMotivatingH = new userNumericText(),
                txtStaffPhysiotherapyL = new userNumericText(), txtStaffPhysiotherapyH = new userNumericText(),
                txtStaffTacticalKnowledgeL = new userNumericText(), txtStaffTacticalKnowledgeH = new userNumericText(),
                lblSeparator_Copy102 = new Label(), lblSeparator_Copy103 = new Label(), lblSeparator_Copy104 = new Label(),
                lblSeparator_Copy105 = new Label(), lblSeparator_Copy106 = new Label(), lblSeparator_Copy107 = new Label(),
                lblSeparator_Copy108 = new Label());

            addLayoutTab(PlayersTabControl1, new TabItem(), gridStaffAttr2 = new Grid());

            group = addLayoutGroup(gridStaffAttr2, grpTechAttributes_Copy8 = new GroupBox());
            addLayoutChildren(group,
                txtStaffNonTacBuyingL = new userNumericText(), txtStaffNonTacBuyingH = new userNumericText(),
                txtStaffNonTacHardnessTrainingL = new userNumericText(), txtStaffNonTacHardnessTrainingH = new userNumericText(),
                txtStaffNonTacMindGamesL = new userNumericText(), txtStaffNonTacMindGamesH = new userNumericText(),
                txtStaffNonTacSquadRotationL = new userNumericText(), txtStaffNonTacSquadRotationH = new userNumericText(),
                lblSeparator_Copy82 = new Label(), lblSeparator_Copy83 = new Label(),
                lblSeparator_Copy84 = new Label(), lblSeparator_Copy85 = new Label());

            group = addLayoutGroup(gridStaffAttr2, grpTechAttributes_Copy9 = new GroupBox());
            addLayoutChildren(group,
                txtStaffTacAttAttackingL = new userNumericText(), txtStaffTacAttAttackingH = new userNumericText(),
                txtStaffTacAttDepthL = new userNumericText(), txtStaffTacAttDepthH = new userNumericText(),
                txtStaffTacAttDirectnessL = new userNumericText(), txtStaffTacAttDirectnessH = new userNumericText(),
                txtStaffTacAttFlamboyancyL = new userNumericText(), txtStaffTacAttFlamboyancyH = new userNumericText(),
                txtStaffTacAttFlexibilityL = new userNumericText(), txtStaffTacAttFlexibilityH = new userNumericText(),
                txtStaffTacAttFreeRolesL = new userNumericText(), txtStaffTacAttFreeRolesH = new userNumericText(),
                txtStaffTacAttMarkingL = new userNumericText(), txtStaffTacAttMarkingH = new userNumericText(),
                txtStaffTacAttOffsideL = new userNumericText(), txtStaffTacAttOffsideH = new userNumericText(),
                txtStaffTacAttPressingL = new userNumericText(), txtStaffTacAttPressingH = new userNumericText(),
                txtStaffTacAttSittingBackL = new userNumericText(), txtStaffTacAttSittingBackH = new userNumericText(),
                txtStaffTacAttTempoL = new userNumericText(), txtStaffTacAttTempoH = new userNumericText(),
                txtStaffTacAttUsePlaymakerL = new userNumericText(), txtStaffTacAttUsePlaymakerH = new userNumericText(),
                txtStaffTacAttUseSubsL = new userNumericText(), txtStaffTacAttUseSubsH = new userNumericText(),
                txtStaffTacAttWidthL = new userNumericText(), txtStaffTacAttWidthH = new userNumericText(),
                lblSeparator_Copy86 = new Label(), lblSeparator_Copy87 = new Label(), lblSeparator_Copy98 = new Label(),
                lblSeparator_Copy99 = new Label(), lblSeparator_Copy100 = new Label(), lblSeparator_Copy101 = new Label(),
                lblSeparator_Copy109 = new Label(), lblSeparator_Copy110 = new Label(), lblSeparator_Copy111 = new Label(),
                lblSeparator_Copy112 = new Label(), lblSeparator_Copy158 = new Label(), lblSeparator_Copy159 = new Label(),
                lblSeparator_Copy160 = new Label(), lblSeparator_Copy161 = new Label());

            addLayoutTab(PlayersTabControl1, new TabItem(), gridStaffAttr3 = new Grid());

            group = addLayoutGroup(gridStaffAttr3, grpTechAttributes_Copy6 = new GroupBox());
            addLayoutChildren(group,
                txtAdaptabilityL2 = new userNumericText(), txtAdaptabilityH2 = new userNumericText(),
                txtAmbitionL2 = new userNumericText(), txtAmbitionH2 = new userNumericText(),
                txtLoyaltyL2 = new userNumericText(), txtLoyaltyH2 = new userNumericText(),
                txtPressureL2 = new userNumericText(), txtPressureH2 = new userNumericText(),
                txtProfessionalL2 = new userNumericText(), txtProfessionalH2 = new userNumericText(),
                txtSportsmanshipL2 = new userNumericText(), txtSportsmanshipH2 = new userNumericText(),
                txtTemperamentL2 = new userNumericText(), txtTemperamentH2 = new userNumericText(),
                txtControversyL2 = new userNumericText(), txtControversyH2 = new userNumericText(),
                lblSeparator_Copy135 = new Label(), lblSeparator_Copy136 = new Label(), lblSeparator_Copy137 = new Label(),
                lblSeparator_Copy138 = new Label(), lblSeparator_Copy139 = new Label(), lblSeparator_Copy140 = new Label(),
                lblSeparator_Copy141 = new Label(), lblSeparator_Copy142 = new Label());

            group = addLayoutGroup(gridStaffAttr3, grpTechAttributes_Copy7 = new GroupBox());
            addLayoutChildren(group,
                txtStaffChairManBusinessL = new userNumericText(), txtStaffChairManBusinessH = new userNumericText(),
                txtStaffChairManInterferenceL = new userNumericText(), txtStaffChairManInterferenceH = new userNumericText(),
                txtStaffChairManPatienceL = new userNumericText(), txtStaffChairManPatienceH = new userNumericText(),
                txtStaffChairManResourcesL = new userNumericText(), txtStaffChairManResourcesH = new userNumericText(),
                lblSeparator_Copy143 = new Label(), lblSeparator_Copy144 = new Label(),
                lblSeparator_Copy145 = new Label(), lblSeparator_Copy146 = new Label());

            group = addLayoutGroup(gridStaffAttr3, grpTechAttributes_Copy10 = new GroupBox());
            addLayoutChildren(group,
                txtStaffRolesAssMngL = new userNumericText(), txtStaffRolesAssMngH = new userNumericText(),
                txtStaffRolesCoachL = new userNumericText(), txtStaffRolesCoachH = new userNumericText(),
                txtStaffRolesFitCoachL = new userNumericText(), txtStaffRolesFitCoachH = new userNumericText(),
                txtStaffRolesGkCoachL = new userNumericText(), txtStaffRolesGkCoachH = new userNumericText(),
                txtStaffRolesMangL = new userNumericText(), txtStaffRolesMangH = new userNumericText(),
                txtStaffRolesPhysioL = new userNumericText(), txtStaffRolesPhysioH = new userNumericText(),
                txtStaffRolesScoutL = new userNumericText(), txtStaffRolesScoutH = new userNumericText(),
                lblSeparator_Copy147 = new Label(), lblSeparator_Copy148 = new Label(), lblSeparator_Copy149 = new Label(),
                lblSeparator_Copy162 = new Label(), lblSeparator_Copy163 = new Label(), lblSeparator_Copy164 = new Label(),
                lblSeparator_Copy165 = new Label());
            #endregion
            #endregion

            #region clubs
            addLayoutTab(mainTabControl, tabClubs = new TabItem(), gridClubs = new Grid());

            group = addLayoutGroup(gridClubs, grpPersonal2 = new GroupBox());
            addLayoutChildren(group,
                lblNationality11 = new Label(), lblName3 = new Label(), lblAge9 = new Label(), lblEUNational8 = new Label(),
                lblIntCaps3 = new Label(), lblIntCaps_Copy2 = new Label(), lblIntCaps_Copy3 = new Label(),
                lblIntCaps_Copy4 = new Label(), lblIntCaps_Copy5 = new Label(),
                cmbClubsNation = new ComboBox(), txtClubName = new TextBox(),
                txtClubAgeAverageL = new userNumericText(), txtClubAgeAverageH = new userNumericText(),
                txtClubReputationH = new userNumericText(), txtClubTrainingFacilitiesH = new userNumericText(),
                cmbClubStatus = new ComboBox(),
                txtClubYouthFacilitiesH = new userNumericText(), txtClubMoraleH = new userNumericText(),
                lblSeparator7 = new Label(), lblSeparator_Copy113 = new Label(), lblSeparator_Copy114 = new Label(),
                lblSeparator_Copy115 = new Label(), lblSeparator_Copy117 = new Label(),
                lblNationality1_Copy2 = new Label(), divisionGrid_Copy = new Grid(),
                txtClubYouthAcademyH = new userNumericText(), lblSeparator_Copy118 = new Label(), lblIntCaps_Copy13 = new Label(),
                txtClubYouthRecruitmentH = new userNumericText(), lblSeparator_Copy123 = new Label(),
                lblSeparator_Copy124 = new Label(), lblIntCaps_Copy14 = new Label(),
                txtClubCorpFacilitiesH = new userNumericText(),
                txtClubReputationL = new userNumericText(), txtClubTrainingFacilitiesL = new userNumericText(),
                txtClubYouthFacilitiesL = new userNumericText(), txtClubMoraleL = new userNumericText(),
                txtClubYouthAcademyL = new userNumericText(), txtClubYouthRecruitmentL = new userNumericText(),
                txtClubCorpFacilitiesL = new userNumericText());
            addLayoutChildren(divisionGrid_Copy, txtClubDivisionName = new TextBox(), btnSelectDivisionClub = new Button());
            btnSelectDivisionClub.Click += btnSelectClubDivision;

            group = addLayoutGroup(gridClubs, grpPersonal2_Copy = new GroupBox());
            addLayoutChildren(group,
                lblIntCaps6 = new Label(), lblIntCaps_Copy6 = new Label(), lblIntCaps_Copy7 = new Label(),
                lblIntCaps_Copy8 = new Label(), lblSeparator8 = new Label(),
                txtClubAvgAttendanceL = new userNumericText(), txtClubAvgAttendanceH = new userNumericText(),
                lblSeparator_Copy116 = new Label(),
                txtClubMinAttendanceL = new userNumericText(), txtClubMinAttendanceH = new userNumericText(),
                lblSeparator_Copy128 = new Label(),
                txtClubMaxAttendanceL = new userNumericText(), txtClubMaxAttendanceH = new userNumericText(),
                lblSeparator_Copy129 = new Label(),
                txtClubStadiumCapL = new userNumericText(), txtClubStadiumCapH = new userNumericText());

            group = addLayoutGroup(gridClubs, grpPersonal2_Copy1 = new GroupBox());
            addLayoutChildren(group,
                lblIntCaps7 = new Label(), lblIntCaps_Copy9 = new Label(), lblIntCaps_Copy10 = new Label(),
                lblIntCaps_Copy11 = new Label(), lblIntCaps_Copy12 = new Label(),
                gridCurrencyField_Copy9 = new Border(), lblContractValueSymb14 = new Label(), txtClubBalanceL = new TextBox(),
                lblContractValueSymb15 = new Label(), txtClubBalanceH = new TextBox(), lblSeparator_Copy119 = new Label(),
                gridCurrencyField_Copy10 = new Border(), lblContractValueSymb16 = new Label(), txtClubTransferSeasonL = new TextBox(),
                lblContractValueSymb17 = new Label(), txtClubTransferSeasonH = new TextBox(), lblSeparator_Copy120 = new Label(),
                gridCurrencyField_Copy11 = new Border(), lblContractValueSymb18 = new Label(), txtClubTransferRemainingL = new TextBox(),
                lblContractValueSymb19 = new Label(), txtClubTransferRemainingH = new TextBox(), lblSeparator_Copy121 = new Label(),
                gridCurrencyField_Copy12 = new Border(), lblContractValueSymb20 = new Label(), txtClubTransferWageBudgetL = new TextBox(),
                lblContractValueSymb21 = new Label(), txtClubTransferWageBudgetH = new TextBox(), lblSeparator_Copy122 = new Label(),
                cmbSugarDaddy = new ComboBox());
            #endregion

            addLayoutChildren(root, btnSaveFilter = new Button());
            btnSaveFilter.Click += btnSaveFilter_Click;
        }
        #endregion
    }
}
