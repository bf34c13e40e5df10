/*
 * Two affiliate roles; Parent is 0 and is the default.
 */
using FMRTE_Framework.GameObjects;
using System.Windows;
using System.Windows.Controls;
using WelnoRia.PlayerTeams;

namespace WelnoRia.Pages
{
    enum AffType
    {
        Parent,
        Feeder
    }
}
