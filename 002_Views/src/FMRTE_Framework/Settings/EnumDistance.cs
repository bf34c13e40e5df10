/*
 * Serializable units with Yards as 0, so the default is yards.
 */
using System;

namespace FMRTE_Framework.Settings
{
    [Serializable]
    public enum EnumDistance
    {
        Yards = 0,
        Meters = 1,
    }
}
