/*
 * Holds a player's scouting attribute values as short numbers, fills them from application
 * settings according to a position, and reduces them to two weighted totals. A constructor picks
 * one of the position initializers. That initializer writes
 * Settings.Default.ScoutAttributeMaxValue into this class's properties and fields and into the
 * owned ScoutPersonalityAttributes object, and the constructor then calls
 * RunFunctionToCalculateDoublePosValues. That method sums this object's public short properties by
 * reflection, split by comparison with Settings.Default.ScoutAttributeMinValue and scaled by
 * PosNegValue, and adds the personality object's matching totals. Property setters only store
 * values, so callers that change attributes later must call RunFunctionToCalculateDoublePosValues
 * again to refresh the two totals.
 */
using FMRTE.Properties;
using FMRTE_Framework.GameObjects;


namespace FMRTE.GameClasses
{
    /// <summary>
    /// Most properties here are thin aliases over public fields or private backing fields, often
    /// under a different name than the field they wrap; EccentricFinishingM, for instance, reads
    /// and writes Penalties. A property and its field reach the same storage, so the aliases never
    /// hold a value of their own. The totals are gathered from properties alone, so a public field
    /// only counts toward them if some property wraps it.
    /// </summary>
    internal sealed class ScoutAttributes
    {
        /// <summary>
        /// Each constructor creates this before any initializer runs, because every initializer
        /// writes into it and RunFunctionToCalculateDoublePosValues calls its two Calculate
        /// methods. It is a public mutable field. If it were replaced with null, both of those
        /// steps would throw NullReferenceException.
        /// </summary>
        public ScoutPersonalityAttributes PersonalityAttributes;
        /// <summary>
        /// Backing storage for the GK-category properties below; each is reached only through its
        /// matching ...Gk property, which is also how the reflective totals see it. These are
        /// separate from the public fields with similar names: _reflexes and Reflexes, or
        /// _positions and Positions, are independent values. All of them start at 1000 until an
        /// initializer runs.
        /// </summary>
        private short _throws = 1000;
        private short _rushingOut = 1000;
        private short _reflexes = 1000;
        private short _commandOfArea = 1000;
        private short _kicks = 1000;
        private short _aerialReach = 1000;
        private short _positions = 1000;
        private short _oneOnOnes = 1000;
        private short _dribbling = 1000;
        private short _determination = 1000;
        private short _communication = 1000;
        /// <summary>
        /// The public fields below all start at 1000 and are the storage behind the alias
        /// properties further down. Their names often differ from the property that wraps them
        /// (CrossingFb wraps GamePropertyCompatibility, AggressionCb wraps GameWisdom), so trace a
        /// value by field name. As fields, they are not returned by GetType().GetProperties() and
        /// reach the totals only through those properties.
        /// </summary>
        public short GamePropertyCompatibility = 1000;
        public short GameWisdom = 1000;
        public short Jumping = 1000;
        public short KeyPass = 1000;
        public short KeyPress = 1000;
        public short KeyShots = 1000;
        public short KeyTacklesSlides = 1000;
        public short National = 1000;
        public short Natural = 1000;
        public short Passing = 1000;
        public short Penalties = 1000;
        /// <summary>
        /// No property in this class wraps Players, and no initializer assigns it, so it keeps 1000
        /// and never enters CalculatePosPosValuesTotal or CalculatePosNegValuesTotal.
        /// </summary>
        public short Players = 1000;
        /// <summary>
        /// Like Players, PossessionLoss has no wrapping property and no initializer writes it, so
        /// it stays at 1000 and is outside both totals.
        /// </summary>
        public short PossessionLoss = 1000;
        public short Positions = 1000;
        public short RecoveryRate = 1000;
        public short Reflexes = 1000;
        public short Speed = 1000;
        public short Stamina = 1000;
        public short Strength = 1000;
        public short Tactics = 1000;
        public short Teams = 1000;
        public short TechnicalSkills = 1000;
        public short TendencyCoveringPitch = 1000;
        public short TendencyForward = 1000;
        public short TendencyMixUp = 1000;
        public short TendencyPass = 1000;
        public short TendencyPenetrate = 1000;
        public short TendencyTakeFewTouches = 1000;
        public short TendencyTakeOnDefenders = 1000;
        public short TimingOfRuns = 1000;
        public short UnderPressure = 1000;
        public short UsesBothFeet = 1000;
        public short NationalPlayers = 1000;
        public short Crossing = 1000;
        public short Acceleration = 1000;
        public short Agility = 1000;
        public short Balance = 1000;
        public short Composure = 1000;
        public short Corners = 1000;
        public short CrowdInfluence = 1000;
        public short Decisions = 1000;
        public short Distribution = 1000;
        public short Finishing = 1000;
        /// <summary>
        /// Within this class, only RunFunctionToCalculateDoublePosValues writes this field, setting
        /// it to this object's CalculatePosPosValuesTotal plus the same-named sum of
        /// PersonalityAttributes. It is a snapshot: later writes to any attribute leave it
        /// unchanged until that method runs again. Because it is a double field rather than a
        /// property, it is never part of the reflective sums itself.
        /// </summary>
        public double DoublePosNegValue;
        /// <summary>
        /// Snapshot holding this object's CalculatePosNegValuesTotal plus the matching sum from
        /// PersonalityAttributes; within this class, only RunFunctionToCalculateDoublePosValues
        /// writes it. Attributes strictly below Settings.Default.ScoutAttributeMinValue feed this
        /// object's share, each multiplied by the negated PosNegValue.
        /// </summary>
        public double DoublePosZeroValue;
        /// <summary>
        /// Multiplier applied to every qualifying attribute in both totals. It starts at 1, and
        /// each position initializer replaces it with Settings.Default.PosNegValue and copies the
        /// same setting into PersonalityAttributes.PosNegValue, so both objects scale alike. As a
        /// byte it can't hold a negative weight; the below-minimum total gets its sign from the
        /// unary minus in CalculatePosNegValuesTotal instead. Example: with 3 and an attribute of
        /// 40 that exceeds the minimum, 120 is added to the above-minimum total.
        /// </summary>
        public byte PosNegValue = 1;


