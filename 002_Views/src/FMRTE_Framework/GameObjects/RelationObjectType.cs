/*
 * Implicit values 0 to 7, so Other is zero and reordering renumbers members.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum RelationObjectType
    {
        Other,
        Club,
        Country,
        Person,
        ClubV2,
        Team,
        Competition,
        YouthClub
    }
}
