/*
 * Types 1 to 9 run without gaps, then jump to YouthTeamSponsorship at 14 and Unknown at 15; zero
 * is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum SponsorType
    {
        KitSponsorship = 1,
        CouncilGrant = 2,
        StadiumSponsorship = 3,
        GeneralSponsorship = 4,
        IndividualTVDeal = 5,
        OtherIncome = 6,
        ClubMembership = 7,
        AwayKitSponsorship = 8,
        AdditionalKitSponsorship = 9,
        YouthTeamSponsorship = 14,
        Unknown = 15,
    }
}
