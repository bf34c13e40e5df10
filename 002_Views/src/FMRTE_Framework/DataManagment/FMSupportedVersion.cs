using FMRTE_Framework.ProcessFunctions;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// One build of the game the editor supports (SupportedVersions/*): its memory table, and
    /// whether a running process is that build with a save game loaded.
    /// </summary>
    public interface FMSupportedVersion
    {
        string Description { get; }

        string MD5 { get; }

        /// <summary>
        /// The version text of this build's process (GameProcess.VersionDescription).
        /// </summary>
        string VersionDescription { get; }

        FMObjectsMemoryAddresses MemoryAddresses { get; }

        bool SupportsProcess(GameProcess process);
    }
}
