/*
 * Lists four object kinds, Player, Coach, Club and Gamer, as AttributeObjectType values numbered
 * from zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using FMRTE_Framework;
using FMRTE_Framework.Structs;
using FMRTE_Framework.Offsets;

using Helper;
using UpdateChecker;

using Mini_FMRTE.windows;

namespace Mini_FMRTE
{
    public enum AttributeObjectType
    {
        Player, Coach, Club, Gamer
    }
}
