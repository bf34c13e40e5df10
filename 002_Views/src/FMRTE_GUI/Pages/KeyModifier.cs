/*
 * Combinable bits: Alt 1, Ctrl 2, Shift 4, Win 8 and NoRepeat 0x4000.
 */
using System;

namespace FMRTE_GUI.Pages
{
    [Flags]
    public enum KeyModifier
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        NoRepeat = 0x4000,
        Shift = 4,
        Win = 8,
    }
}
