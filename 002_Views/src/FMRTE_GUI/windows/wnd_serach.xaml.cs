/*
 * Declares every named element of the wnd_serach WPF search window, plus one public filter-mode
 * field. The elements are a framed paper background of images, a title, Search, Cancel and Save
 * Filter buttons, and a main TabControl with Players, Staff and Clubs tabs. Each tab holds group
 * boxes of filter inputs. Most numeric inputs come as pairs of userNumericText controls named with
 * L/H or Low/High suffixes and a separator label between them, while money inputs are plain
 * TextBoxes framed by currency borders and symbol labels. Because the class implements
 * IComponentConnector, WPF fills these fields from the window's markup when it is connected, and
 * each one stays null before that.
 */
using FMRTE_Framework;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;
using C = FMRTE_GUI.UserControls.userPlayerPositions;
using static FMRTE_Framework.GameObjects.BusinessObjects.Enums;
using static FMRTE_GUI.Code.GUIHelper;
using static FMRTE_GUI.Code.Helpers;

namespace FMRTE_GUI.windows
{
    partial class wnd_serach : Window, IComponentConnector
    {
        #region -- Globals --
        /// <summary>
        /// The only public field on the window, so code outside the assembly can set or read the
        /// MassFilterType the window works with. Being a value of an enum type, it starts at that
        /// enum's default (zero) value until something assigns it.
        /// </summary>
        public MassFilterType massFilterType;
        #endregion



