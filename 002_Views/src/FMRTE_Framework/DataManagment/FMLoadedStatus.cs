/*
 * Names the four results of loading; the default value, 0, is ProcessNotFound.
 */
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.DataManagment
{
    public enum FMLoadedStatus
    {
        ProcessNotFound,
        Loaded,
        UnsupportedVersion,
        NotLoaded
    }
}
