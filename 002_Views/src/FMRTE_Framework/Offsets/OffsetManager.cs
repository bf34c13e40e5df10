/*
 * Two enums: one names game builds by version, build number and edition, and one names the results
 * of checking the running game.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.ProcessFunctions;

namespace FMRTE_Framework.Offsets
{
    public enum FullGameVersions
    {
        NONE,
        FM_11_0_0_152451,
        FM_11_1_0_157094_STEAM,
        FM_11_1_0_157094_DVD,
        /// <summary>
        /// Sits between the 11.x and 10.x entries, so numeric values do not follow version order:
        /// NONE is 0, NOT_LOADED is 4, FM_10_0_1_80381 is 5.
        /// </summary>
        NOT_LOADED,
        FM_10_0_1_80381,
        FM_10_0_1_80739,
        FM_10_0_1_81701,
        FM_10_1_0_84702,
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
    public enum GameLoadedStatus
    {
        /// <summary>
        /// Loaded is 0, so a default or uninitialised GameLoadedStatus reads as Loaded.
        /// </summary>
        Loaded,
        NotLoaded,
        AmbiguousVersion,
        WrongGameVersion,
        UNKNOWN,
        NOT_DETECTED,
        WSM_DETECTED
    }    
}
