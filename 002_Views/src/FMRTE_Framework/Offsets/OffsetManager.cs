using FMRTE_Framework.DataManagment;
using FMRTE_Framework.ProcessFunctions;

namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// NONE is first, so it is the default (0). Inserting a member shifts the numbers of those
    /// after it.
    /// </summary>
    public enum FullGameVersions
    {
        NONE,
        FM_11_0_0_152451,
        FM_11_1_0_157094_STEAM,
        FM_11_1_0_157094_DVD,
        NOT_LOADED

    }
    /// <summary>
    /// The default value is Loaded, the first member, so a status must be set explicitly.
    /// </summary>
    public enum GameLoadedStatus
    {
        Loaded,
        NotLoaded,
        AmbiguousVersion,
        WrongGameVersion,
        UNKNOWN,
        NOT_DETECTED,
        WSM_DETECTED
    }    
}
