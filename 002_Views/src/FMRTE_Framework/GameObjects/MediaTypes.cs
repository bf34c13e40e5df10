/*
 * Ten types are numbered 0 to 9 without gaps, with NotSet as zero and the default.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum MediaTypes
    {
        NotSet = 0,
        Newspaper = 1,
        Magazine = 2,
        Fanzine = 3,
        Radio = 4,
        TV = 5,
        Website = 6,
        Bookmaker = 7,
        InjurySponsor = 8,
        KitSponsor = 9,
    }
}
