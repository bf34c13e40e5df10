/*
 * Picks the kind of object a mass filter works on; Player is 0 and is the default.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.Offsets;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.windows
{
    public enum MassFilterType
    {
        Player,
        Staff,
        Clubs
    }
}