        /// <summary>
        /// Builds attributes for a general position: creates the personality object, runs the
        /// initializer chosen by enumPos, then computes the two totals. The order matters, because
        /// initializers write into PersonalityAttributes and the total calculation reads the values
        /// the initializer has just set. Each listed enum value maps to its own initializer, and
        /// the GK case and the default case call the same one.
        /// </summary>
        public ScoutAttributes(EnumPlayerGeneralPositions enumPos)
        {
            // Must come before the switch; every initializer assigns
            // PersonalityAttributes.PosNegValue and eight personality values, which would throw on
            // a null reference.
            PersonalityAttributes = new ScoutPersonalityAttributes();

            // The switch only selects an initializer; no case returns early, so the total
            // calculation after it runs on every path.
            switch (enumPos)
            {
                case EnumPlayerGeneralPositions.GK:
                    InitializeValuesGk();
                    break;
                case EnumPlayerGeneralPositions.SW:
                    InitializeValuesSw();
                    break;
                case EnumPlayerGeneralPositions.CB:
                    InitializeValuesCb();
                    break;
                case EnumPlayerGeneralPositions.FB:
                    InitializeValuesFb();
                    break;
                case EnumPlayerGeneralPositions.WB:
                    InitializeValuesWb();
                    break;
                case EnumPlayerGeneralPositions.DM:
                    InitializeValuesDm();
                    break;
                case EnumPlayerGeneralPositions.M:
                    InitializeValuesM();
                    break;
                case EnumPlayerGeneralPositions.AM:
                    InitializeValuesAm();
                    break;
                case EnumPlayerGeneralPositions.WG:
                    InitializeValuesWg();
                    break;
                case EnumPlayerGeneralPositions.FS:
                    InitializeValuesFs();
                    break;
                case EnumPlayerGeneralPositions.TS:
                    InitializeValuesTs();
                    break;
                case EnumPlayerGeneralPositions.WM:
                    InitializeValuesWm();
                    break;
                // Any EnumPlayerGeneralPositions value without its own case, including an integer
                // cast into the enum that matches no member, falls back to the GK initialization.
                // Every path through this constructor therefore calls one of the initializers.
                default:
                    InitializeValuesGk();
                    break;
            }
            // Runs last so DoublePosNegValue and DoublePosZeroValue are computed from the
            // settings-based values rather than from the 1000 field initializers.
            RunFunctionToCalculateDoublePosValues();
        }

