/*
 * Declares an internal two-value enum, with Parent as 0 and Feeder as 1.
 */
#nullable disable

namespace Norvatec.Windows.Wpf.Pages
{
    internal enum AffType
    {
        Parent = 0,
        Feeder = 1,
    }
}
