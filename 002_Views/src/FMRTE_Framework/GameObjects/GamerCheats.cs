/*
 * Combinable flags on bits 1, 8 and 9 (values 2, 256 and 512); no member is zero.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    [Flags]
    enum GamerCheats
    {
        EditorUsed = 2,
        InGameEditorUsed = 256,
        ExternalEditorUsed = 512,
    }
}
