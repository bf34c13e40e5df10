/*
 * Two small helper classes each hold one value and write it onto a game object: one sets a club's
 * status, the other sets a player's nation.
 */
using System.Collections.Generic;
using System.Windows;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class MainWindow2 : Window
    {
        private sealed class ClubStatusChange
        {
            public ClubTextChange ParentWindow;
            public KeyValuePair<ClubStatus, string> StatusEntry;

            public void ApplyStatus(Club club)
            {
                // Only the entry's key is applied; its string value is not used here.
                club.Status = StatusEntry.Key;
            }
        }

        private sealed class NationFilter
        {
            public MoveEditorHost ParentWindow;
            public Nation NationValue;

            public void ApplyNation(Player player)
            {
                player.Nation = NationValue;
            }
        }
    }
}
