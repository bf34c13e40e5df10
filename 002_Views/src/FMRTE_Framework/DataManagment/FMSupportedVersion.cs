using FMRTE_Framework.ProcessFunctions;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// One build of the game the editor supports (SupportedVersions/*): its memory table, and
    /// whether a running process is that build.
    /// </summary>
    public interface FMSupportedVersion
    {
        string Description { get; }

        string MD5 { get; }

        FMObjectsMemoryAddresses MemoryAddresses { get; }

        bool SupportsProcess(GameProcess process);
    }
}
