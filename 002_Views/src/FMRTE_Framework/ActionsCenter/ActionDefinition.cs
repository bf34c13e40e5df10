/*
 * Enums for the action center: ActionResult says whether an action ran, DestinationType names the
 * kind of target an action works on, and ActionReturnType splits failure into a plain case and a
 * read-only case.
 */
using GarsaNia.Managers;

namespace FMRTE_Framework.ActionsCenter
{
    public enum ActionResult
    {
        ActionExecuted = 0,
        ActionNotExecuted = 1
    }

    public enum DestinationType
    {
        Player = 0,
        TeamPlayers = 1,
        TeamStaffMembers = 2,
        ClubStaffMembers = 3,
        Staff = 4,
        Gamer = 5,
        PlayerStaff = 6,
        HumanPlayer = 7,
        Team = 8,
        Club = 9,
        City = 10,
        Nation = 11,
        Various = 12
    }

    public enum ActionReturnType
    {
        ActionExecuted = 0,
        ActionFailed = 1,
        ActionFailedReadOnly = 2
    }
}
