/*
 * Holds the process-wide table of memory locations and layout values used to read a running game,
 * and fills it in for one supported build at a time. A caller passes a build string to
 * SetGameVersion, or an enum value to UserSelectedGameVersion, which turns it into that string.
 * SetGameVersion first returns every shared offset class to its defaults, then runs the matching
 * branch. That branch stores the build enum and the Player, Staff, PlayerStaff, Gamer and
 * sometimes Official values, then calls one initGameVersion_ method, which rebuilds the static
 * MemoryAddressAttribute fields and sets the addresses. Two build strings that several variants
 * share are resolved by reading a flag from the attached process and calling SetGameVersion again
 * with a suffixed string.
 */
using FMRTE_Framework.Attributes;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Every member is static, so one loaded build at a time is shared by all callers. A second
    /// SetGameVersion call replaces what the first one set, except for fields that neither the
    /// reset step nor the new branch touches.
    /// </summary>
    public class GameVersion
    {
        /// <summary>
        /// Address read first when an ambiguous build is probed. The 32-bit value stored there is
        /// used as a second address, and the value at that second address is compared with the flag
        /// constants below.
        /// </summary>
        private const int VERSION_OFFSET = 0x18FE04;
        /// <summary>
        /// Flag values used only in the "10.2.0f93471" probe. A match with this constant selects
        /// "10.2.0f93471_STEAM", DVD_FLAG_10_2 selects "_DVD" and DIGITAL_FLAG_10_2 selects
        /// "_DIGITAL".
        /// </summary>
        private const int STEAM_FLAG_10_2 = 0x1CA6044;

        private const int DVD_FLAG_10_2 = 0x1CA70CC;

        private const int DIGITAL_FLAG_10_2 = 0x1D9F3AC;

        /// <summary>
        /// Flag values used only in the "10.3.0f104766" probe, which recognises just the _DVD and
        /// _DIGITAL variants. The 10.3 _STEAM build has its own build number, 104859, and is
        /// matched directly without a probe.
        /// </summary>
        private const int DIGITAL_FLAG_10_3 = 0x1CF6624;

        private const int DVD_FLAG_10_3 = 0x1BFE34C;
        /// <summary>
        /// NONE is stored at the start of every SetGameVersion call. Each of the other 16 members
        /// is assigned by exactly one concrete branch of that method's switch, so after a
        /// successful load gameVersion identifies the exact build and variant.
        /// </summary>
        public enum GameVersions
        {
            NONE,
            FM_10_0_1__80502,
            FM_10_0_1_80739,
            FM_10_0_1_81701,
            FM_10_0_1_80381,
            FM_10_1_0_84702,
            FM_10_1_0_84847,
            FM_10_1_0_84667,
            FM_10_1_1_89736_STEAM,
            FM_10_1_1_89736_DIGITAL,
            FM_10_1_1_89736_DVD,
            FM_10_2_0_93471_STEAM,
            FM_10_2_0_93471_DVD,
            FM_10_2_0_93471_DIGITAL,
            FM_10_3_0_104859_STEAM,
            FM_10_3_0_104766_DVD,
            FM_10_3_0_104766_DIGITAL
        }

        /// <summary>
        /// Awards is created only by the 10.2 _STEAM init and the three 10.3 inits, and only the
        /// 10.2 _STEAM init gives it an Address. For any other build it keeps whatever object an
        /// earlier load left, or null if none was created.
        /// </summary>
        public static MemoryAddressAttribute Awards;
        /// <summary>
        /// These collection descriptors are replaced by a new object in every initGameVersion_
        /// method. Their BytesToSkip is 0x18 in the 10.0 and 10.1 builds and 0x28 in the 10.2 and
        /// 10.3 builds, where BaseObjectOffset is also set to 0.
        /// </summary>
        public static MemoryAddressAttribute Competitions;
        public static MemoryAddressAttribute City;
        public static MemoryAddressAttribute Club;
        public static MemoryAddressAttribute Continent;
        public static MemoryAddressAttribute Country;
        public static MemoryAddressAttribute Stadium;
        public static MemoryAddressAttribute Team;
        public static MemoryAddressAttribute Coach;
        public static MemoryAddressAttribute Player;
        public static MemoryAddressAttribute Staff;

        /// <summary>
        /// Persons, CurrentDateTime, ActiveObject, ClubsDebt, TransfersInfo, TransfersDate,
        /// RetireDates and Language are also rebuilt by every init method. ClubsDebt is the one
        /// entry with CountLength 8 and LenghtAtSecondStep set.
        /// </summary>
        public static MemoryAddressAttribute Persons;
        public static MemoryAddressAttribute CurrentDateTime;
        public static MemoryAddressAttribute ActiveObject;
        public static MemoryAddressAttribute ClubsDebt;
        public static MemoryAddressAttribute TransfersInfo;
        public static MemoryAddressAttribute TransfersDate;
        public static MemoryAddressAttribute RetireDates;
        public static MemoryAddressAttribute Language;
        /// <summary>
        /// These four start as objects built with -1 passed to the constructor. Only the 10.2 and
        /// 10.3 init methods replace them with new descriptors and give them addresses, so for
        /// earlier builds they stay as the initial objects unless a later build was loaded before.
        /// </summary>
        public static MemoryAddressAttribute Weather = new MemoryAddressAttribute(-1);
        public static MemoryAddressAttribute MediaSource = new MemoryAddressAttribute(-1);
        public static MemoryAddressAttribute Injury = new MemoryAddressAttribute(-1);
        public static MemoryAddressAttribute LocalRegion = new MemoryAddressAttribute(-1);
        /// <summary>
        /// LanguagesSpoken uses BytesToSkip 0 in every build, unlike Language, which follows the
        /// 0x18 or 0x28 collection layout.
        /// </summary>
        public static MemoryAddressAttribute LanguagesSpoken;
        /// <summary>
        /// Training is set up only by initGameVersion_FM_10_3_0_104859_STEAM, at address 0x200A044.
        /// It is null until that build has been loaded.
        /// </summary>
        public static MemoryAddressAttribute Training;
        /// <summary>
        /// SetGameVersion writes NONE first and writes a concrete member only when a branch
        /// succeeds. After an ambiguous or unknown version string it therefore remains NONE.
        /// </summary>
        public static GameVersions gameVersion = GameVersions.NONE;
        /// <summary>
        /// These four values are assigned in each concrete branch of the SetGameVersion switch
        /// before the init method runs. They are not reset at the start of a call, so a failed or
        /// ambiguous load leaves the previous build's values in place.
        /// </summary>
        public static int PlayerValue = 0;
        public static int StaffValue = 0;

        public static int PlayerStaffValue = 0;

        /// <summary>
        /// -1 means no value for the current build. UserSelectedGameVersion and SetGameVersion both
        /// write -1 first. The 80381 and 84702 branches set it in the switch, most other init
        /// methods set it themselves, and for 80502, 80739 and 81701 it stays at -1.
        /// </summary>
        public static int RightFinancesValue;

        public static int GamerValue = 0;
        /// <summary>
        /// Starts at -1 and is assigned only in the six 10.2 and 10.3 branches of SetGameVersion.
        /// It is not part of the reset block at the top of that method.
        /// </summary>
        public static int OfficialValue = -1;

        /// <summary>
        /// Plain int rather than a MemoryAddressAttribute. Every init method sets it alongside the
        /// other addresses, and the 81701, 80381 and 84702 inits assign it twice, with the second
        /// value winning.
        /// </summary>
        public static int SaveGameOffset = 0;

        /// <summary>
        /// Maps an enum choice onto the exact version string that SetGameVersion expects and
        /// returns that call's status. Because every string passed here already carries its variant
        /// suffix, or is the unique 10.3 build 104859, no memory probe is done on this path. isWSM
        /// is always false here.
        /// </summary>
        public static GameLoadedStatus UserSelectedGameVersion(FullGameVersions version)
        {

            // Cleared before dispatch. SetGameVersion clears it again, so a value that falls
            // through to NotLoaded also leaves it at -1.
            RightFinancesValue = -1;
            switch (version)
            {
                // The three 10.0.1 builds handled here map to the plain build strings; each of
                // those strings has a direct case in SetGameVersion.
                case FullGameVersions.FM_10_0_1_80381:
                    GameLoadedStatus version_10_0_1_80381 = GameVersion.SetGameVersion("10.0.1f80381", false);
                    return version_10_0_1_80381;

                case FullGameVersions.FM_10_0_1_80739:
                    GameLoadedStatus version_10_0_1_80739 = GameVersion.SetGameVersion("10.0.1f80739", false);
                    return version_10_0_1_80739;

                case FullGameVersions.FM_10_0_1_81701:
                    GameLoadedStatus version_10_0_1_81701 = GameVersion.SetGameVersion("10.0.1f81701", false);
                    return version_10_0_1_81701;

                case FullGameVersions.FM_10_1_0_84702:
                    GameLoadedStatus version_10_1_0_84702 = GameVersion.SetGameVersion("10.1.0f84702", false);
                    return version_10_1_0_84702;

                // The suffixed 10.1.1 strings go straight to their concrete branches. The bare
                // "10.1.1f89736" string would only give AmbiguousVersion, because that build has
                // no memory probe.
                case FullGameVersions.FM_10_1_1_89736_STEAM:
                    GameLoadedStatus version_10_1_1_89736_STEAM = GameVersion.SetGameVersion("10.1.1f89736_STEAM", false);
                    return version_10_1_1_89736_STEAM;

                case FullGameVersions.FM_10_1_1_89736_DIGITAL:
                    GameLoadedStatus version_10_1_1_89736_DIGITAL = GameVersion.SetGameVersion("10.1.1f89736_DIGITAL", false);
                    return version_10_1_1_89736_DIGITAL;

                case FullGameVersions.FM_10_1_1_89736_DVD:
                    GameLoadedStatus version_10_1_1_89736_DVD = GameVersion.SetGameVersion("10.1.1f89736_DVD", false);
                    return version_10_1_1_89736_DVD;

                // The 10.2 and 10.3 DVD and DIGITAL selections also pass suffixed strings, so the
                // caller's choice decides the variant rather than the flag read from memory.
                case FullGameVersions.FM_10_2_0_93471_STEAM:
                    GameLoadedStatus version_10_2_0_93471_STEAM = GameVersion.SetGameVersion("10.2.0f93471_STEAM", false);
                    return version_10_2_0_93471_STEAM;

                case FullGameVersions.FM_10_2_0_93471_DVD:
                    GameLoadedStatus version_10_2_0_93471_DVD = GameVersion.SetGameVersion("10.2.0f93471_DVD", false);
                    return version_10_2_0_93471_DVD;

                case FullGameVersions.FM_10_2_0_93471_DIGITAL:
                    GameLoadedStatus version_10_2_0_93471_DIGITAL = GameVersion.SetGameVersion("10.2.0f93471_DIGITAL", false);
                    return version_10_2_0_93471_DIGITAL;

                // The 10.3 _STEAM enum value maps to "10.3.0f104859" without a suffix. That string
                // is itself a concrete case, because this build number differs from the 104766
                // builds.
                case FullGameVersions.FM_10_3_0_104859_STEAM:
                    GameLoadedStatus version_10_3_0_104859_STEAM = GameVersion.SetGameVersion("10.3.0f104859", false);
                    return version_10_3_0_104859_STEAM;

                case FullGameVersions.FM_10_3_0_104766_DVD:
                    GameLoadedStatus version_10_3_0_104766_DVD = GameVersion.SetGameVersion("10.3.0f104766_DVD", false);
                    return version_10_3_0_104766_DVD;

                case FullGameVersions.FM_10_3_0_104766_DIGITAL:
                    GameLoadedStatus version_10_3_0_104766_DIGITAL = GameVersion.SetGameVersion("10.3.0f104766_DIGITAL", false);
                    return version_10_3_0_104766_DIGITAL;
            }
            // Reached for any enum value without a case above. No offsets are reset on this path,
            // since SetGameVersion is never called.
            return GameLoadedStatus.NotLoaded;
        }
        /// <summary>
        /// Resets all shared offset state, then selects a build from the version string. It returns
        /// Loaded after a concrete branch, AmbiguousVersion when variants can't be told apart, and
        /// NotLoaded for an unknown string or when isWSM is true. In that last case only the reset
        /// is done. The two probe branches call this method again with a suffixed string and return
        /// that inner result.
        /// </summary>
        public static GameLoadedStatus SetGameVersion(string version, bool isWSM)
        {
            // Stays NotLoaded unless a switch branch overwrites it, so unknown strings need no
            // default case.
            GameLoadedStatus result = GameLoadedStatus.NotLoaded;
            // Cleared before any branch runs, so a failed or ambiguous attempt does not leave the
            // previous build marked as loaded.
            gameVersion = GameVersions.NONE;
            RightFinancesValue = -1;
            // The 13 offset classes go back to their defaults before a branch runs. The 10.0 and
            // 10.1 inits rely on these defaults, and the 10.2 and 10.3 inits replace them with
            // setFM_10_2_0 or setFM_10_3_0. If the order were reversed, the defaults would wipe
            // the build-specific values.
            ClubOffsets.setDefaultValues();
            StaffOffsets.setDefaultValues();
            TeamOffsets.setDefaultValues();
            PlayerOffsets.setDefaultValues();
            CountryOffsets.setDefaultValues();
            ContractOffsets.setDefaultValues();
            FinancialOffsets.setDefaultValues();
            LeagueOffsets.setDefaultValues();
            KnowledgeOffsets.setDefaultValues();
            KitAndColoursOffsets.setDefaultValues();
            SponsorOffsets.setDefaultValues();
            GamerOffsets.setDefaultValues();
            PlayerStaffOffsets.setDefaultValues();
            // If not WSM, determine version 'type' if due to ambiguity
            if (!isWSM)
            {
                // Shared by both probe branches, which assign them before use.
                int secondPos;
                int gameType;
                // Matching is exact, case-sensitive string equality. The bare strings
                // "10.3.0f104766", "10.2.0f93471" and "10.1.1f89736" lead to a probe or to
                // AmbiguousVersion, while every other listed string names one concrete build.
                switch (version)
                {
                    // Three builds share this version string. It is resolved by reading a marker
                    // from the running process: the first int read is treated as a pointer, and
                    // the int it points at is compared with the two 10.3 flag constants.
                    case ("10.3.0f104766"):
                        // secondPos is the 32-bit value read at VERSION_OFFSET. It is used as an
                        // address below, so this depends on the process being attached and that
                        // location holding a pointer.
                        secondPos = ProcessManager.ReadInt32(VERSION_OFFSET);
                        gameType = ProcessManager.ReadInt32(secondPos + 0x20);
                        // The value at the pointed-to address is the flag that tells the variants
                        // apart.
                        int flagValue = ProcessManager.ReadInt32(secondPos);
                        // DVD flag
                        if (flagValue == DVD_FLAG_10_3)
                        {
                            // Recursive call with the suffixed string. It repeats the full reset
                            // and then runs the "10.3.0f104766_DVD" branch, so the outer result
                            // becomes Loaded with the DVD values.
                            result = SetGameVersion("10.3.0f104766_DVD", false);
                        }
                        else
                        {
                            // DIGITAL flag
                            if (flagValue == DIGITAL_FLAG_10_3)
                            {
                                // Same recursion, landing in the "10.3.0f104766_DIGITAL" branch.
                                result = SetGameVersion("10.3.0f104766_DIGITAL", false);
                            }
                            else
                            {
                                // Unaccounted flag!  Must be ambiguous version.
                                result = GameLoadedStatus.AmbiguousVersion;
                            }
                        }
                        break;
                    // Same scheme for the 10.2 build, with three candidate flags. For example, if
                    // the value behind the pointer equals DVD_FLAG_10_2, the method re-enters with
                    // "10.2.0f93471_DVD". That sets PlayerValue to 0x1C45EFC and OfficialValue to
                    // 0x1C4E404, runs the DVD init, and returns Loaded.
                    case ("10.2.0f93471"):
                        // Same two reads as the 10.3 probe, using the same VERSION_OFFSET.
                        secondPos = ProcessManager.ReadInt32(VERSION_OFFSET);
                        gameType = ProcessManager.ReadInt32(secondPos + 0x20);
                        int flagValue2 = ProcessManager.ReadInt32(secondPos);
                        // STEAM flag
                        if (flagValue2 == STEAM_FLAG_10_2)
                        {
                            // A match with STEAM_FLAG_10_2 re-enters with the _STEAM string. The
                            // checks run in STEAM, DVD, DIGITAL order, and the first match wins.
                            result = SetGameVersion("10.2.0f93471_STEAM", false);
                        }
                        else
                        {
                            // DVD flag
                            if (flagValue2 == DVD_FLAG_10_2)
                            {
                                result = SetGameVersion("10.2.0f93471_DVD", false);
                            }
                            else
                            {
                                // DIGITAL flag
                                if (flagValue2 == DIGITAL_FLAG_10_2)
                                {
                                    // The last known flag. Any other value falls through to
                                    // AmbiguousVersion, with everything reset and gameVersion left
                                    // at NONE.
                                    result = SetGameVersion("10.2.0f93471_DIGITAL", false);
                                }
                                else
                                {
                                    // Unaccounted flag!  Must be ambiguous version.
                                    result = GameLoadedStatus.AmbiguousVersion;
                                }
                            }
                        }
                        break;
                    // No memory probe exists for this build. The bare string always returns
                    // AmbiguousVersion after the reset, so callers must pass a suffixed 89736
                    // string to load it.
                    case ("10.1.1f89736"):
                        result = GameLoadedStatus.AmbiguousVersion;
                        break;
                    // Concrete branch pattern: record the enum, mark Loaded, set the four
                    // per-build values, then run the init method. The values are stored before the
                    // init call, so an init that also writes one of these fields would have the
                    // final word.
                    case ("10.1.0f84847"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_0_84847;
                        result = GameLoadedStatus.Loaded;
                        // This build's values are exactly 0x40 above those of
                        // "10.1.1f89736_STEAM". For example, PlayerValue 0x1C26E74 here against
                        // 0x1C26E34 there, and GamerValue 0x1C25DFC against 0x1C25DBC.
                        PlayerValue = 0x1C26E74;
                        StaffValue = 0x1C5B0CC;
                        PlayerStaffValue = 0x1C7D4AC;
                        GamerValue = 0x1C25DFC;
                        // RightFinancesValue for this build is set inside the init method, not in
                        // this branch.
                        initGameVersion_FM_10_1_0_84847();
                        break;
                    // Reached directly or from UserSelectedGameVersion. The bare 89736 string
                    // never gets here because it has no probe.
                    case ("10.1.1f89736_STEAM"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_1_89736_STEAM;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1C26E34;
                        StaffValue = 0x1C5B08C;
                        PlayerStaffValue = 0x1C7D46C;
                        GamerValue = 0x1C25DBC;

                        initGameVersion_FM_10_1_1_89736_STEAM();
                        break;
                    // The 10.2 and 10.3 branches also set OfficialValue, which the older builds
                    // leave untouched.
                    case ("10.2.0f93471_STEAM"):
                        GameVersion.gameVersion = GameVersions.FM_10_2_0_93471_STEAM;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1C44EA4;
                        StaffValue = 0x1C7913C;
                        PlayerStaffValue = 0x1C9B74C;
                        GamerValue = 0x1C43DF4;
                        OfficialValue = 0x1C4D3AC;

                        initGameVersion_FM_10_2_0_93471_STEAM();
                        break;
                    // This is the 10.3 _STEAM build. Because its build number, 104859, is unique,
                    // it is matched directly, and the init method it calls is the only one that
                    // sets Training.
                    case ("10.3.0f104859"):
                        GameVersion.gameVersion = GameVersions.FM_10_3_0_104859_STEAM;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1B9A4DC;
                        StaffValue = 0x1BCFC1C;
                        PlayerStaffValue = 0x1BF248C;
                        GamerValue = 0x1B9938C;
                        OfficialValue = 0x1BA393C;

                        initGameVersion_FM_10_3_0_104859_STEAM();
                        break;
                    // For 10.0.1 builds 81701, 80739 and 80502, neither this branch nor the init
                    // sets RightFinancesValue, so it stays at the -1 written at the top of the
                    // method.
                    case ("10.0.1f81701"):
                        GameVersion.gameVersion = GameVersions.FM_10_0_1_81701;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1BFCCCC;
                        StaffValue = 0x1C3108C;
                        PlayerStaffValue = 0x1C5346C;
                        GamerValue = 0x1BFBC4C;

                        initGameVersion_FM_10_0_1_81701();
                        break;

                    case ("10.0.1f80739"):
                        GameVersion.gameVersion = GameVersions.FM_10_0_1_80739;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1BFBC14;
                        StaffValue = 0x1C2FFD4;
                        PlayerStaffValue = 0x1C523B4;
                        GamerValue = 0x1BFAB94;

                        initGameVersion_FM_10_0_1_80739();
                        break;

                    // Unlike most builds, 80381 and 84702 set RightFinancesValue here in the
                    // switch, because their init methods do not touch it.
                    case ("10.0.1f80381"):
                        GameVersion.gameVersion = GameVersions.FM_10_0_1_80381;

                        result = GameLoadedStatus.Loaded;
                        RightFinancesValue = 0x1C034D4;
                        PlayerValue = 0x1C0DD64;
                        StaffValue = 0x1C42124;
                        PlayerStaffValue = 0x1C64504;
                        GamerValue = 0x1C0CCE4;

                        initGameVersion_FM_10_0_1_80381();
                        break;
                    // 84702 sets RightFinancesValue to 0x1C1D3BC here. Its values sit 0x40 above
                    // the "10.1.1f89736_DVD" ones: for example, PlayerValue 0x1C27EBC against
                    // 0x1C27E7C.
                    case ("10.1.0f84702"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_0_84702;
                        result = GameLoadedStatus.Loaded;
                        RightFinancesValue = 0x1C1D3BC;
                        PlayerValue = 0x1C27EBC;
                        StaffValue = 0x1C5C114;
                        PlayerStaffValue = 0x1C7E4F4;
                        GamerValue = 0x1C26E44;
                        initGameVersion_FM_10_1_0_84702();
                        break;
                    // RightFinancesValue for this variant comes from its init method, 0x1C1D37C,
                    // which is the 84702 value minus 0x40.
                    case ("10.1.1f89736_DVD"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_1_89736_DVD;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1C27E7C;
                        StaffValue = 0x1C5C0D4;
                        PlayerStaffValue = 0x1C7E4B4;
                        GamerValue = 0x1C26E04;

                        initGameVersion_FM_10_1_1_89736_DVD();
                        break;
                    // Reached after a DVD_FLAG_10_2 match in the probe, or directly from
                    // UserSelectedGameVersion.
                    case ("10.2.0f93471_DVD"):
                        GameVersion.gameVersion = GameVersions.FM_10_2_0_93471_DVD;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1C45EFC;
                        StaffValue = 0x1C7A194;
                        PlayerStaffValue = 0x1C9C7A4;
                        GamerValue = 0x1C44E4C;
                        OfficialValue = 0x1C4E404;

                        initGameVersion_FM_10_2_0_93471_DVD();
                        break;

                    // OfficialValue is written before GamerValue here. The order does not matter,
                    // because these are independent fields and no init call runs until after both
                    // are set.
                    case ("10.3.0f104766_DVD"):
                        GameVersion.gameVersion = GameVersions.FM_10_3_0_104766_DVD;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1B9B52C;
                        StaffValue = 0x1BD0C6C;
                        PlayerStaffValue = 0x1BF34DC;
                        OfficialValue = 0x1BA498C;
                        GamerValue = 0x1B9A3DC;

                        initGameVersion_FM_10_3_0_104766_DVD();
                        break;

                    // The enum member has a double underscore and the init method drops the ".1"
                    // from its name. This string must still be matched exactly as "10.0.1f80502".
                    case ("10.0.1f80502"):
                        GameVersion.gameVersion = GameVersions.FM_10_0_1__80502;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1CFAF5C;
                        StaffValue = 0x1D2F314;
                        PlayerStaffValue = 0x1D516EC;
                        GamerValue = 0x1CF9EDC;

                        initGameVersion_FM_10_0_80502();
                        break;
                    // Its values are 0x40 above "10.1.1f89736_DIGITAL": for example, PlayerValue
                    // 0x1D20194 against 0x1D20154.
                    case ("10.1.0f84667"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_0_84667;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1D20194;
                        StaffValue = 0x1D543E4;
                        PlayerStaffValue = 0x1D767BC;
                        GamerValue = 0x1D1F11C;
                        initGameVersion_FM_10_1_0_84667();
                        break;

                    // Only reachable with the suffixed string, since "10.1.1f89736" on its own
                    // returns AmbiguousVersion.
                    case ("10.1.1f89736_DIGITAL"):
                        GameVersion.gameVersion = GameVersions.FM_10_1_1_89736_DIGITAL;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1D20154;
                        StaffValue = 0x1D543A4;
                        PlayerStaffValue = 0x1D7677C;
                        GamerValue = 0x1D1F0DC;

                        initGameVersion_FM_10_1_1_89736_DIGITAL();
                        break;
                    // Reached after a DIGITAL_FLAG_10_2 match or directly. This variant's values
                    // sit roughly 0xF9000 above the 10.2 _STEAM ones: for example, PlayerValue
                    // 0x1D3E214 against 0x1C44EA4.
                    case ("10.2.0f93471_DIGITAL"):
                        GameVersion.gameVersion = GameVersions.FM_10_2_0_93471_DIGITAL;

                        result = GameLoadedStatus.Loaded;

                        PlayerValue = 0x1D3E214;
                        StaffValue = 0x1D724A4;
                        PlayerStaffValue = 0x1D94AAC;
                        GamerValue = 0x1D3D164;
                        OfficialValue = 0x1D46714;
                        initGameVersion_FM_10_2_0_93471_DIGITAL();
                        break;

                    // Reached after a DIGITAL_FLAG_10_3 match or directly from
                    // UserSelectedGameVersion.
                    case ("10.3.0f104766_DIGITAL"):
                        GameVersion.gameVersion = GameVersions.FM_10_3_0_104766_DIGITAL;

                        result = GameLoadedStatus.Loaded;
                        PlayerValue = 0x1C9387C;
                        StaffValue = 0x1CC8FAC;
                        PlayerStaffValue = 0x1CEB80C;
                        OfficialValue = 0x1C9CCD4;
                        GamerValue = 0x1C9272C;

                        initGameVersion_FM_10_3_0_104766_DIGITAL();
                        break;
                }
            }
            // On the probe paths this is the inner call's result. On the isWSM path and for
            // unmatched strings it is still NotLoaded.
            return result;
        }

        /// <summary>
        /// Rebuilds every collection descriptor for 10.0.1 build 80502 and then assigns the
        /// addresses. Like the other 10.0 and 10.1 inits, it calls no setFM_ method, so the offset
        /// classes keep the defaults restored by SetGameVersion. It does not touch Awards, Training
        /// or the four -1 descriptors.
        /// </summary>
        public static void initGameVersion_FM_10_0_80502()
        {
            // Fresh objects are created on each call, so nothing from a previously loaded build
            // survives in these fields. Address is assigned further down, after the layout values.
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            // Player uses BytesToSkip 0 and never receives an Address in this method.
            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            // Single-value entries use BytesToSkip 0 rather than the 0x18 used for collections.
            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            // Language follows the collection layout (0x18), while LanguagesSpoken below uses 0.
            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            // ClubsDebt uses a different layout from the other entries: it skips 4 bytes, uses an
            // 8-byte count, and sets LenghtAtSecondStep.
            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;


            // These two LeagueOffsets fields are set directly here. The 10.0 and 10.1 inits do
            // this instead of calling LeagueOffsets.setFM_10_2_0.
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C53484;
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1C60EBC;
            // The collection addresses for this build sit close together. For example, City
            // 0x22C6D84, Club +4 at 0x22C6D88, Competitions +8 at 0x22C6D8C and Continent +0xC at
            // 0x22C6D90.
            Competitions.Address = 0x22C6D8C;
            Club.Address = 0x22C6D88;
            Persons.Address = 0x22C6DB0;
            Team.Address = 0x22C6DE0;

            City.Address = 0x22C6D84;
            Country.Address = 0x22C6DA8;
            Continent.Address = 0x22C6D90;
            Stadium.Address = 0x22C6DD4;
            // CurrentDateTime sits in the same block as the collections for this build, at
            // 0x22C47B4, while ActiveObject and the transfer entries are near 0x210Axxx.
            CurrentDateTime.Address = 0x22C47B4;
            ActiveObject.Address = 0x210AC8C;
            SaveGameOffset = 0x20FE810;
            RetireDates.Address = 0x210C480;
            TransfersInfo.Address = 0x210CCD4;
            TransfersDate.Address = 0x210CD08;
            Language.Address = 0x22C6DA0;
            LanguagesSpoken.Address = 0x22C6F44;
            // -1 is stored for ClubsDebt in every 10.0.1 build, while the 10.1 and later builds
            // give it a real address.
            ClubsDebt.Address = -1;

        }

        /// <summary>
        /// Same structure as the 80502 init, but with addresses for build 80739. For example, the
        /// collection block starts at City 0x215E054 instead of 0x22C6D84.
        /// </summary>
        public static void initGameVersion_FM_10_0_1_80739()
        {
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // The group and normal competition values differ by 0xDA38 here (0x1B61AEC −
            // 0x1B540B4), the same gap as in 80502.
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B540B4;
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B61AEC;
            Competitions.Address = 0x215E05C;
            Club.Address = 0x215E058;
            Persons.Address = 0x215E080;
            Team.Address = 0x215E0B0;

            City.Address = 0x215E054;
            Country.Address = 0x215E078;
            Continent.Address = 0x215E060;
            Stadium.Address = 0x215E0A4;
            // CurrentDateTime is at 0x215E1FC, 0x1A8 past City. This is the same layout seen in
            // 81701 (0x215F0CC to 0x215F274 would fit), but this method takes the value as given.
            CurrentDateTime.Address = 0x215E1FC;
            ActiveObject.Address = 0x1FACACC;
            SaveGameOffset = 0x1FA0650;
            RetireDates.Address = 0x1FAE2C0;
            TransfersInfo.Address = 0x1FAEB14;
            TransfersDate.Address = 0x1FAEB48;
            Language.Address = 0x215E070;
            LanguagesSpoken.Address = 0x215E214;
            // Same -1 for ClubsDebt as the other 10.0.1 builds.
            ClubsDebt.Address = -1;

        }
        /// <summary>
        /// Uses object initializers that already carry addresses, but most of those addresses are
        /// overwritten by the assignments at the end. The values that remain are the later ones,
        /// except Player.Address, which is set only here and keeps 0x22C6D94.
        /// </summary>
        public static void initGameVersion_FM_10_0_1_81701()
        {
            // This Address, 0x22C6D2C, is replaced by 0x215F0D4 at the end of the method. The same
            // holds for every other collection entry.
            Competitions = new MemoryAddressAttribute
            {
                Address = 0x22C6D2C,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Club = new MemoryAddressAttribute
            {
                Address = 0x22C6D28,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Persons = new MemoryAddressAttribute
            {
                Address = 0x22C6D50,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Team = new MemoryAddressAttribute
            {
                Address = 0x22C6D80,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            // Player.Address is not reassigned later, so 0x22C6D94 is the value that remains for
            // this build.
            Player = new MemoryAddressAttribute
            {
                Address = 0x22C6D94,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            City = new MemoryAddressAttribute
            {
                Address = 0x22C6D24,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Country = new MemoryAddressAttribute
            {
                Address = 0x22C6D48,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Continent = new MemoryAddressAttribute
            {
                Address = 0x22C6D30,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Stadium = new MemoryAddressAttribute
            {
                Address = 0x22C6D74,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            // The initializer value and the later assignment are both 0x1FA1688, so
            // CurrentDateTime ends up at that address either way.
            CurrentDateTime = new MemoryAddressAttribute
            {
                Address = 0x1FA1688,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            ActiveObject = new MemoryAddressAttribute
            {
                Address = 0x210AC2C,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            // Replaced by 0x1FA1690 at the end of the method.
            SaveGameOffset = 0x20FE7B0;

            RetireDates = new MemoryAddressAttribute
            {
                Address = 0x210C420,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            TransfersInfo = new MemoryAddressAttribute
            {
                Address = 0x210CC74,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            TransfersDate = new MemoryAddressAttribute
            {
                Address = 0x210CCA8,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            Language = new MemoryAddressAttribute
            {
                Address = 0x22C6D40,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            LanguagesSpoken = new MemoryAddressAttribute
            {
                Address = 0x22C6EE4,
                BytesToSkip = 0x0,
                CountLength = 4
            };
            // The initializer gives ClubsDebt 0x1ED54E0, but the end of the method sets it back to
            // -1, as in the other 10.0.1 builds.
            ClubsDebt = new MemoryAddressAttribute
            {
                Address = 0x1ED54E0,
                BytesToSkip = 0x04,
                CountLength = 0x08,
                LenghtAtSecondStep = true
            };
            // In this method the group value is assigned before the normal value. The order
            // doesn't matter, because they are separate fields.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B62B1C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B550E4;
            // These assignments decide the final addresses and override the initializer values
            // above.
            Competitions.Address = 0x215F0D4;
            Club.Address = 0x215F0D0;
            Persons.Address = 0x215F0F8;
            Team.Address = 0x215F128;

            City.Address = 0x215F0CC;
            Country.Address = 0x215F0F0;
            Continent.Address = 0x215F0D8;
            Stadium.Address = 0x215F11C;
            CurrentDateTime.Address = 0x1FA1688;
            ActiveObject.Address = 0x1FADB0C;
            SaveGameOffset = 0x1FA1690;
            RetireDates.Address = 0x1FAF300;
            TransfersInfo.Address = 0x1FAFB54;
            TransfersDate.Address = 0x1FAFB88;
            Language.Address = 0x215F0E8;
            LanguagesSpoken.Address = 0x215F28C;
            // Final ClubsDebt address is -1, despite the initializer.
            ClubsDebt.Address = -1;
        }

        /// <summary>
        /// Same initializer values as 81701 and 84702, and those values are likewise overwritten at
        /// the end, except Player.Address 0x22C6D94. RightFinancesValue for this build is set by
        /// the SetGameVersion branch, not here.
        /// </summary>
        public static void initGameVersion_FM_10_0_1_80381()
        {
            // Overwritten by 0x2172134 below.
            Competitions = new MemoryAddressAttribute
            {
                Address = 0x22C6D2C,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Club = new MemoryAddressAttribute
            {
                Address = 0x22C6D28,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Persons = new MemoryAddressAttribute
            {
                Address = 0x22C6D50,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Team = new MemoryAddressAttribute
            {
                Address = 0x22C6D80,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Player = new MemoryAddressAttribute
            {
                Address = 0x22C6D94,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            City = new MemoryAddressAttribute
            {
                Address = 0x22C6D24,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Country = new MemoryAddressAttribute
            {
                Address = 0x22C6D48,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Continent = new MemoryAddressAttribute
            {
                Address = 0x22C6D30,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Stadium = new MemoryAddressAttribute
            {
                Address = 0x22C6D74,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            // The initializer's 0x1FA1688 is replaced by 0x21722D4 at the end. Unlike 81701,
            // CurrentDateTime here sits in the collection block (0x1A8 past City at 0x217212C).
            CurrentDateTime = new MemoryAddressAttribute
            {
                Address = 0x1FA1688,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            ActiveObject = new MemoryAddressAttribute
            {
                Address = 0x210AC2C,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            // Replaced by 0x1FB4710 below.
            SaveGameOffset = 0x20FE7B0;

            RetireDates = new MemoryAddressAttribute
            {
                Address = 0x210C420,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            TransfersInfo = new MemoryAddressAttribute
            {
                Address = 0x210CC74,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            TransfersDate = new MemoryAddressAttribute
            {
                Address = 0x210CCA8,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            Language = new MemoryAddressAttribute
            {
                Address = 0x22C6D40,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            LanguagesSpoken = new MemoryAddressAttribute
            {
                Address = 0x22C6EE4,
                BytesToSkip = 0x0,
                CountLength = 4
            };
            // Replaced by -1 at the end, like the other 10.0.1 builds.
            ClubsDebt = new MemoryAddressAttribute
            {
                Address = 0x1ED54E0,
                BytesToSkip = 0x04,
                CountLength = 0x08,
                LenghtAtSecondStep = true
            };

            // The group and normal values differ by 0xDA38, the same gap as in the other 10.0.1
            // builds.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B73C3C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B66204;
            Competitions.Address = 0x2172134;
            Club.Address = 0x2172130;
            Persons.Address = 0x2172158;
            Team.Address = 0x2172188;

            City.Address = 0x217212C;
            Country.Address = 0x2172150;
            Continent.Address = 0x2172138;
            Stadium.Address = 0x217217C;
            // Final value for CurrentDateTime, which replaces the initializer's 0x1FA1688.
            CurrentDateTime.Address = 0x21722D4;
            ActiveObject.Address = 0x1FC0B8C;
            SaveGameOffset = 0x1FB4710;
            RetireDates.Address = 0x1FC2380;
            TransfersInfo.Address = 0x1FC2BD4;
            TransfersDate.Address = 0x1FC2C08;
            Language.Address = 0x2172148;
            LanguagesSpoken.Address = 0x21722EC;
            // ClubsDebt ends at -1 for this build.
            ClubsDebt.Address = -1;
        }


        // 10.1.0 84702
        public static void initGameVersion_FM_10_1_0_84702()
        {
            // Overwritten by 0x218C204 below.
            Competitions = new MemoryAddressAttribute
            {
                Address = 0x22C6D2C,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Club = new MemoryAddressAttribute
            {
                Address = 0x22C6D28,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Persons = new MemoryAddressAttribute
            {
                Address = 0x22C6D50,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Team = new MemoryAddressAttribute
            {
                Address = 0x22C6D80,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Player = new MemoryAddressAttribute
            {
                Address = 0x22C6D94,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            City = new MemoryAddressAttribute
            {
                Address = 0x22C6D24,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Country = new MemoryAddressAttribute
            {
                Address = 0x22C6D48,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Continent = new MemoryAddressAttribute
            {
                Address = 0x22C6D30,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            Stadium = new MemoryAddressAttribute
            {
                Address = 0x22C6D74,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            CurrentDateTime = new MemoryAddressAttribute
            {
                Address = 0x1FA1688,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            ActiveObject = new MemoryAddressAttribute
            {
                Address = 0x210AC2C,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            // Replaced by 0x1FCE770 below.
            SaveGameOffset = 0x20FE7B0;

            RetireDates = new MemoryAddressAttribute
            {
                Address = 0x210C420,
                BytesToSkip = 0x0,
                CountLength = 4
            };

            TransfersInfo = new MemoryAddressAttribute
            {
                Address = 0x210CC74,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            TransfersDate = new MemoryAddressAttribute
            {
                Address = 0x210CCA8,
                BytesToSkip = 0x0,
                CountLength = 4

            };

            Language = new MemoryAddressAttribute
            {
                Address = 0x22C6D40,
                BytesToSkip = 0x18,
                CountLength = 4
            };

            LanguagesSpoken = new MemoryAddressAttribute
            {
                Address = 0x22C6EE4,
                BytesToSkip = 0x0,
                CountLength = 4
            };
            // The initializer address 0x1ED54E0 is replaced by 0x1FDAD7C at the end.
            ClubsDebt = new MemoryAddressAttribute
            {
                Address = 0x1ED54E0,
                BytesToSkip = 0x04,
                CountLength = 0x08,
                LenghtAtSecondStep = true
            };

            // Same LeagueOffsets values as "10.1.1f89736_DVD" (0x1B8D874 and 0x1B7FE34), and both
            // builds share the whole address block below.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B8D874;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B7FE34;
            // The addresses from here down match "10.1.1f89736_DVD" entry for entry. The two
            // builds differ only in RightFinancesValue and the switch-level values, by 0x40.
            Competitions.Address = 0x218C204;
            Club.Address = 0x218C200;
            Persons.Address = 0x218C228;
            Team.Address = 0x218C258;

            City.Address = 0x218C1FC;
            Country.Address = 0x218C220;
            Continent.Address = 0x218C208;
            Stadium.Address = 0x218C24C;
            CurrentDateTime.Address = 0x218C3A4;
            ActiveObject.Address = 0x1FDABE4;
            SaveGameOffset = 0x1FCE770;
            RetireDates.Address = 0x1FDC3D0;
            TransfersInfo.Address = 0x1FDCC24;
            TransfersDate.Address = 0x1FDCC58;
            Language.Address = 0x218C218;
            LanguagesSpoken.Address = 0x218C3BC;
            // Real ClubsDebt address for this build, 0x198 past ActiveObject (0x1FDABE4). The same
            // gap appears in the other 10.1 builds.
            ClubsDebt.Address = 0x1FDAD7C;
        }

        /// <summary>
        /// Same layout as 80502, with property-by-property setup and no setFM_ calls. Every address
        /// and LeagueOffsets value matches "10.1.1f89736_STEAM"; only RightFinancesValue and the
        /// switch-level values differ.
        /// </summary>
        public static void initGameVersion_FM_10_1_0_84847()
        {
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // Identical to the 89736 _STEAM values.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B8C82C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B7EDEC;

            // This build sets RightFinancesValue in its init rather than in the switch: 0x1C1C374,
            // which is 0x40 above the 89736 _STEAM value 0x1C1C334.
            RightFinancesValue = 0x1C1C374;

            // The collection block starts at City 0x218B1DC. Its neighbours are 4 bytes apart
            // except Persons, Team and Stadium further on.
            Competitions.Address = 0x218B1E4;
            Club.Address = 0x218B1E0;
            Persons.Address = 0x218B208;
            Team.Address = 0x218B238;

            City.Address = 0x218B1DC;
            Country.Address = 0x218B200;
            Continent.Address = 0x218B1E8;
            Stadium.Address = 0x218B22C;
            CurrentDateTime.Address = 0x218B384;
            ActiveObject.Address = 0x1FD9BE4;
            // ClubsDebt is assigned among the single-value entries here. The gap to ActiveObject
            // is 0x1FD9D7C − 0x1FD9BE4 = 0x198.
            ClubsDebt.Address = 0x1FD9D7C;
            SaveGameOffset = 0x1FCD770;
            RetireDates.Address = 0x1FDB3D0;
            TransfersInfo.Address = 0x1FDBC24;
            TransfersDate.Address = 0x1FDBC58;
            Language.Address = 0x218B1F8;
            LanguagesSpoken.Address = 0x218B39C;
        }

        // 10.1.0 84667
        public static void initGameVersion_FM_10_1_0_84667()
        {
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // Same competition values as "10.1.1f89736_DIGITAL".
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1C85B9C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C7815C;

            // Set here in the init: 0x1D1569C, which is 0x40 above the 89736 _DIGITAL value
            // 0x1D1565C.
            RightFinancesValue = 0x1D1569C;

            // Eight bytes below the "10.1.1f89736_DIGITAL" block. For example, Competitions
            // 0x22EF1D4 against 0x22EF1DC, and LanguagesSpoken 0x22EF38C against 0x22EF394.
            Competitions.Address = 0x22EF1D4;
            Club.Address = 0x22EF1D0;
            Persons.Address = 0x22EF1F8;
            Team.Address = 0x22EF228;

            City.Address = 0x22EF1CC;
            Country.Address = 0x22EF1F0;
            Continent.Address = 0x22EF1D8;
            Stadium.Address = 0x22EF21C;
            CurrentDateTime.Address = 0x22EF374;
            // ActiveObject, ClubsDebt, SaveGameOffset, RetireDates and the transfer entries match
            // "10.1.1f89736_DIGITAL" exactly, unlike the collection block above.
            ActiveObject.Address = 0x2133264;
            ClubsDebt.Address = 0x21333FC;
            SaveGameOffset = 0x2126DF0;
            RetireDates.Address = 0x2134A50;
            TransfersInfo.Address = 0x21352A4;
            TransfersDate.Address = 0x21352D8;
            Language.Address = 0x22EF1E8;
            LanguagesSpoken.Address = 0x22EF38C;
        }

        // 10.1.1 89736 Steam
        public static void initGameVersion_FM_10_1_1_89736_STEAM()
        {
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // Identical to 84847.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B8C82C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B7EDEC;

            // 0x40 below the 84847 value. It is assigned here because the switch branch for this
            // build does not set it.
            RightFinancesValue = 0x1C1C334;

            // Same addresses as initGameVersion_FM_10_1_0_84847.
            Competitions.Address = 0x218B1E4;
            Club.Address = 0x218B1E0;
            Persons.Address = 0x218B208;
            Team.Address = 0x218B238;

            City.Address = 0x218B1DC;
            Country.Address = 0x218B200;
            Continent.Address = 0x218B1E8;
            Stadium.Address = 0x218B22C;
            CurrentDateTime.Address = 0x218B384;
            ActiveObject.Address = 0x1FD9BE4;
            ClubsDebt.Address = 0x1FD9D7C;
            SaveGameOffset = 0x1FCD770;
            RetireDates.Address = 0x1FDB3D0;
            TransfersInfo.Address = 0x1FDBC24;
            TransfersDate.Address = 0x1FDBC58;
            Language.Address = 0x218B1F8;
            LanguagesSpoken.Address = 0x218B39C;
        }

        /// <summary>
        /// Pairs with 84667 in the same way that _STEAM pairs with 84847. The competition values
        /// and non-collection addresses match, while the collection block is 8 bytes higher.
        /// </summary>
        public static void initGameVersion_FM_10_1_1_89736_DIGITAL()
        {

            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // Same as 84667.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1C85B9C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C7815C;

            // 0x1D1565C, which is 0x40 below the 84667 value 0x1D1569C.
            RightFinancesValue = 0x1D1565C;

            // Collection block 8 bytes above 84667's. For example, Club 0x22EF1D8 against
            // 0x22EF1D0.
            Competitions.Address = 0x22EF1DC;
            Club.Address = 0x22EF1D8;
            Persons.Address = 0x22EF200;
            Team.Address = 0x22EF230;

            City.Address = 0x22EF1D4;
            Country.Address = 0x22EF1F8;
            Continent.Address = 0x22EF1E0;
            Stadium.Address = 0x22EF224;
            CurrentDateTime.Address = 0x22EF37C;
            // Same as 84667 from ActiveObject through TransfersDate.
            ActiveObject.Address = 0x2133264;
            ClubsDebt.Address = 0x21333FC;
            SaveGameOffset = 0x2126DF0;
            RetireDates.Address = 0x2134A50;
            TransfersInfo.Address = 0x21352A4;
            TransfersDate.Address = 0x21352D8;
            Language.Address = 0x22EF1F0;
            LanguagesSpoken.Address = 0x22EF394;
        }

        /// <summary>
        /// Mirrors 84702: every address and LeagueOffsets value here matches that build's init. The
        /// SetGameVersion branch for 84702 sets RightFinancesValue itself, while this variant sets
        /// it below.
        /// </summary>
        public static void initGameVersion_FM_10_1_1_89736_DVD()
        {
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x18;
            Competitions.CountLength = 4;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x18;
            Club.CountLength = 4;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x18;
            Persons.CountLength = 4;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x18;
            Team.CountLength = 4;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x18;
            City.CountLength = 4;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x18;
            Country.CountLength = 4;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x18;
            Continent.CountLength = 4;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x18;
            Stadium.CountLength = 4;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x18;
            Language.CountLength = 4;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;


            // Same values as 84702.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1B8D874;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B7FE34;

            // 0x1C1D37C, which is 0x40 below the 84702 value 0x1C1D3BC set in the switch.
            RightFinancesValue = 0x1C1D37C;

            // Identical to the final addresses of initGameVersion_FM_10_1_0_84702.
            Competitions.Address = 0x218C204;
            Club.Address = 0x218C200;
            Persons.Address = 0x218C228;
            Team.Address = 0x218C258;

            City.Address = 0x218C1FC;
            Country.Address = 0x218C220;
            Continent.Address = 0x218C208;
            Stadium.Address = 0x218C24C;
            CurrentDateTime.Address = 0x218C3A4;
            ActiveObject.Address = 0x1FDABE4;
            ClubsDebt.Address = 0x1FDAD7C;
            SaveGameOffset = 0x1FCE770;
            RetireDates.Address = 0x1FDC3D0;
            TransfersInfo.Address = 0x1FDCC24;
            TransfersDate.Address = 0x1FDCC58;
            Language.Address = 0x218C218;
            LanguagesSpoken.Address = 0x218C3BC;
        }

        // 10.2.0 93471 Steam 
        public static void initGameVersion_FM_10_2_0_93471_STEAM()
        {

            // The setFM_ calls must run after SetGameVersion's setDefaultValues block, which
            // already ran before this method was called. Calling setDefaultValues again afterwards
            // would undo them.
            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            TeamOffsets.setFM_10_2_0();
            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_2_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();
            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // Awards is created only in this init and the three 10.3 inits.
            Awards = new MemoryAddressAttribute();
            Awards.BytesToSkip = 0x28;
            Awards.CountLength = 4;
            // BaseObjectOffset is set only for the 0x28-layout entries. Player and the
            // single-value entries below leave it unset.
            Awards.BaseObjectOffset = 0x0;

            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            // These replace the initial -1 descriptors with 0x28-layout objects. Their addresses
            // are set at the end of the method.
            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            // Player keeps BytesToSkip 0 and no Address, as in the older builds.
            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            // Same ClubsDebt layout as the older builds: skip 4, 8-byte count, LenghtAtSecondStep
            // set.
            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // These assignments run after LeagueOffsets.setFM_10_2_0 above, so they are the values
            // that remain, whatever that call writes.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1BAD964;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1B9FEA4;

            // Set in the init; the 10.2 switch branches do not set it.
            RightFinancesValue = 0x1C3A564;

            // Awards sits 4 bytes below City (0x219E064), in front of the collection block.
            Awards.Address = 0x219E060;
            Competitions.Address = 0x219E06C;
            Club.Address = 0x219E068;
            Persons.Address = 0x219E090;
            Team.Address = 0x219E0C0;

            City.Address = 0x219E064;
            Country.Address = 0x219E088;
            Continent.Address = 0x219E070;
            Stadium.Address = 0x219E0B4;
            CurrentDateTime.Address = 0x219E210;
            // ClubsDebt is again 0x18C past ActiveObject here (0x1FECB7C − 0x1FEC9F0), not 0x198
            // as in 10.1.
            ActiveObject.Address = 0x1FEC9F0;
            ClubsDebt.Address = 0x1FECB7C;
            SaveGameOffset = 0x1FE0A60;
            RetireDates.Address = 0x1FEE1B0;
            TransfersInfo.Address = 0x1FEEA14;
            TransfersDate.Address = 0x1FEEA48;
            Language.Address = 0x219E080;
            LanguagesSpoken.Address = 0x219E228;
            // The four descriptors added for 10.2 are placed in the same block: Weather 4 bytes
            // past Team (0x219E0C0), and Injury, MediaSource and LocalRegion between Continent and
            // Country.
            Weather.Address = 0x219E0C4;
            MediaSource.Address = 0x219E07C;
            Injury.Address = 0x219E078;
            LocalRegion.Address = 0x219E084;
        }

        /// <summary>
        /// Same offset-class setup as the 10.2 _STEAM init, plus the three PlayerClauseOffsets
        /// flags. No Awards descriptor is created, so Awards keeps whatever an earlier load left.
        /// </summary>
        public static void initGameVersion_FM_10_2_0_93471_DVD()
        {
            // PlayerClauseOffsets is written only by this init and the 10.3 _STEAM and _DVD inits.
            // SetGameVersion does not reset it, so other builds leave these flags as they were.
            PlayerClauseOffsets.flagAppearenceMoney = 0x1C7A984;
            PlayerClauseOffsets.flagPlayerBuyBack = 0x1C7A93C;
            PlayerClauseOffsets.flagSellOnClause = 0x1B1EE84;

            // Must follow the setDefaultValues block in SetGameVersion, as in the _STEAM variant.
            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            TeamOffsets.setFM_10_2_0();
            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_2_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();
            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // Same 0x28 layout as the _STEAM variant, without Awards.
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // These values are 0x1058 above the _STEAM ones (0x1BAE9BC − 0x1BAD964).
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1BAE9BC;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1BA0EFC;

            // 0x1C3B5BC, which is 0x1058 above the _STEAM value 0x1C3A564.
            RightFinancesValue = 0x1C3B5BC;

            // The collection block is 0x2018 above _STEAM's (Competitions 0x21A0084 against
            // 0x219E06C). ActiveObject, SaveGameOffset and the transfer entries are 0x2000 above.
            Competitions.Address = 0x21A0084;
            Club.Address = 0x21A0080;
            Persons.Address = 0x21A00A8;
            Team.Address = 0x21A00D8;

            City.Address = 0x21A007C;
            Country.Address = 0x21A00A0;
            Continent.Address = 0x21A0088;
            Stadium.Address = 0x21A00CC;
            CurrentDateTime.Address = 0x21A0228;
            ActiveObject.Address = 0x1FEE9F0;
            ClubsDebt.Address = 0x1FEEB7C;
            SaveGameOffset = 0x1FE2A60;
            RetireDates.Address = 0x1FF01B0;
            TransfersInfo.Address = 0x1FF0A14;
            TransfersDate.Address = 0x1FF0A48;
            Language.Address = 0x21A0098;
            LanguagesSpoken.Address = 0x21A0240;
            // The positions of the extra descriptors in this build's block differ from _STEAM. For
            // example, Injury is 0xC past City here (0x21A0090 against 0x21A007C), while in _STEAM
            // it is 0x14 past City.
            Injury.Address = 0x21A0090;
            MediaSource.Address = 0x21A0094;
            Weather.Address = 0x21A00DC;
            LocalRegion.Address = 0x21A009C;
        }

        /// <summary>
        /// Same offset-class setup and 0x28 layout as 10.2 _DVD, without PlayerClauseOffsets and
        /// without Awards. It is the last 10.2 variant reached by the probe.
        /// </summary>
        public static void initGameVersion_FM_10_2_0_93471_DIGITAL()
        {

            // Runs after the defaults set in SetGameVersion, like the other 10.2 and 10.3 inits.
            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            TeamOffsets.setFM_10_2_0();
            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_2_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();
            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // No Awards descriptor is built for this variant.
            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // These values are about 0xF93B8 above the _STEAM ones: for example, 0x1CA6D1C against
            // 0x1BAD964.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1CA6D1C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C9925C;

            // Set here, as in the other 10.2 variants.
            RightFinancesValue = 0x1D338DC;

            // The collection block starts at City 0x2302054, with the same relative layout as 10.2
            // _DVD: Competitions +8, Persons +0x2C, Team +0x5C.
            Competitions.Address = 0x230205C;
            Club.Address = 0x2302058;
            Persons.Address = 0x2302080;
            Team.Address = 0x23020B0;

            City.Address = 0x2302054;
            Country.Address = 0x2302078;
            Continent.Address = 0x2302060;
            Stadium.Address = 0x23020A4;
            CurrentDateTime.Address = 0x2302200;
            ActiveObject.Address = 0x2146070;
            ClubsDebt.Address = 0x21461FC;
            SaveGameOffset = 0x213A0E0;
            RetireDates.Address = 0x2147830;
            TransfersInfo.Address = 0x2148094;
            TransfersDate.Address = 0x21480C8;
            Language.Address = 0x2302070;
            LanguagesSpoken.Address = 0x2302218;
            // Same relative positions as the 10.2 _DVD extras. For example, Injury at City+0x14 is
            // 0x2302068 and Weather at Team+4 is 0x23020B4.
            Injury.Address = 0x2302068;
            MediaSource.Address = 0x230206C;
            Weather.Address = 0x23020B4;
            LocalRegion.Address = 0x2302074;
        }

        // 10.3.0 104859 Steam 
        public static void initGameVersion_FM_10_3_0_104859_STEAM()
        {
            // Flag values for this build. The matching _DVD values are 0x1050 higher for the first
            // two flags (0x1BD145C against 0x1BD040C).
            PlayerClauseOffsets.flagAppearenceMoney = 0x1BD040C;
            PlayerClauseOffsets.flagPlayerBuyBack = 0x1BD03C4;
            PlayerClauseOffsets.flagSellOnClause = 0x1B39894;

            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            // Only TeamOffsets and CountryOffsets use the 10.3 settings. Every other class keeps
            // setFM_10_2_0, so a 10.3-only change in another class would need its own setFM_10_3_0
            // call here.
            TeamOffsets.setFM_10_3_0();

            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_3_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();
            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // Awards gets a descriptor here but no Address below.
            Awards = new MemoryAddressAttribute();
            Awards.BytesToSkip = 0x28;
            Awards.CountLength = 4;
            Awards.BaseObjectOffset = 0x0;

            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // The only place Training is created. It uses BytesToSkip 0 and a 4-byte count, like
            // the single-value entries.
            Training = new MemoryAddressAttribute();
            Training.BytesToSkip = 0x0;
            Training.CountLength = 4;

            // Assigned after LeagueOffsets.setFM_10_2_0, so these are the values that remain.
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1C6DD0C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C6040C;

            // 0x1B9029C. The _DVD variant uses 0x1B912EC, which is 0x1050 higher.
            RightFinancesValue = 0x1B9029C;

            // The collection block begins at City 0x200D424, much lower than the 10.2 builds. The
            // single-value block starting at ActiveObject 0x2008268 now sits just below it.
            Competitions.Address = 0x200D42C;
            Club.Address = 0x200D428;
            Persons.Address = 0x200D450;
            Team.Address = 0x200D480;

            // The extras keep Weather at Team+4 (0x200D484). MediaSource has moved to 0x200D464,
            // between Persons and Stadium.
            Weather.Address = 0x200D484;
            City.Address = 0x200D424;
            Country.Address = 0x200D448;
            Continent.Address = 0x200D430;
            Injury.Address = 0x200D438;
            LocalRegion.Address = 0x200D444;
            MediaSource.Address = 0x200D464;
            Stadium.Address = 0x200D474;
            CurrentDateTime.Address = 0x200D5D0;
            ActiveObject.Address = 0x2008268;
            ClubsDebt.Address = 0x20083F4;
            SaveGameOffset = 0x1FFC298;
            RetireDates.Address = 0x2009A24;
            TransfersInfo.Address = 0x200A184;
            TransfersDate.Address = 0x200A1B8;
            Language.Address = 0x200D440;
            LanguagesSpoken.Address = 0x200D5E8;
            // Training sits between ActiveObject (0x2008268) and TransfersInfo (0x200A184).
            Training.Address = 0x200A044;

        }

        // 10.3.0 104766 DVD
        public static void initGameVersion_FM_10_3_0_104766_DVD()
        {
            // For example, flagAppearenceMoney 0x1BD145C is 0x1050 above _STEAM's 0x1BD040C, and
            // flagSellOnClause 0x1B3A8B4 is 0x1020 above 0x1B39894.
            PlayerClauseOffsets.flagAppearenceMoney = 0x1BD145C;
            PlayerClauseOffsets.flagPlayerBuyBack = 0x1BD1414;
            PlayerClauseOffsets.flagSellOnClause = 0x1B3A8B4;

            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            // Same class split as _STEAM: Team and Country on 10.3, the rest on 10.2.
            TeamOffsets.setFM_10_3_0();
            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_3_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();
            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // Created without an Address, as in the other 10.3 inits.
            Awards = new MemoryAddressAttribute();
            Awards.BytesToSkip = 0x28;
            Awards.CountLength = 4;
            Awards.BaseObjectOffset = 0x0;

            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // 0x1050 above the _STEAM values (0x1C6ED5C − 0x1C6DD0C).
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1C6ED5C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1C6145C;

            // 0x1B912EC, which is 0x1050 above _STEAM's 0x1B9029C.
            RightFinancesValue = 0x1B912EC;

            // A 0x1000 shift from _STEAM. For example, Competitions 0x200E42C against 0x200D42C,
            // ActiveObject 0x2009268 against 0x2008268, and SaveGameOffset 0x1FFD298 against
            // 0x1FFC298.
            Competitions.Address = 0x200E42C;
            Club.Address = 0x200E428;
            Persons.Address = 0x200E450;
            Team.Address = 0x200E480;

            City.Address = 0x200E424;
            Country.Address = 0x200E448;
            Continent.Address = 0x200E430;
            Stadium.Address = 0x200E474;
            CurrentDateTime.Address = 0x200E5D0;
            ActiveObject.Address = 0x2009268;
            ClubsDebt.Address = 0x20093F4;
            SaveGameOffset = 0x1FFD298;
            RetireDates.Address = 0x200AA24;
            TransfersInfo.Address = 0x200B184;
            TransfersDate.Address = 0x200B1B8;
            Language.Address = 0x200E440;
            LanguagesSpoken.Address = 0x200E5E8;
            // The extras follow the same 0x1000 shift. For example, MediaSource 0x200E464 against
            // 0x200D464.
            MediaSource.Address = 0x200E464;
            Injury.Address = 0x200E438;
            Weather.Address = 0x200E484;
            LocalRegion.Address = 0x200E444;
        }

        // 10.3.0 104766 Digital
        public static void initGameVersion_FM_10_3_0_104766_DIGITAL()
        {

            // Runs after the defaults in SetGameVersion, like every newer-layout init.
            StaffOffsets.setFM_10_2_0();

            ClubOffsets.setFM_10_2_0();
            TeamOffsets.setFM_10_3_0();
            PlayerOffsets.setFM_10_2_0();
            CountryOffsets.setFM_10_3_0();
            ContractOffsets.setFM_10_2_0();
            FinancialOffsets.setFM_10_2_0();

            LeagueOffsets.setFM_10_2_0();
            KnowledgeOffsets.setFM_10_2_0();
            KitAndColoursOffsets.setFM_10_2_0();
            SponsorOffsets.setFM_10_2_0();
            GamerOffsets.setFM_10_2_0();
            PlayerStaffOffsets.setFM_10_2_0();

            // Awards is created here as well, again without an Address.
            Awards = new MemoryAddressAttribute();
            Awards.BytesToSkip = 0x28;
            Awards.CountLength = 4;
            Awards.BaseObjectOffset = 0x0;

            Competitions = new MemoryAddressAttribute();
            Competitions.BytesToSkip = 0x28;
            Competitions.CountLength = 4;
            Competitions.BaseObjectOffset = 0x0;

            Club = new MemoryAddressAttribute();
            Club.BytesToSkip = 0x28;
            Club.CountLength = 4;
            Club.BaseObjectOffset = 0x0;

            Persons = new MemoryAddressAttribute();
            Persons.BytesToSkip = 0x28;
            Persons.CountLength = 4;
            Persons.BaseObjectOffset = 0x0;

            Team = new MemoryAddressAttribute();
            Team.BytesToSkip = 0x28;
            Team.CountLength = 4;
            Team.BaseObjectOffset = 0x0;

            Injury = new MemoryAddressAttribute();
            Injury.BytesToSkip = 0x28;
            Injury.CountLength = 4;
            Injury.BaseObjectOffset = 0x0;

            MediaSource = new MemoryAddressAttribute();
            MediaSource.BytesToSkip = 0x28;
            MediaSource.CountLength = 4;
            MediaSource.BaseObjectOffset = 0x0;

            LocalRegion = new MemoryAddressAttribute();
            LocalRegion.BytesToSkip = 0x28;
            LocalRegion.CountLength = 4;
            LocalRegion.BaseObjectOffset = 0x0;

            Weather = new MemoryAddressAttribute();
            Weather.BytesToSkip = 0x28;
            Weather.CountLength = 4;
            Weather.BaseObjectOffset = 0x0;

            Player = new MemoryAddressAttribute();
            Player.BytesToSkip = 0x0;
            Player.CountLength = 4;

            City = new MemoryAddressAttribute();
            City.BytesToSkip = 0x28;
            City.CountLength = 4;
            City.BaseObjectOffset = 0x0;

            Country = new MemoryAddressAttribute();
            Country.BytesToSkip = 0x28;
            Country.CountLength = 4;
            Country.BaseObjectOffset = 0x0;

            Continent = new MemoryAddressAttribute();
            Continent.BytesToSkip = 0x28;
            Continent.CountLength = 4;
            Continent.BaseObjectOffset = 0x0;

            Stadium = new MemoryAddressAttribute();
            Stadium.BytesToSkip = 0x28;
            Stadium.CountLength = 4;
            Stadium.BaseObjectOffset = 0x0;

            CurrentDateTime = new MemoryAddressAttribute();
            CurrentDateTime.BytesToSkip = 0x0;
            CurrentDateTime.CountLength = 4;

            ActiveObject = new MemoryAddressAttribute();
            ActiveObject.BytesToSkip = 0x0;
            ActiveObject.CountLength = 4;

            RetireDates = new MemoryAddressAttribute();
            RetireDates.BytesToSkip = 0x0;
            RetireDates.CountLength = 4;

            TransfersInfo = new MemoryAddressAttribute();
            TransfersInfo.BytesToSkip = 0x0;
            TransfersInfo.CountLength = 4;

            TransfersDate = new MemoryAddressAttribute();
            TransfersDate.BytesToSkip = 0x0;
            TransfersDate.CountLength = 4;

            Language = new MemoryAddressAttribute();
            Language.BytesToSkip = 0x28;
            Language.CountLength = 4;
            Language.BaseObjectOffset = 0x0;

            LanguagesSpoken = new MemoryAddressAttribute();
            LanguagesSpoken.BytesToSkip = 0x0;
            LanguagesSpoken.CountLength = 4;

            ClubsDebt = new MemoryAddressAttribute();
            ClubsDebt.BytesToSkip = 0x04;
            ClubsDebt.CountLength = 0x08;
            ClubsDebt.LenghtAtSecondStep = true;

            // About 0xF5350 above the _STEAM values (0x1D6305C against 0x1C6DD0C).
            LeagueOffsets.GROUP_COMPETITION_VALUE = 0x1D6305C;
            LeagueOffsets.NORMAL_COMPETITION_VALUE = 0x1D5575C;

            // 0x1C8963C for this variant, set here rather than in the switch.
            RightFinancesValue = 0x1C8963C;

            // The collection block starts at City 0x21703F4, with the same relative layout as the
            // other 10.3 builds: Competitions +8, Team +0x5C, and CurrentDateTime +0x1AC.
            Competitions.Address = 0x21703FC;
            Club.Address = 0x21703F8;
            Persons.Address = 0x2170420;
            Team.Address = 0x2170450;

            City.Address = 0x21703F4;
            Country.Address = 0x2170418;
            Continent.Address = 0x2170400;
            Stadium.Address = 0x2170444;
            CurrentDateTime.Address = 0x21705A0;
            // The single-value block sits just below the collections, as in the other 10.3 builds.
            // ClubsDebt is 0x18C past ActiveObject (0x2160A54 − 0x21608C8).
            ActiveObject.Address = 0x21608C8;
            ClubsDebt.Address = 0x2160A54;
            SaveGameOffset = 0x21548F8;
            RetireDates.Address = 0x2162084;
            TransfersInfo.Address = 0x21627E4;
            TransfersDate.Address = 0x2162818;
            Language.Address = 0x2170410;
            LanguagesSpoken.Address = 0x21705B8;
            // The extras keep the 10.3 relative positions. For example, MediaSource at City+0x40
            // is 0x2170434, and Weather at Team+4 is 0x2170454.
            MediaSource.Address = 0x2170434;
            Injury.Address = 0x2170408;
            Weather.Address = 0x2170454;
            LocalRegion.Address = 0x2170414;
        }
    }
}
