using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Byte-sized flags; only 8 (bit 3) is named, and the other bits are unnamed.
    /// </summary>
    [Flags]
    enum TeamFlags : byte
    {
        Hidden = 8,
    }
}
