/*
 * Serializable periods 0 to 2, with Weekly as zero and the default.
 */
using System;

namespace FMRTE_Framework.Settings
{
    [Serializable]
    public enum EnumWages
    {
        Weekly = 0,
        Monthly = 1,
        Yearly = 2,
    }
}
