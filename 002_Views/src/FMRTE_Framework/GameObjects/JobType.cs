/*
 * Job codes are every one even, written partly in hex and listed out of numeric order; Free is
 * zero, and numbers such as 18 and 22 have no member.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum JobType
    {
        Free = 0,
        Coach = 2,
        Chairman = 4,
        Director = 6,
        ManagingDirector = 8,
        DirectorOfFootball = 10,
        Physio = 12,
        Scout = 14,
        Manager = 0x10,
        AstManager = 20,
        GeneralManager = 0x18,
        FitnessCoach = 0x1a,
        GKCoach = 0x22,
        YouthCoach = 0x30,
        ManagerU21 = 40,
        ManagerU19 = 0x34,
        FirstTeamCoach = 0x36,
        /// <summary>
        /// 0x90 is 144, the largest value here.
        /// </summary>
        CaretakerManager = 0x90,
        HeadOfYouthDevelopment = 0x40,
        HeadPhysio = 50,
        ChiefScout = 0x2c,
        Owner = 0x42,
    }
}
