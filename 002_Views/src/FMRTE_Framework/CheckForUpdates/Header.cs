/*
 * Plain data holder for a machine ID, two version strings and a signature.
 */
namespace FMRTE_Framework.CheckForUpdates
{
    public class Header
    {
        public string MachineID { get; set; }
        public string FMRTEVersion { get; set; }
        public string FMVersion { get; set; }
        public string Signature { get; set; }
    }
}
