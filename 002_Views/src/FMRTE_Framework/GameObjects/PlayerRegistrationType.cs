/*
 * UEFARegistration is 0, the default; FirstTeam onward count on from 0x10, giving 17 to 21.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum PlayerRegistrationType
    {
        SquadRegistration = 8,
        UEFARegistration = 0,
        LibertadoresRegistration = 2,
        ClubWorldChampionshipRegistration = 0x10,
        FirstTeam,
        Reserve,
        Under18,
        Loan,
        WaitingList,
    }
}