        /// <summary>
        /// These nine images, named by top, middle and bottom row and by left, middle and right
        /// column, form a three-by-three tiled paper frame. Two names spell "papper" and must be
        /// used exactly as written wherever they are referenced.
        /// </summary>
        internal Image paper_top_left;
        internal Image paper_top_right;
        internal Image paper_top_middle;
        internal Image paper_middle_left;
        internal Image paper_middle_middle;
        internal Image papper_middle_right;
        internal Image paper_bottom_left;
        internal Image paper_bottom_middle;
        internal Image papper_bottom_right;
        /// <summary>
        /// A separate icon image for the top-right corner, kept apart from the nine frame tiles
        /// declared above.
        /// </summary>
        internal Image papper_top_right_Icon;
        /// <summary>
        /// The window title label, reachable from anywhere in the assembly because the field is
        /// internal.
        /// </summary>
        internal Label lblTitle;
        /// <summary>
        /// Window-level buttons that sit outside the tabs, so they stay the same whichever tab or
        /// sub-tab is selected.
        /// </summary>
        internal Button btnSearch;
        internal Button btnCancel;
        /// <summary>
        /// Top-level tab host. Its three TabItems, tabPlayerrs, tabStaff and tabClubs, follow in
        /// that order among the fields below, and each carries its own set of filter controls.
        /// </summary>
        internal TabControl mainTabControl;
        /// <summary>
        /// Players tab item, spelled with a double "r". gridPlayers is its layout grid, and
        /// PlayersTabControl nests the player sub-tabs declared after it.
        /// </summary>
        internal TabItem tabPlayerrs;
        internal Grid gridPlayers;
        /// <summary>
        /// Sub-tab host for player filters: General, Contract, three attribute pages and the PPM
        /// list, declared in that order.
        /// </summary>
        internal TabControl PlayersTabControl;
        /// <summary>
        /// First player sub-tab, holding personal details, reputation, ability, positions and
        /// positional ratings.
        /// </summary>
        internal TabItem tabPlayerGeneral;
        internal Grid gridPlayerGeneral;
        /// <summary>
        /// Personal details group for players. It mixes free text (txtName), a nation combo,
        /// checkboxes and three numeric ranges.
        /// </summary>
        internal GroupBox grpPlayerPersonalDetails;
        internal Label lblNationality1;
        /// <summary>
        /// Nation selector for players. The staff and clubs tabs each have their own separate
        /// nation combo (cmbStaffNation, cmbClubsNation), so changing one leaves the others as they
        /// are.
        /// </summary>
        internal ComboBox cmbNations;
        internal Label lblName;
        /// <summary>
        /// Free-text name filter, a plain TextBox rather than the numeric control used for the
        /// range fields.
        /// </summary>
        internal TextBox txtName;
        internal Label lblAge;
        internal Label lblSeparator;
        internal Label lblEUNational;
        /// <summary>
        /// EU-nation checkbox. A CheckBox in WPF can hold true, false or null when three-state, so
        /// code reading IsChecked has to handle a nullable bool.
        /// </summary>
        internal CheckBox chk_EUNation;
        internal Label lblIntCaps;
        internal Label lblIntCaps_Copy;
        /// <summary>
        /// Age pair. Like every numeric filter here, it is a userNumericText with a Low and a High
        /// control and lblSeparator between them.
        /// </summary>
        internal CustomControls.userNumericText txtAgeLow;
        internal CustomControls.userNumericText txtAgeHigh;
        internal Label lblSeparator_Copy;
        /// <summary>
        /// International caps pair, laid out the same way as the age pair with its own separator
        /// label.
        /// </summary>
        internal CustomControls.userNumericText txtIntCapsLow;
        internal CustomControls.userNumericText txtIntCapsHigh;
        internal Label lblSeparator_Copy1;
        /// <summary>
        /// International goals pair. lblSeparator_Copy1 sits between its two controls.
        /// </summary>
        internal CustomControls.userNumericText txtIntGoalsLow;
        internal CustomControls.userNumericText txtIntGoalsHigh;
        internal Label lblEUNational_Copy;
        /// <summary>
        /// Regen checkbox for players. chk_StaffIsRegen is a separate checkbox on the staff tab.
        /// </summary>
        internal CheckBox chk_PlayerIsRegen;
        internal Label lblNationality1_Copy;
        /// <summary>
        /// Checkbox that sits next to the nationality controls. How it widens or narrows the nation
        /// filter is decided outside this declaration.
        /// </summary>
        internal CheckBox chk_IncludeOtherNats;
        internal Label lblNationality1_Copy1;
        /// <summary>
        /// Division picker row: a grid holding a TextBox for the division name and a button that
        /// selects it. The staff and clubs tabs repeat this row with their own fields.
        /// </summary>
        internal Grid divisionGrid;
        internal TextBox txtDivisionName;
        internal Button btnSelectDivision;
        internal Label lblEUNational_Copy1;
        /// <summary>
        /// Wonderkid checkbox, declared after the division row in the personal group's member
        /// order.
        /// </summary>
        internal CheckBox chk_WonderKid;
        /// <summary>
        /// Player reputation group, with three Low/High pairs for current, world and home
        /// reputation.
        /// </summary>
        internal GroupBox grpPlayerReputation;
        internal Label lblNationality2;
        internal Label lblAge1;
        internal Label lblSeparator1;
        internal Label lblEUNational1;
        /// <summary>
        /// Current reputation pair. The world and home pairs follow with lblSeparator_Copy2 and
        /// lblSeparator_Copy3 between their halves.
        /// </summary>
        internal CustomControls.userNumericText txtRepCurLow;
        internal CustomControls.userNumericText txtRepCurHigh;
        internal Label lblSeparator_Copy2;
        internal CustomControls.userNumericText txtRepWorldLow;
        internal CustomControls.userNumericText txtRepWorldHigh;
        internal Label lblSeparator_Copy3;
        internal CustomControls.userNumericText txtRepHomeLow;
        internal CustomControls.userNumericText txtRepHomeHigh;
        /// <summary>
        /// Ability group, with three pairs named PA, Dif and CA. The names are used as they stand.
        /// </summary>
        internal GroupBox grpAbility;
        internal Label lblNationality3;
        internal Label lblAge2;
        internal Label lblSeparator2;
        internal Label lblEUNational2;
        /// <summary>
        /// PA pair, declared first in the ability group.
        /// </summary>
        internal CustomControls.userNumericText txtPALow;
        internal CustomControls.userNumericText txtPAHigh;
        internal Label lblSeparator_Copy4;
        /// <summary>
        /// Dif pair, sitting between the PA and CA pairs in declaration order.
        /// </summary>
        internal CustomControls.userNumericText txtDifLow;
        internal CustomControls.userNumericText txtDifHigh;
        internal Label lblSeparator_Copy5;
        /// <summary>
        /// CA pair, the last pair of the ability group.
        /// </summary>
        internal CustomControls.userNumericText txtCALow;
        internal CustomControls.userNumericText txtCAHigh;
        /// <summary>
        /// Positions group, holding the custom positions control and one checkbox.
        /// </summary>
        internal GroupBox grpPositions;
        /// <summary>
        /// userPlayerPositions is the same type the file aliases as C. It is a user control rather
        /// than a text field, despite the txt prefix.
        /// </summary>
        internal userPlayerPositions txtPositions;
        /// <summary>
        /// Checkbox paired with the positions control. How it changes position matching is handled
        /// outside this declaration.
        /// </summary>
        internal CheckBox chk_AtLeastPlayerPos;
        /// <summary>
        /// Positional ratings group, with potential and current rating pairs, each with a combo
        /// box.
        /// </summary>
        internal GroupBox grpPlayerPositional;
        internal Label lblNationality4;
        internal Label lblAge3;
        internal Label lblSeparator3;
        /// <summary>
        /// Potential rating pair with short L/H suffixes. cmbPotRating below goes with it.
        /// </summary>
        internal CustomControls.userNumericText txtPotRatL;
        internal CustomControls.userNumericText txtPotRatH;
        internal Label lblSeparator_Copy7;
        /// <summary>
        /// Current rating pair. cmbCurrentRating below goes with it.
        /// </summary>
        internal CustomControls.userNumericText txtCurRatL;
        internal CustomControls.userNumericText txtCurRatH;
        /// <summary>
        /// Two combo boxes, one beside each rating pair. Their items come from the markup or from
        /// code outside this declaration.
        /// </summary>
        internal ComboBox cmbPotRating;
        internal ComboBox cmbCurrentRating;
        /// <summary>
        /// Contract sub-tab. Its root is a Canvas rather than a Grid, so its children are placed by
        /// absolute coordinates.
        /// </summary>
        internal TabItem tabPlayerContract;
        internal Canvas gridPlayerContract;
        /// <summary>
        /// Release clause group: three money ranges with enabling checkboxes, followed by three
        /// single-value wage clauses.
        /// </summary>
        internal GroupBox grpClausules;
        internal Label lblNationality6;
        internal Label lblAge5;
        internal Label lblEUNational4;
        internal Label lblEUNational4_Copy;
        internal Label lblEUNational4_Copy1;
        internal Label lblEUNational4_Copy2;
        /// <summary>
        /// Each clause sits in its own small grid: a checkbox, a label, a bordered currency field
        /// with symbol labels, and Low/High TextBoxes.
        /// </summary>
        internal Grid gridClausule;
        /// <summary>
        /// Minimum release clause checkbox. Its range follows in txtMinReleaseLow and
        /// txtMinReleaseHigh.
        /// </summary>
        internal CheckBox chk_MinimumRelease;
        internal Label lblNationality5_Copy;
        internal Border gridCurrencyField_Copy2;
        internal Label lblContractValueSymb3;
        /// <summary>
        /// Money bounds use plain TextBoxes, not userNumericText, so whatever reads them has to
        /// parse the text, which may be empty or not a number.
        /// </summary>
        internal TextBox txtMinReleaseLow;
        internal Label lblContractValueSymb9;
        /// <summary>
        /// Upper money bound for the minimum release clause. lblSeparator_Copy10 sits between the
        /// two halves.
        /// </summary>
        internal TextBox txtMinReleaseHigh;
        internal Label lblSeparator_Copy10;
        internal Grid gridClausule_Copy;
        /// <summary>
        /// Non-promotion release clause row, with the same layout as the minimum release row.
        /// </summary>
        internal CheckBox chk_NonPromotionRelease;
        internal Label lblNationality5_Copy1;
        internal Border gridCurrencyField_Copy3;
        internal Label lblContractValueSymb4;
        internal TextBox txtNonPromotionLow;
        internal Label lblContractValueSymb10;
        internal TextBox txtNonPromotionHigh;
        internal Label lblSeparator_Copy11;
        internal Grid gridClausule_Copy1;
        /// <summary>
        /// Relegation release clause row, the third and last clause with a Low/High money range.
        /// </summary>
        internal CheckBox chk_RelegationRelease;
        internal Label lblNationality5_Copy2;
        internal Border gridCurrencyField_Copy4;
        internal Label lblContractValueSymb5;
        internal TextBox txtRelegationReleaseLow;
        internal Label lblContractValueSymb11;
        internal TextBox txtRelegationReleaseHigh;
        internal Label lblSeparator_Copy12;
        internal Grid gridClausule_Copy2;
        /// <summary>
        /// The wage clause rows below have a checkbox and one TextBox each, not a range pair.
        /// </summary>
        internal CheckBox chk_YearlyWageRise;
        internal Label lblNationality5_Copy3;
        internal Border gridCurrencyField_Copy5;
        /// <summary>
        /// Single value for the yearly wage rise clause, inside gridCurrencyField_Copy5 with no
        /// symbol labels declared for it.
        /// </summary>
        internal TextBox txtYearlyWageRise;
        internal Grid gridClausule_Copy3;
        /// <summary>
        /// Wage drop clause row. It has a single TextBox like the yearly wage rise row.
        /// </summary>
        internal CheckBox chk_WageDrop;
        internal Label lblNationality5_Copy4;
        internal Border gridCurrencyField_Copy6;
        internal TextBox txtWageDrop;
        internal Grid gridClausule_Copy4;
        /// <summary>
        /// Wage rise clause row, the last of the three single-value clauses.
        /// </summary>
        internal CheckBox chk_WageRise;
        internal Label lblNationality5_Copy5;
        internal Border gridCurrencyField_Copy7;
        internal TextBox txtWageRise;
        /// <summary>
        /// Contract details group: contract type and contract combos, three money ranges and a team
        /// picker.
        /// </summary>
        internal GroupBox grpDetails;
        internal Label lblNationality5;
        /// <summary>
        /// Contract type selector. cmbContract below is a separate combo in the same group.
        /// </summary>
        internal ComboBox cmbContractType;
        internal Label lblName1;
        internal Label lblEUNational3;
        internal Label lblIntCaps1;
        internal ComboBox cmbContract;
        internal Label lblName1_Copy;
        internal Border gridCurrencyField;
        internal Label lblContractValueSymb;
        /// <summary>
        /// Contract value money range, with lblContractValueSymb and lblContractValueSymb6 as its
        /// currency symbol labels.
        /// </summary>
        internal TextBox txtContractValueL;
        internal Label lblContractValueSymb6;
        internal TextBox txtContractValueH;
        internal Label lblSeparator_Copy6;
        internal Border gridCurrencyField_Copy;
        internal Label lblContractValueSymb1;
        /// <summary>
        /// Asking value money range, framed by gridCurrencyField_Copy.
        /// </summary>
        internal TextBox txtContractAskValueL;
        internal Label lblContractValueSymb2;
        internal TextBox txtContractAskValueH;
        internal Label lblSeparator_Copy8;
        internal Border gridCurrencyField_Copy1;
        internal Label lblContractValueSymb7;
        /// <summary>
        /// Wages money range, the third range in the details group.
        /// </summary>
        internal TextBox txtContractWagesL;
        internal Label lblContractValueSymb8;
        internal TextBox txtContractWagesH;
        internal Label lblSeparator_Copy9;
        internal Label lblName1_Copy3;
        /// <summary>
        /// Team name box filled through btnPlayerSelectTeam. The staff tab has its own pair of the
        /// same kind.
        /// </summary>
        internal TextBox txtPlayerContractTeamName;
        internal Button btnPlayerSelectTeam;
        /// <summary>
        /// Status group with two combos, one for team status and one for transfer status.
        /// </summary>
        internal GroupBox grpStatus;
        internal Label lblNationality8;
        internal Label lblAge7;
        internal ComboBox cmbTeamStatus;
        internal ComboBox cmbTransferStatus;
        /// <summary>
        /// First player attribute sub-tab, holding two groups of Low/High pairs.
        /// </summary>
        internal TabItem tabPlayerAttr1;
        internal Grid gridPlayerAttr1;
        /// <summary>
        /// Fourteen attribute pairs, Crossing through LongThrows, with one separator label for each
        /// pair.
        /// </summary>
        internal GroupBox grpTechAttributes;
        /// <summary>
        /// Short L/H suffixes are used for attribute pairs, unlike the Low/High spelling on the
        /// general tab.
        /// </summary>
        internal CustomControls.userNumericText txtCrossingL;
        internal CustomControls.userNumericText txtCrossingH;
        internal CustomControls.userNumericText txtDribblingL;
        internal CustomControls.userNumericText txtDribblingH;
        internal CustomControls.userNumericText txtFinishingL;
        internal CustomControls.userNumericText txtFinishingH;
        internal CustomControls.userNumericText txtHeadingL;
        internal CustomControls.userNumericText txtHeadingH;
        internal CustomControls.userNumericText txtLongShotsL;
        internal CustomControls.userNumericText txtLongShotsH;
        internal CustomControls.userNumericText txtMarkingL;
        internal CustomControls.userNumericText txtMarkingH;
        internal CustomControls.userNumericText txtPassingL;
        internal CustomControls.userNumericText txtPassingH;
        internal CustomControls.userNumericText txtTacklingL;
        internal CustomControls.userNumericText txtTacklingH;
        internal CustomControls.userNumericText txtFirstTouchL;
        internal CustomControls.userNumericText txtFirstTouchH;
        internal CustomControls.userNumericText txtTechniqueL;
        internal CustomControls.userNumericText txtTechniqueH;
        internal CustomControls.userNumericText txtPenaltyL;
        internal CustomControls.userNumericText txtPenaltyH;
        internal CustomControls.userNumericText txtCornerL;
        internal CustomControls.userNumericText txtCornerH;
        internal CustomControls.userNumericText txtFreeKickL;
        internal CustomControls.userNumericText txtFreeKickH;
        internal CustomControls.userNumericText txtLongThrowsL;
        internal CustomControls.userNumericText txtLongThrowsH;
        /// <summary>
        /// Separator labels are numbered Copy13 to Copy26. Their order does not match any
        /// particular attribute pair by name.
        /// </summary>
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
        /// <summary>
        /// Second group on the first attribute page, with eleven pairs from AerialAb to Throwing.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy;
        internal CustomControls.userNumericText txtAerialAbL;
        internal CustomControls.userNumericText txtAerialAbH;
        internal CustomControls.userNumericText txtCommandOfAreaL;
        internal CustomControls.userNumericText txtCommandOfAreaH;
        internal CustomControls.userNumericText txtCommunicationL;
        internal CustomControls.userNumericText txtCommunicationH;
        internal CustomControls.userNumericText txtEccentricityL;
        internal CustomControls.userNumericText txtEccentricityH;
        internal CustomControls.userNumericText txtHandlingL;
        internal CustomControls.userNumericText txtHandlingH;
        internal CustomControls.userNumericText txtKickingL;
        internal CustomControls.userNumericText txtKickingH;
        internal CustomControls.userNumericText txtOneOnOnesL;
        internal CustomControls.userNumericText txtOneOnOnesH;
        internal CustomControls.userNumericText txtReflexesL;
        internal CustomControls.userNumericText txtReflexesH;
        internal CustomControls.userNumericText txtRushingOutL;
        internal CustomControls.userNumericText txtRushingOutH;
        internal CustomControls.userNumericText txtTendencyPunchL;
        internal CustomControls.userNumericText txtTendencyPunchH;
        internal CustomControls.userNumericText txtThrowingL;
        internal CustomControls.userNumericText txtThrowingH;
        /// <summary>
        /// Separator labels Copy27 to Copy37, one for each of the eleven pairs above.
        /// </summary>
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
        /// <summary>
        /// Second player attribute sub-tab, holding two more groups of pairs.
        /// </summary>
        internal TabItem tabPlayerAttr2;
        internal Grid gridPlayerAttr2;
        internal GroupBox grpTechAttributes1;
        /// <summary>
        /// Fourteen pairs from Aggression to WorkRate, with separators Copy38 to Copy51 below.
        /// </summary>
        internal CustomControls.userNumericText txtAggressionL;
        internal CustomControls.userNumericText txtAggressionH;
        internal CustomControls.userNumericText txtAnticipationL;
        internal CustomControls.userNumericText txtAnticipationH;
        internal CustomControls.userNumericText txtBraveryL;
        internal CustomControls.userNumericText txtBraveryH;
        internal CustomControls.userNumericText txtComposureL;
        internal CustomControls.userNumericText txtComposureH;
        internal CustomControls.userNumericText txtConcentrationL;
        internal CustomControls.userNumericText txtConcentrationH;
        internal CustomControls.userNumericText txtCreativityL;
        internal CustomControls.userNumericText txtCreativityH;
        internal CustomControls.userNumericText txtDecisionsL;
        internal CustomControls.userNumericText txtDecisionsH;
        internal CustomControls.userNumericText txtDeterminationL;
        internal CustomControls.userNumericText txtDeterminationH;
        internal CustomControls.userNumericText txtFlairL;
        internal CustomControls.userNumericText txtFlairH;
        internal CustomControls.userNumericText txtInfluenceL;
        internal CustomControls.userNumericText txtInfluenceH;
        internal CustomControls.userNumericText txtOffTheBallL;
        internal CustomControls.userNumericText txtOffTheBallH;
        internal CustomControls.userNumericText txtPositioningL;
        internal CustomControls.userNumericText txtPositioningH;
        internal CustomControls.userNumericText txtTeamWorkL;
        internal CustomControls.userNumericText txtTeamWorkH;
        internal CustomControls.userNumericText txtWorkRateL;
        internal CustomControls.userNumericText txtWorkRateH;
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
        /// <summary>
        /// Eight pairs from Adaptability to Controversy. The staff tab has a second set with a "2"
        /// suffix.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy1;
        /// <summary>
        /// These player fields have no suffix. The staff copies end in L2/H2, and mixing the two
        /// sets up would read the wrong tab's values.
        /// </summary>
        internal CustomControls.userNumericText txtAdaptabilityL;
        internal CustomControls.userNumericText txtAdaptabilityH;
        internal CustomControls.userNumericText txtAmbitionL;
        internal CustomControls.userNumericText txtAmbitionH;
        internal CustomControls.userNumericText txtLoyaltyL;
        internal CustomControls.userNumericText txtLoyaltyH;
        internal CustomControls.userNumericText txtPressureL;
        internal CustomControls.userNumericText txtPressureH;
        internal CustomControls.userNumericText txtProfessionalL;
        internal CustomControls.userNumericText txtProfessionalH;
        internal CustomControls.userNumericText txtSportsmanshipL;
        internal CustomControls.userNumericText txtSportsmanshipH;
        internal CustomControls.userNumericText txtTemperamentL;
        internal CustomControls.userNumericText txtTemperamentH;
        internal CustomControls.userNumericText txtControversyL;
        internal CustomControls.userNumericText txtControversyH;
        internal Label lblSeparator_Copy52;
        internal Label lblSeparator_Copy53;
        internal Label lblSeparator_Copy54;
        internal Label lblSeparator_Copy55;
        internal Label lblSeparator_Copy56;
        internal Label lblSeparator_Copy57;
        internal Label lblSeparator_Copy58;
        internal Label lblSeparator_Copy59;
        /// <summary>
        /// Third player attribute sub-tab, with three groups.
        /// </summary>
        internal TabItem tabPlayerAttr3;
        internal Grid gridPlayerAttr3;
        internal GroupBox grpTechAttributes2;
        /// <summary>
        /// Nine pairs from Acceleration to InjuryPron. Stamia is spelled as it stands in txtStamiaL
        /// and txtStamiaH.
        /// </summary>
        internal CustomControls.userNumericText txtAccelerationL;
        internal CustomControls.userNumericText txtAccelerationH;
        internal CustomControls.userNumericText txtAgilityL;
        internal CustomControls.userNumericText txtAgilityH;
        internal CustomControls.userNumericText txtBalanceL;
        internal CustomControls.userNumericText txtBalanceH;
        internal CustomControls.userNumericText txtJumpingL;
        internal CustomControls.userNumericText txtJumpingH;
        internal CustomControls.userNumericText txtNaturalFitnessL;
        internal CustomControls.userNumericText txtNaturalFitnessH;
        internal CustomControls.userNumericText txtPaceL;
        internal CustomControls.userNumericText txtPaceH;
        internal CustomControls.userNumericText txtStamiaL;
        internal CustomControls.userNumericText txtStamiaH;
        internal CustomControls.userNumericText txtStrengthL;
        internal CustomControls.userNumericText txtStrengthH;
        internal CustomControls.userNumericText txtInjuryPronL;
        internal CustomControls.userNumericText txtInjuryPronH;
        internal Label lblSeparator_Copy60;
        internal Label lblSeparator_Copy61;
        internal Label lblSeparator_Copy62;
        internal Label lblSeparator_Copy63;
        internal Label lblSeparator_Copy64;
        internal Label lblSeparator_Copy65;
        internal Label lblSeparator_Copy66;
        internal Label lblSeparator_Copy67;
        internal Label lblSeparator_Copy68;
        /// <summary>
        /// Four pairs: Consistency, Dirtiness, ImpMatches and Versatility.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy2;
        internal CustomControls.userNumericText txtConsistencyL;
        internal CustomControls.userNumericText txtConsistencyH;
        internal CustomControls.userNumericText txtDirtinessL;
        internal CustomControls.userNumericText txtDirtinessH;
        internal CustomControls.userNumericText txtImpMatchesL;
        internal CustomControls.userNumericText txtImpMatchesH;
        internal CustomControls.userNumericText txtVersatilityL;
        internal CustomControls.userNumericText txtVersatilityH;
        internal Label lblSeparator_Copy74;
        internal Label lblSeparator_Copy75;
        internal Label lblSeparator_Copy76;
        internal Label lblSeparator_Copy77;
        /// <summary>
        /// Foot pairs for the left and right foot, with two separator labels.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy3;
        internal CustomControls.userNumericText txtLeftFootL;
        internal CustomControls.userNumericText txtLeftFootH;
        internal CustomControls.userNumericText txtRightFootL;
        internal CustomControls.userNumericText txtRightFootH;
        internal Label lblSeparator_Copy69;
        internal Label lblSeparator_Copy70;
        /// <summary>
        /// PPM sub-tab: a list box with Clear and Select All buttons.
        /// </summary>
        internal TabItem tabPlayerPPM;
        internal Grid gridPlayerPPM;
        /// <summary>
        /// List box of PPM entries. btnClear and btnSelectAll below act on this list in the
        /// window's handlers.
        /// </summary>
        internal ListBox listPPM;
        internal Button btnClear;
        internal Button btnSelectAll;
        /// <summary>
        /// Staff tab. It is laid out like the players tab, with its own sub-tab host.
        /// </summary>
        internal TabItem tabStaff;
        /// <summary>
        /// Staff sub-tab host. Only grids are declared for its pages, with no TabItem fields.
        /// </summary>
        internal TabControl PlayersTabControl1;
        /// <summary>
        /// Staff general page grid, with personal, reputation, ability, contract and training
        /// groups.
        /// </summary>
        internal Grid gridStaffGeneral;
        internal GroupBox grpStaffPersonal;
        /// <summary>
        /// Staff age, international caps and goals pairs, each a userNumericText Low/High pair.
        /// </summary>
        internal CustomControls.userNumericText txtStaffAgeL;
        internal CustomControls.userNumericText txtStaffAgeH;
        internal CustomControls.userNumericText txtStaffIntCapsL;
        internal CustomControls.userNumericText txtStaffIntCapsH;
        internal CustomControls.userNumericText txtStaffIntGoalsL;
        internal CustomControls.userNumericText txtStaffIntGoalsH;
        internal Label lblNationality7;
        internal Label lblName2;
        internal Label lblAge4;
        internal Label lblEUNational5;
        internal Label lblIntCaps2;
        internal Label lblIntCaps_Copy1;
        /// <summary>
        /// Staff nation combo and name box, kept separate from the player versions.
        /// </summary>
        internal ComboBox cmbStaffNation;
        internal TextBox txtStaffName;
        internal Label lblSeparator4;
        /// <summary>
        /// EU-national checkbox for staff. It is independent of chk_EUNation on the players tab.
        /// </summary>
        internal CheckBox chk_StaffEUNational;
        internal Label lblSeparator_Copy71;
        internal Label lblSeparator_Copy72;
        internal Label lblEUNational5_Copy;
        /// <summary>
        /// Regen checkbox for staff.
        /// </summary>
        internal CheckBox chk_StaffIsRegen;
        internal Grid divisionGrid_Copy1;
        /// <summary>
        /// Division picker for staff, made of a name box and a select button in divisionGrid_Copy1.
        /// </summary>
        internal TextBox txtDivisionNameStaff;
        internal Button btnStaffSelectDivision;
        /// <summary>
        /// Staff reputation group with three pairs: current, world and home.
        /// </summary>
        internal GroupBox grpStaffReputation;
        internal CustomControls.userNumericText txtStaffCurrentRepL;
        internal CustomControls.userNumericText txtStaffCurrentRepH;
        internal CustomControls.userNumericText txtStaffWorldRepL;
        internal CustomControls.userNumericText txtStaffWorldRepH;
        internal CustomControls.userNumericText txtStaffHomeRepL;
        internal CustomControls.userNumericText txtStaffHomeRepH;
        internal Label lblNationality9;
        internal Label lblAge6;
        internal Label lblEUNational6;
        internal Label lblSeparator5;
        internal Label lblSeparator_Copy73;
        internal Label lblSeparator_Copy78;
        /// <summary>
        /// Staff ability group with PA, CA and CAPADif pairs.
        /// </summary>
        internal GroupBox grpStaffAbility;
        internal CustomControls.userNumericText txtStaffPAL;
        internal CustomControls.userNumericText txtStaffPAH;
        internal CustomControls.userNumericText txtStaffCAL;
        internal CustomControls.userNumericText txtStaffCAH;
        /// <summary>
        /// The CAPADif pair comes last in the staff ability fields, while on the player tab the Dif
        /// pair sits between PA and CA.
        /// </summary>
        internal CustomControls.userNumericText txtStaffCAPADifL;
        internal CustomControls.userNumericText txtStaffCAPADifH;
        internal Label lblNationality10;
        internal Label lblAge8;
        internal Label lblEUNational7;
        internal Label lblSeparator6;
        internal Label lblSeparator_Copy80;
        internal Label lblSeparator6_Copy;
        /// <summary>
        /// Staff contract group: contract combo, wages money range, job type combo and team picker.
        /// </summary>
        internal GroupBox grpStaffContract;
        internal Label lblIntCaps4;
        internal Label lblName1_Copy2;
        internal Label lblName4_Copy;
        internal Label lblName1_Copy1;
        /// <summary>
        /// Staff contract selector, separate from the player cmbContract.
        /// </summary>
        internal ComboBox cmbStaffContract;
        internal Border gridCurrencyField_Copy17;
        internal Label lblContractValueSymb28;
        /// <summary>
        /// Staff wages money range in plain TextBoxes, so it is read from text like the other money
        /// bounds.
        /// </summary>
        internal TextBox txtStaffContractWagesL;
        internal Label lblContractValueSymb29;
        internal TextBox txtStaffContractWagesH;
        internal Label lblSeparator_Copy151;
        /// <summary>
        /// Job type combo for staff. It has no counterpart on the players tab.
        /// </summary>
        internal ComboBox cmbStaffJobType;
        /// <summary>
        /// Staff team name box filled through btnStaffSelectTeam.
        /// </summary>
        internal TextBox txtStaffContractTeamName;
        internal Button btnStaffSelectTeam;
        /// <summary>
        /// Staff training rating group with nine pairs, from Strength to SetPieces.
        /// </summary>
        internal GroupBox grpStaffTrainingRating;
        internal CustomControls.userNumericText txtStaffTrainingStrengthL;
        internal CustomControls.userNumericText txtStaffTrainingStrengthH;
        internal CustomControls.userNumericText txtStaffTrainingAerobicL;
        internal CustomControls.userNumericText txtStaffTrainingAerobicH;
        internal CustomControls.userNumericText txtStaffTrainingGkL;
        internal CustomControls.userNumericText txtStaffTrainingGkH;
        internal CustomControls.userNumericText txtStaffTrainingTacticsL;
        internal CustomControls.userNumericText txtStaffTrainingTacticsH;
        internal CustomControls.userNumericText txtStaffTrainingBallControlL;
        internal CustomControls.userNumericText txtStaffTrainingBallControlH;
        internal CustomControls.userNumericText txtStaffTrainingDefendingL;
        internal CustomControls.userNumericText txtStaffTrainingDefendingH;
        internal CustomControls.userNumericText txtStaffTrainingAttackingL;
        internal CustomControls.userNumericText txtStaffTrainingAttackingH;
        internal CustomControls.userNumericText txtStaffTrainingShootingL;
        internal CustomControls.userNumericText txtStaffTrainingShootingH;
        internal CustomControls.userNumericText txtStaffTrainingSetPiecesL;
        internal CustomControls.userNumericText txtStaffTrainingSetPiecesH;
        internal Label lblSeparator_Copy79;
        internal Label lblSeparator_Copy81;
        internal Label lblSeparator_Copy150;
        internal Label lblSeparator_Copy152;
        internal Label lblSeparator_Copy153;
        internal Label lblSeparator_Copy154;
        internal Label lblSeparator_Copy155;
        internal Label lblSeparator_Copy156;
        internal Label lblSeparator_Copy157;
        /// <summary>
        /// Grid for the first staff attribute page, with two groups.
        /// </summary>
        internal Grid gridStaffAttr1;
        internal GroupBox grpTechAttributes3;
        /// <summary>
        /// Ten staff coaching pairs, from Attacking to WorkYoung.
        /// </summary>
        internal CustomControls.userNumericText txtStaffAttackingL;
        internal CustomControls.userNumericText txtStaffAttackingH;
        internal CustomControls.userNumericText txtStaffDefendingL;
        internal CustomControls.userNumericText txtStaffDefendingH;
        internal CustomControls.userNumericText txtStaffFitnessL;
        internal CustomControls.userNumericText txtStaffFitnessH;
        internal CustomControls.userNumericText txtStaffGoalKeepersL;
        internal CustomControls.userNumericText txtStaffGoalKeepersH;
        internal CustomControls.userNumericText txtStaffMentalL;
        internal CustomControls.userNumericText txtStaffMentalH;
        internal CustomControls.userNumericText txtStaffPlayerL;
        internal CustomControls.userNumericText txtStaffPlayerH;
        internal CustomControls.userNumericText txtStaffTacticalL;
        internal CustomControls.userNumericText txtStaffTacticalH;
        internal CustomControls.userNumericText txtStaffTechnicalL;
        internal CustomControls.userNumericText txtStaffTechnicalH;
        internal CustomControls.userNumericText txtStaffManManagementL;
        internal CustomControls.userNumericText txtStaffManManagementH;
        internal CustomControls.userNumericText txtStaffWorkYoungL;
        internal CustomControls.userNumericText txtStaffWorkYoungH;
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
        /// <summary>
        /// Seven pairs: Determination, JudgingCA, JudgingPA, LevelDiscip, Motivating, Physiotherapy
        /// and TacticalKnowledge.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy4;
        internal CustomControls.userNumericText txtStaffDeterminationL;
        internal CustomControls.userNumericText txtStaffDeterminationH;
        internal CustomControls.userNumericText txtStaffJudgingCAL;
        internal CustomControls.userNumericText txtStaffJudgingCAH;
        internal CustomControls.userNumericText txtStaffJudgingPAL;
        internal CustomControls.userNumericText txtStaffJudgingPAH;
        internal CustomControls.userNumericText txtStaffLevelDiscipL;
        internal CustomControls.userNumericText txtStaffLevelDiscipH;
        internal CustomControls.userNumericText txtStaffMotivatingL;
        internal CustomControls.userNumericText txtStaffMotivatingH;
        internal CustomControls.userNumericText txtStaffPhysiotherapyL;
        internal CustomControls.userNumericText txtStaffPhysiotherapyH;
        internal CustomControls.userNumericText txtStaffTacticalKnowledgeL;
        internal CustomControls.userNumericText txtStaffTacticalKnowledgeH;
        internal Label lblSeparator_Copy102;
        internal Label lblSeparator_Copy103;
        internal Label lblSeparator_Copy104;
        internal Label lblSeparator_Copy105;
        internal Label lblSeparator_Copy106;
        internal Label lblSeparator_Copy107;
        internal Label lblSeparator_Copy108;
        /// <summary>
        /// Grid for the second staff attribute page.
        /// </summary>
        internal Grid gridStaffAttr2;
        internal GroupBox grpTechAttributes_Copy8;
        /// <summary>
        /// Four NonTac pairs: Buying, HardnessTraining, MindGames and SquadRotation.
        /// </summary>
        internal CustomControls.userNumericText txtStaffNonTacBuyingL;
        internal CustomControls.userNumericText txtStaffNonTacBuyingH;
        internal CustomControls.userNumericText txtStaffNonTacHardnessTrainingL;
        internal CustomControls.userNumericText txtStaffNonTacHardnessTrainingH;
        internal CustomControls.userNumericText txtStaffNonTacMindGamesL;
        internal CustomControls.userNumericText txtStaffNonTacMindGamesH;
        internal CustomControls.userNumericText txtStaffNonTacSquadRotationL;
        internal CustomControls.userNumericText txtStaffNonTacSquadRotationH;
        internal Label lblSeparator_Copy82;
        internal Label lblSeparator_Copy83;
        internal Label lblSeparator_Copy84;
        internal Label lblSeparator_Copy85;
        internal GroupBox grpTechAttributes_Copy9;
        /// <summary>
        /// Fourteen TacAtt pairs, from Attacking to Width.
        /// </summary>
        internal CustomControls.userNumericText txtStaffTacAttAttackingL;
        internal CustomControls.userNumericText txtStaffTacAttAttackingH;
        internal CustomControls.userNumericText txtStaffTacAttDepthL;
        internal CustomControls.userNumericText txtStaffTacAttDepthH;
        internal CustomControls.userNumericText txtStaffTacAttDirectnessL;
        internal CustomControls.userNumericText txtStaffTacAttDirectnessH;
        internal CustomControls.userNumericText txtStaffTacAttFlamboyancyL;
        internal CustomControls.userNumericText txtStaffTacAttFlamboyancyH;
        internal CustomControls.userNumericText txtStaffTacAttFlexibilityL;
        internal CustomControls.userNumericText txtStaffTacAttFlexibilityH;
        internal CustomControls.userNumericText txtStaffTacAttFreeRolesL;
        internal CustomControls.userNumericText txtStaffTacAttFreeRolesH;
        internal CustomControls.userNumericText txtStaffTacAttMarkingL;
        internal CustomControls.userNumericText txtStaffTacAttMarkingH;
        internal CustomControls.userNumericText txtStaffTacAttOffsideL;
        internal CustomControls.userNumericText txtStaffTacAttOffsideH;
        internal CustomControls.userNumericText txtStaffTacAttPressingL;
        internal CustomControls.userNumericText txtStaffTacAttPressingH;
        internal CustomControls.userNumericText txtStaffTacAttSittingBackL;
        internal CustomControls.userNumericText txtStaffTacAttSittingBackH;
        internal CustomControls.userNumericText txtStaffTacAttTempoL;
        internal CustomControls.userNumericText txtStaffTacAttTempoH;
        internal CustomControls.userNumericText txtStaffTacAttUsePlaymakerL;
        internal CustomControls.userNumericText txtStaffTacAttUsePlaymakerH;
        internal CustomControls.userNumericText txtStaffTacAttUseSubsL;
        internal CustomControls.userNumericText txtStaffTacAttUseSubsH;
        internal CustomControls.userNumericText txtStaffTacAttWidthL;
        internal CustomControls.userNumericText txtStaffTacAttWidthH;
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
        /// <summary>
        /// Grid for the third staff attribute page.
        /// </summary>
        internal Grid gridStaffAttr3;
        internal GroupBox grpTechAttributes_Copy6;
        /// <summary>
        /// Staff copies of the eight mental pairs, with an L2/H2 suffix to keep them distinct from
        /// the player fields.
        /// </summary>
        internal CustomControls.userNumericText txtAdaptabilityL2;
        internal CustomControls.userNumericText txtAdaptabilityH2;
        internal CustomControls.userNumericText txtAmbitionL2;
        internal CustomControls.userNumericText txtAmbitionH2;
        internal CustomControls.userNumericText txtLoyaltyL2;
        internal CustomControls.userNumericText txtLoyaltyH2;
        internal CustomControls.userNumericText txtPressureL2;
        internal CustomControls.userNumericText txtPressureH2;
        internal CustomControls.userNumericText txtProfessionalL2;
        internal CustomControls.userNumericText txtProfessionalH2;
        internal CustomControls.userNumericText txtSportsmanshipL2;
        internal CustomControls.userNumericText txtSportsmanshipH2;
        internal CustomControls.userNumericText txtTemperamentL2;
        internal CustomControls.userNumericText txtTemperamentH2;
        internal CustomControls.userNumericText txtControversyL2;
        internal CustomControls.userNumericText txtControversyH2;
        internal Label lblSeparator_Copy135;
        internal Label lblSeparator_Copy136;
        internal Label lblSeparator_Copy137;
        internal Label lblSeparator_Copy138;
        internal Label lblSeparator_Copy139;
        internal Label lblSeparator_Copy140;
        internal Label lblSeparator_Copy141;
        internal Label lblSeparator_Copy142;
        /// <summary>
        /// Four ChairMan pairs: Business, Interference, Patience and Resources.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy7;
        internal CustomControls.userNumericText txtStaffChairManBusinessL;
        internal CustomControls.userNumericText txtStaffChairManBusinessH;
        internal CustomControls.userNumericText txtStaffChairManInterferenceL;
        internal CustomControls.userNumericText txtStaffChairManInterferenceH;
        internal CustomControls.userNumericText txtStaffChairManPatienceL;
        internal CustomControls.userNumericText txtStaffChairManPatienceH;
        internal CustomControls.userNumericText txtStaffChairManResourcesL;
        internal CustomControls.userNumericText txtStaffChairManResourcesH;
        internal Label lblSeparator_Copy143;
        internal Label lblSeparator_Copy144;
        internal Label lblSeparator_Copy145;
        internal Label lblSeparator_Copy146;
        /// <summary>
        /// Seven Roles pairs, covering AssMng, Coach, FitCoach, GkCoach, Mang, Physio and Scout.
        /// </summary>
        internal GroupBox grpTechAttributes_Copy10;
        internal CustomControls.userNumericText txtStaffRolesAssMngL;
        internal CustomControls.userNumericText txtStaffRolesAssMngH;
        internal CustomControls.userNumericText txtStaffRolesCoachL;
        internal CustomControls.userNumericText txtStaffRolesCoachH;
        internal CustomControls.userNumericText txtStaffRolesFitCoachL;
        internal CustomControls.userNumericText txtStaffRolesFitCoachH;
        internal CustomControls.userNumericText txtStaffRolesGkCoachL;
        internal CustomControls.userNumericText txtStaffRolesGkCoachH;
        internal CustomControls.userNumericText txtStaffRolesMangL;
        internal CustomControls.userNumericText txtStaffRolesMangH;
        internal CustomControls.userNumericText txtStaffRolesPhysioL;
        internal CustomControls.userNumericText txtStaffRolesPhysioH;
        internal CustomControls.userNumericText txtStaffRolesScoutL;
        internal CustomControls.userNumericText txtStaffRolesScoutH;
        internal Label lblSeparator_Copy147;
        internal Label lblSeparator_Copy148;
        internal Label lblSeparator_Copy149;
        internal Label lblSeparator_Copy162;
        internal Label lblSeparator_Copy163;
        internal Label lblSeparator_Copy164;
        internal Label lblSeparator_Copy165;
        /// <summary>
        /// Clubs tab, with its personal, attendance and finance groups.
        /// </summary>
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
        internal ComboBox cmbClubsNation;
        internal TextBox txtClubName;
        /// <summary>
        /// Club age average pair. It is the only club pair whose Low and High fields are declared
        /// next to each other.
        /// </summary>
        internal CustomControls.userNumericText txtClubAgeAverageL;
        internal CustomControls.userNumericText txtClubAgeAverageH;
        /// <summary>
        /// Upper bounds for several club pairs are declared here. Their Low halves come later, from
        /// txtClubReputationL onward.
        /// </summary>
        internal CustomControls.userNumericText txtClubReputationH;
        internal CustomControls.userNumericText txtClubTrainingFacilitiesH;
        /// <summary>
        /// Club status combo, declared in the middle of the numeric fields.
        /// </summary>
        internal ComboBox cmbClubStatus;
        internal CustomControls.userNumericText txtClubYouthFacilitiesH;
        internal CustomControls.userNumericText txtClubMoraleH;
        internal Label lblSeparator7;
        internal Label lblSeparator_Copy113;
        internal Label lblSeparator_Copy114;
        internal Label lblSeparator_Copy115;
        internal Label lblSeparator_Copy117;
        internal Label lblNationality1_Copy2;
        internal Grid divisionGrid_Copy;
        internal TextBox txtClubDivisionName;
        internal Button btnSelectDivisionClub;
        /// <summary>
        /// Youth academy, youth recruitment and corporate facilities uppers. Their Low halves are
        /// among the fields declared from txtClubReputationL on.
        /// </summary>
        internal CustomControls.userNumericText txtClubYouthAcademyH;
        internal Label lblSeparator_Copy118;
        internal Label lblIntCaps_Copy13;
        internal CustomControls.userNumericText txtClubYouthRecruitmentH;
        internal Label lblSeparator_Copy123;
        internal Label lblSeparator_Copy124;
        internal Label lblIntCaps_Copy14;
        internal CustomControls.userNumericText txtClubCorpFacilitiesH;
        /// <summary>
        /// Low halves for the club pairs whose High fields appear above. Each L here has a matching
        /// H of the same stem.
        /// </summary>
        internal CustomControls.userNumericText txtClubReputationL;
        internal CustomControls.userNumericText txtClubTrainingFacilitiesL;
        internal CustomControls.userNumericText txtClubYouthFacilitiesL;
        internal CustomControls.userNumericText txtClubMoraleL;
        internal CustomControls.userNumericText txtClubYouthAcademyL;
        internal CustomControls.userNumericText txtClubYouthRecruitmentL;
        internal CustomControls.userNumericText txtClubCorpFacilitiesL;
        /// <summary>
        /// Attendance group with four pairs: average, minimum and maximum attendance, and stadium
        /// capacity.
        /// </summary>
        internal GroupBox grpPersonal2_Copy;
        internal Label lblIntCaps6;
        internal Label lblIntCaps_Copy6;
        internal Label lblIntCaps_Copy7;
        internal Label lblIntCaps_Copy8;
        internal Label lblSeparator8;
        internal CustomControls.userNumericText txtClubAvgAttendanceL;
        internal CustomControls.userNumericText txtClubAvgAttendanceH;
        internal Label lblSeparator_Copy116;
        internal CustomControls.userNumericText txtClubMinAttendanceL;
        internal CustomControls.userNumericText txtClubMinAttendanceH;
        internal Label lblSeparator_Copy128;
        internal CustomControls.userNumericText txtClubMaxAttendanceL;
        internal CustomControls.userNumericText txtClubMaxAttendanceH;
        internal Label lblSeparator_Copy129;
        internal CustomControls.userNumericText txtClubStadiumCapL;
        internal CustomControls.userNumericText txtClubStadiumCapH;
        /// <summary>
        /// Club finance group with four money ranges held in plain TextBoxes.
        /// </summary>
        internal GroupBox grpPersonal2_Copy1;
        internal Label lblIntCaps7;
        internal Label lblIntCaps_Copy9;
        internal Label lblIntCaps_Copy10;
        internal Label lblIntCaps_Copy11;
        internal Label lblIntCaps_Copy12;
        internal Border gridCurrencyField_Copy9;
        internal Label lblContractValueSymb14;
        /// <summary>
        /// Club balance range, with lblContractValueSymb14 and lblContractValueSymb15 as its symbol
        /// labels.
        /// </summary>
        internal TextBox txtClubBalanceL;
        internal Label lblContractValueSymb15;
        internal TextBox txtClubBalanceH;
        internal Label lblSeparator_Copy119;
        internal Border gridCurrencyField_Copy10;
        internal Label lblContractValueSymb16;
        /// <summary>
        /// Transfer budget for the season, framed by gridCurrencyField_Copy10.
        /// </summary>
        internal TextBox txtClubTransferSeasonL;
        internal Label lblContractValueSymb17;
        internal TextBox txtClubTransferSeasonH;
        internal Label lblSeparator_Copy120;
        internal Border gridCurrencyField_Copy11;
        internal Label lblContractValueSymb18;
        /// <summary>
        /// Remaining transfer budget range.
        /// </summary>
        internal TextBox txtClubTransferRemainingL;
        internal Label lblContractValueSymb19;
        internal TextBox txtClubTransferRemainingH;
        internal Label lblSeparator_Copy121;
        internal Border gridCurrencyField_Copy12;
        internal Label lblContractValueSymb20;
        /// <summary>
        /// Wage budget range, the last money field of the clubs tab.
        /// </summary>
        internal TextBox txtClubTransferWageBudgetL;
        internal Label lblContractValueSymb21;
        internal TextBox txtClubTransferWageBudgetH;
        internal Label lblSeparator_Copy122;
        /// <summary>
        /// Combo box named cmbSugarDaddy, used as it stands. Its items come from outside this
        /// declaration.
        /// </summary>
        internal ComboBox cmbSugarDaddy;
        /// <summary>
        /// Save Filter button, placed outside the tab fields. It is likely tied to Newtonsoft.Json
        /// and Microsoft.Win32, which this file imports.
        /// </summary>
        internal Button btnSaveFilter;
        /// <summary>
        /// The only private member. Being a bool, it starts false, and nothing in this declaration
        /// sets it.
        /// </summary>
        private bool _contentLoaded;
    }
}