        /// <summary>
        /// Variant keyed by the detailed EnumPlayerPositions. Only GK and SW run an initializer,
        /// and the switch has no default. For every other value, PosNegValue stays 1, the attribute
        /// fields and properties keep their starting value of 1000, and PersonalityAttributes keeps
        /// whatever its own constructor set. The totals are still computed afterwards from those
        /// values.
        /// </summary>
        public ScoutAttributes(EnumPlayerPositions enumPos)
        {
            // Created first for the same reason as in the other constructor: the GK and SW
            // initializers write into it, and the total calculation reads from it.
            PersonalityAttributes = new ScoutPersonalityAttributes();

            switch (enumPos)
            {
                case EnumPlayerPositions.GK:
                    InitializeValuesGk();
                    break;
                case EnumPlayerPositions.SW:
                    InitializeValuesSw();
                    break;
            }

            // For positions with no case above, this sums the 1000 starting values. With
            // PosNegValue still 1, each property adds 1 × 1000 to CalculatePosPosValuesTotal when
            // 1000 exceeds Settings.Default.ScoutAttributeMinValue, and adds (-1) × 1000 = -1000
            // to CalculatePosNegValuesTotal when 1000 is below it.
            RunFunctionToCalculateDoublePosValues();
        }

        /// <summary>
        /// The Category attribute groups this property under GK for tools that read
        /// System.ComponentModel.CategoryAttribute, such as a property grid. It has no effect on
        /// the totals, which read every public property whatever its category. The getter and
        /// setter pass straight through to _communication with no range check, so any short value,
        /// negative ones included, is accepted.
        /// </summary>
        [System.ComponentModel.Category(@"GK")]
        public short CommunicationGk
        {
            get { return _communication; }
            set { _communication = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short DeterminationGk
        {
            get { return _determination; }
            set { _determination = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short DribblingGk
        {
            get { return _dribbling; }
            set { _dribbling = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short OneOnOnesGk
        {
            get { return _oneOnOnes; }
            set { _oneOnOnes = value; }
        }

        /// <summary>
        /// Wraps _positions, which is distinct from the public Positions field exposed as
        /// PositionalKnowledgeCb. Setting one does not change the other, and each is summed
        /// separately in the totals.
        /// </summary>
        [System.ComponentModel.Category(@"GK")]
        public short PositionsGk
        {
            get { return _positions; }
            set { _positions = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short AerialReachGk
        {
            get { return _aerialReach; }
            set { _aerialReach = value; }
        }

        /// <summary>
        /// Independent of KicksM, which wraps Distribution; the two kicking values are stored and
        /// totalled separately.
        /// </summary>
        [System.ComponentModel.Category(@"GK")]
        public short KicksGk
        {
            get { return _kicks; }
            set { _kicks = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short CommandOfAreaGk
        {
            get { return _commandOfArea; }
            set { _commandOfArea = value; }
        }

        /// <summary>
        /// Wraps _reflexes, not the public Reflexes field; ReflexesM is the alias for that field,
        /// and the two are counted separately in each total.
        /// </summary>
        [System.ComponentModel.Category(@"GK")]
        public short ReflexesGk
        {
            get { return _reflexes; }
            set { _reflexes = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short RushingOutGk
        {
            get { return _rushingOut; }
            set { _rushingOut = value; }
        }

        [System.ComponentModel.Category(@"GK")]
        public short ThrowsGk
        {
            get { return _throws; }
            set { _throws = value; }
        }

        /// <summary>
        /// Properties without a Category attribute, starting here, are left uncategorized by
        /// CategoryAttribute-aware tools; a WinForms PropertyGrid shows them under Misc. PassingCb
        /// simply exposes the public Passing field, and it is the only route by which Passing
        /// enters the reflective totals.
        /// </summary>
        public short PassingCb
        {
            get { return Passing; }
            set { Passing = value; }
        }

        /// <summary>
        /// Exposes the Penalties field under a different name. InitializeValuesGk never assigns it,
        /// so in the GK case it keeps 1000; every other position initializer sets it to the
        /// configured maximum.
        /// </summary>
        public short EccentricFinishingM
        {
            get { return Penalties; }
            set { Penalties = value; }
        }

        /// <summary>
        /// Writes to Positions, which every initializer assigns directly by field; either route
        /// stores into the same value.
        /// </summary>
        public short PositionalKnowledgeCb
        {
            get { return Positions; }
            set { Positions = value; }
        }

        /// <summary>
        /// RecoveryRate is one of the six values InitializeValuesGk leaves at 1000; all other
        /// initializers assign it directly by field.
        /// </summary>
        public short RecoveryRateM
        {
            get { return RecoveryRate; }
            set { RecoveryRate = value; }
        }

        /// <summary>
        /// Wraps Speed, a different field from Acceleration behind PaceCb; the initializers set
        /// both, and they are summed separately.
        /// </summary>
        public short SpeedCb
        {
            get { return Speed; }
            set { Speed = value; }
        }

        /// <summary>
        /// The only route by which Stamina is assigned or summed; the initializers set it through
        /// this property rather than through the field.
        /// </summary>
        public short StaminaWb
        {
            get { return Stamina; }
            set { Stamina = value; }
        }

        public short ReflexesM
        {
            get { return Reflexes; }
            set { Reflexes = value; }
        }

        /// <summary>
        /// Stores into the Natural field. Every initializer, GK included, sets it through this
        /// property rather than by field name.
        /// </summary>
        public short InterceptingNonTargetingM
        {
            get { return Natural; }
            set { Natural = value; }
        }

        /// <summary>
        /// Reads and writes National, a different field from NationalPlayers, which sits behind
        /// NationalPlayersM.
        /// </summary>
        public short AttitudeM
        {
            get { return National; }
            set { National = value; }
        }

        /// <summary>
        /// Aliases KeyTacklesSlides. Like the other five values skipped by InitializeValuesGk, it
        /// stays 1000 in the GK case and is set to the maximum for every other position.
        /// </summary>
        public short KeyTacklesM
        {
            get { return KeyTacklesSlides; }
            set { KeyTacklesSlides = value; }
        }

        /// <summary>
        /// Aliases KeyShots, another value left at 1000 by InitializeValuesGk.
        /// </summary>
        public short DecideWhenToShootM
        {
            get { return KeyShots; }
            set { KeyShots = value; }
        }

        /// <summary>
        /// Wraps KeyPress. No initializer uses this property; the non-GK initializers assign
        /// KeyPress by field, and InitializeValuesGk assigns neither.
        /// </summary>
        public short PressingM
        {
            get { return KeyPress; }
            set { KeyPress = value; }
        }

        /// <summary>
        /// Wraps KeyPass, which every initializer, GK included, assigns by field.
        /// </summary>
        public short KeyPassMadeDm
        {
            get { return KeyPass; }
            set { KeyPass = value; }
        }

        /// <summary>
        /// Exposes Jumping, which the initializers assign by field before any property in this
        /// group is touched.
        /// </summary>
        public short JumpingCb
        {
            get { return Jumping; }
            set { Jumping = value; }
        }

        /// <summary>
        /// Aliases GameWisdom; the property name and the field name differ, but a change through
        /// either is visible through the other.
        /// </summary>
        public short AggressionCb
        {
            get { return GameWisdom; }
            set { GameWisdom = value; }
        }

        /// <summary>
        /// Wraps GamePropertyCompatibility, not the Crossing field. CrossingM is the alias for
        /// Crossing, so the two crossing-named properties hold separate values.
        /// </summary>
        public short CrossingFb
        {
            get { return GamePropertyCompatibility; }
            set { GamePropertyCompatibility = value; }
        }

        /// <summary>
        /// Properties tagged Mental are grouped together by CategoryAttribute-aware tools. The tag
        /// is metadata only and plays no part in initialization or in the totals.
        /// </summary>
        [System.ComponentModel.Category(@"Mental")]
        public short CoveringPitchCb
        {
            get { return TendencyCoveringPitch; }
            set { TendencyCoveringPitch = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short TechniquesM
        {
            get { return TechnicalSkills; }
            set { TechnicalSkills = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short VarietyPassingM
        {
            get { return TendencyPass; }
            set { TendencyPass = value; }
        }

        /// <summary>
        /// Stores into the Corners field under a different name.
        /// </summary>
        public short AttackingSetPiecesM
        {
            get { return Corners; }
            set { Corners = value; }
        }

        public short FinishingM
        {
            get { return Finishing; }
            set { Finishing = value; }
        }

        public short DecisionsMakingM
        {
            get { return Decisions; }
            set { Decisions = value; }
        }

        public short NationalPlayersM
        {
            get { return NationalPlayers; }
            set { NationalPlayers = value; }
        }

        /// <summary>
        /// Wraps Strength and carries the Mental category, so grouping tools show it with the
        /// Mental properties.
        /// </summary>
        [System.ComponentModel.Category(@"Mental")]
        public short StrengthM
        {
            get { return Strength; }
            set { Strength = value; }
        }

        public short CrowdInfluenceM
        {
            get { return CrowdInfluence; }
            set { CrowdInfluence = value; }
        }

        /// <summary>
        /// Stores into the Teams field; the property and field names are unrelated, so trace by
        /// field when following this value.
        /// </summary>
        [System.ComponentModel.Category(@"Mental")]
        public short SpottingReceiverM
        {
            get { return Teams; }
            set { Teams = value; }
        }

        public short CrossingM
        {
            get { return Crossing; }
            set { Crossing = value; }
        }

        /// <summary>
        /// Wraps Distribution, not _kicks; KicksGk is the separate kicking value behind the GK
        /// category.
        /// </summary>
        public short KicksM
        {
            get { return Distribution; }
            set { Distribution = value; }
        }

        /// <summary>
        /// Wraps Acceleration and is independent of SpeedCb, which wraps Speed.
        /// </summary>
        public short PaceCb
        {
            get { return Acceleration; }
            set { Acceleration = value; }
        }

        public short AgilityM
        {
            get { return Agility; }
            set { Agility = value; }
        }

        public short BalanceM
        {
            get { return Balance; }
            set { Balance = value; }
        }

        public short ComposureCb
        {
            get { return Composure; }
            set { Composure = value; }
        }

        /// <summary>
        /// Stores into UsesBothFeet under a different name.
        /// </summary>
        public short SideFootM
        {
            get { return UsesBothFeet; }
            set { UsesBothFeet = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short UnderPressureFb
        {
            get { return UnderPressure; }
            set { UnderPressure = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short TimingOfRunsDm
        {
            get { return TimingOfRuns; }
            set { TimingOfRuns = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short PlayingFarDownLineM
        {
            get { return TendencyPenetrate; }
            set { TendencyPenetrate = value; }
        }

        /// <summary>
        /// Stores into TendencyTakeOnDefenders under a different name.
        /// </summary>
        [System.ComponentModel.Category(@"Mental")]
        public short GraftingDm
        {
            get { return TendencyTakeOnDefenders; }
            set { TendencyTakeOnDefenders = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short SwerveM
        {
            get { return TendencyMixUp; }
            set { TendencyMixUp = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short TacticsM
        {
            get { return Tactics; }
            set { Tactics = value; }
        }

        [System.ComponentModel.Category(@"Mental")]
        public short ComingForwardFb
        {
            get { return TendencyForward; }
            set { TendencyForward = value; }
        }

        /// <summary>
        /// Stores into TendencyTakeFewTouches under a different name.
        /// </summary>
        [System.ComponentModel.Category(@"Mental")]
        public short DelayPassesM
        {
            get { return TendencyTakeFewTouches; }
            set { TendencyTakeFewTouches = value; }
        }


        /// <summary>
        /// GK setup: copies Settings.Default.PosNegValue into both this object and
        /// PersonalityAttributes, then writes Settings.Default.ScoutAttributeMaxValue into the
        /// attributes, eight personality values, every ...Gk property and the alias group. Unlike
        /// the other initializers, it does not assign KeyPress, RecoveryRate, KeyShots,
        /// KeyTacklesSlides, National or Penalties. Those keep 1000 and still count in the totals
        /// at that value. The setting must convert implicitly to short, and PosNegValue to byte,
        /// for these assignments to compile.
        /// </summary>
        private void InitializeValuesGk()
        {
            // Set here rather than left at the field initializer, so the later totals use the
            // configured multiplier. The personality object gets the same value because
            // RunFunctionToCalculateDoublePosValues adds its totals to these.
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            // Reaches Natural through its alias; this is the only member in this first group that
            // the GK path sets by property rather than by field.
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;

            // Only these eight personality values are assigned; any other values on
            // ScoutPersonalityAttributes keep whatever its constructor set.
            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            // The Gk properties write the private backing fields. These are separate from
            // Positions and Reflexes assigned above, so both sets end up filled.
            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;

            // The alias properties here write into the fields they wrap, for example SpeedCb into
            // Speed and PaceCb into Acceleration. Players and PossessionLoss have no alias and are
            // not assigned.
            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// SW setup. It writes the same values as InitializeValuesGk, plus KeyPress and
        /// RecoveryRate by field and KeyShots, KeyTacklesSlides, National and Penalties through
        /// their aliases. As a result, no property in this class is left at its starting value of
        /// 1000.
        /// </summary>
        private void InitializeValuesSw()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            // These six extra assignments, spread over this group, are what set every non-GK
            // initializer apart from InitializeValuesGk.
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Assigns the same members as InitializeValuesSw, with the same values and in the same
        /// order, so a CB object ends up with the same attributes and totals as an SW object.
        /// </summary>
        private void InitializeValuesCb()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same members and values as InitializeValuesSw, but the alias group is written before the
        /// personality and Gk blocks. The setters in this class only store their value, so the
        /// order does not change the result.
        /// </summary>
        private void InitializeValuesFb()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb, so WB ends with the same state as FB.
        /// </summary>
        private void InitializeValuesWb()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb; DM produces the same attributes and totals as
        /// the other non-GK positions.
        /// </summary>
        private void InitializeValuesDm()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb, so M produces the same state as FB.
        /// </summary>
        private void InitializeValuesM()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb; AM ends with the same values as the other non-GK
        /// initializers.
        /// </summary>
        private void InitializeValuesAm()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb, so WG produces the same state as FB.
        /// </summary>
        private void InitializeValuesWg()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb; FS yields the same attributes and totals as FB.
        /// </summary>
        private void InitializeValuesFs()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb, so TS produces the same state as FB.
        /// </summary>
        private void InitializeValuesTs()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Same assignments as InitializeValuesFb; WM ends with the same values as the other non-GK
        /// positions.
        /// </summary>
        private void InitializeValuesWm()
        {
            PosNegValue = Settings.Default.PosNegValue;
            PersonalityAttributes.PosNegValue = Settings.Default.PosNegValue;
            Positions = Settings.Default.ScoutAttributeMaxValue;
            GamePropertyCompatibility = Settings.Default.ScoutAttributeMaxValue;
            GameWisdom = Settings.Default.ScoutAttributeMaxValue;
            Jumping = Settings.Default.ScoutAttributeMaxValue;
            Passing = Settings.Default.ScoutAttributeMaxValue;
            Reflexes = Settings.Default.ScoutAttributeMaxValue;
            KeyPass = Settings.Default.ScoutAttributeMaxValue;
            KeyPress = Settings.Default.ScoutAttributeMaxValue;
            RecoveryRate = Settings.Default.ScoutAttributeMaxValue;
            DecideWhenToShootM = Settings.Default.ScoutAttributeMaxValue;
            KeyTacklesM = Settings.Default.ScoutAttributeMaxValue;
            AttitudeM = Settings.Default.ScoutAttributeMaxValue;
            InterceptingNonTargetingM = Settings.Default.ScoutAttributeMaxValue;
            EccentricFinishingM = Settings.Default.ScoutAttributeMaxValue;

            StrengthM = Settings.Default.ScoutAttributeMaxValue;
            TacticsM = Settings.Default.ScoutAttributeMaxValue;
            SpottingReceiverM = Settings.Default.ScoutAttributeMaxValue;
            TechniquesM = Settings.Default.ScoutAttributeMaxValue;
            CoveringPitchCb = Settings.Default.ScoutAttributeMaxValue;
            CrowdInfluenceM = Settings.Default.ScoutAttributeMaxValue;
            ComingForwardFb = Settings.Default.ScoutAttributeMaxValue;
            SwerveM = Settings.Default.ScoutAttributeMaxValue;
            VarietyPassingM = Settings.Default.ScoutAttributeMaxValue;
            KicksM = Settings.Default.ScoutAttributeMaxValue;
            PlayingFarDownLineM = Settings.Default.ScoutAttributeMaxValue;
            DecisionsMakingM = Settings.Default.ScoutAttributeMaxValue;
            SpeedCb = Settings.Default.ScoutAttributeMaxValue;
            DelayPassesM = Settings.Default.ScoutAttributeMaxValue;
            GraftingDm = Settings.Default.ScoutAttributeMaxValue;
            TimingOfRunsDm = Settings.Default.ScoutAttributeMaxValue;
            UnderPressureFb = Settings.Default.ScoutAttributeMaxValue;
            SideFootM = Settings.Default.ScoutAttributeMaxValue;
            NationalPlayersM = Settings.Default.ScoutAttributeMaxValue;
            CrossingM = Settings.Default.ScoutAttributeMaxValue;
            FinishingM = Settings.Default.ScoutAttributeMaxValue;
            PaceCb = Settings.Default.ScoutAttributeMaxValue;
            AttackingSetPiecesM = Settings.Default.ScoutAttributeMaxValue;
            AgilityM = Settings.Default.ScoutAttributeMaxValue;
            BalanceM = Settings.Default.ScoutAttributeMaxValue;
            ComposureCb = Settings.Default.ScoutAttributeMaxValue;
            StaminaWb = Settings.Default.ScoutAttributeMaxValue;

            PersonalityAttributes.Imagination = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.KeyOpportunityMaking = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.FounderingTendency = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.OppositionOpportunities = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.CriesOnPitch = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.LocationOfPasses = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.MixingItUp = Settings.Default.ScoutAttributeMaxValue;
            PersonalityAttributes.NonTargetingRunsNotTakingOnDefenders = Settings.Default.ScoutAttributeMaxValue;

            RushingOutGk = Settings.Default.ScoutAttributeMaxValue;
            PositionsGk = Settings.Default.ScoutAttributeMaxValue;
            ReflexesGk = Settings.Default.ScoutAttributeMaxValue;
            CommandOfAreaGk = Settings.Default.ScoutAttributeMaxValue;
            ThrowsGk = Settings.Default.ScoutAttributeMaxValue;
            KicksGk = Settings.Default.ScoutAttributeMaxValue;
            CommunicationGk = Settings.Default.ScoutAttributeMaxValue;
            DeterminationGk = Settings.Default.ScoutAttributeMaxValue;
            OneOnOnesGk = Settings.Default.ScoutAttributeMaxValue;
            DribblingGk = Settings.Default.ScoutAttributeMaxValue;
            AerialReachGk = Settings.Default.ScoutAttributeMaxValue;
        }

        /// <summary>
        /// Recomputes both stored totals from the current attribute values of this object and
        /// PersonalityAttributes. The constructors call it once at the end. Setters do not trigger
        /// it, so code that edits attributes afterwards must call it again to refresh
        /// DoublePosNegValue and DoublePosZeroValue.
        /// </summary>
        public void RunFunctionToCalculateDoublePosValues()
        {
            // Combines the above-minimum sums of both objects. Example: if this object's
            // CalculatePosPosValuesTotal returns 1000 and the personality object's returns 400,
            // DoublePosNegValue becomes 1400.
            DoublePosNegValue = CalculatePosPosValuesTotal() + PersonalityAttributes.CalculatePosPosValuesTotal();

            // Combines the below-minimum sums of both objects. If no property of this object is
            // below the minimum, only the personality object's share remains.
            DoublePosZeroValue = CalculatePosNegValuesTotal() + PersonalityAttributes.CalculatePosNegValuesTotal();
        }

        /// <summary>
        /// Adds PosNegValue × value for each public property whose value is strictly greater than
        /// Settings.Default.ScoutAttributeMinValue. Properties are found by reflection, so any
        /// public short property added to the class joins the sum automatically, while public
        /// fields never do. With no qualifying property the result is 0.0. Example: with
        /// PosNegValue 1, three properties at 1000 above the minimum and one at or below it, the
        /// result is 3000.
        /// </summary>
        public double CalculatePosPosValuesTotal()
        {
            // Starts at 0.0, so an object whose values all sit at or below the minimum yields
            // exactly zero.
            var total = 0.0;
            // GetType() returns the runtime type; the class is sealed, so that is always
            // ScoutAttributes.
            var className = GetType();
            // GetProperties() with no arguments returns the public properties, instance and
            // static. That covers both the GK properties and the alias properties, but not the
            // public fields or the private backing fields directly.
            var properties = className.GetProperties();

            foreach (var p in properties)
            {
                // The cast unboxes the returned object and works only because every property here
                // is short. A public property of any other type would make this line throw
                // InvalidCastException, and an indexer would make GetValue throw.
                var val = (short)p.GetValue(this, null);
                // Strict comparison: a value equal to the minimum is counted in neither total.
                // PosNegValue * val is computed in int, so a byte times a short cannot overflow
                // before it is added to the double.
                if (val > Settings.Default.ScoutAttributeMinValue)
                    total += PosNegValue * val;
            }

            // The order of GetProperties is not fixed, but every term is a whole number far below
            // the range where doubles lose integer precision, so the sum is the same in any order.
            return total;
        }

        /// <summary>
        /// Mirror of CalculatePosPosValuesTotal for values strictly below
        /// Settings.Default.ScoutAttributeMinValue, each multiplied by the negated PosNegValue. A
        /// negative attribute therefore adds a positive amount, and a positive attribute that is
        /// still below the minimum adds a negative amount.
        /// </summary>
        public double CalculatePosNegValuesTotal()
        {
            // Starts at 0.0, so the result is zero when nothing lies below the minimum, including
            // when every value equals it.
            var total = 0.0;
            var className = GetType();
            var properties = className.GetProperties();

            foreach (var p in properties)
            {
                // Same unboxing requirement as in CalculatePosPosValuesTotal: any non-short public
                // property would throw here.
                var val = (short)p.GetValue(this, null);
                // Example: PosNegValue 2 and a value of -30 below the minimum add (-2) × (-30) =
                // 60, while a value of 5 below the minimum adds -10. The unary minus promotes the
                // byte to int first, so the negation cannot wrap around.
                if (val < Settings.Default.ScoutAttributeMinValue)
                    total += (-PosNegValue) * val;
            }

            // The result is not clamped, so it can be positive, negative or zero depending on the
            // signs of the values below the minimum.
            return total;
        }
    }
}
