using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Byte-sized flags; only 8 (bit 3) is named, and the other bits are unnamed. No version in the
    /// tree gives the licensed-kits bit, so LicensedKits is 0: Team.AllowLicensedKits then reads
    /// true and writing it changes no bit.
    /// </summary>
    [Flags]
    enum TeamFlags : byte
    {
        Hidden = 8,
        LicensedKits = 0,
    }
}
