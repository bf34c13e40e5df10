/*
 * Unknown is 0 though listed last; codes run 1 to 5, 9 and 10, then 0x19 (25), 0x43 (67), 70, 0x48
 * (72), 0x51 (81) and 0x6a (106).
 */
namespace FMRTE_Framework.GameObjects
{
    public enum RelationType
    {
        LikesPerson = 1,
        DeslikesPerson = 2,
        LikesClub = 3,
        DeslikesClub = 4,
        RivalClub = 5,
        OtherNationality = 9,
        RetiredFromInternationalFootball = 10,
        CompetitionRegistration = 0x19,
        PlayedUEFAGame = 0x43,
        FormedAtCountry = 70,
        FormedAtClub = 0x48,
        InternationalWithdrawal = 0x51,
        GamesPlayed = 0x6a,
        Unknown = 0,
    }
}
