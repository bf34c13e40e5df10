using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Flag values 1, 2 and 0x40 (64) combine; None is zero, with no bits set. Covered,
    /// UndersoilHeating and CoveredAndUndersoil are the names the stadium page gives them.
    /// </summary>
    [Flags]
    enum StadiumExtras
    {
        None = 0,
        UnderSoilHeating = 1,
        Roof = 2,
        Floodlights = 0x40,
        Covered = Roof,
        UndersoilHeating = UnderSoilHeating,
        CoveredAndUndersoil = Roof | UnderSoilHeating,
    }

    internal static class StadiumExtrasExtensions
    {
        /// <summary>
        /// The extras with the given flags cleared.
        /// </summary>
        public static StadiumExtras Clear(this StadiumExtras extras, StadiumExtras flags)
        {
            return extras & ~flags;
        }
    }
}
