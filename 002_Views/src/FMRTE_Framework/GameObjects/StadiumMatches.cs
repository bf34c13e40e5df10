/*
 * Unknown is zero, the default; match kinds run 1 to 4.
 */
namespace FMRTE_Framework.GameObjects
{
    enum StadiumMatches
    {
        Unknown = 0,
        FirstTeamMatches = 1,
        ReserveMatches = 2,
        YouthMatches = 3,
        CupMatches = 4,
    }
}
